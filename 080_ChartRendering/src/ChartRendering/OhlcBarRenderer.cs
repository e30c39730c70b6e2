/*
 * Draws an open-high-low-close bar chart for the primary series of the owning panel using
 * Direct2D. Raw prices for each visible bar are gathered into four arrays and passed to the owner,
 * and a second pass uses those entries as y coordinates. That pass draws a vertical high-low line,
 * an optional left open tick and a right close tick, coloured by per-bar colours or by direction.
 * Tick length is taken from the pixel spacing of the last two periods and held in a field for the
 * drawing loop, and any exception is reported through the chart.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using unvell.D2DLib;

namespace ChartRendering
{
    /// <summary>
    /// Represents the variant of the Open, High, Low and Close prices for the Bar-chart style.
    /// </summary>
    internal sealed class OhlcBarRenderer : ChartElement
    {
        /// <summary>
        /// Half-length of the open and close ticks in pixels, recomputed on every draw before the
        /// bars are drawn.
        /// </summary>
        private ChartRenderer.ScaleState barScale = new ChartRenderer.ScaleState();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool drawTrailing = false)
        {
            // The drawTrailing flag is not used; every call draws the full set of bars.
            DrawBars(g);
        }

        private void DrawBars(D2DGraphics g)
        {
            try
            {
                object serie = ((object)Owner as ChartPanelRenderer)?.PrimarySeries();
                // The count is taken before the null checks; a series that is not a BarSerie gives
                // 0, and the later check then returns without drawing.
                int iCount = serie is BarSerie
                    ? LineSegment.GetBarCount<BarSerieInterface>((BarSerie)serie, 'φ', 'Ε')
                    : 0;
                if (Chart == null || Owner == null)
                    return;
                if (Owner.GetContext() == null || !Owner.IsInitialized)
                    return;
                BarSerie barSerie = (BarSerie)serie;
                if (barSerie == null || iCount < 1)
                    return;

                OHLCParameters oHLCParam = PriceStyleSettings();
                if (oHLCParam == null)
                    oHLCParam = new OHLCParameters();

                double x1 = 0, x2 = 0;
                int iLast = Chart.GetLastIndex();
                if (iLast > 1)
                {
                    x1 = Chart.XPixelFromPeriod(iLast - 1, false);
                    x2 = Chart.XPixelFromPeriod(iLast, false);
                }
                // Example: last two periods 10 px apart with BarGap 2 gives 10*0.5 - 2*0.5 = 4.
                // With iLast of 1 or less both x values stay 0, so the result is minus half the
                // gap.
                barScale.Value = (x2 - x1) * 0.5 - Chart.BarGap * 0.5;
                // Ticks are capped at 20 px however wide the bars are spaced.
                if (barScale.Value > 20d)
                    barScale.Value = 20d;
                // A tick wider than the chart's BarWidth widens that shared setting, so the change
                // outlives this draw call.
                if (barScale.Value > Chart.BarWidth)
                    Chart.BarWidth = (int)MathHelpers.Round(barScale.Value, 194, 128);

                D2DColor upColor = oHLCParam.UpColor;
                D2DColor downColor = oHLCParam.DownColor;
                // Per-bar colours apply only when BarColorsOwner matches this owner's label,
                // ignoring case.
                bool hasMultiColor = string.Compare(Chart.BarColorsOwner, Owner.Label, true) == 0;

                int iLastIndex = VolumeOverlayController.ClampIndex(iCount, Chart.LastVisibleIndex + 1, '\u038D', 919);
                if (Chart.SerieStartIndex < 0)
                    Chart.SerieStartIndex = 0;
                // Arrays get one slot more than the loop fills, since it stops before iLastIndex.
                // With start 0 and iLastIndex 5 they hold 6 entries, and the last stays 0.
                int ixBarWidth = iLastIndex - Chart.SerieStartIndex + 1;
                List<double[]> values = new List<double[]>();
                // Order is open, high, low, close, and the drawing loop reads them back by these
                // same positions.
                for (int i = 0; i < 4; ++i)
                    values.Add(new double[ixBarWidth]);

                DateTime barDate = default(DateTime);
                double dOpen = 0, dHigh = 0, dLow = 0, dClose = 0, dVolume = 0;
                int k = 0;
                for (int i = Chart.SerieStartIndex; i < iLastIndex; ++i, ++k)
                {
                    PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(barSerie, i,
                        ref barDate, ref dOpen, ref dHigh, ref dLow, ref dClose, ref dVolume, 'ơ', 384);
                    values[0][k] = dOpen;
                    values[1][k] = dHigh;
                    values[2][k] = dLow;
                    values[3][k] = dClose;
                }
                // The arrays are passed by ref, and the loop below draws with these entries as y
                // positions.
                Owner.CollectPoints(ref values);

                // Price bars go on first, so the OHLC lines are drawn over them.
                if (Chart.ShowPriceBars)
                {
                    ChartPanelRenderer panel = (object)Owner as ChartPanelRenderer;
                    if (panel != null)
                        panel.DrawPriceBars(g);
                }

                DateTime barDate1 = default(DateTime);
                double dOpen1 = 0, dHigh1 = 0, dLow1 = 0, dClose1 = 0, dVolume1 = 0;
                int iPeriod = 0;
                k = 0;
                // Raw prices are read again here because the arrays now serve as coordinates, and
                // colour and range tests need the prices.
                for (int i = Chart.SerieStartIndex; i < iLastIndex; ++i, ++k)
                {
                    iPeriod++;
                    PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(barSerie, i,
                        ref barDate1, ref dOpen1, ref dHigh1, ref dLow1, ref dClose1, ref dVolume1, 'ż', 349);
                    double yOpen = values[0][k];
                    double yHigh = values[1][k];
                    double yLow = values[2][k];
                    double yClose = values[3][k];

                    D2DColor cColor = Owner.GetLineColor();
                    // Without per-bar colours, open above close uses the down colour; an equal
                    // open and close counts as up.
                    if (hasMultiColor)
                    {
                        // Indexes past the colour list give Transparent, which keeps the owner's
                        // line colour.
                        D2DColor barColor = i < Chart.BarColors.Count ? Chart.BarColors[i] : D2DColor.Transparent;
                        if (PointAndFigureRenderer.IsColorDifferent(barColor, D2DColor.Transparent, 372, 301))
                        {
                            // A chosen colour with near-zero alpha is made fully opaque so the bar
                            // stays visible.
                            if (barColor.a < float.Epsilon)
                                barColor.a = 1f;
                            cColor = barColor;
                        }
                    }
                    else if (dOpen1 > dClose1)
                        cColor = downColor;
                    else
                        cColor = upColor;

                    double x = Chart.XPixelFromPeriod(i, false);
                    Chart.XPixelFromPeriod(iPeriod, false);

                    // The high-low line is skipped when high equals low, leaving only the ticks.
                    if (FibonacciRetracementTool.AbsoluteValue(dHigh1 - dLow1, 781, '̎') > double.Epsilon)
                    {
                        ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, (float)x, (float)yHigh, (float)x, (float)yLow,
                            cColor, Owner.GetStrokeWidth(), DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 767, 'ʿ');
                    }
                    // The HLC kind has no open tick. Otherwise the open tick extends left of the
                    // bar and the close tick extends right.
                    if (Owner.Kind != ObjectType.otStockBarChartHLC)
                    {
                        ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, (float)x, (float)yOpen, (float)(x - barScale.Value), (float)yOpen,
                            cColor, Owner.GetStrokeWidth(), DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 631, 'ȷ');
                    }
                    ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, (float)x, (float)yClose, (float)(x + barScale.Value), (float)yClose,
                        cColor, Owner.GetStrokeWidth(), DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()),
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 789, '͕');
                }

                if (oHLCParam.DrawLastPriceLine)
                {
                    // The last price is turned into a y position by the owner, and the line runs
                    // from the left edge to the start of the right margin.
                    float fy1 = (float)Owner.ConvertCoordinate(ITextEditorForm.GetLastPrice<BarSerieInterface>(barSerie, 772, 809));
                    int iWidth = Chart.ActualWidth - Chart.ActualRightMargin;
                    g.DrawLine(0f, fy1, (float)iWidth, fy1,
                        oHLCParam.LastPriceLineColor,
                        oHLCParam.LastPriceLineWidth,
                        oHLCParam.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                }
            }
            catch (Exception ex)
            {
                // With no chart, the error is dropped and nothing is shown.
                Chart?.ShowError(ex);
            }
        }

        /// <summary>
        /// Returns the OHLC settings stored under the bars style, or null when the chart is
        /// missing, the key is absent or the entry has another type; DrawBars then uses defaults.
        /// </summary>
        private OHLCParameters PriceStyleSettings()
        {
            if (Chart == null)
                return null;
            PriceStyleParameters parameters;
            if (!Chart.PriceStyles.TryGetValue(PriceStyleEnum.psOHLCBars, out parameters))
                parameters = null;
            return parameters as OHLCParameters;
        }
    }
}
