/*
 * Draws a price chart in which each visible bar is a box: its horizontal width is proportional to
 * the bar's volume and its height spans the bar's high-low range. Draw gets the series through an
 * AverageTrueRangeIndicator owner and makes up to three passes over the visible range. The first
 * pass sums the volume ratios, an optional second pass stores cumulative right edges in the
 * chart's priceLevels, and the last pass fills and outlines each box while advancing a running x
 * position. GetTotalVolume supplies each ratio's divisor from a per-bar cache, which Initialize
 * clears whenever the owner changes. Styling comes from the chart's equivolume-shadow parameters,
 * with defaults used when there are none.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;
using static StockChartDX.VolumeByPriceParameters;

namespace Charting
{
    /// <summary>
    /// Renders the owner's bar series onto the chart. Initialize must run first, because Draw reads
    /// Chart and Owner and returns without drawing while either is unusable.
    /// </summary>
    internal sealed class PriceChartRenderer : SeriesIndicator
    {
        /// <summary>
        /// Overload resolution picks the private one-argument Draw, because that candidate needs no
        /// optional parameter, so this call does not recurse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool isSelected = false)
        {
            this.Draw(g);
        }

        /// <summary>
        /// Chart is reassigned on every call, but the volume cache is cleared only when a different
        /// owner arrives, since its entries describe that owner's series.
        /// </summary>
        public override void Initialize(StockChartControl chart, ChartIndicator2 owner)
        {
            this.Chart = chart;
            if (this.Owner != owner)
            {
                this.Owner = owner;
                this.totalVolumes.Clear();
            }
        }

        private void Draw(D2DGraphics g)
        {
            AverageTrueRangeIndicator indicator;
            BarSerie serie;
            EquiVolumeShadowParameters pp;
            int barCount, end, plotWidth, left, mid;
            double maxVolume, width, sumWidths, barWidth, x0, x1, y0, y1, prevClose;
            D2DRect r0, r1;
            D2DColor upColor, downColor, barColor, paletteColor, outlineColor, color0, color1;
            bool applyPalette, isUp;
            DateTime time = default(DateTime);
            double open = 0, high = 0, low = 0, close = 0, volume = 0;

            try
            {
                // Only an AverageTrueRangeIndicator owner is drawn. Any other owner, a null
                // series, no bars or a null chart all return before anything is painted.
                indicator = this.Owner as AverageTrueRangeIndicator;
                if (indicator == null)
                    return;
                serie = indicator.GetLineWidth();
                if (serie == null)
                    return;
                barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(serie, 'Ǚ', 464);
                if (barCount < 1)
                    return;
                if (this.Chart == null)
                    return;
                pp = this.GetShadowParemeters();
                if (pp == null)
                    pp = new EquiVolumeShadowParameters();

                // The box area excludes the right padding and one CandleWidth. The last-price line
                // further down subtracts only the padding.
                plotWidth = this.Chart.plotWidth - this.Chart.rightPadding - this.Chart.CandleWidth;
                upColor = pp.UpColor;
                downColor = pp.DownColor;
                // Palette colours are ignored whenever Chart.StatusText contains the string
                // returned by DisplayItemState.LookupString.
                applyPalette = !CandlesFootprintParameters.ContainsText<string, string>(this.Chart.StatusText, AverageTrueRangeIndicator.DisplayItemState.LookupString(2, null, 371910481), 32, 101);
                // This writes back to the chart, so a negative FirstVisibleIndex stays corrected
                // after this call.
                if (this.Chart.FirstVisibleIndex < 0)
                    this.Chart.FirstVisibleIndex = 0;
                this.Chart.priceLevels.Clear();
                // end is the exclusive upper bound of every pass and is derived from LastIndex + 1
                // and barCount by DepthLevel.ClampValue.
                end = DepthLevel.ClampValue(this.Chart.LastIndex + 1, barCount, 785, 817);

                // determine the relative volume of the bars in the currently visible range
                maxVolume = 0;
                width = 0;
                sumWidths = 0;
                // sumWidths ends as the sum of volume / GetTotalVolume over every visible bar with
                // non-zero values. Later passes divide by it so the box widths add up to
                // plotWidth. Example: ratios 0.5 and 1.5 give sumWidths = 2.0.
                for (int i = this.Chart.FirstVisibleIndex; i < end; i++)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(serie, i, ref time, ref open, ref high, ref low, ref close, ref volume, 'Ɠ', 'ǩ');
                    // A bar with any near-zero field adds nothing to sumWidths, and the later
                    // passes skip it the same way, so it takes no horizontal space.
                    if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low)
                        || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume))
                        continue;
                    maxVolume = this.GetTotalVolume(i, serie);
                    width = volume / maxVolume;
                    sumWidths += width;
                    if (this.Chart.ShowVolume)
                    {
                        barWidth = volume / maxVolume;
                        barWidth /= sumWidths;
                        barWidth = plotWidth * barWidth;
                        width += barWidth;
                        // Only the first value stored for an index is kept. Entries added here
                        // are discarded before the second pass stores the final widths.
                        if (!this.Chart.priceLevels.ContainsKey(i))
                            this.Chart.priceLevels.Add(i, width);
                    }
                }

                if (this.Chart.ShowVolume)
                {
                    width = 0;
                    this.Chart.priceLevels.Clear();
                    // Each stored value is the cumulative right edge of bar i in pixels. Example:
                    // plotWidth 400 and ratios 0.5 and 1.5 give 400 * 0.25 = 100, then 100 + 400 *
                    // 0.75 = 400.
                    for (int i = this.Chart.FirstVisibleIndex; i < end; i++)
                    {
                        PriceLevelGroup.ReadBar<BarSerieInterface>(serie, i, ref time, ref open, ref high, ref low, ref close, ref volume, ';', 'A');
                        if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low)
                            || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume))
                            continue;
                        maxVolume = this.GetTotalVolume(i, serie);
                        barWidth = volume / maxVolume;
                        barWidth /= sumWidths;
                        barWidth = plotWidth * barWidth;
                        width += barWidth;
                        if (!this.Chart.priceLevels.ContainsKey(i))
                            this.Chart.priceLevels.Add(i, width);
                    }
                }

                // The background is painted before any box, so the boxes appear on top of it.
                indicator.DrawBackground(g);

                width = 0;
                left = 0;
                // prevClose stays 0 when the view starts at bar 0, and bar 0 compares its close
                // with its own open instead.
                prevClose = 0;
                // The first visible bar is compared with the close of the bar before it, so its
                // colour does not depend on where the view starts.
                if (this.Chart.FirstVisibleIndex > 0 && this.Chart.FirstVisibleIndex <= barCount)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(serie, this.Chart.FirstVisibleIndex - 1, ref time, ref open, ref high, ref low, ref close, ref volume, '\u0014', 'n');
                    prevClose = close;
                }
                for (int i = this.Chart.FirstVisibleIndex; i < end; i++)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(serie, i, ref time, ref open, ref high, ref low, ref close, ref volume, '\u0014', 'n');
                    if (!(DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low)
                        || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume)))
                    {
                        barColor = D2DColor.Transparent;
                        // The palette is indexed by absolute bar index, so bars beyond the
                        // palette's length get no palette colour.
                        paletteColor = this.Chart.colorPalette.Count > i ? this.Chart.colorPalette[i] : D2DColor.Transparent;
                        if (OnSeriesMovedEventArgs.AreColorsDifferent(paletteColor, D2DColor.Transparent, 'ν', 'Θ') && applyPalette)
                        {
                            barColor = paletteColor;
                            // A palette colour with zero alpha is made fully opaque rather than
                            // drawn invisibly.
                            if (barColor.a < float.Epsilon)
                                barColor.a = 1f;
                        }

                        // This is the same formula as the second pass, so the running width
                        // reproduces the edges stored there.
                        maxVolume = this.GetTotalVolume(i, serie);
                        barWidth = volume / maxVolume;
                        barWidth /= sumWidths;
                        barWidth = plotWidth * barWidth;
                        width += barWidth;

                        // determine the boundaries of the bar
                        x0 = left;
                        x1 = width;
                        y0 = this.Owner.ConvertToPixel(high);
                        y1 = this.Owner.ConvertToPixel(low);
                        // When high and low map to the same pixel, the box is given a height of 2
                        // pixels above the low so it stays visible.
                        if (MathHelpers.AbsValue(y1 - y0, 652, 662) < double.Epsilon)
                            y0 = y1 - 2d;
                        x0 += 2d;
                        x1 -= 2d;
                        // Very narrow boxes, where the insets cross, are kept 1 pixel wide.
                        if (x0 >= x1)
                            x1 = x0 + 1d;
                        r0 = new D2DRect((float)x0, (float)y0, (float)(x1 - x0), (float)(y1 - y0));
                        r1 = r0;
                        // r0 is the filled part, from the close down to the low on rising bars
                        // or from the high down to the close otherwise. r1 keeps the full
                        // high-low range for the outline.
                        if (close > open)
                            r0.top = (int)OhlcSeriesPainter.RoundValue(this.Owner.ConvertToPixel(close), '¬', 251);
                        else
                            r0.bottom = (int)OhlcSeriesPainter.RoundValue(this.Owner.ConvertToPixel(close), '^', 9);

                        // A midpoint is stored only when no entry exists for the index. With
                        // ShowVolume the second-pass edges are already present, so midpoints (50
                        // and 250 in the example) are stored only when volume is not shown.
                        mid = (int)OhlcSeriesPainter.RoundValue((x0 + x1) * 0.5, 'b', 53);
                        if (!this.Chart.priceLevels.ContainsKey(i))
                            this.Chart.priceLevels.Add(i, mid);

                        // The direction compares this bar's close with the previous bar's close,
                        // except at bar 0, which compares its close with its own open.
                        if (i == 0)
                            isUp = close > open;
                        else if (i - 1 >= barCount)
                            isUp = false;
                        else
                            isUp = close > prevClose;

                        // In 3D style the fill is a vertical gradient from the top to the bottom
                        // of r0. With a palette colour it runs from that colour into the up or
                        // down colour, and the outline uses the palette colour. Otherwise it is a
                        // single colour with a ShadowColor outline.
                        if (this.Chart.ThreeDStyle)
                        {
                            if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'ʂ', 'ʧ'))
                            {
                                outlineColor = barColor;
                                color0 = barColor;
                                color1 = isUp ? upColor : downColor;
                            }
                            else
                            {
                                outlineColor = pp.ShadowColor;
                                color0 = isUp ? upColor : downColor;
                                color1 = color0;
                            }
                            D2DGradientStop[] stops = new D2DGradientStop[] { new D2DGradientStop(0f, color0), new D2DGradientStop(1f, color1) };
                            // The brush is created on the chart's device for this bar only and is
                            // disposed by the using block right after the fill.
                            using (D2DLinearGradientBrush brush = LineSegment.CreateGradientBrush<D2DDevice>(
                                SpeedLinesTool.GetDevice<D2DControl>(this.Chart, 'Θ', 1011),
                                0f, r0.top,
                                0f, r0.bottom,
                                stops, D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma_2_2, '\'', 'm'))
                            {
                                FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>(g, r0, brush, 'ƥ', 462);
                            }
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, r1, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 629, 570);
                        }
                        else if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'ɞ', 'ɻ'))
                        {
                            BarColoringEnumExtensions.FillRect<D2DGraphics>(g, r0, barColor, 'ȣ', 632);
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, r1, pp.ShadowColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 1018, 949);
                        }
                        else if (isUp)
                        {
                            BarColoringEnumExtensions.FillRect<D2DGraphics>(g, r0, upColor, '/', 116);
                            // The dedicated outline colour is used only when DrawOutlines is set
                            // and that colour is not transparent. Otherwise the full range is
                            // outlined in the fill colour.
                            if (pp.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(pp.UpOutlineColor, D2DColor.Transparent, 'ȇ', 'Ȣ'))
                                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, r1, pp.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 686, 737);
                            else
                                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, r1, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 472, 407);
                        }
                        else
                        {
                            BarColoringEnumExtensions.FillRect<D2DGraphics>(g, r0, downColor, 'Ă', 345);
                            if (pp.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(pp.DownOutlineColor, D2DColor.Transparent, 'Ǚ', 'Ǽ'))
                                g.DrawRectangle(r1, pp.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                            else
                                g.DrawRectangle(r1, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                        // Only left is rounded, so the next box starts on a whole pixel while
                        // width keeps its fractional sum and rounding does not build up across
                        // bars.
                        left = (int)Math.Round(width);
                    }
                    // prevClose is updated for skipped bars too, so a bar after a skipped one
                    // compares with the skipped bar's close.
                    prevClose = close;
                }

                if (pp.DrawLastPriceLine)
                {
                    // The line sits at the series' last price and spans the plot width minus the
                    // right padding, past the area reserved for boxes.
                    float y = (float)this.Owner.ConvertToPixel(serie.GetLastPrice());
                    plotWidth = this.Chart.plotWidth - this.Chart.rightPadding;
                    g.DrawLine(0f, y, plotWidth, y, pp.LastPriceLineColor, pp.LastPriceLineWidth, pp.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while drawing goes to the chart's handler. If Chart is
                // null, the exception is dropped silently.
                this.Chart?.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, no entry for psEquiVolumeShadow, or an entry of a
        /// different type. Draw then falls back to a default instance.
        /// </summary>
        private EquiVolumeShadowParameters GetShadowParemeters()
        {
            if (this.Chart != null)
            {
                if (!this.Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psEquiVolumeShadow, out PriceStyleParameters parameters))
                    parameters = null;
                return parameters as EquiVolumeShadowParameters;
            }
            return null;
        }

        /// <summary>
        /// totalVolumes[k] is computed from totalVolumes[k - 1] and bar k's volume through
        /// RectangleTool.ClampMax. The value returned is the entry for the newest bar, whichever
        /// index is passed in.
        /// </summary>
        private double GetTotalVolume(int index, BarSerie serie)
        {
            int count;
            double value;
            DateTime time = default(DateTime);
            double open = 0, high = 0, low = 0, close = 0, vol = 0;

            if (serie == null)
                return 0d;
            count = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(serie, 'S', 90);
            // Starting from negative infinity means the first bar's entry depends only on ClampMax
            // applied to negative infinity and that bar's volume.
            value = double.NegativeInfinity;
            if (this.totalVolumes.Count > 0)
                value = this.totalVolumes[this.totalVolumes.Count - 1];
            // When the cache already covers every bar, only the newest bar's entry is recomputed,
            // from the entry before it and that bar's volume. This lets a still-updating last bar
            // change its volume without rebuilding the whole list.
            if (this.totalVolumes.Count == count)
            {
                value = count > 1 ? this.totalVolumes[count - 2] : double.NegativeInfinity;
                PriceLevelGroup.ReadBar<BarSerieInterface>(serie, count - 1, ref time, ref open, ref high, ref low, ref close, ref vol, 'Ȥ', 'ɞ');
                value = RectangleTool.ClampMax(value, vol, 707, '˟');
                this.totalVolumes[count - 1] = value;
                return value;
            }
            // A shorter cache, such as an empty one after Initialize, is extended one bar at a
            // time. Each new entry chains from the one before it, so the whole series is read once
            // and later calls touch only the newest bar.
            while (this.totalVolumes.Count < count)
            {
                PriceLevelGroup.ReadBar<BarSerieInterface>(serie, this.totalVolumes.Count, ref time, ref open, ref high, ref low, ref close, ref vol, 's', '\t');
                value = RectangleTool.ClampMax(value, vol, 655, 'ʓ');
                this.totalVolumes.Add(value);
            }
            return value;
        }

        /// <summary>
        /// Holds one entry per bar index for the current owner's series. It is filled by
        /// GetTotalVolume and cleared only by Initialize when the owner changes.
        /// </summary>
        private readonly List<double> totalVolumes = new List<double>();

        /// <summary>
        /// Auto layout lets the runtime order the three fields freely, so this struct cannot be
        /// marshalled to native code that expects a fixed layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct Extent
        {
            internal ChartElement Element;
            internal float Minimum;
            internal float Maximum;
        }
    }
}
