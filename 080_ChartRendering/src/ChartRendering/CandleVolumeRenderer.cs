/*
 * Draws a price chart as candles whose widths scale with each bar's volume relative to a cached
 * per-bar volume level. DrawCandleVolume first sums every visible bar's ratio of volume to level.
 * When the chart's ႣႣႰ flag is set, it then lays out right-edge positions in the chart's ႣႠႨ map.
 * A third pass draws wicks, bodies and outlines, then an optional last-price line. GetVolumeLevel
 * keeps the level cache, and Attach clears it when the series changes. The small static helpers
 * wrap Math calls, Message.Msg and D2DPoint.SetXY, and ignore their key arguments.
 */
namespace ChartRendering
{
    using System;
    using System.Collections.Generic;
    using unvell.D2DLib;
    using unvell.D2DLib.WinForm;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Security;
    using StockChartDX;
    using DataFeed;

    /// <summary>
    /// Chart panel for the candle-volume price style. It keeps per-bar volume levels between draws,
    /// so it depends on Attach to reset them when it is bound to another series.
    /// </summary>
    internal sealed class CandleVolumeRenderer : ChartPanel
    {
        /// <summary>
        /// One level per bar, in bar order, filled by GetVolumeLevel and emptied by Attach. Entry i
        /// is derived from entry i-1 and bar i's volume, so entries are valid only for the series
        /// that filled them.
        /// </summary>
        private readonly System.Collections.Generic.List<double> volumeLevels = new System.Collections.Generic.List<double>();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(unvell.D2DLib.D2DGraphics graphics, bool highlight = false)
        {
            this.DrawCandleVolume(graphics);
        }

        /// <summary>
        /// The chart is replaced on every call. The cache survives only when the same series
        /// instance is passed again, because its levels were computed from that series' bars.
        /// </summary>
        public override void Attach(StockChartControl chart, DrawingObject2 series)
        {
            base.Chart = chart;
            if (ReferenceEquals(base.Series, series))
                return;
            base.Series = series;
            this.volumeLevels.Clear();
        }

