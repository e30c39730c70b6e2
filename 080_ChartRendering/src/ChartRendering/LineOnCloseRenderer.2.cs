/*
 * Draws a price series as a line through each bar's close on a Direct2D surface. Draw hands off to
 * Paint, which checks the chart, series and bar count, reads the line-on-close settings or falls
 * back to defaults, and may draw the bars first. It then walks the visible bar range, collecting
 * one point and colour for each bar that has a close, joins the points in order, and can add a
 * horizontal last-price line. Bar slots are mapped to X by DrawingCoordinateX, and any exception
 * goes to the chart's error reporting instead of leaving Draw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using DataFeed;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class LineOnCloseRenderer : ChartPanel
    {
        /// <summary>
        /// The incremental flag is ignored, so every call repaints the whole series.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics d2dGraphics, bool incremental = false)
        {
            Paint(d2dGraphics);
        }

        private void Paint(D2DGraphics d2dGraphics)
        {
            try
            {
                // This is non-null only when Series is a ChartDataLoader; otherwise n stays 0 and
                // the bar-count guard below ends the paint.
                object serie = (Series as ChartDataLoader)?.GetLineStyle();
                int n = serie is BarSerie ? VolumeOverlayParameters.GetBarCount<BarSerieInterface>((BarSerie)serie, 46, '\u0002') : 0; //Bars count

                // Each guard returns without drawing anything, so a missing chart, inactive
                // series, non-BarSerie data or an empty series leaves the pane untouched.
                if (Chart == null)
                    return;
                if (Series == null)
                    return;
                if (Series.ChartId() == null)
                    return;
                if (!Series.IsActive)
                    return;
                if (!(serie is BarSerie bs))
                    return;
                if (n < 1)
                    return;

                {
                    // Settings that are missing or of another type fall back to a new
                    // LineOnCloseParameters with its default values.
                    if (!(GetStyleParameters() is LineOnCloseParameters pp))
                    {
                        pp = new LineOnCloseParameters();
                    }

                    double drawingDeepOnSuccess = 0;
                    var attX = Chart.GetVisibleBarCount();

                    // With at most one visible bar there is no neighbour gap to measure, so the
                    // width stays 0.
                    if (attX > 1)
                    {
                        var x1 = DrawingCoordinateX(attX - 1);
                        var x2 = DrawingCoordinateX(attX);
                        // x2 - x1 is one slot width, so this is half a slot less half the spacing;
                        // for 800 px and 100 bars the slot is 8, and with BarSpacing 2 the result
                        // is 8/2 - 1 = 3.
                        drawingDeepOnSuccess = (x2 - x1) / 2 - Chart.BarSpacing / 2;
                    }

                    if (drawingDeepOnSuccess > 20)
                        drawingDeepOnSuccess = 20;

                    // This only ever widens BarHalfWidth, and the cast drops the fraction, so 3.7
                    // becomes 3.
                    if (drawingDeepOnSuccess > Chart.BarHalfWidth)
                        Chart.BarHalfWidth = unchecked((int)(drawingDeepOnSuccess));

                    // Per-bar colours are used only when the chart's style options don't contain
                    // the resolved text.
                    bool useBarColors = !ErrorChannelTool.TextContains<string, string>(Chart.StyleOptions, TpoProfile.ResolveString(775985690, typeof(RenkoSeriesRenderer.BrickDirection), 8, null), 881, '\u0335');

                    // A negative first bar is clamped and written back to the chart, so later
                    // readers see 0 too.
                    if (Chart.FirstVisibleBar < 0)
                        Chart.FirstVisibleBar = 0;

                    // The loop bound is exclusive, which makes LastVisibleBar itself the last bar
                    // drawn.
                    int barLastPos = Chart.LastVisibleBar + 1;
                    // Bars are drawn before the line so that the line is painted over them.
                    if (Chart.ShowBars && Series is ChartDataLoader sbi)
                        sbi.DrawBars(d2dGraphics);

                    // Starting at 0 means that, in CloseClose mode, the first visible bar with a
                    // positive close gets UpColor.
                    double barPrevClose = 0;
                    var drawingAnchorPointsList = new List<Tuple<D2DPoint, D2DColor>>();
                    DateTime attDateTime = default;
                    double barOpen = 0, barHigh = 0, barLow = 0, barClose = 0, barVolume = 0;
                    for (int attBarNo = Chart.FirstVisibleBar; attBarNo < barLastPos; attBarNo++)
                    {
                        ResourceStrings.FetchBarItem<BarSerieInterface>(bs, attBarNo, ref attDateTime, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, 764, 706);
                        // A NaN open skips the bar before barPrevClose is updated, so the next bar
                        // compares against the last bar with a valid open.
                        if (DoubleUtil.IsNaN(barOpen))
                        { continue; }

                        if (!DoubleUtil.IsNaN(barClose))
                        {
                            // X comes from the bar's slot relative to the first visible bar, so a
                            // bar skipped for a NaN open or close keeps its slot empty and the line
                            // joins its neighbours.
                            double attWidthF = DrawingCoordinateX(attBarNo - Chart.FirstVisibleBar + 1);
                            double attHeightF = Series.ScaleValue(barClose);

                            // The series line colour is the fallback when the drawing mode matches
                            // no case below.
                            var attFillColor = Series.GetLineColor();
                            bool attTupleGeneratedState = false;
                            if (useBarColors)
                            {
                                // Bars past the end of the colour list count as transparent and so
                                // keep the default colour.
                                var attColorSelected = attBarNo < Chart.BarColors.Count ? Chart.BarColors[attBarNo] : D2DColor.Transparent;
                                if (!SmoothedValueCache.CompareColors(attColorSelected, D2DColor.Transparent, 209, '\u009D'))
                                {
                                    // A chosen colour with near-zero alpha is forced opaque so
                                    // that it still shows.
                                    if (attColorSelected.a < float.Epsilon)
                                    {
                                        attColorSelected.a = 1f;
                                    }
                                    attFillColor = attColorSelected;
                                    attTupleGeneratedState = true;
                                }
                            }

                            // In CloseClose and OpenClose a per-bar colour takes precedence, while
                            // Line mode always uses LineColor, even over bar colours.
                            switch (pp.DrawingMode)
                            {
                                case LineOnCloseParameters.DrawingModeEnum.CloseClose:
                                    {
                                        if (attTupleGeneratedState == true)
                                            break;
                                        if (barClose > barPrevClose)
                                            attFillColor = pp.UpColor;
                                        else
                                        if (barClose < barPrevClose)
                                            attFillColor = pp.DownColor;
                                        else
                                            attFillColor = pp.LineColor;
                                    }
                                    break;
                                case LineOnCloseParameters.DrawingModeEnum.OpenClose:
                                    {
                                        if (attTupleGeneratedState == true)
                                            break;
                                        if (barClose > barOpen)
                                            attFillColor = pp.UpColor;
                                        else
                                        if (barClose < barOpen)
                                            attFillColor = pp.DownColor;
                                        else
                                            attFillColor = pp.LineColor;
                                    }
                                    break;
                                case LineOnCloseParameters.DrawingModeEnum.Line:
                                    {
                                        attFillColor = pp.LineColor;
                                    }
                                    break;
                            }

                            drawingAnchorPointsList.Add(new Tuple<D2DPoint, D2DColor>(new D2DPoint((float)attWidthF, (float)attHeightF), attFillColor));
                        }
                        // A NaN close still becomes the previous close, and comparisons with NaN
                        // are false, so the next CloseClose bar falls through to LineColor.
                        barPrevClose = barClose;
                    }

                    // A NaN X marks that no previous point exists yet.
                    D2DPoint s1x = D2DPoint.NaN;
                    {
                        float lineWidth = pp.LineWidth;
                        D2DDashStyle lineStyle = pp.LineStyle;
                        foreach (var tuple3item in drawingAnchorPointsList)
                        {
                            // The first point is joined to itself as a zero-length segment, and
                            // each later segment runs from the previous point to the current one
                            // in the current point's colour.
                            if (float.IsNaN(s1x.x))
                                s1x = tuple3item.Item1;
                            d2dGraphics.DrawLine(s1x, tuple3item.Item1, tuple3item.Item2, lineWidth, lineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                            s1x = tuple3item.Item1;
                        }

                        if (pp.DrawLastPriceLine == true)
                        {
                            float y = (float)Series.ScaleValue(PointAndFigureRenderer.GetLastPriceValue<BarSerieInterface>(bs, 820, 793));
                            // The last-price line ends at the price axis; unlike the slot mapping,
                            // the right margin is not subtracted here.
                            var width = Chart.PaneWidth - Chart.PriceAxisWidth;
                            d2dGraphics.DrawLine(0, y, width, y, pp.LastPriceLineColor, pp.LastPriceLineWidth, pp.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If Chart is null the exception is dropped silently.
                Chart?.ReportError(ex);
            }
        }

        /// <summary>
        /// Maps a 1-based slot to X by dividing the width left of the axis and margin evenly among
        /// visible bars: 800 px across 100 bars puts slot 5 at 4 * 8 = 32, and with no visible bars
        /// every slot maps to 0.
        /// </summary>
        private double DrawingCoordinateX(int barPos)
        {
            double attColumnColorWidthF = 0;
            var attPanePrimaryChart = Chart;
            var barLastPos = attPanePrimaryChart.GetVisibleBarCount();
            double drawingWidth = attPanePrimaryChart.PaneWidth - attPanePrimaryChart.PriceAxisWidth - attPanePrimaryChart.RightMargin;
            if (barLastPos > 0)
                attColumnColorWidthF = drawingWidth / barLastPos;
            return (barPos - 1) * attColumnColorWidthF;
        }

        /// <summary>
        /// Returns null when there is no chart, no line-on-close entry, or an entry of another
        /// type.
        /// </summary>
        private LineOnCloseParameters GetStyleParameters()
        {
            PriceStyleParameters result = null;
            if (Chart == null) return null;
            if (!Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psLineOnClose, out result))
                return null;
            return result as LineOnCloseParameters;
        }

        /// <summary>
        /// Only the rectangle, point and tolerance are used; both char arguments are ignored.
        /// </summary>
        internal static bool IsPointInRect(ref D2DRect rect, D2DPoint point, float tolerance, char key1, char key2)
        {
            return rect.Contains(point, tolerance);
        }

        /// <summary>
        /// A null value gives true, and a non-null value that is not a string throws
        /// InvalidCastException from the cast.
        /// </summary>
        internal static bool IsNullOrEmptyString<T0>(T0 value, int key1, short key2) where T0 : class
        {
            return string.IsNullOrEmpty((string)(object)value);
        }

        /// <summary>
        /// The int and short arguments are ignored; the result comes from D2DSize.IsNaN alone.
        /// </summary>
        internal static bool IsSizeNaN(ref D2DSize size, int key1, short key2)
        {
            return size.IsNaN();
        }
    }
}
