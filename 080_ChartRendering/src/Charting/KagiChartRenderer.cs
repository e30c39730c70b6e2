/*
 * Draws a Kagi chart from the closing prices of a bar series taken from the owning indicator, with
 * a box size set in points, as a percent of price, or from average true range. Draw hands off to
 * CalculateAndDraw, which makes two passes over the bars up to the chart's last visible bar. The
 * first pass counts reversals inside the visible range so the plot width can be divided among
 * them. The second pass replays the trend logic, draws each finished line through DrawPriceKagi
 * and records an x position for each visible bar on the chart. The open last line and an optional
 * last-price line are drawn after that, and exceptions go to the chart instead of propagating.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Linq;
using unvell.D2DLib;

namespace Charting
{
    internal sealed partial class KagiChartRenderer : SeriesIndicator
    {
        internal static string GetLicenseText(int key, char salt) => string.Empty;

        #region Overrides of SeriesIndicator

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool isPriceAreaRender = false)
        {
            CalculateAndDraw(g);
        }

        /// <summary>
        /// Returns without drawing when the owner, host, series or Kagi parameters are missing,
        /// when there are fewer than three bars, or when no visible reversal is found. In that last
        /// case Chart.KagiOccurances is still set to zero first.
        /// </summary>
        private void CalculateAndDraw(D2DGraphics g)
        {
            try
            {
                if (Owner == null || Owner.GetHost() == null)
                    return;

                // If Owner is not this indicator type, indicator is null, serie becomes null, and
                // the method returns.
                var indicator = Owner as AverageTrueRangeIndicator;
                BarSerie serie;
                if ((serie = indicator?.GetLineWidth()) == null)
                    return;

                int seriesCount = serie.Count;
                if (seriesCount < 1)
                    return;

                if (!(GetGeneralParameters() is KagiParameters parameters))
                    return;

                // Render width minus both scale widths; it is used only to derive spanPerBox.
                int chartWidth = Chart.RenderWidth - Chart.RightScaleWidth - Chart.LeftScaleWidth;
                double xPosition = 0;
                // The box size is the move against the current line's extreme that starts a new
                // line.
                double boxSize = SetKagiScale(indicator, parameters);

                // Example: a points size of 0 or 200000 falls outside the range and becomes 1, so
                // a zero size cannot turn every small dip into a reversal.
                if (boxSize > 100000 || boxSize < 0.00000001)
                    boxSize = 1;

                // These chart collections are emptied on every call and not refilled by this
                // method.
                Chart.LastPrices.Clear();
                Chart.FirstBarChartIndex.Clear();
                Chart.KagiData.Clear();

                // price, top, bottom and lineType carry over from the first pass into the second.
                // upThreshold and downThreshold are used only in the second pass.
                double price = 0.0;
                double nextPrice = 0.0;
                double lastTurn = 0.0;

                TrendDirection trend = TrendDirection.None;
                KagiLineDirection lineType = KagiLineDirection.None;
                int lineCount = 0;
                double top = 0;
                double bottom = 0;
                double upThreshold = 0;
                double downThreshold = 0;

                if (seriesCount < 3)
                    return;

                // Clamping to zero keeps the visible-range checks below meaningful when no first
                // bar has been set.
                if (Chart.FirstBarIndex < 0)
                    Chart.FirstBarIndex = 0;

                Chart.FakeBarsPositions.Clear();
                // Bars before FirstBarIndex are still walked, so the trend state at the first
                // visible bar reflects earlier history; only counting and drawing are limited to
                // the visible range.
                int endIndex = Chart.LastBarIndex + 1;
                int i;

                // first pass: count the visible reversals to size each line
                for (i = 0; i < endIndex; i++)
                {
                    // The last bar is skipped only while no trend is set, because the trend start
                    // reads the bar after i.
                    if (i >= seriesCount || (trend == TrendDirection.None && i >= seriesCount - 1))
                        continue;

                    var barData = serie.GetItem(i);
                    price = barData?.Close ?? Double.NaN;
                    // A bar whose close IsNearZero accepts leaves the trend state untouched. A
                    // null bar reads as NaN.
                    if (DateTimeConversions.IsNearZero(price))
                        continue;

                    if (trend == TrendDirection.None)
                    {
                        // The trend is seeded from the following bar: nextPrice keeps this bar's
                        // close, and price now holds the following bar's close for the checks
                        // below. A rise starts an up line, anything else a down line.
                        nextPrice = price;
                        barData = serie.GetItem(i + 1);
                        price = barData?.Close ?? Double.NaN;
                        // Example: closes 10 then 12 start an up line with top and lastTurn at 12.
                        // Closes 12 then 12 start a down line with bottom and lastTurn at 12.
                        if (price > nextPrice)
                        {
                            trend = TrendDirection.Up;
                            lineType = KagiLineDirection.Yang;
                            lastTurn = price;
                            top = price;
                        }
                        else
                        {
                            trend = TrendDirection.Down;
                            lineType = KagiLineDirection.Yin;
                            lastTurn = nextPrice;
                            bottom = nextPrice;
                        }
                    }

                    if (trend == TrendDirection.Up)
                    {
                        // Example: with top 105 and boxSize 2, a close of 106 raises top. A close
                        // of 102.9 is below 103 and reverses the trend. A close of 103.5 changes
                        // nothing.
                        if (price > top)
                        {
                            top = price;
                            if (top > lastTurn)
                                lineType = KagiLineDirection.Yang;
                        }
                        else if (price < top - boxSize)
                        {
                            trend = TrendDirection.Down;
                            lastTurn = top;
                            bottom = price;
                            // Only reversals at visible bars are counted, so lineCount sizes the
                            // plot for the visible part of the chart.
                            if (i >= Chart.FirstBarIndex && i <= Chart.LastBarIndex)
                                lineCount++;
                        }
                    }
                    else if (trend == TrendDirection.Down)
                    {
                        // Mirror of the up case: a new low extends the line, and a close more than
                        // boxSize above bottom reverses it.
                        if (price < bottom)
                        {
                            bottom = price;
                            if (bottom < lastTurn)
                                lineType = KagiLineDirection.Yin;
                        }
                        else if (price > bottom + boxSize)
                        {
                            trend = TrendDirection.Up;
                            lastTurn = bottom;
                            top = price;
                            if (i >= Chart.FirstBarIndex && i <= Chart.LastBarIndex)
                                lineCount++;
                        }
                    }
                }

                // Stored before the zero check, so other chart code sees the count even when
                // nothing is drawn.
                Chart.KagiOccurances = lineCount;
                if (lineCount == 0)
                    return;

                // Example: chartWidth 800, LeftScaleWidth 50 and 5 lines give (800 - 50) / 5 = 150
                // pixels per line. The left scale width is subtracted here a second time.
                float spanPerBox = (float)(chartWidth - Chart.LeftScaleWidth) / lineCount;

                // The second pass always starts as Up, whatever trend the first pass seeded. It
                // keeps the top, bottom and lineType values left by the first pass.
                trend = TrendDirection.Up;
                // Holds the type the previous line ended with, so each line can tell whether its
                // type changed while it was drawn.
                KagiLineDirection startLineType = KagiLineDirection.None;

                // second pass: draw each completed line and record the bar positions
                for (i = 0; i < endIndex; i++)
                {
                    // Stops at the end of the series, as the first pass does once a trend is set.
                    if (i >= seriesCount)
                        continue;

                    var barData = serie.GetItem(i);
                    price = barData?.Close ?? Double.NaN;
                    if (DateTimeConversions.IsNearZero(price))
                        continue;

                    if (trend == TrendDirection.Up)
                    {
                        if (price > top)
                        {
                            top = price;
                            // upThreshold is the top of the previous up line, set when the trend
                            // last turned up. It starts at 0, so the first line becomes Yang as
                            // soon as it rises.
                            if (top > upThreshold)
                                lineType = KagiLineDirection.Yang;
                        }
                        else if (price < top - boxSize)
                        {
                            // An unchanged type means the line never crossed the earlier shoulder.
                            // Clearing the threshold to 0 makes DrawPriceKagi draw it at a single
                            // width instead of splitting it.
                            if (lineType == startLineType)
                                upThreshold = 0;

                            if (i >= Chart.FirstBarIndex && i <= Chart.LastBarIndex)
                            {
                                // The line is placed at the current slot and spans from bottom to
                                // top, with a shoulder one span wide. The x position is rounded to
                                // whole pixels.
                                DrawPriceKagi(g, parameters, (int)Math.Round(xPosition), spanPerBox, top, bottom,
                                    TrendDirection.Up, i, lineType, upThreshold);
                                xPosition += spanPerBox;
                            }

                            // The old bottom becomes the down threshold before bottom moves to the
                            // reversal close. A later down line turns Yin only after falling past
                            // it.
                            startLineType = lineType;
                            trend = TrendDirection.Down;
                            downThreshold = bottom;
                            bottom = price;
                        }
                    }
                    else if (trend == TrendDirection.Down)
                    {
                        if (price < bottom)
                        {
                            bottom = price;
                            // downThreshold is the bottom of the previous down line; falling below
                            // it turns this line Yin.
                            if (bottom < downThreshold)
                                lineType = KagiLineDirection.Yin;
                        }
                        else if (price > bottom + boxSize)
                        {
                            // Same rule as the up case: no type change inside the line means it is
                            // drawn at a single width.
                            if (lineType == startLineType)
                                downThreshold = 0;

                            if (i >= Chart.FirstBarIndex && i <= Chart.LastBarIndex)
                            {
                                DrawPriceKagi(g, parameters, (int)Math.Round(xPosition), spanPerBox, top, bottom,
                                    TrendDirection.Down, i, lineType, downThreshold);
                                xPosition += spanPerBox;
                            }

                            startLineType = lineType;
                            trend = TrendDirection.Up;
                            // The top of the finished up line becomes the level the next up line
                            // must exceed to turn Yang.
                            upThreshold = top;
                            top = price;
                        }
                    }

                    // Each visible bar maps to the centre of the slot holding the line being
                    // formed at that bar. Only the first entry for an index is kept.
                    if (i >= Chart.FirstBarIndex && i <= Chart.LastBarIndex && !Chart.FakeBarsPositions.ContainsKey(i))
                        Chart.FakeBarsPositions.Add(i, xPosition + spanPerBox * 0.5);
                }

                // the line still being formed
                if (trend == TrendDirection.Up)
                {
                    // price still holds the close read last in the loop, even one that was skipped
                    // as near zero. Applying it here brings the open line's extreme and type up to
                    // date. These checks use >= and <= where the loop used strict comparisons.
                    if (price > top)
                    {
                        top = price;
                        if (top >= upThreshold)
                            lineType = KagiLineDirection.Yang;
                    }

                    if (lineType == startLineType)
                        upThreshold = 0;
                }
                else if (trend == TrendDirection.Down)
                {
                    if (price <= bottom)
                    {
                        bottom = price;
                        if (bottom < downThreshold)
                            lineType = KagiLineDirection.Yin;
                    }

                    if (lineType == startLineType)
                        downThreshold = 0;
                }

                // The open line is drawn with a box width of 0, so its horizontal shoulder has no
                // length.
                if (trend == TrendDirection.Down)
                    DrawPriceKagi(g, parameters, (int)Math.Round(xPosition), 0, top, bottom, TrendDirection.Down, i,
                        lineType, downThreshold);
                else
                    DrawPriceKagi(g, parameters, (int)Math.Round(xPosition), 0, top, bottom, TrendDirection.Up, i,
                        lineType, upThreshold);

                // The line runs from x 0 to the left edge of the right scale, at the pixel height
                // of the last bar's close, whether or not that bar is visible.
                if (parameters.DrawLastPriceLine)
                {
                    float y = (float)Owner.ConvertToPixel(serie.GetLastItem().Close);
                    var width = Chart.RenderWidth - Chart.RightScaleWidth;
                    g.DrawLine(0, y, width, y,
                        parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception e)
            {
                // Any failure while calculating or drawing is handed to the chart; nothing is
                // rethrown.
                Chart?.CaptureException(e);
            }
        }

        /// <summary>
        /// Converts the price extremes to pixels and draws a vertical stroke with a horizontal
        /// shoulder reaching boxWidth to the right. The shoulder sits at yTop for an up line and at
        /// yBottom for a down line, and line widths come from lineType and threshold.
        /// </summary>
        private void DrawPriceKagi(D2DGraphics g, KagiParameters parameters, int xPosition, double boxWidth,
            double yTop, double yBottom, TrendDirection direction, int barIndex, KagiLineDirection lineType,
            double threshold)
        {
            if (g == null || parameters == null)
                return;

            D2DColor upColor = parameters.UpColor;
            D2DColor downColor = parameters.DownColor;

            yTop = Owner.ConvertToPixel(yTop);
            yBottom = Owner.ConvertToPixel(yBottom);
            // After the swap, yTop is the smaller pixel value, whatever direction ConvertToPixel
            // maps prices.
            if (yTop > yBottom)
            {
                double temp = yTop;
                yTop = yBottom;
                yBottom = temp;
            }

            // A zero threshold is left at zero, and it selects the single-width branch below.
            if (threshold > 0)
                threshold = Owner.ConvertToPixel(threshold);

            float lineWidth;
            if (direction == TrendDirection.Up)
            {
                // Example: with yTop 100, threshold 140 and yBottom 200, the stroke is 3 pixels
                // wide from 100 to 140 and 1 pixel from 140 to 200, with a 1-pixel shoulder at
                // 100.
                if (threshold > 0)
                {
                    g.DrawLine(xPosition, (float)yTop, xPosition, (float)threshold, upColor, 3f,
                        D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    g.DrawLine(xPosition, (float)threshold, xPosition, (float)yBottom, upColor, 1f,
                        D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    g.DrawLine(xPosition, (float)yTop, (float)(xPosition + boxWidth), (float)yTop, upColor, 1f,
                        D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                    return;
                }

                // Yin lines are 1 pixel wide; Yang and None lines are 3 pixels. The shoulder uses
                // the same width as the vertical stroke.
                lineWidth = lineType == KagiLineDirection.Yin ? 1f : 3f;
                g.DrawLine(xPosition, (float)yTop, xPosition, (float)yBottom, upColor, lineWidth,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                g.DrawLine(xPosition, (float)yTop, (float)(xPosition + boxWidth), (float)yTop, upColor, lineWidth,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                return;
            }

            // Down lines are split the same way, but their shoulder runs along yBottom.
            if (threshold > 0)
            {
                g.DrawLine(xPosition, (float)yTop, xPosition, (float)threshold, downColor, 3f,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                g.DrawLine(xPosition, (float)threshold, xPosition, (float)yBottom, downColor, 1f,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                g.DrawLine(xPosition, (float)yBottom, (float)(xPosition + boxWidth), (float)yBottom, downColor, 1f,
                    D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                return;
            }

            lineWidth = lineType == KagiLineDirection.Yin ? 1f : 3f;
            g.DrawLine(xPosition, (float)yTop, xPosition, (float)yBottom, downColor, lineWidth,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            g.DrawLine(xPosition, (float)yBottom, (float)(xPosition + boxWidth), (float)yBottom, downColor, lineWidth,
                D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        /// <summary>
        /// Returns the box size for the selected mode. It falls back to 1.0 when the chart, series
        /// or parameters are missing, the series is empty, or the mode is not recognised.
        /// </summary>
        private double SetKagiScale(AverageTrueRangeIndicator indicator, KagiParameters parameters)
        {
            if (Chart == null)
                return 1.0;

            BarSerie serie = indicator?.GetLineWidth();
            if (serie == null)
                return 1.0;

            if (parameters == null)
                return 1.0;

            if (serie.Count < 1)
                return 1.0;

            double openValue = 0.0;
            double closeValue = 0.0;

            double highValue = 0.0;
            double lowValue = 0.0;

            double value;

            switch (parameters.SizeMode)
            {
                case KagiParameters.BoxSizeMode.Points:
                    return parameters.PointsBoxSize;

                case KagiParameters.BoxSizeMode.Percent:
                    // Example: a last close of 200 with PercentBoxSize 1 gives 200 * 1 * 0.01 = 2.
                    if (parameters.PriceSource == default)
                    {
                        value = serie.GetLastItem().Close;
                        var percentValue = parameters.PercentBoxSize;
                        return value * percentValue * 0.01;
                    }

                    // Example: open 100, high 110, low 90 and close 100 average to 100, so a 1
                    // percent size gives 1.
                    serie.GetLastItem().GetValues(out _, out openValue, out highValue, out lowValue, out closeValue, out _);
                    return (closeValue + highValue + lowValue + openValue) * 0.25 * parameters.PercentBoxSize * 0.01;

                case KagiParameters.BoxSizeMode.ATR:
                    // The ATR mode returns whatever the indicator computes over ATRPeriods; the
                    // caller clamps out-of-range results.
                    return indicator.AverageTrueRange(parameters.ATRPeriods);

                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Looks up the chart's Kagi entry by PriceStyleEnum.psKagi. It returns null when the chart
        /// is missing, the entry is absent, or the entry is not a KagiParameters.
        /// </summary>
        private KagiParameters GetGeneralParameters()
        {
            PriceStyleParameters parameters;
            if (Chart == null)
                return null;

            if (Chart.priceStyleParameters.TryGetValue(PriceStyleEnum.psKagi, out parameters))
                return parameters as KagiParameters;

            else
                return null;
        }

        #endregion
    }
}
