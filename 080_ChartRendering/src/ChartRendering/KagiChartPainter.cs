/*
 * Draws a Kagi chart from the close prices of the series behind the panel, using reversal lines
 * whose thickness marks Yang and Yin states. DrawKagi reads the Kagi settings and the reversal
 * amount from GetKagiParameters and GetBoxSize, then walks the closes twice. The first walk only
 * counts the reversals inside the visible range, which fixes the horizontal step per line. The
 * second walk replays the same decisions, hands each completed visible line to DrawLine and
 * records bar centers in Chart.BarCenterX. The unfinished last line and an optional last-price
 * line are drawn at the end, and any exception is passed to the chart's error display.
 */
#region Imports

using System;
using System.Runtime.CompilerServices;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

#endregion

namespace ChartRendering
{

    /// <summary>
    /// This type represents the Kagi chart
    /// </summary>
    internal sealed partial class KagiChartPainter : ChartPanel
    {
        #region Draw

        /// <summary>
        /// Kagi drawing is the same whatever flag is passed, so all work goes to DrawKagi.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics gr, bool showTSLinesInPriceBar = false)
        {
            DrawKagi(gr);
        }

        #endregion

        #region DrawKagi

        /// <summary>
        /// Draws nothing when the series, loader, line data, parameters or at least three bars are
        /// missing; it also sets Chart.VisibleLineCount and refills Chart.BarCenterX as side
        /// effects.
        /// </summary>
        private void DrawKagi(D2DGraphics gr)
        {
            try
            {
                if (Series == null)
                    return;

                if (Series.ChartId() == null)
                    return;

                var loader = Series as ChartDataLoader;
                var barSerie = loader?.GetLineStyle();
                if (barSerie == null)
                    return;

                int dataItemsCount = barSerie.Count;
                if (dataItemsCount < 1)
                    return;

                var kagiParameters = GetKagiParameters();
                if (kagiParameters == null)
                    return;

                // Example: ChartAreaWidth 1000, PriceScaleWidth 80 and RightPadding 20 give 900
                // here; the step below then subtracts RightPadding again, so 4 lines get (900 -
                // 20) / 4 = 220 pixels each.
                int chartWidth = Chart.ChartAreaWidth - Chart.PriceScaleWidth - Chart.RightPadding;

                double xOffset = 0;

                // The box size is the reversal amount in price units; values above 100000 or below
                // 1e-8, including zero and negatives such as a zero average range, fall back to 1.
                double _boxSize = GetBoxSize(loader, kagiParameters);
                if (_boxSize > 100000)
                    _boxSize = 1;
                if (_boxSize < 0.00000001)
                    _boxSize = 1;

                double reversalAmount = 0;

                // These chart dictionaries are emptied at the start of each Kagi draw.
                Chart.YInteger_XDouble.Clear();
                Chart.XInteger_YDouble.Clear();
                Chart.AuxiliaryDictionary_XDouble.Clear();

                double close = 0;
                double nextClose = 0;

                KagiTrend trend = KagiTrend.None;
                KagiLineState lineState = KagiLineState.None;
                int lineCount = 0;
                double top = 0;
                double bottom = 0;
                double shoulder = 0;
                double waist = 0;

                // Both walks compare a bar with the next one to seed the trend, so fewer than
                // three bars draw nothing.
                if (dataItemsCount < 3)
                    return;

                // Clamping keeps the visibility tests below meaningful when the first visible
                // index has gone negative.
                if (Chart.FirstVisibleIndex < 0)
                    Chart.FirstVisibleIndex = 0;

                Chart.BarCenterX.Clear();
                // Both walks start at bar 0 rather than at the first visible bar, so the trend,
                // top and bottom entering the visible range come from the full history.
                int endIndex = Chart.LastVisibleIndex + 1;

                int i;
                for (i = 0; i < endIndex; i++)
                {
                    // The last bar is skipped because seeding the trend reads bar i + 1.
                    if (i >= dataItemsCount - 1)
                        continue;

                    // A missing bar becomes NaN so the validity check can skip it.
                    close = barSerie.GetBar(i)?.Close ?? double.NaN;
                    if (DoubleUtil.IsInvalid(close))
                        continue;

                    reversalAmount = _boxSize;

                    // The first valid close seeds the direction: a higher next close starts an up
                    // line at this close, while an equal or lower one starts a down line at the
                    // next close.
                    if (trend == KagiTrend.None)
                    {
                        nextClose = barSerie.GetBar(i + 1)?.Close ?? double.NaN;
                        if (nextClose > close)
                        {
                            trend = KagiTrend.Up;
                            top = close;
                        }
                        else
                        {
                            trend = KagiTrend.Down;
                            bottom = nextClose;
                        }
                    }

                    // Example with a box of 2 and top 100: a close of 101 raises the top, 98
                    // changes nothing because the test is strict, and 97.5 turns the trend down
                    // with bottom 97.5.
                    if (trend == KagiTrend.Up)
                    {
                        if (close > top)
                        {
                            top = close;
                        }
                        else if (close < top - reversalAmount)
                        {
                            trend = KagiTrend.Down;
                            bottom = close;

                            // Only reversals on visible bars count, since only those produce a
                            // drawn line in the second walk.
                            if (i >= Chart.FirstVisibleIndex && i <= Chart.LastVisibleIndex)
                                lineCount++;
                        }
                    }
                    else if (trend == KagiTrend.Down)
                    {
                        if (close < bottom)
                        {
                            bottom = close;
                        }
                        else if (close > bottom + reversalAmount)
                        {
                            trend = KagiTrend.Up;
                            top = close;

                            if (i >= Chart.FirstVisibleIndex && i <= Chart.LastVisibleIndex)
                                lineCount++;
                        }
                    }
                }

                Chart.VisibleLineCount = lineCount;
                // A zero count stops here, which also keeps the step division below from dividing
                // by zero.
                if (lineCount == 0)
                    return;

                float px = (chartWidth - Chart.RightPadding) / (float)lineCount;

                // Resetting the trend makes the second walk repeat the first walk's reversal
                // decisions exactly, so it draws as many visible lines as were counted for px.
                trend = KagiTrend.None;
                KagiLineState previousLineState = KagiLineState.None;

                for (i = 0; i < endIndex; i++)
                {
                    if (i + 1 >= dataItemsCount)
                        continue;

                    close = barSerie.GetBar(i)?.Close ?? double.NaN;
                    if (DoubleUtil.IsInvalid(close))
                        continue;

                    reversalAmount = _boxSize;

                    // Seeding also sets the shoulder (previous high) and waist (previous low) that
                    // decide when a line switches between Yang and Yin.
                    if (trend == KagiTrend.None)
                    {
                        nextClose = barSerie.GetBar(i + 1)?.Close ?? double.NaN;
                        if (nextClose > close)
                        {
                            trend = KagiTrend.Up;
                            lineState = KagiLineState.Yang;
                            top = close;
                            bottom = close;
                            waist = nextClose;
                            shoulder = close;
                            previousLineState = KagiLineState.Yang;
                        }
                        else
                        {
                            trend = KagiTrend.Down;
                            lineState = KagiLineState.Yin;
                            bottom = nextClose;
                            top = nextClose;
                            waist = close;
                            shoulder = nextClose;
                            previousLineState = KagiLineState.Yin;
                        }
                    }

                    if (trend == KagiTrend.Up)
                    {
                        // While rising, a new top above the previous shoulder turns the line Yang.
                        if (close > top)
                        {
                            top = close;
                            if (top > shoulder)
                                lineState = KagiLineState.Yang;
                        }
                        else if (close < top - reversalAmount)
                        {
                            // A zero shoulder tells DrawLine not to split the line, because its
                            // state did not change since the previous line.
                            if (lineState == previousLineState)
                                shoulder = 0;

                            if (i >= Chart.FirstVisibleIndex && i <= Chart.LastVisibleIndex)
                            {
                                // The finished up line runs from bottom to top at the current x
                                // slot; xOffset then moves one step right for the next line.
                                DrawLine(gr, kagiParameters, (int)Math.Round(xOffset), px, top, bottom, KagiTrend.Up, i, lineState, shoulder);
                                xOffset += px;
                            }

                            // On the turn down, the old low becomes the waist that a later fall
                            // must break to turn Yin, and the down line starts from the old top.
                            previousLineState = lineState;
                            trend = KagiTrend.Down;
                            waist = bottom;
                            bottom = close;
                        }
                    }
                    else if (trend == KagiTrend.Down)
                    {
                        // While falling, a new bottom below the waist turns the line Yin.
                        if (close < bottom)
                        {
                            bottom = close;
                            if (bottom < waist)
                                lineState = KagiLineState.Yin;
                        }
                        else if (close > bottom + reversalAmount)
                        {
                            // A zero waist tells DrawLine not to split the line, because its state
                            // did not change since the previous line.
                            if (lineState == previousLineState)
                                waist = 0;

                            if (i >= Chart.FirstVisibleIndex && i <= Chart.LastVisibleIndex)
                            {
                                DrawLine(gr, kagiParameters, (int)Math.Round(xOffset), px, top, bottom, KagiTrend.Down, i, lineState, waist);
                                xOffset += px;
                            }

                            previousLineState = lineState;
                            // On the turn up, the old high becomes the shoulder that a later rise
                            // must break to turn Yang.
                            trend = KagiTrend.Up;
                            shoulder = top;
                            top = close;
                        }
                    }

                    // Each visible bar gets the center of the line slot it falls in, taken after
                    // any step on that bar, so a reversal bar maps to the new line's slot.
                    if (i >= Chart.FirstVisibleIndex && i <= Chart.LastVisibleIndex && !Chart.BarCenterX.ContainsKey(i))
                        Chart.BarCenterX.Add(i, xOffset + px * 0.5);
                }

                // Closes the unfinished last line with the close still held from the loop; here a
                // top equal to the shoulder already counts as Yang, and a close equal to the
                // bottom is applied.
                if (trend == KagiTrend.Up)
                {
                    if (close > top)
                    {
                        top = close;
                        if (top >= shoulder)
                            lineState = KagiLineState.Yang;
                    }

                    if (lineState == previousLineState)
                        shoulder = 0;
                }
                else if (trend == KagiTrend.Down)
                {
                    if (close <= bottom)
                    {
                        bottom = close;
                        if (bottom < waist)
                            lineState = KagiLineState.Yin;
                    }

                    if (lineState == previousLineState)
                        waist = 0;
                }

                // The last line gets a zero step, so its horizontal connector has no length.
                if (trend == KagiTrend.Down)
                    DrawLine(gr, kagiParameters, (int)Math.Round(xOffset), 0d, top, bottom, KagiTrend.Down, i, lineState, waist);
                else
                    DrawLine(gr, kagiParameters, (int)Math.Round(xOffset), 0d, top, bottom, KagiTrend.Up, i, lineState, shoulder);

                if (kagiParameters.DrawLastPriceLine)
                {
                    // The last price comes from the same helper used for point-and-figure
                    // rendering, scaled to a pixel y.
                    float lastPriceY = (float)Series.ScaleValue(PointAndFigureRenderer.GetLastPriceValue(barSerie, 842, 871));

                    // Unlike the line area, this width keeps the right padding, so the last-price
                    // line reaches the price scale.
                    chartWidth = Chart.ChartAreaWidth - Chart.PriceScaleWidth;

                    gr.DrawLine(0f, lastPriceY, chartWidth, lastPriceY, kagiParameters.LastPriceLineColor, kagiParameters.LastPriceLineWidth, kagiParameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception e1)
            {
                // Errors are shown through the chart instead of escaping the drawing call.
                Chart?.ShowErrorMessage(e1);
            }
        }

        /// <summary>
        /// Draws one Kagi line at x = offset: a vertical stroke between the two prices and a
        /// horizontal connector px wide, at y1 for up lines and y2 for down lines; a positive
        /// breakLevel price splits the vertical stroke into a 3-pixel and a 1-pixel part.
        /// </summary>
        private void DrawLine(D2DGraphics gr, KagiParameters kagiParameters, int offset, double px, double y1, double y2, KagiTrend style, int i, KagiLineState lineState, double breakLevel)
        {
            if (gr == null)
                return;

            if (kagiParameters == null)
                return;

            var upColor = kagiParameters.UpColor;

            var downColor = kagiParameters.DownColor;

            double swap = 0;

            // After scaling and the swap below, y1 holds the smaller pixel coordinate and y2 the
            // larger.
            y1 = Series.ScaleValue(y1);
            y2 = Series.ScaleValue(y2);

            swap = y1;
            if (swap > y2)
            {
                y1 = y2;
                y2 = swap;
            }

            // A break level of zero means no split; it is scaled only when positive, and a scaled
            // value at or below zero also draws no split.
            if (breakLevel > 0)
                breakLevel = Series.ScaleValue(breakLevel);

            if (style == KagiTrend.Up)
            {
                // The split up line is 3 pixels wide from y1 to the break level and 1 pixel from
                // the break level to y2, with a thin connector.
                if (breakLevel > 0)
                {
                    gr.DrawLine(offset, (float)y1, offset, (float)breakLevel, upColor, 3f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                    gr.DrawLine(offset, (float)breakLevel, offset, (float)y2, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                    gr.DrawLine(offset, (float)y1, (float)(offset + px), (float)y1, upColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                    return;
                }

                // Without a split, the whole line and its connector are 1 pixel wide for Yin and 3
                // pixels otherwise.
                float upWidth = lineState == KagiLineState.Yin ? 1f : 3f;

                gr.DrawLine(offset, (float)y1, offset, (float)y2, upColor, upWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                gr.DrawLine(offset, (float)y1, (float)(offset + px), (float)y1, upColor, upWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                return;
            }

            // The down line follows the same rules, with its connector at y2.
            if (breakLevel > 0)
            {
                gr.DrawLine(offset, (float)y1, offset, (float)breakLevel, downColor, 3f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                gr.DrawLine(offset, (float)breakLevel, offset, (float)y2, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                gr.DrawLine(offset, (float)y2, (float)(offset + px), (float)y2, downColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                return;
            }

            float downWidth = lineState == KagiLineState.Yin ? 1f : 3f;

            gr.DrawLine(offset, (float)y1, offset, (float)y2, downColor, downWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            gr.DrawLine(offset, (float)y2, (float)(offset + px), (float)y2, downColor, downWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        #endregion

        #region GetBoxSize

        /// <summary>
        /// Returns the reversal amount in price units, falling back to 1 when the chart, line data
        /// or parameters are missing, the series is empty or the mode is unknown.
        /// </summary>
        private double GetBoxSize(ChartDataLoader loader, KagiParameters kagiParameters)
        {
            if (Chart == null)
                return 1;

            var barSerie = loader?.GetLineStyle();
            if (barSerie == null)
                return 1;

            if (kagiParameters == null)
                return 1;

            if (barSerie.Count < 1)
                return 1;

            switch (kagiParameters.SizeMode)
            {
                case KagiParameters.BoxSizeMode.Points:
                    // Points mode uses the configured size as is.
                    return kagiParameters.PointsBoxSize;

                case KagiParameters.BoxSizeMode.Percent:

                    // Example: a last price of 250 with PercentBoxSize 2 gives 250 * 2 * 0.01 = 5.
                    if (kagiParameters.PriceSource == PriceSource.Close)
                        return PointAndFigureRenderer.GetLastPriceValue(barSerie, 869, 840) * kagiParameters.PercentBoxSize * 0.01;

                    DateTime date = default;
                    double open = 0, high = 0, low = 0, close = 0, volume = 0;
                    // For other price sources the last bar's average of open, high, low and close
                    // is used: (10 + 12 + 8 + 10) * 0.25 = 10, and with PercentBoxSize 3 that
                    // gives 0.3.
                    barSerie.GetLastBarValues(ref date, ref open, ref high, ref low, ref close, ref volume);

                    return (open + high + low + close) * 0.25 * kagiParameters.PercentBoxSize * 0.01;

                case KagiParameters.BoxSizeMode.ATR:
                    // ATR mode takes the loader's average range over ATRPeriods bars.
                    return loader.ComputeAverageRange(kagiParameters.ATRPeriods);

                default:
                    return 1;
            }
        }

        #endregion

        #region GetKagiParameters

        /// <summary>
        /// Looks up the Kagi entry of Chart.PriceStyle; a missing entry or one of another type
        /// yields null, which makes DrawKagi draw nothing.
        /// </summary>
        private KagiParameters GetKagiParameters()
        {
            if (Chart == null)
                return null;

            if (!Chart.PriceStyle.TryGetValue(PriceStyleEnum.psKagi, out var pricestlye))
                return null;

            return (pricestlye as KagiParameters);
        }

        #endregion
    }

}
