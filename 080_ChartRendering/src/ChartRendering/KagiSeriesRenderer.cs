/*
 * Draws a Kagi chart of the owning panel's primary bar series on a Direct2D surface, then
 * optionally a horizontal last-close line. DrawKagi gets the Kagi settings and a reversal size,
 * then walks closes from bar 0 through the last visible bar twice. The first pass only counts
 * reversals that fall in the visible range, so each line can get an equal horizontal slot. The
 * second pass repeats the same trend tracking and calls KagiReverLine for each visible reversal,
 * then once more for the line still forming. Both passes must make the same reversal decisions,
 * because the slot width from the first pass sets the x positions in the second.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using DataFeed;
using DevComponents.DotNetBar;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class KagiSeriesRenderer : ChartElement
    {
        /// <summary>
        /// Direction of the Kagi line being tracked; None only until the first two closes have been
        /// compared.
        /// </summary>
        internal enum TrendDirection
        {
            Up,
            Down,
            None
        }

        /// <summary>
        /// Thickness class of a line: KagiReverLine draws Yang at 3 px and Yin at 1 px.
        /// </summary>
        internal enum KagiLineType
        {
            Yang,
            Yin,
            None
        }

        /// <summary>
        /// Rendering entry point; all work is done by DrawKagi.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics gfx, bool bForce = false)
        {
            this.DrawKagi(gfx);
        }

        /// <summary>
        /// Returns without drawing if the chart, context, primary series or Kagi settings are
        /// missing, or if there are fewer than three bars; any exception is passed to Chart.ShowErr
        /// and stops the drawing partway.
        /// </summary>
        void DrawKagi(D2DGraphics gfx)
        {
            try
            {
                if (Chart == null)
                    return;
                if (Owner.GetContext() == null)
                    return;

                ChartPanelRenderer panel = Owner as ChartPanelRenderer;
                BarSerie series = panel != null ? panel.PrimarySeries() : null;
                if (series == null)
                    return;

                int n = LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), 'ſ', 'Ĭ');
                if (n < 1)
                    return;

                KagiParameters kagi = GetKagiParameters();
                if (kagi == null)
                    return;

                // Plot width left of the price axis, minus one margin; a second margin is taken
                // off when the slot width is computed below.
                int chartWidth = Chart.PanelWidth - Chart.PriceAxisWidth - Chart.ChartMargin;
                double lineX = 0;
                // The reversal threshold is clamped: a result above 100000 or below 1e-8 falls
                // back to 1, so a near-zero size cannot turn every bar into a reversal.
                double kagiBoxSize = GetKagiBoxSize(panel, kagi);
                if (kagiBoxSize > 100000)
                    kagiBoxSize = 1;
                else if (kagiBoxSize < 1 / 100000000d)
                    kagiBoxSize = 1;

                double reversal = 0;
                // These collections are emptied on every draw.
                Chart.LinedBars.Clear();
                Chart.HollowLinedBars.Clear();
                Chart.ClosePriceOnRecentBar.Clear();

                // Trend state shared by both passes: level is the last turning price, high and low
                // are the extremes of the current line, and shoulder and waist are the previous
                // peak and trough that decide where a line changes thickness.
                double curBarClosePrice = 0, nextBarClosePrice = 0, level = 0;
                TrendDirection direction = TrendDirection.None;
                KagiLineType lineType = KagiLineType.None;
                int lineCount = 0;
                double high = 0, low = 0;
                double shoulder = 0, waist = 0;
                // With fewer than three bars nothing is drawn, even though the earlier check only
                // required one.
                if (n < 3)
                    return;

                // Only the start index is clamped; the loops still begin at bar 0, so the trend
                // state entering the visible range is built from all earlier history.
                if (Chart.LimitedStartIndex < 0)
                    Chart.LimitedStartIndex = 0;
                Chart.BarCenters.Clear();
                // Exclusive loop bound, so the last visible bar is processed.
                int endIndex = Chart.LimitedEndIndex + 1;
                int i;

                // first pass: count the reversals inside the visible range
                for (i = 0; i < endIndex; i++)
                {
                    // The last bar is skipped only while no direction is set, because the
                    // first-direction test reads bar i + 1.
                    if (i >= n || (i >= n - 1 && direction == TrendDirection.None))
                        continue;

                    BarInterface curBar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 403, 424);
                    if (curBar == null)
                        curBarClosePrice = double.NaN;
                    else
                        curBarClosePrice = AreaSeriesIdentifier.GetClosePrice<BarInterface>(curBar, 88, 7);
                    // Zero closes are skipped without changing any trend state.
                    if (DateConversionExtensions.IsZero(curBarClosePrice))
                        continue;

                    // Every bar uses the same fixed reversal distance, the box size.
                    reversal = kagiBoxSize;
                    if (direction == TrendDirection.None)
                    {
                        BarInterface nextBar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i + 1, 376, 323);
                        if (nextBar == null)
                            nextBarClosePrice = double.NaN;
                        else
                            nextBarClosePrice = AreaSeriesIdentifier.GetClosePrice<BarInterface>(nextBar, 408, 455);

                        // The first direction comes from comparing this close with the next one;
                        // if the next close is NaN the comparison is false, so the line starts
                        // Down.
                        if (nextBarClosePrice > curBarClosePrice)
                        {
                            direction = TrendDirection.Up;
                            lineType = KagiLineType.Yang;
                            level = curBarClosePrice;
                            high = curBarClosePrice;
                        }
                        else
                        {
                            direction = TrendDirection.Down;
                            lineType = KagiLineType.Yin;
                            level = curBarClosePrice;
                            low = curBarClosePrice;
                        }
                    }

                    if (direction == TrendDirection.Up)
                    {
                        if (curBarClosePrice > high)
                        {
                            high = curBarClosePrice;
                            if (high > level)
                                lineType = KagiLineType.Yang;
                        }
                        else if (curBarClosePrice < high - reversal)
                        {
                            // Example with box size 2: while rising with high 50, a close of 47.5
                            // is below 48, so the trend turns Down, level becomes 50 and low
                            // becomes 47.5; a close of 48.5 would neither extend nor reverse the
                            // line.
                            direction = TrendDirection.Down;
                            level = high;
                            low = curBarClosePrice;
                            // Reversals before the visible start still change the trend state but
                            // are not counted, so they get no slot.
                            if (i >= Chart.LimitedStartIndex && i <= Chart.LimitedEndIndex)
                                lineCount++;
                        }
                    }
                    else if (direction == TrendDirection.Down)
                    {
                        if (curBarClosePrice < low)
                        {
                            low = curBarClosePrice;
                            if (low < level)
                                lineType = KagiLineType.Yin;
                        }
                        else if (curBarClosePrice > low + reversal)
                        {
                            // Mirror of the Up case: a close more than one box above the low turns
                            // the trend Up from that low.
                            direction = TrendDirection.Up;
                            level = low;
                            high = curBarClosePrice;
                            if (i >= Chart.LimitedStartIndex && i <= Chart.LimitedEndIndex)
                                lineCount++;
                        }
                    }
                }

                // Zero reversals in view leaves nothing to divide the width by, so drawing stops
                // here.
                Chart.VisibleBarCount = lineCount;
                if (lineCount == 0)
                    return;

                // Example: PanelWidth 1000, PriceAxisWidth 80 and ChartMargin 10 give chartWidth
                // 910; nine reversals then give (910 - 10) / 9 = 100 px per line.
                float lineWidth = (float)(chartWidth - Chart.ChartMargin) / (float)lineCount;

                // second pass: draw the lines
                lineCount = 0;
                // The second pass starts from a clean trend state so that it finds the same
                // reversals as the first pass.
                direction = TrendDirection.None;
                // Type of the line drawn before the current one; when the current type equals it,
                // no thickness change is shown.
                KagiLineType prevLineType = KagiLineType.None;
                for (i = 0; i < endIndex; i++)
                {
                    if (i >= n || (i + 1 >= n && direction == TrendDirection.None))
                        continue;

                    BarInterface curBar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 758, 717);
                    if (curBar == null)
                        curBarClosePrice = double.NaN;
                    else
                        curBarClosePrice = AreaSeriesIdentifier.GetClosePrice<BarInterface>(curBar, 335, 272);
                    if (DateConversionExtensions.IsZero(curBarClosePrice))
                        continue;

                    reversal = kagiBoxSize;
                    if (direction == TrendDirection.None)
                    {
                        BarInterface nextBar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i + 1, 483, 472);
                        if (nextBar == null)
                            nextBarClosePrice = double.NaN;
                        else
                            nextBarClosePrice = AreaSeriesIdentifier.GetClosePrice<BarInterface>(nextBar, 577, 542);

                        if (nextBarClosePrice > curBarClosePrice)
                        {
                            direction = TrendDirection.Up;
                            lineType = KagiLineType.Yang;
                            high = curBarClosePrice;
                            low = curBarClosePrice;
                            // Starting Up, shoulder is set to the first close and waist to the
                            // next close, so the first line has reference prices to cross.
                            waist = nextBarClosePrice;
                            shoulder = curBarClosePrice;
                            prevLineType = KagiLineType.Yang;
                        }
                        else
                        {
                            direction = TrendDirection.Down;
                            lineType = KagiLineType.Yin;
                            low = curBarClosePrice;
                            high = curBarClosePrice;
                            waist = curBarClosePrice;
                            shoulder = nextBarClosePrice;
                            prevLineType = KagiLineType.Yin;
                        }
                    }

                    // A new high only turns the line Yang once it rises above the previous
                    // shoulder.
                    if (direction == TrendDirection.Up)
                    {
                        if (curBarClosePrice > high)
                        {
                            high = curBarClosePrice;
                            if (high > shoulder)
                                lineType = KagiLineType.Yang;
                        }
                        else if (curBarClosePrice < high - reversal)
                        {
                            // If the type did not change during this line, shoulder 0 tells
                            // KagiReverLine to draw it at one thickness.
                            if (lineType == prevLineType)
                                shoulder = 0;
                            if (i >= Chart.LimitedStartIndex && i <= Chart.LimitedEndIndex)
                            {
                                // The line that just ended is drawn in its slot; lineX moves on
                                // only for visible lines, so lines before the visible start take
                                // no space.
                                KagiReverLine(gfx, kagi, (int)MathHelpers.Round(lineX, 744, 682), (double)lineWidth, high, low,
                                    TrendDirection.Up, i, lineType, shoulder);
                                lineX += lineWidth;
                            }
                            prevLineType = lineType;
                            direction = TrendDirection.Down;
                            // The low of the finished up line becomes the waist the coming down
                            // line must break to turn Yin.
                            waist = low;
                            low = curBarClosePrice;
                            lineCount++;
                        }
                    }
                    else if (direction == TrendDirection.Down)
                    {
                        if (curBarClosePrice < low)
                        {
                            low = curBarClosePrice;
                            if (low < waist)
                                lineType = KagiLineType.Yin;
                        }
                        else if (curBarClosePrice > low + reversal)
                        {
                            // Same rule as the Up case: waist 0 tells KagiReverLine not to split
                            // the line at a waist.
                            if (lineType == prevLineType)
                                waist = 0;
                            if (i >= Chart.LimitedStartIndex && i <= Chart.LimitedEndIndex)
                            {
                                // The waist is passed in the shoulder parameter; KagiReverLine
                                // uses it as the point where thickness changes.
                                KagiReverLine(gfx, kagi, (int)MathHelpers.Round(lineX, 421, 487), (double)lineWidth, high, low,
                                    TrendDirection.Down, i, lineType, waist);
                                lineX += lineWidth;
                            }
                            prevLineType = lineType;
                            direction = TrendDirection.Up;
                            // The high of the finished down line becomes the shoulder the coming
                            // up line must exceed to turn Yang.
                            shoulder = high;
                            high = curBarClosePrice;
                            lineCount++;
                        }
                    }

                    // Each visible bar is mapped to the center of the slot of the line it belongs
                    // to at this point; the key check keeps the first center stored for an index.
                    if (i >= Chart.LimitedStartIndex && i <= Chart.LimitedEndIndex)
                    {
                        if (!Chart.BarCenters.ContainsKey(i))
                            Chart.BarCenters.Add(i, lineX + lineWidth * 0.5);
                    }
                }

                // the line still in progress
                if (direction == TrendDirection.Up)
                {
                    // After the loop, curBarClosePrice holds the last close that was read, which
                    // is applied to the open line; here a high equal to the shoulder is enough to
                    // turn it Yang.
                    if (curBarClosePrice > high)
                    {
                        high = curBarClosePrice;
                        if (high >= shoulder)
                            lineType = KagiLineType.Yang;
                    }
                    if (lineType == prevLineType)
                        shoulder = 0;
                }
                else if (direction == TrendDirection.Down)
                {
                    // A close equal to the low also counts as a new low for the open line.
                    if (curBarClosePrice <= low)
                    {
                        low = curBarClosePrice;
                        if (low < waist)
                            lineType = KagiLineType.Yin;
                    }
                    if (lineType == prevLineType)
                        waist = 0;
                }

                // The open line gets width 0, so its horizontal segment has no length and only its
                // vertical part shows; i is endIndex after the loop.
                if (direction == TrendDirection.Down)
                    KagiReverLine(gfx, kagi, (int)MathHelpers.Round(lineX, 812, 878), 0d, high, low,
                        TrendDirection.Down, i, lineType, waist);
                else
                    KagiReverLine(gfx, kagi, (int)MathHelpers.Round(lineX, 311, 373), 0d, high, low,
                        TrendDirection.Up, i, lineType, shoulder);

                // Draw close price line
                if (kagi.DrawLastPriceLine)
                {
                    // The last close is converted to a screen y; the line spans the whole width
                    // left of the price axis, margins included.
                    float offset = (float)Owner.ConvertCoordinate(
                        ITextEditorForm.GetLastClose<BarSerieInterface>(panel.PrimarySeries(), 939, 902));
                    chartWidth = Chart.PanelWidth - Chart.PriceAxisWidth;
                    gfx.DrawLine(0f, offset, (float)chartWidth, offset, kagi.LastPriceLineColor, kagi.LastPriceLineWidth,
                        kagi.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception exc)
            {
                // Errors are shown through the chart and are not rethrown.
                if (Chart != null)
                    Chart.ShowErr(exc);
                return;
            }
        }

        /// <summary>
        /// Draws one Kagi line at x = lineX: a vertical stroke from high to low, then a horizontal
        /// stroke of length w at the high for an up line or at the low for a down line. The
        /// shoulder argument, a peak for up lines and a waist for down lines, is in price units; if
        /// it is above 0, the vertical stroke is split there.
        /// </summary>
        void KagiReverLine(D2DGraphics gfx, KagiParameters kp, int lineX, double w, double high, double low,
            TrendDirection direction, int index, KagiLineType lineType, double shoulder)
        {
            float width;
            // Nothing is drawn without a surface or settings.
            if (gfx == null)
                return;
            if (kp == null)
                return;

            D2DColor upColor = kp.UpColor;
            D2DColor downColor = kp.DownColor;
            double temp = 0;
            // Prices become screen y coordinates before any drawing.
            high = Owner.ConvertCoordinate(high);
            low = Owner.ConvertCoordinate(low);

            // make sure high is the upper end on screen
            temp = high;
            if (temp > low)
            {
                high = low;
                low = temp;
            }

            // A shoulder of 0 means no split, so it is not converted and the single-thickness path
            // below is taken; a converted value of 0 or less also takes that path.
            if (shoulder > 0)
                shoulder = Owner.ConvertCoordinate(shoulder);

            // Color follows the direction of the line; the Yin or Yang type only sets the stroke
            // width.
            if (direction == TrendDirection.Up)
            {
                if (shoulder > 0)
                {
                    // Split up line: 3 px from the top down to the shoulder, 1 px from the
                    // shoulder to the bottom, and a 1 px horizontal at the top.
                    gfx.DrawLine(lineX, (float)high, lineX, (float)shoulder, upColor, 3f, D2DDashStyle.Solid,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    gfx.DrawLine(lineX, (float)shoulder, lineX, (float)low, upColor, 1f, D2DDashStyle.Solid,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    gfx.DrawLine(lineX, (float)high, (float)(lineX + w), (float)high, upColor, 1f, D2DDashStyle.Solid,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    return;
                }

                // Unsplit line: the vertical and horizontal strokes share one width, 1 px for Yin
                // and 3 px otherwise.
                width = lineType == KagiLineType.Yin ? 1f : 3f;
                gfx.DrawLine(lineX, (float)high, lineX, (float)low, upColor, width, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                gfx.DrawLine(lineX, (float)high, (float)(lineX + w), (float)high, upColor, width, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
            else
            {
                // Split down line: same thick-above, thin-below split at the waist, with the
                // horizontal at the bottom.
                if (shoulder > 0)
                {
                    gfx.DrawLine(lineX, (float)high, lineX, (float)shoulder, downColor, 3f, D2DDashStyle.Solid,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    gfx.DrawLine(lineX, (float)shoulder, lineX, (float)low, downColor, 1f, D2DDashStyle.Solid,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    gfx.DrawLine(lineX, (float)low, (float)(lineX + w), (float)low, downColor, 1f, D2DDashStyle.Solid,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    return;
                }

                // Unsplit down line, with its horizontal stroke at the low.
                width = lineType == KagiLineType.Yin ? 1f : 3f;
                gfx.DrawLine((float)lineX, (float)high, (float)lineX, (float)low, downColor, width, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                gfx.DrawLine((float)lineX, (float)low, (float)(lineX + w), (float)low, downColor, width, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Returns the reversal distance in price units; returns 1 when the chart, series or
        /// settings are missing or the series has no bars.
        /// </summary>
        double GetKagiBoxSize(ChartPanelRenderer panel, KagiParameters kagi)
        {
            if (Chart == null)
                return 1;

            BarSerie series = panel != null ? panel.PrimarySeries() : null;
            if (series == null)
                return 1;
            if (kagi == null)
                return 1;
            if (LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), 'ɛ', 'Ȉ') < 1)
                return 1;

            switch (kagi.SizeMode)
            {
                case KagiParameters.BoxSizeMode.Points:
                    // Points mode uses the configured size directly.
                    return kagi.PointsBoxSize;
                case KagiParameters.BoxSizeMode.Percent:
                    // Percent mode on closes: last close 200 with 1.5 percent gives 200 * 1.5 *
                    // 0.01 = 3.
                    if (kagi.PriceSource == KagiParameters.PriceSourceMode.Close)
                        return ITextEditorForm.GetLastClose<BarSerieInterface>(panel.PrimarySeries(), 639, 594) * kagi.PercentBoxSize * 0.01;

                    DateTime date = default(DateTime);
                    double open = 0, high = 0, low = 0, close = 0, volume = 0;
                    ChartRenderHelper.ReadLastBar<BarSerieInterface>(panel.PrimarySeries(), ref date, ref open, ref high, ref low,
                        ref close, ref volume, 'Ę', 266);
                    // Otherwise the base is the mean of the last bar's open, high, low and close:
                    // 10, 12, 8 and 10 average to 10, so 2 percent gives 0.2.
                    return (open + high + low + close) * 0.25 * kagi.PercentBoxSize * 0.01;
                case KagiParameters.BoxSizeMode.ATR:
                    // ATR mode returns the panel's value for the configured number of periods.
                    return panel.SumBarValues(kagi.ATRPeriods);
                default:
                    // Any other mode uses a box size of 1.
                    return 1;
            }
        }

        /// <summary>
        /// Returns the Kagi entry of the chart's price style settings, or null if there is none or
        /// the stored entry is not a KagiParameters.
        /// </summary>
        KagiParameters GetKagiParameters()
        {
            PriceStyleParameters pp;

            if (Chart == null)
                return null;
            if (!Chart.PriceStylesParameters.TryGetValue(PriceStyleEnum.psKagi, out pp))
                pp = null;

            return pp as KagiParameters;
        }

        /// <summary>
        /// Sets the selected index of the given combo item.
        /// </summary>
        internal static void SelectComboItem<T0>(T0 item, int index, char key1, char key2) where T0 : ComboBoxItem
        {
            item.SelectedIndex = index;
        }

        /// <summary>
        /// Writes the double through the given BinaryWriter.
        /// </summary>
        internal static void WriteValue<T0>(T0 writer, double value, int key1, short key2) where T0 : BinaryWriter
        {
            writer.Write(value);
        }

        /// <summary>
        /// Converts a GDI+ color to a Direct2D color.
        /// </summary>
        internal static D2DColor ToD2DColor(Color color, char key1, char key2)
        {
            return D2DColor.FromGDIColor(color);
        }

        /// <summary>
        /// Converts a Direct2D color to a GDI+ color; the color is passed by reference.
        /// </summary>
        internal static Color ToGdiColor(ref D2DColor color, short key1, char key2)
        {
            return color.ToGDIColor();
        }

        /// <summary>
        /// Moves the rectangle in place by dx and dy, since it is passed by reference.
        /// </summary>
        internal static void OffsetRect(ref D2DRect rect, float dx, float dy, int key1, char key2)
        {
            rect.Offset(dx, dy);
        }

        /// <summary>
        /// Returns the size of the rectangle.
        /// </summary>
        internal static D2DSize GetRectSize(ref D2DRect rect, char key1, char key2)
        {
            return rect.Size;
        }
    }
}
