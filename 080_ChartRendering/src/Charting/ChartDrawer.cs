/*
 * Draws an equivolume price chart with Direct2D. Each visible bar becomes a rectangle spanning its
 * low-to-high pixel range, with a width proportional to its share of volume. DrawEquiVolume makes
 * three passes over the visible bars of the owner indicator's series. The first pass sums volume
 * ratios, the optional second records cumulative right edges in Chart.priceLevels before the owner
 * draws its volume bars, and the third fills and outlines each rectangle. Every ratio divides by
 * GetMaxVolume, which keeps a per-bar cache of running values that Initialize clears whenever the
 * owner changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    /// <summary>
    /// http://help.tradestation.com/09_01/tswfo/lang_doc/definitions/equivolume_opv.htm   
    /// </summary>
    internal sealed class ChartDrawer : SeriesIndicator
    {
        /// <summary>
        /// Running volume values indexed by bar, where entry k folds in the volumes of bars 0
        /// through k. The cache belongs to the current Owner's series, so Initialize discards it
        /// when the owner changes.
        /// </summary>
        private List<double> maxVolumes;

        public ChartDrawer()
        {
            this.maxVolumes = new List<double>();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool lowres = false)
        {
            DrawEquiVolume(g);
        }

        /// <summary>
        /// Chart is always replaced, but Owner and the cache change only when a different owner
        /// instance arrives. Re-initializing with the same owner therefore keeps the cached values.
        /// </summary>
        public override void Initialize(StockChartControl chart, ChartIndicator2 owner)
        {
            Chart = chart;
            if (!ReferenceEquals(Owner, owner))
            {
                Owner = owner;
                maxVolumes.Clear();
            }
        }

        private void DrawEquiVolume(D2DGraphics g)
        {
            try
            {
                // Drawing needs the owner to be an AverageTrueRangeIndicator with a series from
                // GetLineWidth. If anything is absent, or there is no bar, the frame ends without
                // drawing.
                var owner = Owner as AverageTrueRangeIndicator;
                if (owner == null)
                    return;
                if (owner.GetLineWidth() == null)
                    return;

                int barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(owner.GetLineWidth(), 'ȝ', 532);
                if (barCount < 1)
                    return;
                if (Chart == null)
                    return;

                // If no price-style entry is registered, or the entry has another type, default
                // settings are used and drawing goes on.
                EquiVolumeParameters parameters = GetParameters();
                if (parameters == null)
                    parameters = new EquiVolumeParameters();

                // Bars share the plot width less the right padding and one candle width. The
                // last-price line later uses the wider span without CandleWidth.
                int plotWidth = Chart.plotWidth - Chart.rightPadding - Chart.CandleWidth;

                double maxVolume = 0d;
                double barWidth = 0d;
                double scaled;
                double totalWidth = 0d;
                D2DColor upColor = parameters.UpColor;
                D2DColor downColor = parameters.DownColor;
                // Per-bar palette colors apply only when Chart.StatusText does not contain the
                // looked-up text.
                bool useBarColors = !CandlesFootprintParameters.ContainsText<string, string>(Chart.StatusText, AverageTrueRangeIndicator.DisplayItemState.LookupString(4, null, 371910487), 373, 304);

                // A negative first index is written back to the chart, so all three loops start at
                // a valid bar.
                if (Chart.FirstVisibleIndex < 0)
                    Chart.FirstVisibleIndex = 0;

                // The map is rebuilt each frame from the bars drawn now, so indices from an
                // earlier scroll position do not remain.
                Chart.priceLevels.Clear();
                // lastIndex is an exclusive bound derived from LastIndex + 1 and barCount.
                int lastIndex = DepthLevel.ClampValue(Chart.LastIndex + 1, barCount, 6, 38);

                DateTime date = default(DateTime);
                double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

                // First pass: totalWidth sums volume / maxVolume over the visible bars. Bars with
                // any value near zero are skipped here and in both later passes, so they take no
                // width. Example: with a max of 1000 and volumes 500, 1000 and 500, totalWidth is
                // 2.0.
                for (int i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(owner.GetLineWidth(), i, ref date, ref open, ref high, ref low, ref close, ref volume, '×', '\u00AD');
                    if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low)
                        || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume))
                        continue;

                    maxVolume = GetMaxVolume(i, owner.GetLineWidth());
                    barWidth = volume / maxVolume;
                    totalWidth += barWidth;
                }

                // Second pass: cumulative right edges in pixels are stored per bar and are in the
                // map when the owner's DrawVolumeBars runs. The later ContainsKey check keeps
                // these entries, so with volume shown the map holds right edges, and otherwise it
                // holds bar centers.
                if (Chart.ShowVolume)
                {
                    // Positions are accumulated from the left edge.
                    barWidth = 0d;
                    for (int i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                    {
                        PriceLevelGroup.ReadBar<BarSerieInterface>(owner.GetLineWidth(), i, ref date, ref open, ref high, ref low, ref close, ref volume, 'đ', 'ū');
                        if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low)
                            || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume))
                            continue;

                        maxVolume = GetMaxVolume(i, owner.GetLineWidth());
                        scaled = volume / maxVolume;
                        // Dividing by totalWidth makes the visible widths add up to plotWidth.
                        // Continuing the example with plotWidth 400, the widths are 100, 200 and
                        // 100, and the stored edges are 100, 300 and 400.
                        scaled /= totalWidth;
                        scaled = plotWidth * scaled;
                        barWidth += scaled;
                        if (!Chart.priceLevels.ContainsKey(i))
                            Chart.priceLevels.Add(i, barWidth);
                    }

                    var overlay = Owner as AverageTrueRangeIndicator;
                    if (overlay != null)
                        overlay.DrawVolumeBars(g);
                }

                barWidth = 0d;
                int barRight = 0;
                double prevClose = 0d;
                // prevClose seeds the rise test for the first visible bar from the bar just before
                // it. At index 0 the bar's own open is used instead.
                if (Chart.FirstVisibleIndex > 0 && Chart.FirstVisibleIndex <= barCount)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(owner.GetLineWidth(), Chart.FirstVisibleIndex - 1, ref date, ref open, ref high, ref low, ref close, ref volume, 'ǚ', 'Ơ');
                    prevClose = close;
                }

                // Third pass: each rectangle's left edge is the previous bar's rounded right edge,
                // and its right edge is the unrounded running total.
                for (int i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(owner.GetLineWidth(), i, ref date, ref open, ref high, ref low, ref close, ref volume, 'ǚ', 'Ơ');
                    if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low)
                        || DateTimeConversions.IsNearZero(close) || DateTimeConversions.IsNearZero(volume))
                    {
                        // A skipped bar still updates prevClose, so the next drawn bar compares
                        // against this bar's close as ReadBar returned it.
                        prevClose = close;
                        continue;
                    }

                    D2DColor barColor = D2DColor.Transparent;
                    D2DColor paletteColor = Chart.colorPalette.Count > i ? Chart.colorPalette[i] : D2DColor.Transparent;
                    if (OnSeriesMovedEventArgs.AreColorsDifferent(paletteColor, D2DColor.Transparent, '\u0001', '$') & useBarColors)
                    {
                        barColor = paletteColor;
                        // A palette color with zero alpha is made opaque so the bar stays visible.
                        if (barColor.a < float.Epsilon)
                            barColor.a = 1f;
                    }

                    maxVolume = GetMaxVolume(i, owner.GetLineWidth());
                    scaled = volume / maxVolume;
                    scaled /= totalWidth;
                    scaled = plotWidth * scaled;
                    barWidth += scaled;

                    double left = barRight;
                    double right = barWidth;
                    double top = Owner.ConvertToPixel(high);
                    double bottom = Owner.ConvertToPixel(low);
                    // A flat bar, where high equals low, gets a 2-pixel height so it is still
                    // drawn.
                    if (DoubleHelper.Abs(bottom - top, 934, 956) < double.Epsilon)
                        top = bottom - 2d;

                    // A 2-pixel inset on each side leaves a 4-pixel gap between neighbours, and a
                    // bar narrower than that is still drawn 1 pixel wide. Example: edges 100 and
                    // 300 give a rectangle from 102 to 298, centered at 200.
                    left += 2d;
                    right -= 2d;
                    if (left >= right)
                        right = left + 1d;

                    var area = new D2DRect((float)left, (float)top, (float)(right - left), (float)(bottom - top));
                    int center = (int)OhlcSeriesPainter.RoundValue((left + right) * 0.5, 'ͪ', 829);
                    if (!Chart.priceLevels.ContainsKey(i))
                        Chart.priceLevels.Add(i, center);

                    // A bar counts as rising when its close is above the previous close. Only for
                    // the series' first bar is its own open used instead.
                    bool rising;
                    if (i == 0)
                        rising = close > open;
                    else if (i - 1 >= barCount)
                        rising = false;
                    else
                        rising = close > prevClose;

                    // 3D style fills with a vertical gradient from area.top to area.bottom. A
                    // palette color blends from itself at the top into the up or down color at the
                    // bottom, and it also sets the border.
                    if (Chart.ThreeDStyle)
                    {
                        D2DColor borderColor;
                        D2DColor startColor;
                        D2DColor endColor;
                        if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'Þ', 'û'))
                        {
                            borderColor = barColor;
                            startColor = barColor;
                            endColor = rising ? upColor : downColor;
                        }
                        else if (rising)
                        {
                            borderColor = parameters.UpColor;
                            startColor = upColor;
                            endColor = upColor;
                        }
                        else
                        {
                            borderColor = parameters.DownColor;
                            startColor = downColor;
                            endColor = downColor;
                        }

                        var stops = new D2DGradientStop[] { new D2DGradientStop(0f, startColor), new D2DGradientStop(1f, endColor) };
                        // The brush is disposed right after its single fill.
                        using (var brush = LineSegment.CreateGradientBrush<D2DDevice>(SpeedLinesTool.GetDevice<D2DControl>(Chart, 'θ', 979), 0f, area.top, 0f, area.bottom, stops, D2DGradientExtendMode.Clamp, default(D2DGradientGamma), 'ȍ', 'ɇ'))
                        {
                            FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>(g, area, brush, 'ͮ', 773);
                        }

                        AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, area, borderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 49, 126);
                    }
                    else if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, 'ǃ', 'Ǧ'))
                    {
                        // In flat style, a bar with a palette color is filled in that color and
                        // outlined in the owner's primary color, whichever way the bar moved.
                        VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, area, barColor, 'ɐ', 523);
                        AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, area, Owner.GetPrimaryColor(), 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 240, 191);
                    }
                    else if (rising)
                    {
                        // The key is U+037E (the Greek question mark, which text tools turn into ';'): FillRect draws only for its pair.
                        VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, area, upColor, '\u037E', 805);
                        // A custom outline color applies only when DrawOutlines is on and that
                        // color is not transparent. Otherwise the outline matches the fill.
                        if (parameters.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(parameters.UpOutlineColor, D2DColor.Transparent, 'ō', 'Ũ'))
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, area, parameters.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 646, 713);
                        else
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, area, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 680, 743);
                    }
                    else
                    {
                        VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, area, downColor, 'ˮ', 693);
                        if (parameters.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(parameters.DownOutlineColor, D2DColor.Transparent, 'ʉ', 'ʬ'))
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, area, parameters.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 608, 559);
                        else
                            g.DrawRectangle(area, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    // Only the next left edge is rounded, while barWidth keeps its fraction, so
                    // rounding errors do not add up across many bars.
                    barRight = (int)Math.Round(barWidth);
                    prevClose = close;
                }

                if (parameters.DrawLastPriceLine)
                {
                    // The last-price line runs from the left edge to the plot width less the right
                    // padding, at the pixel row of the series' last price.
                    float lastPriceY = (float)Owner.ConvertToPixel(owner.GetLineWidth().GetLastPrice());
                    plotWidth = Chart.plotWidth - Chart.rightPadding;
                    g.DrawLine(0f, lastPriceY, plotWidth, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception exc)
            {
                // Any exception during drawing goes to the chart's handler. With no chart it is
                // dropped, and the frame stays partly drawn.
                Chart?.HandleException(exc);
            }
        }

        /// <summary>
        /// Returns null when no chart is set, when no equivolume entry is registered, or when the
        /// entry has another type.
        /// </summary>
        private EquiVolumeParameters GetParameters()
        {
            if (Chart == null)
                return null;

            PriceStyleParameters parameters;
            if (!Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psEquiVolume, out parameters))
                parameters = null;

            return parameters as EquiVolumeParameters;
        }

        /// <summary>
        /// Returns the cache entry for the series' last bar. If the cache already covers every bar,
        /// only that last entry is recomputed from the one before it and the last bar's current
        /// volume, so each call picks up changes to the forming bar. Otherwise the cache is
        /// extended bar by bar from where it stopped. If the series has fewer bars than the cache,
        /// the last cached value is returned unchanged, and a null series gives 0.
        /// </summary>
        private double GetMaxVolume(int index, BarSerie series)
        {
            if (series == null)
                return 0d;

            int count = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(series, '\u0006', 15);
            double max = double.NegativeInfinity;
            if (maxVolumes.Count > 0)
                max = maxVolumes[maxVolumes.Count - 1];

            DateTime date = default(DateTime);
            double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

            if (maxVolumes.Count == count)
            {
                PriceLevelGroup.ReadBar<BarSerieInterface>(series, count - 1, ref date, ref open, ref high, ref low, ref close, ref volume, 'Ν', 'ϧ');
                // With a single bar there is no earlier entry, so the fold starts from negative
                // infinity.
                max = count > 1 ? maxVolumes[count - 2] : double.NegativeInfinity;
                max = RectangleTool.ClampMax(max, volume, 524, 'Ȑ');
                maxVolumes[count - 1] = max;
                return max;
            }

            // Each new entry folds the bar's volume into the value carried from the previous
            // entry. When the cache is empty, the first fold starts from negative infinity.
            while (maxVolumes.Count < count)
            {
                PriceLevelGroup.ReadBar<BarSerieInterface>(series, maxVolumes.Count, ref date, ref open, ref high, ref low, ref close, ref volume, '¤', 'Þ');
                max = RectangleTool.ClampMax(max, volume, 671, 'ʃ');
                maxVolumes.Add(max);
            }

            return max;
        }
    }
}
