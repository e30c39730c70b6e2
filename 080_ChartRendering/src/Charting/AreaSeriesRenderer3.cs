/*
 * Draws a price series as a filled area under a line through the bars' close prices, using
 * Direct2D. Draw hands off to DrawArea, which reads the bars from the owner and places each
 * visible bar. GetBarX turns the bar's slot into an x, and the owner's pixel conversion turns its
 * close into a y. The points form a polygon anchored at the host's bottom edge. When per-bar
 * colors apply, the outline is drawn segment by segment in each bar's color; otherwise it is one
 * styled polyline. Settings come from the chart's area price style through GetAreaParameters, and
 * exceptions go to the chart's error log.
 */
namespace Charting
{
    using DataFeed;
    using StockChartDX;
    using StockChartDX.PriceStyles.Settings;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Security;
    using unvell.D2DLib;

    internal sealed class AreaSeriesRenderer3 : SeriesIndicator
    {
        /// <summary>
        /// Only the rectangle's size is used; the two integer arguments play no part in the result.
        /// </summary>
        internal static D2DSize GetRectSize(ref D2DRect rect, int key1, int key2) => rect.Size;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool v = false)
        {
            DrawArea(g);
        }

        private void DrawArea(D2DGraphics g)
        {
            try
            {
                // Bars come only from an owner that is an AverageTrueRangeIndicator; for any other
                // owner bars is null and barCount is 0, so the guard below returns before drawing.
                BarSerie bars = (Owner as AverageTrueRangeIndicator)?.GetLineWidth();
                int barCount = bars != null
                    ? OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, 'ϖ', 991)
                    : 0;

                if (Chart == null || Owner == null || Owner.GetHost() == null || !Owner.IsEnabled)
                {
                    return;
                }
                if (bars == null || barCount < 1)
                {
                    return;
                }

                // Missing settings, or settings of another type, fall back to a fresh
                // AreaParameters so drawing still proceeds.
                AreaParameters area = GetAreaParameters();
                if (area == null)
                {
                    area = new AreaParameters();
                }

                int visibleBars = Chart.GetVisibleBarCount();
                if (visibleBars > 1)
                {
                    double previousX = GetBarX(visibleBars - 1);
                    // Half the gap between the last two slots, minus half the bar spacing. For
                    // example, 800 px over 100 bars gives a gap of 8 and a half of 4; with a
                    // spacing of 2 that is 4 - 1 = 3.
                    double halfWidth = (GetBarX(visibleBars) - previousX) / 2d - Chart.BarSpacing / 2;
                    if (halfWidth > 20d)
                    {
                        halfWidth = 20d;
                    }
                    // BarHalfWidth is only ever raised here, never lowered, and the cap above
                    // keeps it at 20 or less.
                    if (halfWidth > Chart.BarHalfWidth)
                    {
                        Chart.BarHalfWidth = (int)OhlcSeriesPainter.RoundValue(halfWidth, 'ś', 268);
                    }
                }

                // Bar colors are used only when the ContainsText check on the chart's symbol
                // returns false.
                bool useBarColors = !CandlesFootprintParameters.ContainsText<string, string>(
                    Chart.Symbol,
                    AverageTrueRangeIndicator.DisplayItemState.LookupString(2, null, 371910481),
                    577,
                    516);

                // A negative first index is clamped to 0 so the bar reads and the BarColors lookup
                // start at a valid position.
                if (Chart.FirstVisibleIndex < 0)
                {
                    Chart.FirstVisibleIndex = 0;
                }

                Chart.BarPositions.Clear();
                // The end is exclusive, so the bar at LastVisibleIndex is still drawn.
                int endIndex = Chart.LastVisibleIndex + 1;

                if (Chart.ShowGrid)
                {
                    (Owner as AverageTrueRangeIndicator)?.DrawGrid(g);
                }

                // If no bar is drawn, lastX stays 0 and the closing anchor lands on the starting
                // anchor.
                float lastX = 0f;
                bool hasBarColors = false;
                float bottom = (float)Owner.GetHost().BottomY;

                List<D2DPoint> points = new List<D2DPoint>();
                // The bottom-left anchor here and the bottom anchor at lastX after the loop close
                // the polygon along the host's bottom edge.
                points.Add(new D2DPoint(0f, bottom));
                List<Tuple<D2DPoint, D2DColor>> segments = new List<Tuple<D2DPoint, D2DColor>>();

                DateTime time = default(DateTime);
                double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

                for (int index = Chart.FirstVisibleIndex; index < endIndex; index++)
                {
                    // Bars whose open or close is near zero are skipped; each drawn bar keeps its
                    // own slot, so the line joins across the skipped one.
                    PriceLevelGroup.ReadBar<BarSerieInterface>(bars, index, ref time, ref open, ref high, ref low, ref close, ref volume, '\u034B', '\u0331');
                    if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(close))
                    {
                        continue;
                    }

                    // The slot is 1-based from the first visible bar, so that bar gets GetBarX(1),
                    // which is x = 0.
                    double x = GetBarX(index - Chart.FirstVisibleIndex + 1);
                    double y = Owner.ConvertToPixel(close);
                    D2DColor color = area.LineColor;

                    if (useBarColors)
                    {
                        // An index beyond the BarColors list counts as transparent, which leaves
                        // the default line color.
                        D2DColor barColor = index < Chart.BarColors.Count ? Chart.BarColors[index] : D2DColor.Transparent;
                        if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'ʕ', 'ʰ'))
                        {
                            hasBarColors = true;
                            // A color that differs from Transparent but has near-zero alpha is
                            // made fully opaque so it stays visible.
                            if (barColor.a < float.Epsilon)
                            {
                                barColor.a = 1f;
                            }
                            color = barColor;
                        }
                    }

                    lastX = (float)x;
                    D2DPoint point = new D2DPoint((float)x, (float)y);
                    segments.Add(new Tuple<D2DPoint, D2DColor>(point, color));
                    points.Add(point);
                }

                points.Add(new D2DPoint(lastX, bottom));

                if (!hasBarColors)
                {
                    // The fill needs at least one bar point between the two bottom anchors.
                    if (points.Count > 2)
                    {
                        TradeRecord.RenderPolygon<D2DGraphics>(g, points.ToArray(), area.AreaColor, 1f, D2DDashStyle.Solid, area.AreaColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 629, 518);
                    }
                    // Dropping both anchors leaves only the bar points for the outline.
                    points.RemoveAt(0);
                    points.RemoveAt(points.Count - 1);
                    PriceStyleEnumExtensions.DrawStyledLines<D2DGraphics>(g, points.ToArray(), area.LineColor, area.LineWidth, area.LineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ɭ', 'ȫ');
                }
                else
                {
                    // This branch runs only after at least one bar was drawn, so the polygon
                    // always has a bar point.
                    TradeRecord.RenderPolygon<D2DGraphics>(g, points.ToArray(), area.AreaColor, 1f, D2DDashStyle.Solid, area.AreaColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 941, 990);

                    // Because previous starts as NaN, the first segment only sets a start point;
                    // each later line is drawn in the color of the bar it ends at.
                    D2DPoint previous = D2DPoint.NaN;
                    float lineWidth = area.LineWidth;
                    D2DDashStyle lineStyle = area.LineStyle;
                    foreach (Tuple<D2DPoint, D2DColor> segment in segments)
                    {
                        if (!VerticalLineIndicator.IsNaNPoint(ref previous, 1013, 975))
                        {
                            EquiVolumeParameters.DrawStyledLine<D2DGraphics>(g, previous, segment.Item1, segment.Item2, lineWidth, lineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 570, 633);
                        }
                        previous = segment.Item1;
                    }
                }

                if (area.DrawLastPriceLine)
                {
                    float lastPriceY = (float)Owner.ConvertToPixel(SupportResistanceZonesLengthExtensions.GetLastPriceValue<BarSerieInterface>(bars, 971, 'δ'));
                    // The last-price line runs from the left edge to where the price axis begins.
                    int right = Chart.plotWidth - Chart.PriceAxisWidth;
                    g.DrawLine(0f, lastPriceY, right, lastPriceY, area.LastPriceLineColor, area.LastPriceLineWidth, area.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown, so a failure leaves whatever was already drawn.
                Chart?.LogError(e);
            }
        }

        /// <summary>
        /// The x is (barNumber - 1) * available / visibleBars. For example, 600 px over 50 bars
        /// puts bar 3 at 24. With no visible bars the step stays 0 and every x is 0.
        /// </summary>
        private double GetBarX(int barNumber)
        {
            double available = Chart.plotWidth - Chart.PriceAxisWidth - Chart.RightOffset;
            double step = 0d;
            int visibleBars = Chart.GetVisibleBarCount();
            if (visibleBars > 0)
            {
                step = available / visibleBars;
            }
            return (barNumber - 1) * step;
        }

        /// <summary>
        /// Returns null when there is no chart, no psArea entry, or an entry that is not
        /// AreaParameters.
        /// </summary>
        private AreaParameters GetAreaParameters()
        {
            if (Chart == null)
            {
                return null;
            }

            PriceStyleParameters parameter;
            if (!Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psArea, out parameter))
            {
                return null;
            }
            return parameter as AreaParameters;
        }

        public AreaSeriesRenderer3()
        {
        }

        /// <summary>
        /// Runs RegisterResourceResolver once, before the type is first used.
        /// </summary>
        [SecuritySafeCritical]
        static AreaSeriesRenderer3()
        {
            LineOnCloseRenderer.RegisterResourceResolver();
        }
    }
}
