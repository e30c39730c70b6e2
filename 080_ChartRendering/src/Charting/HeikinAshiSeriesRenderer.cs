/*
 * Draws a Heikin-Ashi candle series onto a Direct2D chart surface. Draw takes the bar series from
 * the owning indicator and reads style settings through GetSettings. It works out candle width
 * from the pixel spacing that CalculateBarLength gives, then walks the visible bars, carrying the
 * previous Heikin-Ashi open and close from each bar to the next. Each bar gets a wick and a body,
 * coloured by direction or by a per-bar colour, and Row paints the gradient bodies used in 3D
 * style. The pass also writes chart state: it may raise Chart.MaxBodyOffset and it clamps
 * Chart.MinimumVisibleBarNumber to zero.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace Charting
{
    /// <summary>
    /// A SeriesIndicator whose Draw override paints the whole series in one pass, plus static
    /// helpers that take extra integer or character arguments.
    /// </summary>
    internal sealed class HeikinAshiSeriesRenderer : SeriesIndicator
    {
        /// <summary>
        /// Forwards straight to g.DrawText; key and salt are accepted but never used.
        /// </summary>
        internal static void DrawFontText(global::unvell.D2DLib.D2DGraphics g, string text, global::unvell.D2DLib.D2DColor color, global::System.Drawing.Font font, global::unvell.D2DLib.D2DRect rect, global::unvell.D2DLib.DWriteTextAlignment halign, global::unvell.D2DLib.DWriteParagraphAlignment valign, global::unvell.D2DLib.DWriteFontWeight weight, global::unvell.D2DLib.DWriteFontStyle style, global::unvell.D2DLib.DWriteFontStretch stretch, global::unvell.D2DLib.DWriteWordWrapping wrapping, global::unvell.D2DLib.DWriteTextOptions options, int key, char salt) => g.DrawText(text, color, font, rect, halign, valign, weight, style, stretch, wrapping, options);
        /// <summary>
        /// Casts text with "as string" and font with "as Font" before forwarding, so a text or font
        /// object of any other type reaches DrawText as null; key and salt are ignored.
        /// </summary>
        internal static void DrawFormattedText<TG, TS, TF>(TG g, TS text, global::unvell.D2DLib.D2DColor color, TF font, global::unvell.D2DLib.D2DRect rect, global::unvell.D2DLib.DWriteTextAlignment halign, global::unvell.D2DLib.DWriteParagraphAlignment valign, global::unvell.D2DLib.DWriteFontWeight weight, global::unvell.D2DLib.DWriteFontStyle style, global::unvell.D2DLib.DWriteFontStretch stretch, global::unvell.D2DLib.DWriteWordWrapping wrapping, global::unvell.D2DLib.DWriteTextOptions options, int key, char salt) where TG : global::unvell.D2DLib.D2DGraphics where TS : class where TF : class => g.DrawText(text as string, color, font as System.Drawing.Font, rect, halign, valign, weight, style, stretch, wrapping, options);
        /// <summary>
        /// Same forwarding and casting as DrawFormattedText, with key and salt ignored.
        /// </summary>
        internal static void DrawText<TG, TS, TF>(TG g, TS text, global::unvell.D2DLib.D2DColor color, TF font, global::unvell.D2DLib.D2DRect rect, global::unvell.D2DLib.DWriteTextAlignment halign, global::unvell.D2DLib.DWriteParagraphAlignment valign, global::unvell.D2DLib.DWriteFontWeight weight, global::unvell.D2DLib.DWriteFontStyle style, global::unvell.D2DLib.DWriteFontStretch stretch, global::unvell.D2DLib.DWriteWordWrapping wrapping, global::unvell.D2DLib.DWriteTextOptions options, int key, char salt) where TG : global::unvell.D2DLib.D2DGraphics where TS : class where TF : class => g.DrawText(text as string, color, font as System.Drawing.Font, rect, halign, valign, weight, style, stretch, wrapping, options);
        /// <summary>
        /// Same forwarding and casting as DrawFormattedText, with key and salt ignored.
        /// </summary>
        internal static void DrawTextStyled<TG, TS, TF>(TG g, TS text, global::unvell.D2DLib.D2DColor color, TF font, global::unvell.D2DLib.D2DRect rect, global::unvell.D2DLib.DWriteTextAlignment halign, global::unvell.D2DLib.DWriteParagraphAlignment valign, global::unvell.D2DLib.DWriteFontWeight weight, global::unvell.D2DLib.DWriteFontStyle style, global::unvell.D2DLib.DWriteFontStretch stretch, global::unvell.D2DLib.DWriteWordWrapping wrapping, global::unvell.D2DLib.DWriteTextOptions options, int key, char salt) where TG : global::unvell.D2DLib.D2DGraphics where TS : class where TF : class => g.DrawText(text as string, color, font as System.Drawing.Font, rect, halign, valign, weight, style, stretch, wrapping, options);
        /// <summary>
        /// Same forwarding and casting as DrawFormattedText, with key and salt ignored.
        /// </summary>
        internal static void Ⴓ<TG, TS, TF>(TG g, TS text, global::unvell.D2DLib.D2DColor color, TF font, global::unvell.D2DLib.D2DRect rect, global::unvell.D2DLib.DWriteTextAlignment halign, global::unvell.D2DLib.DWriteParagraphAlignment valign, global::unvell.D2DLib.DWriteFontWeight weight, global::unvell.D2DLib.DWriteFontStyle style, global::unvell.D2DLib.DWriteFontStretch stretch, global::unvell.D2DLib.DWriteWordWrapping wrapping, global::unvell.D2DLib.DWriteTextOptions options, int key, char salt) where TG : global::unvell.D2DLib.D2DGraphics where TS : class where TF : class => g.DrawText(text as string, color, font as System.Drawing.Font, rect, halign, valign, weight, style, stretch, wrapping, options);

        /// <summary>
        /// Runs once per type, before the first member of this class is used, so the resolver
        /// registration is in place before any Draw call.
        /// </summary>
        static HeikinAshiSeriesRenderer()
        {
            LineOnCloseRenderer.RegisterResourceResolver();
        }

        public override void Draw(D2DGraphics g, bool realtime = false)
        {
            try
            {
                // The series object is whatever the owner's GetLineWidth returns, when the owner
                // is an AverageTrueRangeIndicator; a failed cast yields null.
                object oSerie = (Owner as AverageTrueRangeIndicator)?.GetLineWidth();
                // Anything that is not a BarSerie, null included, ends the draw without painting.
                if (!(oSerie is BarSerie)) return;
                // A series with a bar count below one draws nothing, not even the background or
                // the last price line.
                if (OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(oSerie as BarSerie, 'ϐ', 985) < 1) return;

                // Missing or wrongly typed settings fall back to a default-constructed parameter
                // set, so hap is never null below.
                HeikinAshiParameters hap = GetSettings() ?? new HeikinAshiParameters();

                int barWidth = Chart.BarWidth;
                // Half the bar width is added on each side of the candle centre; the check sets
                // any negative half to zero (for example, -3 / 2 gives -1, which becomes 0).
                int fullBarWidth = barWidth / 2;
                if (fullBarWidth < 1) fullBarWidth = 0;

                double bodyOffset = 0d;
                // The body offset is only computed when more than one bar fits; otherwise it stays
                // at 0 before the parity adjustment.
                int numberOfBars = Chart.CalculateXOffset();
                if (numberOfBars > 1)
                {
                    double prevLength = CalculateBarLength(numberOfBars - 1);
                    // The difference between two consecutive CalculateBarLength values is the
                    // per-bar gap, so this is half the gap minus half the bar width (integer
                    // division). Example: an 8 px gap with BarWidth 3 gives 4 - 1 = 3.
                    bodyOffset = (CalculateBarLength(numberOfBars) - prevLength) / 2d - Chart.BarWidth / 2;
                    // Caps the offset at 20 px, so very wide zooms do not produce huge bodies.
                    if (bodyOffset > 20d) bodyOffset = 20d;
                    if (bodyOffset > Chart.MaxBodyOffset)
                    {
                        // Records the largest offset seen on the chart, so Chart.MaxBodyOffset
                        // only grows here.
                        Chart.MaxBodyOffset = (int)OhlcSeriesPainter.RoundValue(bodyOffset, '7', 96);
                    }
                    // Keeps three quarters of the offset, passed through TruncateValue; with the 3
                    // above, the product is 2.25.
                    bodyOffset = CandlesFootprintImbalanceAborptionParameters.TruncateValue(bodyOffset * 0.75, 'ϫ', 'Υ');
                }

                // Makes the parities of barWidth and the offset match, by subtracting one when
                // they differ. With numberOfBars at most 1 and an odd barWidth, the offset goes
                // from 0 to -1.
                if (Owner.IsOdd(barWidth) != Owner.IsOdd((int)bodyOffset))
                {
                    bodyOffset--;
                }
                else if (Owner.IsOdd((int)bodyOffset) && barWidth == 1 && bodyOffset > 1d)
                {
                    // A one-pixel bar with an odd offset above 1 also loses a pixel. For example,
                    // an offset of 3 becomes 2.
                    bodyOffset--;
                }

                double x0 = 0;
                double y0 = 0;
                double x1 = 0;
                double y1 = 0;

                D2DColor upCol = hap.UpColor;
                D2DColor downCol = hap.DownColor;
                // Per-bar colours apply only when the ContainsText check of the symbol name
                // against the looked-up string is false.
                bool useBarColors = !CandlesFootprintParameters.ContainsText<string, string>(Chart.SymbolName, AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 371910484), 770, 839);

                // Writes back to the chart, so every later index computation starts at zero or
                // above.
                if (Chart.MinimumVisibleBarNumber < 0) Chart.MinimumVisibleBarNumber = 0;

                // Exclusive upper bound, so the bar at MaximumVisibleBarNumber is drawn.
                int lastIndex = Chart.MaximumVisibleBarNumber + 1;

                // The background is painted before any candle, so the candles draw over it.
                if (Chart.ShowBackground)
                {
                    (Owner as AverageTrueRangeIndicator)?.DrawBackground(g);
                }

                // NaN marks the previous Heikin-Ashi values as not yet seeded.
                double prevHaOpen = double.NaN;
                double prevHaClose = double.NaN;

                DateTime prevTime = default(DateTime);
                double prevOpen = double.NaN;
                double prevHigh = double.NaN;
                double prevLow = double.NaN;
                double prevClose = double.NaN;
                double prevVolume = 0d;

                // Walks backwards from the bar just before the first visible one, stopping at the
                // first bar whose prices all pass the IsNearZero check. This makes the first
                // visible candle continue from earlier history instead of starting fresh.
                for (int back = Chart.MinimumVisibleBarNumber - 1; back >= 0; back--)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>((BarSerie)oSerie, back, ref prevTime, ref prevOpen, ref prevHigh, ref prevLow, ref prevClose, ref prevVolume, '̌', 'Ͷ');
                    if (DateTimeConversions.IsNearZero(prevOpen) || DateTimeConversions.IsNearZero(prevHigh) ||
                        DateTimeConversions.IsNearZero(prevLow) || DateTimeConversions.IsNearZero(prevClose))
                    {
                        // Bars with any price flagged by IsNearZero are skipped, and the search
                        // moves one bar further back.
                        continue;
                    }

                    // Seeds the previous open and close from that earlier bar, then leaves the
                    // search.
                    prevHaOpen = (prevOpen + prevClose) * 0.5;
                    prevHaClose = (prevClose + prevHigh + prevLow + prevClose) * 0.25;
                    break;
                }

                DateTime time = default(DateTime);
                double open = 0d;
                double high = 0d;
                double low = 0d;
                double close = 0d;
                double volume = 0d;

                for (int index = Chart.MinimumVisibleBarNumber; index < lastIndex; index++)
                {
                    // Reads bar index into the locals; they are reused across iterations, and
                    // every field is overwritten on each read.
                    PriceLevelGroup.ReadBar<BarSerieInterface>(oSerie as BarSerie, index, ref time, ref open, ref high, ref low, ref close, ref volume, 'ȯ', 'ɕ');
                    if (DateTimeConversions.IsNearZero(open) || DateTimeConversions.IsNearZero(high) ||
                        DateTimeConversions.IsNearZero(low) || DateTimeConversions.IsNearZero(close))
                    {
                        // A bar with a price flagged by IsNearZero draws nothing, and the carried
                        // Heikin-Ashi values are left untouched for the next bar.
                        continue;
                    }

                    // When the carried open tests near zero, it is seeded from the current bar
                    // instead.
                    if (DateTimeConversions.IsNearZero(prevHaOpen))
                    {
                        prevHaOpen = (open + close) * 0.5;
                    }
                    // The same fallback for the carried close, computed from the current bar's
                    // prices.
                    if (DateTimeConversions.IsNearZero(prevHaClose))
                    {
                        prevHaClose = (close + high + low + close) * 0.25;
                    }

                    // Each candle keeps its own bar's slot, so a skipped bar leaves an empty slot.
                    x0 = CalculateBarLength(index - Chart.MinimumVisibleBarNumber + 1);
                    // The wick is vertical, so both ends share the bar's x position.
                    x1 = x0;

                    // Standard Heikin-Ashi step. Example: previous open 10 and close 12 give
                    // haOpen 11; a bar with O=12, H=14, L=11, C=13 gives haClose 12.5, haHigh 14
                    // and haLow 11.
                    double haOpen = (prevHaOpen + prevHaClose) * 0.5;
                    double haClose = (open + high + low + close) * 0.25;
                    double haHigh = Max(high, haOpen, haClose);
                    double haLow = Min(low, haOpen, haClose);

                    // These values carry into the next drawn bar. Skipped bars do not reset them.
                    prevHaOpen = haOpen;
                    prevHaClose = haClose;

                    // The wick colour defaults to the shadow colour, and a per-bar colour replaces
                    // it below.
                    D2DColor shadowColor = hap.ShadowColor;
                    bool customColor = false;
                    if (useBarColors)
                    {
                        // BarColors is indexed by absolute bar number; indexes past its end count
                        // as transparent, that is, no custom colour.
                        D2DColor barColor = index < Chart.BarColors.Count ? Chart.BarColors[index] : D2DColor.Transparent;
                        if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2DColor.Transparent, '˛', '˾'))
                        {
                            // A custom colour whose alpha is below float.Epsilon is made fully
                            // opaque, so the bar does not vanish.
                            if (barColor.a < float.Epsilon)
                            {
                                barColor.a = 1f;
                            }
                            // The custom colour is used for both the wick and the body.
                            shadowColor = barColor;
                            customColor = true;
                        }
                    }

                    //wick
                    y0 = Owner.ConvertToPixel(haHigh);
                    // If high and low land on the same pixel row, the top end is lifted 2 px to
                    // give the wick some length.
                    y1 = Owner.ConvertToPixel(haLow);
                    if (y1 == y0)
                    {
                        y0 = y1 - 2d;
                    }
                    // No wick is drawn when the Heikin-Ashi high and low are equal within
                    // double.Epsilon.
                    if (DoubleHelper.Abs(haHigh - haLow, 499, 489) > double.Epsilon)
                    {
                        ChartUtilities.DrawStyledLine<D2DGraphics>(g, (float)x0, (float)y0, (float)x1, (float)y1, shadowColor, Owner.GetLineWidth(), DateTimeConversions.ToDashStyle(Owner.GetStrokeStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 870, 778);
                    }

                    // A custom-coloured bar fills its body with the bar colour whatever its
                    // direction; the direction only picks which outline colour is used, and an
                    // equal open and close gets no outline.
                    if (customColor)
                    {
                        //Open
                        y0 = Owner.ConvertToPixel(haOpen);
                        //Close
                        y1 = Owner.ConvertToPixel(haClose);
                        // Bodies under 3 px tall, or inverted, have their bottom pushed down 2 px.
                        // For example, y0 = 100 and y1 = 101 become 100 and 103.
                        if (y0 + 3d > y1)
                        {
                            y1 += 2d;
                        }

                        // The body spans the centre plus or minus (bodyOffset + fullBarWidth).
                        // With x0 = 50, an offset of 2 and a half width of 1, it runs from 47 to
                        // 53.
                        D2DRect candle = new D2DRect((float)(x0 - bodyOffset - fullBarWidth), (float)y0, 0f, 0f);
                        candle.right = (float)(x1 + bodyOffset + fullBarWidth);
                        candle.bottom = (float)y1;

                        if (Chart.ThreeDStyle)
                        {
                            // The outline is not drawn inside Row here; it is drawn by the
                            // direction checks that follow.
                            Row(g, candle, shadowColor, false, D2DColor.Transparent);
                        }
                        else
                        {
                            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, candle, shadowColor, 'Ƀ', 536);
                        }

                        if (haOpen < haClose)
                        {
                            if (hap.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(hap.UpOutlineColor, D2DColor.Transparent, 'Ϻ', 'ϟ'))
                            {
                                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, candle, hap.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 602, 533);
                            }
                        }
                        else if (haOpen > haClose)
                        {
                            if (hap.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(hap.DownOutlineColor, D2DColor.Transparent, '̾', '̛'))
                            {
                                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, candle, hap.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 617, 550);
                            }
                        }
                    }
                    //Down
                    else if (haOpen > haClose)
                    {
                        //Open
                        y0 = Owner.ConvertToPixel(haOpen);
                        //Close
                        y1 = Owner.ConvertToPixel(haClose);
                        // Same minimum-height rule as for custom-coloured bodies.
                        if (y0 + 3d > y1)
                        {
                            y1 += 2d;
                        }

                        D2DRect candle = new D2DRect((float)(x0 - bodyOffset - fullBarWidth), (float)y0, 0f, 0f);
                        candle.right = (float)(x1 + bodyOffset + fullBarWidth);
                        candle.bottom = (float)y1;

                        if (Chart.ThreeDStyle)
                        {
                            Row(g, candle, downCol, hap.DrawOutlines, hap.DownOutlineColor);
                        }
                        else
                        {
                            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, candle, downCol, 'ʽ', 742);
                        }

                        // The outline is drawn only when outlines are enabled and the colour is
                        // not transparent.
                        if (hap.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(hap.DownOutlineColor, D2DColor.Transparent, 'Ƚ', 'Ș'))
                        {
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, candle, hap.DownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 937, 998);
                        }
                    }
                    //Up
                    else if (haOpen < haClose)
                    {
                        //Close
                        y0 = Owner.ConvertToPixel(haClose);
                        //Open
                        y1 = Owner.ConvertToPixel(haOpen);
                        // Same minimum-height rule as for the other bodies.
                        if (y0 + 3d > y1)
                        {
                            y1 += 2d;
                        }

                        D2DRect candle = new D2DRect((float)(x0 - bodyOffset - fullBarWidth), (float)y0, 0f, 0f);
                        candle.right = (float)(x1 + bodyOffset + fullBarWidth);
                        candle.bottom = (float)y1;

                        if (Chart.ThreeDStyle)
                        {
                            Row(g, candle, upCol, hap.DrawOutlines, hap.UpOutlineColor);
                        }
                        else
                        {
                            VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, candle, upCol, 'ʸ', 739);
                        }

                        if (hap.DrawOutlines && OnSeriesMovedEventArgs.AreColorsDifferent(hap.UpOutlineColor, D2DColor.Transparent, 'ϯ', 'ϊ'))
                        {
                            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(g, candle, hap.UpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 995, 940);
                        }
                    }
                    else
                    {
                        //Line
                        y0 = Owner.ConvertToPixel(haClose);
                        y1 = Owner.ConvertToPixel(haOpen);
                        // Equal pixel rows are widened by 1 px, so the bar is still visible.
                        if (y1 == y0)
                        {
                            y0 = y1 - 1d;
                        }

                        D2DRect candle = new D2DRect((float)(x0 - bodyOffset - fullBarWidth), (float)y0, 0f, 0f);
                        candle.right = (float)(x1 + bodyOffset + fullBarWidth);
                        candle.bottom = (float)y1;

                        // This uses hap.ShadowColor directly, so a per-bar custom colour does not
                        // reach this bar.
                        g.FillRectangle(candle, hap.ShadowColor);
                    }
                }

                // The last price line runs across the plot area from the left edge to the start of
                // the vertical scale.
                if (hap.DrawLastPriceLine)
                {
                    //LastPriceLineColor
                    float LastPrice = (float)Owner.ConvertToPixel((oSerie as BarSerie).GetLastPrice());
                    int rightBound = Chart.ClientWidth - Chart.VerticalScaleWidth;
                    g.DrawLine(0f, LastPrice, rightBound, LastPrice, hap.LastPriceLineColor, hap.LastPriceLineWidth, hap.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the pass goes to the chart's handler; with no chart, the
                // exception is swallowed.
                Chart?.HandleException(ex);
            }
        }

        /// <summary>
        /// Fills c with a vertical gradient from color at the top to a shifted shade at the bottom,
        /// then draws an optional 1 px outline. Draw uses it for bodies in 3D style.
        /// </summary>
        private void Row(D2DGraphics g, D2DRect c, D2DColor color, bool DrawOutlines, D2DColor downOutlineColor)
        {
            // Without a chart there is no device to create the brush, so nothing is drawn.
            if (Chart == null) return;

            // When MeasureRectFactor reports a value under 2, the body gets a flat fill, and
            // neither the gradient nor the outline is drawn.
            if (HeikinAshiParameters.MeasureRectFactor(ref c, 329, 'Ţ') < 2f)
            {
                VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(g, c, color, 'Ɩ', 461);
                return;
            }

            // Light colours, with luminance above 127, fade towards a colour darkened by 0.2;
            // darker ones fade towards a colour lightened by 0.2. Either way, the gradient stays
            // visible.
            D2DColor endColor = OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 531, 'ɧ') > 127
                ? OnFlatOpenPositionArgs.DarkenColor(ref color, 0.2f, 915, 932)
                : DrawingTool.LightenColor(ref color, 0.2f, 'ȥ', 600);

            D2DGradientStop[] stops = new D2DGradientStop[2];
            stops[0] = new D2DGradientStop(0f, color);
            stops[1] = new D2DGradientStop(1f, endColor);

            // The brush runs from top to bottom at a fixed x, so the colour changes only
            // vertically. It is disposed by the using block after one fill.
            using (D2DLinearGradientBrush brush = LineSegment.CreateGradientBrush<D2DDevice>(SpeedLinesTool.GetDevice<D2DControl>(Chart, 'Φ', 973), c.left, c.top, c.left, c.bottom, stops, D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma2_2, 'ɀ', 'Ȋ'))
            {
                FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>(g, c, brush, '´', 223);
            }

            // The outline is drawn only when asked for and its colour is not transparent.
            if (DrawOutlines && downOutlineColor != D2DColor.Transparent)
            {
                g.DrawRectangle(c, downOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }


        /// <summary>
        /// Returns null when there is no chart, when no Heikin-Ashi entry exists, or when that
        /// entry is another parameter type; Draw then uses defaults.
        /// </summary>
        private HeikinAshiParameters GetSettings()
        {

            if (Chart == null) return null;

            if (!Chart.ChartStyleParameters.TryGetValue(PriceStyleEnum.psHeikinAshi, out PriceStyleParameters settings))
                return null;

                return settings as HeikinAshiParameters;
        }

        /// <summary>
        /// Возвращает координату X бара (в пикселях)
        /// </summary>
        /// <param name="index">Номер бара</param>
        private double CalculateBarLength(int index)
        {

            // The result is (index - 1) times the plot width divided by the bar count. Example: a
            // client width of 1000, a scale of 60 and a left offset of 40 give 900; with 90 bars
            // the gap is 10, so index 5 lies at 40. Index 1 is always at 0.
            double barLength = 0;
            double barGap = 0;
            int numberOfBars;

            numberOfBars = Chart.CalculateXOffset();

            barLength = Chart.ClientWidth - Chart.VerticalScaleWidth - Chart.LeftOffset;

            // With zero bars the gap stays 0, so every index maps to 0 and nothing is divided by
            // zero.
            if (numberOfBars > 0)
            {
                barGap = barLength / numberOfBars;
            }

            return (index - 1) * barGap;
        }

        private double Max(double a, double b, double c)
        {
            // Builds a three-element array on each call and takes its largest element with LINQ.
            return (new[] { a, b, c }).Max();
        }

        private double Min(double a, double b, double c)
        {
            // The counterpart of Max, taking the smallest of the three values.
            return (new[] { a, b, c }).Min();
        }

        internal static int ComputeRectangleWidth(ref Rectangle rect, short key1, short key2)
        {
            // Returns rect.Width only when key1 XOR key2 equals 127, and 10 otherwise.
            return ((key2 ^ key1) - 127) == 0 ? rect.Width : 10;
        }

        internal static Color SelectColor(char key1, char key2)
        {
            // key1 XOR key2 minus 16 selects the result: 0 gives Green, 1 gives Silver, and any
            // other value gives the default, empty Color.
            switch ((key2 ^ key1) - 16)
            {
                case 0:
                    return Color.Green;
                case 1:
                    return Color.Silver;
                default:
                    return default(Color);
            }
        }

        internal static void RotateGraphics<T0>(T0 graphics, float angle, D2DPoint center, int key1, int key2) where T0 : D2DGraphics
        {
            // The rotation is applied only when key1 XOR key2 equals 91; otherwise the graphics
            // are left as they are.
            if (((key1 ^ key2) - 91) == 0)
            {
                graphics.RotateTransform(angle, center);
            }
        }

        internal static bool IsCheckBoxChecked<T0>(T0 checkBox, short key1, int key2) where T0 : CheckBox
        {
            // True only when key1 XOR key2 equals 121 and the box is checked.
            return ((key1 ^ key2) - 121) == 0 && checkBox.Checked;
        }
    }
}
