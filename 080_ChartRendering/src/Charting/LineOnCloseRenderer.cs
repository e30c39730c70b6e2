/*
 * Draws a price series as a line through the close of each visible bar, then optionally a
 * horizontal line at the last price. Draw hands off to DrawSeries, which reads the line settings
 * through GetParameters and places bars through GetBarX. It first collects one colored point per
 * usable bar, then strokes segments between consecutive points. The type's static constructor
 * hooks a resource-resolve handler into the current AppDomain once. A few small static
 * pass-through helpers and a plain state holder sit alongside.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;
using Color = System.Drawing.Color;

namespace Charting
{
    internal sealed class LineOnCloseRenderer : SeriesIndicator
    {
        /// <summary>
        /// Set under the type lock before the handler is attached, so only the first registration
        /// subscribes.
        /// </summary>
        private static bool resolverRegistered;

        /// <summary>
        /// forceUpdate is ignored; every call redraws the whole series.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool forceUpdate = false)
        {
            DrawSeries(g);
        }

        private void DrawSeries(D2DGraphics graphics)
        {
            try
            {
                // The bar series is fetched before the guard checks below, inside the try, so a
                // failure here is reported instead of thrown.
                object bars = (Owner as AverageTrueRangeIndicator)?.GetLineWidth();
                var barCount = bars != null
                    ? OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>((BarSerie)bars, '\u03F0', 1017)
                    : 0;

                if (Chart == null || Owner == null || Owner.GetHost() == null || !Owner.IsEnabled)
                    return;
                if (!(bars is BarSerie) || barCount < 1)
                    return;

                // With no stored LineOnCloseParameters, drawing falls back to a fresh default
                // instance.
                var parameters = GetParameters();
                if (parameters == null)
                    parameters = new LineOnCloseParameters();

                // Half width of a bar, limited to 20 pixels.
                double firstColumnWidth = 0d;
                var visibleBars = Chart.GetVisibleBarCount();
                if (visibleBars > 1)
                {
                    var previousX = GetBarX(visibleBars - 1);
                    firstColumnWidth = (GetBarX(visibleBars) - previousX) / 2d - Chart.BarSpacing / 2;
                    if (firstColumnWidth > 20d)
                        firstColumnWidth = 20d;
                    // The computed width only ever raises Chart.BarWidth, never lowers it.
                    if (firstColumnWidth > Chart.BarWidth)
                        Chart.BarWidth = (int)OhlcSeriesPainter.RoundValue(firstColumnWidth, '\u02B6', 737);
                }

                // Per-bar colors apply only when the chart style name does not contain the
                // looked-up text.
                var useBarColors = !CandlesFootprintParameters.ContainsText<string, string>(Chart.ChartStyleName, AverageTrueRangeIndicator.DisplayItemState.LookupString(3, null, 371910480), 973, 904);

                if (Chart.FirstVisibleBar < 0)
                    Chart.FirstVisibleBar = 0;

                // Exclusive upper bound of the loop, so LastVisibleBar itself is drawn.
                var lastBar = Chart.LastVisibleBar + 1;

                if (Chart.HighlightSessions)
                    (Owner as AverageTrueRangeIndicator)?.DrawSessionBackground(graphics);

                // Starts at 0, so in CloseClose mode the first bar with a positive close is
                // colored up.
                var previousClose = 0d;
                var points = new List<Tuple<D2DPoint, D2DColor>>();

                DateTime date = default;
                double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

                for (var index = Chart.FirstVisibleBar; index < lastBar; index++)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>((BarSerie)bars, index, ref date, ref open, ref high, ref low, ref close, ref volume, '\u0348', '\u0332');

                    // Bars whose open or close is near zero are skipped and get no point. Each
                    // point keeps its own bar's slot, so the points after a skipped bar stay over
                    // their bars.
                    if (!DateTimeConversions.IsNearZero(open) && !DateTimeConversions.IsNearZero(close))
                    {
                        var x = GetBarX(index - Chart.FirstVisibleBar + 1);
                        var y = Owner.ConvertToPixel(close);
                        // Default color, kept only when no mode below replaces it.
                        var color = Owner.GetPrimaryColor();
                        var hasBarColor = false;

                        if (useBarColors)
                        {
                            var barColor = index < Chart.BarColors.Count ? Chart.BarColors[index] : D2DColor.Transparent;
                            if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, '\u00AB', '\u008E'))
                            {
                                // A bar color with zero alpha is made fully opaque so the segment
                                // stays visible.
                                if (barColor.a < float.Epsilon)
                                    barColor.a = 1f;
                                color = barColor;
                                hasBarColor = true;
                            }
                        }

                        // A bar color beats the up/down rule in CloseClose and OpenClose, but Line
                        // mode always uses LineColor.
                        switch (parameters.DrawingMode)
                        {
                            case LineOnCloseParameters.DrawingModeEnum.CloseClose:
                                if (!hasBarColor)
                                {
                                    if (close > previousClose)
                                        color = parameters.UpColor;
                                    else if (close < previousClose)
                                        color = parameters.DownColor;
                                    else
                                        color = parameters.LineColor;
                                }
                                break;
                            case LineOnCloseParameters.DrawingModeEnum.OpenClose:
                                if (!hasBarColor)
                                {
                                    if (close > open)
                                        color = parameters.UpColor;
                                    else if (close < open)
                                        color = parameters.DownColor;
                                    else
                                        color = parameters.LineColor;
                                }
                                break;
                            case LineOnCloseParameters.DrawingModeEnum.Line:
                                color = parameters.LineColor;
                                break;
                        }

                        points.Add(new Tuple<D2DPoint, D2DColor>(new D2DPoint((float)x, (float)y), color));
                    }

                    // Updated even for skipped bars, so the next comparison uses the skipped bar's
                    // close.
                    previousClose = close;
                }

                var lastPoint = D2DPoint.NaN;
                var lineWidth = parameters.LineWidth;
                var lineStyle = parameters.LineStyle;

                // Each segment runs from the previous point to this one and takes this point's
                // color, so a bar's color paints the segment that ends at it.
                foreach (var point in points)
                {
                    if (VerticalLineIndicator.IsNaNPoint(ref lastPoint, 267, 305))
                    {
                        lastPoint = point.Item1;
                        continue;
                    }

                    EquiVolumeParameters.DrawStyledLine<D2DGraphics>(graphics, lastPoint, point.Item1, point.Item2, lineWidth, lineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 992, 931);
                    lastPoint = point.Item1;
                }

                if (parameters.DrawLastPriceLine)
                {
                    var priceY = (float)Owner.ConvertToPixel(SupportResistanceZonesLengthExtensions.GetLastPriceValue<BarSerieInterface>((BarSerie)bars, 990, '\u03A1'));
                    // The line spans from the left edge up to the price scale.
                    var right = Chart.plotWidth - Chart.PriceScaleWidth;
                    graphics.DrawLine(0f, priceY, right, priceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Any failure while drawing is handed to the chart rather than raised.
                Chart?.ReportError(ex);
            }
        }

        /// <summary>
        /// Maps a 1-based slot to an x offset by splitting the plot width, less the price scale and
        /// right margin, evenly across the visible bars. With a width of 800 and 100 visible bars
        /// the step is 8, so slot 1 is at 0 and slot 3 at 16. With no visible bars every slot maps
        /// to 0.
        /// </summary>
        private double GetBarX(int barNumber)
        {
            double step = 0d;
            var visibleBars = Chart.GetVisibleBarCount();
            double width = Chart.plotWidth - Chart.PriceScaleWidth - Chart.RightMargin;
            if (visibleBars > 0)
                step = width / visibleBars;
            return (barNumber - 1) * step;
        }

        /// <summary>
        /// Returns null when there is no chart, no psLineOnClose entry, or an entry of another
        /// parameter type.
        /// </summary>
        private LineOnCloseParameters GetParameters()
        {
            if (Chart == null)
                return null;

            PriceStyleParameters settings;
            if (!Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psLineOnClose, out settings))
                settings = null;

            return settings as LineOnCloseParameters;
        }

        public LineOnCloseRenderer()
        {
        }

        /// <summary>
        /// Runs once, before the type is first used, so the resolver is in place before any
        /// renderer draws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static LineOnCloseRenderer()
        {
            RegisterResourceResolver();
        }

        /// <summary>
        /// The flag is checked once without the lock and again inside it, so concurrent callers
        /// attach the handler only once.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void RegisterResourceResolver()
        {
            if (resolverRegistered)
                return;

            lock (typeof(LineOnCloseRenderer))
            {
                if (!resolverRegistered)
                {
                    resolverRegistered = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(EmbeddedAssemblyLoader.OnResourceResolve);
                }
            }
        }

        /// <summary>
        /// seed and check are not used; the selected item is returned as is.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 comboBox, char seed, char check) where T0 : DevComponents.DotNetBar.ComboBoxItem
        {
            return ((DevComponents.DotNetBar.ComboBoxItem)comboBox).SelectedItem;
        }

        /// <summary>
        /// seed and check are not used; the result is the == comparison of the two selections.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, int seed, char check) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return first == second;
        }

        /// <summary>
        /// argb is a packed 32-bit alpha, red, green, blue value; seed and check are not used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Color ColorFromArgb(int argb, int seed, short check)
        {
            return Color.FromArgb(argb);
        }

        /// <summary>
        /// Holds a bar index range, a price range, and fill and border colors.
        /// </summary>
        internal sealed class BarDrawState
        {
            internal int StartIndex;
            internal int EndIndex;
            internal double MinPrice;
            internal double MaxPrice;
            internal D2DColor FillColor;
            internal D2DColor BorderColor;

            internal BarDrawState()
            {
            }
        }
    }
}