        private void DrawCandleVolume(D2DGraphics graphics)
        {
            try
            {
                // Nothing is drawn unless the series is a ChartDataLoader with a line style and at
                // least one bar, and a chart is attached.
                ChartDataLoader loader = (object)base.Series as ChartDataLoader;
                if (loader == null)
                    return;
                if ((object)loader.GetLineStyle() == null)
                    return;
                int barCount = VolumeOverlayParameters.Ⴀ<BarSerieInterface>(loader.GetLineStyle(), 395, 'Ƨ');
                if (barCount < 1)
                    return;
                if (base.Chart == null)
                    return;
                // When no CandlesVolumeParameters are registered for the style, default parameters
                // are used, so colors and flags below always have a source.
                CandlesVolumeParameters par = this.GetCandleVolumeParameters();
                if (par == null)
                    par = new CandlesVolumeParameters();
                // Horizontal space shared out among the visible bars. Every candle's width is a
                // fraction of this value.
                int chartWidth = base.Chart.ႣႰႷ - base.Chart.ႣႥႠ - base.Chart.ႣႣႼ;
                double left = 0.0;
                double right = 0.0;
                double lowY = 0.0;
                double highY = 0.0;
                bool isUp = false;
                double maxVolume = 0.0;
                double position = 0.0;
                double width = 0.0;
                double totalVolume = 0.0;
                int lastLeft = 0;
                D2DRect bodyRect = new D2DRect();
                D2DRect outlineRect = new D2DRect();
                D2DColor upColor = par.UpColor;
                D2DColor downColor = par.DownColor;
                // Per-bar custom colors are allowed only when this text check on ႣႣႠ returns
                // false.
                bool useBarColors = !ErrorChannelTool.TextContains<string, string>(base.Chart.ႣႣႠ, TpoProfile.ResolveString(775985680, typeof(StockChartControl.ႨႣႨ), 2, null), 498, 'ƶ');
                // The loops start at ႣႰႰ, so a negative value is raised to 0 before any bar is
                // fetched.
                if (base.Chart.ႣႰႰ < 0)
                    base.Chart.ႣႰႰ = 0;
                // The map is rebuilt on every draw. When ႣႣႰ is false, neither layout pass adds to
                // it, so the candle centers recorded in the drawing loop are its only entries.
                base.Chart.ႣႠႨ.Clear();
                // All three loops cover indexes from ႣႰႰ up to, but not including, endIndex.
                int endIndex = VolumeProfileCalculator.SelectSmaller(base.Chart.ႣႣႨ + 1, barCount, 'έ', 981);

                DateTime barTime = default(DateTime);
                double openPrice = 0.0;
                double maxPrice = 0.0;
                double minPrice = 0.0;
                double closePrice = 0.0;
                double barVolume = 0.0;

                for (int index = base.Chart.ႣႰႰ; index < endIndex; index++)
                {
                    ResourceStrings.FetchBarItem<BarSerieInterface>(loader.GetLineStyle(), index, ref barTime, ref openPrice, ref maxPrice, ref minPrice, ref closePrice, ref barVolume, 463, 497);
                    // A bar is skipped when DoubleUtil.ႳႠ holds for any of its five values. All
                    // three loops use the same test, so they agree on which bars take space.
                    if (DoubleUtil.ႳႠ(openPrice) || DoubleUtil.ႳႠ(maxPrice) || DoubleUtil.ႳႠ(minPrice) || DoubleUtil.ႳႠ(closePrice) || DoubleUtil.ႳႠ(barVolume))
                        continue;
                    maxVolume = this.GetVolumeLevel(index, loader.GetLineStyle());
                    position = barVolume / maxVolume;
                    // totalVolume is the sum of volume-to-level ratios over the drawn bars.
                    // Dividing each ratio by it makes the widths add up to chartWidth. For
                    // example, ratios 1, 2 and 1 give a total of 4, and with chartWidth 800 the
                    // widths are 200, 400 and 200, ending at 800.
                    totalVolume += position;
                    // Without ႣႣႰ, this pass only accumulates totalVolume.
                    if (!base.Chart.ႣႣႰ)
                        continue;
                    width = barVolume / maxVolume;
                    // Dividing by the running total partway through the window gives widths that
                    // depend on how many bars came before. The second layout pass and the drawing
                    // loop, which run after the total is final, use the full sum.
                    width /= totalVolume;
                    width = chartWidth * width;
                    position += width;
                    // The index-to-coordinate map keeps the first value stored for each index.
                    // The second layout pass clears these entries once the total is final, and
                    // the drawing loop does not overwrite what that pass records.
                    if (!base.Chart.ႣႠႨ.ContainsKey(index))
                        base.Chart.ႣႠႨ.Add(index, position);
                }

                // This second layout pass runs after totalVolume is complete. It replaces the
                // entries from the first loop, starts from the left edge and uses each bar's own
                // level.
                if (base.Chart.ႣႣႰ)
                {
                    base.Chart.ႣႠႨ.Clear();
                    // Positions restart at 0, so each stored value is the cumulative right edge of
                    // that bar, for example 200, 600 and 800 in the three-bar case.
                    position = 0.0;
                    for (int index = base.Chart.ႣႰႰ; index < endIndex; index++)
                    {
                        ResourceStrings.FetchBarItem<BarSerieInterface>(loader.GetLineStyle(), index, ref barTime, ref openPrice, ref maxPrice, ref minPrice, ref closePrice, ref barVolume, 502, 456);
                        if (DoubleUtil.ႳႠ(openPrice) || DoubleUtil.ႳႠ(maxPrice) || DoubleUtil.ႳႠ(minPrice) || DoubleUtil.ႳႠ(closePrice) || DoubleUtil.ႳႠ(barVolume))
                            continue;
                        maxVolume = this.GetVolumeLevel(index, loader.GetLineStyle());
                        width = barVolume / maxVolume;
                        width /= totalVolume;
                        width = chartWidth * width;
                        position += width;
                        if (!base.Chart.ႣႠႨ.ContainsKey(index))
                            base.Chart.ႣႠႨ.Add(index, position);
                    }
                }

                // DrawBars runs before the candle loop, so whatever it paints lies under the
                // candles.
                ChartDataLoader barsLoader = (object)base.Series as ChartDataLoader;
                if (barsLoader != null)
                    barsLoader.DrawBars(graphics);
                position = 0.0;
                lastLeft = 0;
                double prevClose = 0.0;
                // prevClose is seeded from the bar just before the first visible one, so the first
                // candle's direction compares it with its predecessor rather than with its own
                // open.
                if (base.Chart.ႣႰႰ > 0 && base.Chart.ႣႰႰ - 1 < barCount)
                {
                    ResourceStrings.FetchBarItem<BarSerieInterface>(loader.GetLineStyle(), base.Chart.ႣႰႰ - 1, ref barTime, ref openPrice, ref maxPrice, ref minPrice, ref closePrice, ref barVolume, 93, 99);
                    prevClose = closePrice;
                }
                // The iterator also runs after a continue. A skipped bar's close therefore becomes
                // prevClose for the next bar, because its values were already fetched.
                for (int index = base.Chart.ႣႰႰ; index < endIndex; prevClose = closePrice, index++)
                {
                    ResourceStrings.FetchBarItem<BarSerieInterface>(loader.GetLineStyle(), index, ref barTime, ref openPrice, ref maxPrice, ref minPrice, ref closePrice, ref barVolume, 93, 99);
                    if (DoubleUtil.ႳႠ(openPrice) || DoubleUtil.ႳႠ(maxPrice) || DoubleUtil.ႳႠ(minPrice) || DoubleUtil.ႳႠ(closePrice) || DoubleUtil.ႳႠ(barVolume))
                        continue;

                    D2DColor barColor = D2DColor.Transparent;
                    D2DColor customColor = base.Chart.ႼႨ.Count > index ? base.Chart.ႼႨ[index] : D2DColor.Transparent;
                    // Both operands are evaluated because & is used. barColor stays Transparent
                    // unless the comparison passes and useBarColors is set.
                    if (SmoothedValueCache.CompareColors(customColor, D2DColor.Transparent, 808, 'ͤ') & useBarColors)
                    {
                        barColor = customColor;
                        // A custom color with near-zero alpha would be invisible, so its alpha is
                        // forced to fully opaque.
                        if (barColor.a < float.Epsilon)
                            barColor.a = 1f;
                    }

                    maxVolume = this.GetVolumeLevel(index, loader.GetLineStyle());
                    width = barVolume / maxVolume;
                    width /= totalVolume;
                    width = chartWidth * width;
                    position += width;
                    // The candle spans from the previous candle's rounded right edge to this bar's
                    // cumulative position.
                    left = lastLeft;
                    right = position;
                    highY = base.Series.ScaleValue(maxPrice);
                    lowY = base.Series.ScaleValue(minPrice);
                    // A bar whose high and low scale to the same y gets a 2-pixel range, so its
                    // wick and body still have height.
                    if (ChartMath.AbsoluteOffset(lowY - highY, 'ȶ', 521) < double.Epsilon)
                        highY = lowY - 2.0;
                    // A 2-pixel gap is cut from each side. A candle narrower than 4 pixels would
                    // collapse, so it is kept at 1 pixel: lastLeft 100 and position 103.4 give
                    // left 102, right 101.4, then right 103.
                    left += 2.0;
                    right -= 2.0;
                    if (left >= right)
                        right = left + 1.0;
                    bodyRect = new D2DRect((float)left, (float)highY, (float)(right - left), (float)(lowY - highY));
                    outlineRect = bodyRect;
                    // The candle's horizontal midpoint is used both as the wick's x position and
                    // as the map value when no layout pass has recorded one.
                    int center = (int)OnPaintEventArgs.Ⴐ((left + right) * 0.5, 514, 555);
                    if (!base.Chart.ႣႠႨ.ContainsKey(index))
                        base.Chart.ႣႠႨ.Add(index, (double)center);

                    // Rising bars put the close at the body's top edge. Other bars put the open
                    // there. The bottom edge gets the other price.
                    if (closePrice > openPrice)
                    {
                        bodyRect.top = (int)OnPaintEventArgs.Ⴐ(base.Series.ScaleValue(closePrice), 201, 224);
                        bodyRect.bottom = (int)OnPaintEventArgs.Ⴐ(base.Series.ScaleValue(openPrice), 885, 860);
                    }
                    else
                    {
                        bodyRect.top = (int)OnPaintEventArgs.Ⴐ(base.Series.ScaleValue(openPrice), 101, 76);
                        bodyRect.bottom = (int)OnPaintEventArgs.Ⴐ(base.Series.ScaleValue(closePrice), 975, 998);
                    }
                    // A body with no height, for example when open equals close, is given 2
                    // pixels.
                    if (TradesAndVolumesDisplayItemExtensions.Ⴍ(bodyRect.bottom - bodyRect.top, 419, 431) < float.Epsilon)
                        bodyRect.top = bodyRect.bottom - 2f;

                    // The wick runs from high to low at the candle center. It is drawn before the
                    // body, so the body covers it inside the body's range.
                    LineDrawer.Ⴈ<D2DGraphics>(graphics, center, (float)highY, center, (float)lowY, par.ShadowColor, base.Series.GetLineWidth(), DoubleUtil.ႳႭ(base.Series.GetLineStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 991, 1007);
                    outlineRect = bodyRect;

                    // For bar 0 the color depends on close versus open. For later bars it depends
                    // on close versus the previous bar's close.
                    if (index == 0 || index - 1 >= barCount)
                        isUp = closePrice > openPrice;
                    else
                        isUp = closePrice > prevClose;

                    // In 3D style the body gets a vertical gradient from its top to its bottom.
                    // With a custom color, the gradient fades from that color into the up or down
                    // color and the outline uses the custom color. Otherwise both stops are the up
                    // or down color and the outline uses ShadowColor.
                    if (base.Chart.ThreeDStyle)
                    {
                        D2DColor outlineColor;
                        D2DColor startColor;
                        D2DColor endColor;
                        if (SmoothedValueCache.CompareColors(barColor, D2DColor.Transparent, 491, 'Ƨ'))
                        {
                            outlineColor = barColor;
                            startColor = barColor;
                            endColor = isUp ? upColor : downColor;
                        }
                        else
                        {
                            outlineColor = par.ShadowColor;
                            startColor = isUp ? upColor : downColor;
                            endColor = startColor;
                        }
                        D2DGradientStop[] d2DGradientStopArray = new D2DGradientStop[2]
                        {
                            new D2DGradientStop(0f, startColor),
                            new D2DGradientStop(1f, endColor)
                        };
                        object obj = ChartExtensions.CreateGradientBrush<D2DDevice>(VolumeByPriceOverlay.GetD2DDevice<D2DControl>(base.Chart, 328, 306), 0f, bodyRect.top, 0f, bodyRect.bottom, d2DGradientStopArray, default(D2DGradientExtendMode), default(D2DGradientGamma), 581, 519);
                        // The brush is disposed in finally, so it is released even if the fill
                        // throws.
                        try
                        {
                            OnFlatOpenPositionArgs.Ⴅ<D2DBrush, D2DGraphics>(graphics, bodyRect, (D2DLinearGradientBrush)obj, 'Ȃ', 'Ȑ');
                        }
                        finally
                        {
                            if (obj is D2DLinearGradientBrush)
                                ((IDisposable)(D2DLinearGradientBrush)obj).Dispose();
                        }
                        RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, outlineRect, outlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u00AD', '£');
                    }
                    else if (SmoothedValueCache.CompareColors(barColor, D2DColor.Transparent, 733, 'ʑ'))
                    {
                        OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(graphics, bodyRect, barColor, '\u0004', 98);
                        RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, outlineRect, par.ShadowColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ǂ', 'ǌ');
                    }
                    else if (isUp)
                    {
                        OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(graphics, bodyRect, upColor, 'Ʋ', 468);
                        // The outline color is used only when DrawOutlines is on and the
                        // comparison with Transparent passes. Otherwise the outline repeats the
                        // fill color.
                        if (par.DrawOutlines && SmoothedValueCache.CompareColors(par.UpOutlineColor, D2DColor.Transparent, 142, 'Â'))
                            RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, outlineRect, par.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ǌ', 'ǂ');
                        else
                            RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, outlineRect, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'w', 'y');
                    }
                    else
                    {
                        OnPanelAddedRemovedEventArgs.Ⴅ<D2DGraphics>(graphics, bodyRect, downColor, '˄', 674);
                        if (par.DrawOutlines && SmoothedValueCache.CompareColors(par.DownOutlineColor, D2DColor.Transparent, 797, '͑'))
                            graphics.DrawRectangle(outlineRect, par.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                        else
                            graphics.DrawRectangle(outlineRect, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                    }
                    // The rounded right edge becomes the next candle's left, so consecutive
                    // candles abut on whole pixels.
                    lastLeft = (int)Math.Round(position);
                }

                if (par.DrawLastPriceLine)
                {
                    float lastPriceY = (float)base.Series.ScaleValue(((DataFeed.BarSerieInterface)loader.GetLineStyle()).GetLastPrice());
                    // The last-price line starts at x 0 and ends at ႣႰႷ minus ႣႥႠ. ႣႣႼ is not
                    // subtracted here, unlike chartWidth.
                    int lineRight = base.Chart.ႣႰႷ - base.Chart.ႣႥႠ;
                    graphics.DrawLine(0f, lastPriceY, (float)lineRight, lastPriceY, par.LastPriceLineColor, par.LastPriceLineWidth, par.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                }
            }
            catch (Exception ex)
            {
                // Any exception from drawing is passed to the chart's ႭႰႼ. With no chart attached
                // it is dropped and the frame stays partly drawn.
                base.Chart?.ႭႰႼ(ex);
            }
        }

        /// <summary>
        /// Returns null when there is no chart, when no entry exists for psCandleVolume, or when
        /// that entry is another parameters type. The caller then falls back to defaults.
        /// </summary>
        private CandlesVolumeParameters GetCandleVolumeParameters()
        {
            if (base.Chart == null)
                return null;
            PriceStyleParameters provider;
            if (!base.Chart.ႣႠႳ.TryGetValue(PriceStyleEnum.psCandleVolume, out provider))
                provider = null;
            return provider as CandlesVolumeParameters;
        }

        /// <summary>
        /// Returns the cached level for index, extending or refreshing the cache first. Indexes
        /// outside 0 to barCount-1 yield 0.
        /// </summary>
        private double GetVolumeLevel(int index, DataFeed.BarSerie serie)
        {
            if ((object)serie == null)
                return 0.0;
            int barCount = VolumeOverlayParameters.Ⴀ<BarSerieInterface>(serie, 332, 'Š');
            // Appending continues from the last cached level. An empty cache starts from negative
            // infinity.
            double level = double.NegativeInfinity;
            if (this.volumeLevels.Count > 0)
                level = this.volumeLevels[this.volumeLevels.Count - 1];
            DateTime barTime = default(DateTime);
            double openPrice = 0.0;
            double maxPrice = 0.0;
            double minPrice = 0.0;
            double closePrice = 0.0;
            double barVolume = 0.0;
            // When the cache already has one entry per bar, only the last entry is recomputed,
            // from the entry before it and the last bar's current volume. A bar that is still
            // changing thus gets a fresh level on every call, while earlier entries stay fixed.
            if (this.volumeLevels.Count == barCount)
            {
                ResourceStrings.FetchBarItem<BarSerieInterface>(serie, barCount - 1, ref barTime, ref openPrice, ref maxPrice, ref minPrice, ref closePrice, ref barVolume, 794, 804);
                // With a single bar there is no earlier entry, so the same negative-infinity seed
                // used for a first append is applied.
                level = barCount > 1 ? this.volumeLevels[barCount - 2] : double.NegativeInfinity;
                level = SeriesBuilder.RoundToTick(level, barVolume, 'ǒ', 484);
                this.volumeLevels[barCount - 1] = level;
            }
            else
            {
                // Missing entries are appended one bar at a time, each computed from the previous
                // level and that bar's volume. The first call fills the whole series, and later
                // calls add only new bars.
                while (this.volumeLevels.Count < barCount)
                {
                    ResourceStrings.FetchBarItem<BarSerieInterface>(serie, this.volumeLevels.Count, ref barTime, ref openPrice, ref maxPrice, ref minPrice, ref closePrice, ref barVolume, 699, 645);
                    level = SeriesBuilder.RoundToTick(level, barVolume, 'Ɨ', 417);
                    this.volumeLevels.Add(level);
                }
            }
            // The range checks come after the cache update, so even an out-of-range request brings
            // the cache up to date.
            if (index < 0)
                return 0.0;
            if (index >= barCount)
                return 0.0;
            return this.volumeLevels[index];
        }

        [SecuritySafeCritical]
        static CandleVolumeRenderer()
        {
            VolumeByPriceParameters.Ⴓ();
        }

        [SecuritySafeCritical]
        internal static decimal AbsoluteDecimal(decimal value, short key1, char key2)
        {
            // Math.Abs on a decimal cannot overflow, because decimal's range is symmetric. For
            // example, -3.5m gives 3.5m.
            return Math.Abs(value);
        }

        [SecuritySafeCritical]
        internal static int ReadMessageId(ref Message message, int key1, int key2)
        {
            return message.Msg;
        }

        /// <summary>
        /// Rounds to the given number of decimal digits with the given midpoint mode. For example,
        /// 2.5 with 0 digits gives 2 under ToEven and 3 under AwayFromZero.
        /// </summary>
        [SecuritySafeCritical]
        internal static double RoundValue(
          double value,
          int digits,
          MidpointRounding mode,
          short key1,
          int key2)
        {
            return Math.Round(value, digits, mode);
        }

        [SecuritySafeCritical]
        internal static void SetPoint(ref D2DPoint point, float x, float y, short key1, short key2)
        {
            // The point is passed by ref, so SetXY updates the caller's variable.
            point.SetXY(x, y);
        }

        internal sealed class RenderState
        {
            internal OrderSide Side;
            internal DragTarget Style;
            internal bool IsOutlined;
            internal D2DRect Bounds;
            internal float Width;
        }
    }
}
