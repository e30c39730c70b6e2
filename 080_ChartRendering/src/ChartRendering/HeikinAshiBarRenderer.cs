/*
 * Renders the owning panel's primary bar series as Heikin-Ashi candles on a D2DGraphics surface.
 * Draw gets its style settings from getParameters and seeds the smoothed open and close from the
 * nearest valid bar left of the visible range. It then walks the visible bars, carrying each
 * computed candle forward as the base for the next. Horizontal positions come from GetBarX, which
 * spaces the drawn candles evenly across the usable chart width, and bodies go through
 * FillCandleBody when the three-dimensional style is on. Draw also writes back to shared chart
 * state, raising MaxBarSpacing and clamping FirstVisibleBar to zero.
 */
namespace ChartRendering
{
    using System;
    using System.Linq;
    using unvell.D2DLib;

    using DataFeed;
    using StockChartDX;

    /// <summary>
    /// A chart element that draws nothing unless its Owner is a ChartPanelRenderer whose primary
    /// series is a non-empty BarSerie, since Draw returns early otherwise.
    /// </summary>
    internal sealed class HeikinAshiBarRenderer : ChartElement
    {
        /// <summary>
        /// Any exception thrown while drawing is logged through the chart and ends the call, so
        /// candles already drawn stay on the surface while later candles and the last-price line
        /// are skipped. The highlight argument is not read.
        /// </summary>
        public override void Draw(D2DGraphics g, bool highlight = false)
        {
            try
            {
                var serie = (Owner as ChartPanelRenderer)?.PrimarySeries() as BarSerie;
                if (serie == null)
                    return;

                if (serie.Count < 1)
                    return;

                // A missing or mistyped style entry falls back to a newly constructed
                // HeikinAshiParameters, so colors and flags then come from its defaults.
                HeikinAshiParameters stylePar = this.getParameters();
                if (stylePar == null)
                    stylePar = new HeikinAshiParameters();

                int candleWidth = this.Chart.CandleWidth;
                int halfCandleWidth = candleWidth / 2;

                if (halfCandleWidth < 1)
                    halfCandleWidth = 0;

                // ----- Determine number of visible candle, in order to calculate the step
                double xStep = 0;
                int nvc = this.Chart.GetVisibleBarCount();
                // xStep is the extra half-width added on each side of a body: half of one bar
                // spacing minus half the candle width, capped at 20, then cut to 75% and rounded.
                // Example: 1000 usable pixels over 100 visible bars gives spacing 10; with
                // CandleWidth 4 that is 5 - 2 = 3, and round(2.25) gives 2.
                if (nvc > 1)
                {
                    var x1 = this.GetBarX(nvc - 1);
                    xStep = (this.GetBarX(nvc) - x1) / 2 - this.Chart.CandleWidth / 2;

                    if (xStep > 20)
                        xStep = 20;

                    // Side effect: the chart's MaxBarSpacing is raised to the largest gap seen
                    // before the 75% reduction.
                    if (xStep > this.Chart.MaxBarSpacing)
                        this.Chart.MaxBarSpacing = (int)Math.Round(xStep);

                    xStep = Math.Round(xStep * 0.75);
                }

                // xStep drops by one when its parity per Owner.IsOdd differs from the candle
                // width's, or when both are even with a candle width of 1 and xStep above 1. In
                // the example above, width 4 and xStep 2 match, so the body spans x - 4 to x + 4.
                if (Owner.IsOdd(candleWidth) != Owner.IsOdd((int)xStep))
                    xStep--;
                else if (!Owner.IsOdd((int)xStep) && candleWidth == 1 && xStep > 1)
                    xStep--;

                double x = 0;
                double y1 = 0;
                double x2 = 0, y2 = 0;
                var upColor = stylePar.UpColor;
                var downColor = stylePar.DownColor;
                // Per-bar override colors are applied only when a bar-coloring indicator name is
                // set to a non-empty value.
                bool useBarColors = this.Chart.BarColoringIndicator != "";

                // Clamps the shared FirstVisibleBar, which is both the loop start and the starting
                // point of the backward seed search.
                if (this.Chart.FirstVisibleBar < 0)
                    this.Chart.FirstVisibleBar = 0;

                int candleDrawn = 0;
                // lastBar is an exclusive bound; the do-while below still runs once even if it is
                // not above FirstVisibleBar.
                int lastBar = this.Chart.LastVisibleBar + 1;

                // Price bars are drawn first so the candles paint over them.
                if (this.Chart.ShowPriceBars)
                    (Owner as ChartPanelRenderer)?.DrawPriceBars(g);

                double candletOpenValueHA = 0;
                double candletHighValueHA = 0;
                double candletLowValueHA = 0;
                double candletCloseValueHA = 0;
                // The *_Prev smoothed values hold the previous Heikin-Ashi candle; they start as
                // NaN and are seeded from bars to the left or from the first valid visible bar.
                double candletOpenValueHA_Prev = double.NaN;
                double candletHighValueHA_Prev = double.NaN;
                double candletLowValueHA_Prev = double.NaN;
                double candletCloseValueHA_Prev = double.NaN;
                double prevOpenValue = double.NaN;
                double prevHighValue = double.NaN;
                double prevLowValue = double.NaN;
                double prevCloseValue = double.NaN;

                //-- the prev closest candle to the left
                if (this.Chart.FirstVisibleBar > 0)
                {
                    // Searches leftward for the closest bar whose four prices are all non-zero and
                    // seeds the previous smoothed candle from it, so the first visible candle
                    // continues the series instead of restarting; if no such bar exists the NaN
                    // values remain.
                    int prevIdx = this.Chart.FirstVisibleBar - 1;
                    while (prevIdx >= 0)
                    {
                        serie.ValueAtWithCheck(prevIdx, out var dtTemp,
                                out prevOpenValue,
                                out prevHighValue,
                                out prevLowValue,
                                out prevCloseValue,
                                out double volume);

                        if (!DateConversionExtensions.IsZero(prevOpenValue) && !DateConversionExtensions.IsZero(prevHighValue)
                            && !DateConversionExtensions.IsZero(prevLowValue) && !DateConversionExtensions.IsZero(prevCloseValue))
                        {
                            candletOpenValueHA_Prev = (prevOpenValue + prevCloseValue) * 0.5;
                            candletHighValueHA_Prev = Math.Max(prevOpenValue, prevCloseValue);
                            candletLowValueHA_Prev = prevLowValue;
                            candletCloseValueHA_Prev = (prevCloseValue + prevHighValue + prevLowValue + prevCloseValue) * 0.25;
                            break;
                        }

                        prevIdx--;
                    }
                }

                int idx = this.Chart.FirstVisibleBar;
                do
                {
                    serie.ValueAtWithCheck(
                                idx,
                                out var dtTemp1, out double candletOpenValue, out double candletHighValue, out double candletLowValue, out double candletCloseValue,
                                out double volume1);

                    // A bar with any zero price is skipped. Inside this do-while, continue jumps
                    // to the ++idx test, and because candleDrawn is not advanced, the next valid
                    // bar takes the skipped bar's slot with no gap left.
                    if (DateConversionExtensions.IsZero(candletOpenValue) || DateConversionExtensions.IsZero(candletHighValue)
                        || DateConversionExtensions.IsZero(candletLowValue) || DateConversionExtensions.IsZero(candletCloseValue))
                        continue;

                    // Previous raw values that read as zero through IsZero are filled from the
                    // current bar.
                    if (DateConversionExtensions.IsZero(prevOpenValue))
                        prevOpenValue = candletOpenValue;
                    if (DateConversionExtensions.IsZero(prevHighValue))
                        prevHighValue = candletHighValue;
                    if (DateConversionExtensions.IsZero(prevLowValue))
                        prevLowValue = candletLowValue;
                    if (DateConversionExtensions.IsZero(prevCloseValue))
                        prevCloseValue = candletCloseValue;

                    // Same fallback for the previous smoothed candle: when nothing was seeded from
                    // the left, it is derived from the current raw bar.
                    if (DateConversionExtensions.IsZero(candletOpenValueHA_Prev))
                        candletOpenValueHA_Prev = (candletOpenValue + candletCloseValue) * 0.5;
                    if (DateConversionExtensions.IsZero(candletHighValueHA_Prev))
                        candletHighValueHA_Prev = Math.Max(candletOpenValue, candletCloseValue);
                    if (DateConversionExtensions.IsZero(candletLowValueHA_Prev))
                        candletLowValueHA_Prev = candletLowValue;
                    if (DateConversionExtensions.IsZero(candletCloseValueHA_Prev))
                        candletCloseValueHA_Prev = (candletCloseValue + candletHighValue + candletLowValue + candletCloseValue) * 0.25;

                    // candleDrawn counts only drawn candles and is 1-based for GetBarX, so the
                    // first drawn candle lands at x = 0.
                    candleDrawn++;

                    x = this.GetBarX(candleDrawn);
                    x2 = x;
                    // Heikin-Ashi step: open is the midpoint of the previous smoothed open and
                    // close, and close is the mean of the four raw prices. High and low are the
                    // extremes of the raw value and both smoothed values. Example: previous 10 and
                    // 12 give open 11, and raw O 12, H 14, L 11, C 13 give close 12.5, high 14 and
                    // low 11, so the candle is up.
                    candletOpenValueHA = (candletOpenValueHA_Prev + candletCloseValueHA_Prev) * 0.5;
                    candletCloseValueHA = (candletOpenValue + candletHighValue + candletLowValue + candletCloseValue) * 0.25;
                    candletHighValueHA = Max(candletHighValue, candletOpenValueHA, candletCloseValueHA);
                    candletLowValueHA = Min(candletLowValue, candletOpenValueHA, candletCloseValueHA);

                    // The new candle becomes the base for the next bar; this must follow the open
                    // calculation, which needs the old values.
                    candletOpenValueHA_Prev = candletOpenValueHA;
                    candletHighValueHA_Prev = candletHighValueHA;
                    candletLowValueHA_Prev = candletLowValueHA;
                    candletCloseValueHA_Prev = candletCloseValueHA;
                    prevOpenValue = candletOpenValue;
                    prevHighValue = candletHighValue;
                    prevLowValue = candletLowValue;
                    prevCloseValue = candletCloseValue;

                    var shadowColor = stylePar.ShadowColor;
                    bool customColor = false;

                    //-- apply custom color for current candle
                    if (useBarColors)
                    {
                        // BarColors is indexed by absolute bar index; indexes past its end count
                        // as transparent, meaning no override.
                        D2DColor barColor = idx < this.Chart.BarColors.Count ? this.Chart.BarColors[idx] : D2DColor.Transparent;
                        if (barColor != D2DColor.Transparent)
                        {
                            // An override with zero alpha is forced opaque so it stays visible.
                            if (barColor.a < float.Epsilon)
                            {
                                barColor.a = 1f;
                            }

                            // The override colors both the wick and the body.
                            shadowColor = barColor;
                            customColor = true;
                        }
                    }

                    //-- shadow line
                    y1 = Owner.ConvertCoordinate(candletHighValueHA);
                    y2 = Owner.ConvertCoordinate(candletLowValueHA);
                    // When high and low map to the same pixel row, y1 is moved 2 pixels away; the
                    // wick itself is drawn only when the two prices differ.
                    if (y2 == y1)
                        y1 = y2 - 2;

                    if (Math.Abs(candletHighValueHA - candletLowValueHA) > double.Epsilon)
                    {
                        g.DrawLine((float)x, (float)y1, (float)x2, (float)y2, shadowColor, Owner.GetStrokeWidth(),
                            DateConversionExtensions.ToDashStyle(Owner.GetStrokeStyle()),
                            D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    }

                    // With an override color, the body is filled with that color, with y1 from the
                    // open and y2 from the close. The outline color follows the candle's
                    // direction, and a candle whose open equals its close gets no outline.
                    if (customColor)
                    {
                        y1 = Owner.ConvertCoordinate(candletOpenValueHA);
                        y2 = Owner.ConvertCoordinate(candletCloseValueHA);
                        // Bodies less than 3 pixels tall are stretched by 2 pixels so they stay
                        // visible.
                        if (y1 + 3 > y2)
                            y2 += 2;

                        // The body spans xStep plus half the candle width on each side of the
                        // wick's x.
                        var cr = new D2DRect((float)(x - xStep - halfCandleWidth), (float)y1, 0, 0);
                        cr.right = (float)(x2 + xStep + halfCandleWidth);
                        cr.bottom = (float)y2;

                        // FillCandleBody gets no outline here because the direction-dependent
                        // outline is drawn just below.
                        if (this.Chart.ThreeDStyle)
                            FillCandleBody(g, cr, shadowColor, false, D2DColor.Transparent);
                        else
                            g.FillRectangle(cr, shadowColor);

                        if (candletOpenValueHA < candletCloseValueHA)
                        {
                            if (stylePar.DrawOutlines && stylePar.UpOutlineColor != D2DColor.Transparent)
                            {
                                g.DrawRectangle(cr, stylePar.UpOutlineColor, 1f, D2DDashStyle.Solid,
                                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                            }
                        }
                        else if (candletOpenValueHA > candletCloseValueHA)
                        {
                            if (stylePar.DrawOutlines && stylePar.DownOutlineColor != D2DColor.Transparent)
                            {
                                g.DrawRectangle(cr, stylePar.DownOutlineColor, 1f, D2DDashStyle.Solid,
                                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                            }
                        }
                    }
                    else if (candletOpenValueHA > candletCloseValueHA)     // down
                    {
                        // Down candle: y1 comes from the higher value, the open, and the body is
                        // filled with DownColor.
                        y1 = Owner.ConvertCoordinate(candletOpenValueHA);
                        y2 = Owner.ConvertCoordinate(candletCloseValueHA);
                        if (y1 + 3 > y2)
                            y2 += 2;

                        var cr = new D2DRect((float)(x - xStep - halfCandleWidth), (float)y1, 0, 0);
                        cr.right = (float)(x2 + xStep + halfCandleWidth);
                        cr.bottom = (float)y2;

                        if (this.Chart.ThreeDStyle)
                            FillCandleBody(g, cr, downColor, stylePar.DrawOutlines, stylePar.DownOutlineColor);
                        else
                            g.FillRectangle(cr, downColor);

                        if (stylePar.DrawOutlines && stylePar.DownOutlineColor != D2DColor.Transparent)
                        {
                            g.DrawRectangle(cr, stylePar.DownOutlineColor, 1f, D2DDashStyle.Solid,
                                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                    }
                    else if (candletOpenValueHA < candletCloseValueHA)     // up
                    {
                        // Up candle: mirror of the down case, with y1 from the close and the body
                        // filled with UpColor.
                        y1 = Owner.ConvertCoordinate(candletCloseValueHA);
                        y2 = Owner.ConvertCoordinate(candletOpenValueHA);
                        if (y1 + 3 > y2)
                            y2 += 2;

                        var cr = new D2DRect((float)(x - xStep - halfCandleWidth), (float)y1, 0, 0);
                        cr.right = (float)(x2 + xStep + halfCandleWidth);
                        cr.bottom = (float)y2;

                        if (this.Chart.ThreeDStyle)
                            FillCandleBody(g, cr, upColor, stylePar.DrawOutlines, stylePar.UpOutlineColor);
                        else
                            g.FillRectangle(cr, upColor);

                        if (stylePar.DrawOutlines && stylePar.UpOutlineColor != D2DColor.Transparent)
                        {
                            g.DrawRectangle(cr, stylePar.UpOutlineColor, 1f, D2DDashStyle.Solid,
                                D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                        }
                    }
                    else                                                    // open == close
                    {
                        // Open equals close exactly: a thin bar at least 1 pixel tall is drawn,
                        // filled with the style's ShadowColor rather than any override.
                        y1 = Owner.ConvertCoordinate(candletCloseValueHA);
                        y2 = Owner.ConvertCoordinate(candletOpenValueHA);
                        if (y2 == y1)
                            y1 = y2 - 1;

                        var shadowRect = new D2DRect((float)(x - xStep - halfCandleWidth), (float)y1, 0, 0);
                        shadowRect.right = (float)(x2 + xStep + halfCandleWidth);
                        shadowRect.bottom = (float)y2;
                        g.FillRectangle(shadowRect, stylePar.ShadowColor);
                    }
                }
                while (++idx < lastBar);

                //========== Calc Price Line Data
                if (stylePar.DrawLastPriceLine)
                {
                    // Draws a horizontal line at the series' last price across the chart width
                    // less the panning offset; RightMargin is not subtracted here, unlike in
                    // GetBarX.
                    var lastPriceLineYValue = (float)this.Owner.ConvertCoordinate(((BarSerieInterface)serie).GetLastPrice());
                    var lineWidth = this.Chart.ChartWidth - this.Chart.PanningPixel;
                    g.DrawLine(0f, lastPriceLineYValue, (float)lineWidth, lastPriceLineYValue,
                        stylePar.LastPriceLineColor,
                        stylePar.LastPriceLineWidth,
                        stylePar.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception exc)
            {
                this.Chart?.LogError(exc);
            }
        }

        /// <summary>
        /// Fills a body with a vertical gradient. It runs from the given color at the top edge to a
        /// variant 20% darker for bright colors (brightness above 127) or 20% lighter for dark
        /// ones. Bodies under 2 pixels tall get a flat fill instead, and a null Chart draws nothing
        /// because the brush comes from its Device.
        /// </summary>
        private void FillCandleBody(D2DGraphics g, D2DRect rect, D2DColor color, bool drawOutline, D2DColor outlineColor)
        {
            if (this.Chart == null)
                return;

            if (rect.Height < 2f)
            {
                g.FillRectangle(rect, color);
                return;
            }

            D2DColor endColor = color.GetBrightness() > 127 ? color.Darken(0.2f) : color.Lighten(0.2f);
            var stops = new D2DGradientStop[2];
            stops[0] = new D2DGradientStop(0f, color);
            stops[1] = new D2DGradientStop(1f, endColor);

            // The brush is disposed right after its single fill.
            using (var brush = this.Chart.Device.CreateLinearGradientBrush(rect.left, rect.top, rect.left, rect.bottom, stops,
                D2DGradientExtendMode.Clamp, D2DGradientGamma.Gamma2_2))
            {
                g.FillRectangle(rect, brush);
            }

            if (drawOutline && outlineColor != D2DColor.Transparent)
            {
                g.DrawRectangle(rect, outlineColor, 1f, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Looks up the Heikin-Ashi entry in the chart's style table. Returns null when the chart
        /// is null, the key is absent, or the entry is another parameter type.
        /// </summary>
        private HeikinAshiParameters getParameters()
        {
            if (this.Chart == null)
                return null;

            PriceStyleParameters stylePar;
            if (!this.Chart.PriceStylesParams.TryGetValue(PriceStyleEnum.psHeikinAshi, out stylePar))
                stylePar = null;
            return stylePar as HeikinAshiParameters;
        }

        /// <summary>
        /// Maps a 1-based drawn-candle position to an x offset: the usable width (chart width less
        /// panning and right margin) is divided evenly by the visible bar count and multiplied by i
        /// - 1. Example: 1000 pixels over 100 bars puts i = 3 at 20, and with no visible bars every
        /// x is 0. Draw's GetBarX(nvc) - GetBarX(nvc - 1) therefore equals one bar spacing.
        /// </summary>
        private double GetBarX(int i)
        {
            double xStep = 0;
            double curWidth = 0;
            int count = this.Chart.GetVisibleBarCount();
            curWidth = this.Chart.ChartWidth - this.Chart.PanningPixel
                 - this.Chart.RightMargin;
            if (count > 0)
                xStep = curWidth / count;
            return (i - 1) * xStep;
        }

        /// <summary>
        /// chooses the max of values
        /// </summary>
        private double Max(double v1, double v2, double v3) => Enumerable.Max(new[] { v1, v2, v3 });

        /// <summary>
        /// chooses the min of values
        /// </summary>
        private double Min(double v1, double v2, double v3) => Enumerable.Min(new[] { v1, v2, v3 });
    }
}
