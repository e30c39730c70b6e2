/*
 * Draws a candlestick chart for the host panel's bar series with Direct2D. DoDraw makes two passes
 * over the visible records. The first pass copies each bar's open, high, low and close into four
 * arrays, and Host.FillData converts them in place. The second pass re-reads the raw prices to
 * pick each bar's direction, then draws the wick, the body and any outline from the converted
 * arrays. Bodies use the gradient helper Draw or a flat fill. The body half-width lives in a field
 * that carries over between calls. Any exception is passed to the chart instead of being raised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;

namespace App.Charting
{
    /// <summary>
    /// Draws candles from the host's bar series. Colors come from the chart's candle price-style
    /// parameters, or from defaults when none are registered.
    /// </summary>
    internal sealed class CandlesRenderer : ChartLayer
    {
        /// <summary>
        /// Half the body width in pixels. It is kept between calls and is changed in place during a
        /// draw, so each frame starts from the value the last one left.
        /// </summary>
        private double halfBarWidth;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics graph, bool isShadow = false)
        {
            DoDraw(graph);
        }

        /// <summary>
        /// Draws nothing unless the chart, host, panel and a non-empty BarSerie are all present. It
        /// reads bars twice so that converted values give the geometry and raw prices give the
        /// direction.
        /// </summary>
        void DoDraw(D2DGraphics graph)
        {
            try
            {
                if (Chart == null || Host == null || Host.GetPanel() == null)
                    return;

                // The series is only found when Host is a CandleCursorHandler whose Bars() is a
                // BarSerie. Otherwise series is null, barCount stays 0, and the method returns.
                var series = (Host as CandleCursorHandler)?.Bars() as BarSerie;
                int barCount = series != null ? CandlesFootprintParameters.GetBarCount<BarSerieInterface>(series, 25, '\u0002') : 0;
                if (!Host.IsCreated || series == null || barCount < 1)
                    return;

                // With no candle entry in the chart's parameters, a new CandlesParameters supplies
                // the colors and flags.
                var cp = GetCandlesParameters() ?? new CandlesParameters();

                // The width comes from the pixel gap between the last two visible periods. For
                // example, a gap of 12 with BarSpacing 2 gives 12*0.5 - 1 = 5. With one or fewer
                // records, the previous halfBarWidth is kept.
                int lastRecord = Chart.GetVisibleRecordCount();
                if (lastRecord > 1)
                {
                    double x1 = Chart.XPixelFromPeriod(lastRecord - 1, false);
                    double x2 = Chart.XPixelFromPeriod(lastRecord, false);
                    halfBarWidth = (x2 - x1) * 0.5 - Chart.BarSpacing * 0.5;
                    if (halfBarWidth > 20)
                        halfBarWidth = 20;
                    // This writes back to the shared chart, widening Chart.BarWidth when the
                    // computed half-width exceeds it.
                    if (halfBarWidth > Chart.BarWidth)
                        Chart.BarWidth = (int)KagiSeriesRenderer.RoundPrice(halfBarWidth, '\u0007', 16);
                }

                halfBarWidth = OnMouseMoveEventArgs.RoundDown(halfBarWidth * 0.75, 953, 975);
                if (halfBarWidth > Chart.BarWidth)
                    Chart.BarWidth = (int)KagiSeriesRenderer.RoundPrice(halfBarWidth, '\u02CA', 733);

                var upColor = cp.UpColor;
                var downColor = cp.DownColor;
                // Per-bar color overrides apply only when this host is the chart's main series.
                bool isMainSeries = ChartState.CompareNames<string, string>(Chart.MainSeriesName, Host.Name, true, '\u03C7', 1009) == 0;

                int barSpacing = Chart.BarSpacing;
                // Integer halving, so spacing 3 gives 1 and spacing 1 gives 0. A negative spacing
                // is clamped to 0.
                int halfSpacing = barSpacing / 2;
                if (halfSpacing < 1)
                    halfSpacing = 0;

                // The visible range is inclusive, so records 10 through 19 give length 10.
                int length = Chart.LastVisibleRecord - Chart.FirstVisibleRecord + 1;

                // Four parallel arrays in the order open, high, low, close. After FillData they
                // hold the values used as drawing coordinates, indexed by n from 0.
                var cc = new List<double[]>()
                {
                    new double[length],
                    new double[length],
                    new double[length],
                    new double[length]
                };

                if (Chart.FirstVisibleRecord < 0)
                    Chart.FirstVisibleRecord = 0;

                int n = 0;
                DateTime date = default(DateTime);
                double open = 0, high = 0, low = 0, close = 0, volume = 0;
                int endIndex = Chart.LastVisibleRecord + 1;

                for (int i = Chart.FirstVisibleRecord; i < endIndex; i++)
                {
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(series, i, ref date, ref open, ref high, ref low, ref close, ref volume, 264, '\u0151');
                    cc[0][n] = open;
                    cc[1][n] = high;
                    cc[2][n] = low;
                    cc[3][n] = close;
                    n++;
                }

                // The arrays are passed by ref. Every later read of cc uses whatever FillData
                // leaves in them.
                Host.FillData(ref cc);

                // The panel background is painted after conversion but before any candle, so
                // candles sit on top.
                if (Chart.ShowPanelBackground)
                    (Host as CandleCursorHandler)?.DrawPanel(graph);

                // n is reset so the second pass reads the same slots the first pass filled.
                n = 0;
                for (int currentIndex = Chart.FirstVisibleRecord; currentIndex < endIndex; currentIndex++)
                {
                    double x = Chart.XPixelFromPeriod(currentIndex, false);
                    // Raw prices are read again because the high/low and open/close comparisons
                    // below use prices, not converted values.
                    ChartStateRecord.ReadBarItem<BarSerieInterface>(series, currentIndex, ref date, ref open, ref high, ref low, ref close, ref volume, 342, '\u010F');

                    // When the parity of the spacing differs from the truncated half-width and the
                    // width is above 1, the width drops by one. For example, spacing 2 with half 5
                    // becomes 4. The field is modified, so the change carries to later bars.
                    if (Host.IsOdd(barSpacing) != Host.IsOdd((int)halfBarWidth) && halfBarWidth > 1)
                        halfBarWidth--;

                    double openY = cc[0][n];
                    double highY = cc[1][n];
                    double lowY = cc[2][n];
                    double closeY = cc[3][n];

                    // Indexes past the end of BarColors get Transparent, which sends the bar to
                    // the normal up/down coloring.
                    var barColor = currentIndex < Chart.BarColors.Count ? Chart.BarColors[currentIndex] : D2DColor.Transparent;

                    // A main-series override color with zero alpha is made fully opaque so it
                    // stays visible.
                    if (isMainSeries && ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 498, '\u01B6') && barColor.a < float.Epsilon)
                        barColor.a = 1f;

                    // The wick is a vertical line at the bar center from highY to lowY. It is
                    // skipped when high equals low.
                    if (AlertLineDirectionExtensions.Absolute(high - low, 53, '9') > double.Epsilon)
                        ITextEditorControl.DrawLine<D2DGraphics>(graph, (float)x, (float)highY, (float)x, (float)lowY, cp.ShadowColor, Host.GetThickness(), NumberChecks.ToDashStyle(Host.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u0192', '\u01F1');

                    // The body spans the half-width plus half the spacing on each side. For x=100,
                    // half=4 and halfSpacing=1, the left edge is 95 and the width is 10. The
                    // height is the absolute open-close difference.
                    var rect = new D2DRect(
                        (float)(x - halfBarWidth - halfSpacing), (float)RectangleTool.CalculateLimit(openY, closeY, 902, 901),
                        (float)(2 * (halfBarWidth + halfSpacing)), (float)AlertLineDirectionExtensions.Absolute(closeY - openY, 250, '\u00F6'));

                    // An override color fills the body whatever the direction. The gradient is
                    // called without an outline here, and outlines are added afterward by
                    // direction. An open equal to close gets neither an outline nor the flat line.
                    if (isMainSeries && ReferenceLineState.AreColorsDifferent(barColor, D2DColor.Transparent, 40, 'l'))
                    {
                        if (Chart.UseGradient)
                            Draw(graph, rect, barColor, false, D2DColor.Transparent);
                        else
                            HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graph, rect, barColor, 236, 181);

                        if (open < close)
                        {
                            if (cp.DrawOutlines && ReferenceLineState.AreColorsDifferent(cp.UpOutlineColor, D2DColor.Transparent, 148, '\u00D0'))
                                HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graph, rect, cp.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 400, '\u018C');
                        }
                        else if (open > close)
                        {
                            if (cp.DrawOutlines && ReferenceLineState.AreColorsDifferent(cp.DownOutlineColor, D2DColor.Transparent, 532, '\u0250'))
                                HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graph, rect, cp.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 847, '\u0353');
                        }
                    }
                    else if (open > close)
                    {
                        // Down bar: filled with the down color. In gradient mode Draw may already
                        // outline it, and the outline below is then drawn again.
                        if (Chart.UseGradient)
                            Draw(graph, rect, downColor, cp.DrawOutlines, cp.DownOutlineColor);
                        else
                            HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graph, rect, downColor, 69, 28);

                        if (cp.DrawOutlines && ReferenceLineState.AreColorsDifferent(cp.DownOutlineColor, D2DColor.Transparent, 625, '\u0235'))
                            HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graph, rect, cp.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 809, '\u0335');
                    }
                    else if (open < close)
                    {
                        // Up bar: the mirror of the down case, using the up colors.
                        if (Chart.UseGradient)
                            Draw(graph, rect, upColor, cp.DrawOutlines, cp.UpOutlineColor);
                        else
                            HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graph, rect, upColor, 198, 159);

                        if (cp.DrawOutlines && ReferenceLineState.AreColorsDifferent(cp.UpOutlineColor, D2DColor.Transparent, 396, '\u01C8'))
                            HeatmapPriceStyle.DrawRectangleHelper<D2DGraphics>(graph, rect, cp.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 309, '\u0129');
                    }
                    else
                    {
                        // When open equals close, a horizontal line in the shadow color crosses
                        // the full body width at closeY.
                        graph.DrawLine((float)(x - halfBarWidth - halfSpacing), (float)closeY, (float)(x + halfBarWidth + halfSpacing), (float)closeY, cp.ShadowColor, (float)Host.GetThickness(), NumberChecks.ToDashStyle(Host.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    n++;
                }

                // The last price is converted through the host and drawn from x=0 to the left edge
                // of the price scale.
                if (cp.DrawLastPriceLine)
                {
                    var lastPrice = (float)Host.ToPanelCoordinate(((BarSerieInterface)series).GetLastPrice());
                    var lineWidth = Chart.ChartWidth - Chart.PriceScaleWidth;

                    graph.DrawLine(0, lastPrice, lineWidth, lastPrice, cp.LastPriceLineColor, cp.LastPriceLineWidth, cp.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the frame early and is reported to the chart, so nothing
                // propagates to the caller.
                Chart?.ExceptionOccuried(ex);
            }
        }

        /// <summary>
        /// Fills one body with a vertical two-stop gradient and optionally outlines it.
        /// </summary>
        void Draw(D2DGraphics graph, D2DRect rect, D2DColor color, bool drawOutlines, D2DColor outlineColor)
        {
            if (Chart == null)
                return;

            // Rects that MeasureRectScale rates below 2 get a plain fill and no outline.
            if (ChartState.MeasureRectScale(ref rect, '\u0389', 991) < 2f)
            {
                HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(graph, rect, color, 571, 610);
                return;
            }

            D2DColor endColor;
            // A luminance index above 127 darkens the end color by 0.2, otherwise it lightens it,
            // so the gradient always shifts away from the base color.
            if (PriceAggregator.ComputeLuminanceIndex(ref color, 20, 30) > 127)
                endColor = HeikinAshiRenderer.DarkenColor(ref color, 0.2f, 571, '\u0257');
            else
                endColor = OnTextMessageEventArgs.LightenColor(ref color, 0.2f, 820, 869);

            // The base color sits at the top edge and the shifted color at the bottom, matching
            // the brush from rect.top to rect.bottom.
            var template = new D2DGradientStop[2];
            template[0] = new D2DGradientStop(0.0f, color);
            template[1] = new D2DGradientStop(1f, endColor);

            // The brush is created on the chart's device for each body and disposed right after
            // the fill.
            using (var gradient = PointAndFigureParameters.CreateGradientBrush<D2DDevice>(
                                            OnEndPanelResizeEventArgs.GetDevice<D2DControl>(Chart, 88, '['),
                                            rect.left, rect.top, rect.left, rect.bottom, template,
                                            D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma2_2, 815, 822))
            {
                PriceRange.FillRectangle<D2DBrush, D2DGraphics>(graph, rect, gradient, '\u00BE', 203);
            }

            if (drawOutlines && outlineColor != D2DColor.Transparent)
            {
                graph.DrawRectangle(rect, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, when the candle entry is missing, or when the entry
        /// is another parameter type.
        /// </summary>
        private CandlesParameters GetCandlesParameters()
        {
            if (Chart == null)
                return null;

            PriceStyleParameters parameters;
            if (!Chart.PriceStyleParams.TryGetValue(PriceStyleEnum.psCandleChart, out parameters))
                parameters = null;

            return parameters as CandlesParameters;
        }
    }
}
