/*
 * Builds and draws a three line break chart from the owner's bar series. DrawThreeLineBreak walks
 * the bars from the first one to the chart's end index and keeps a sliding window of the last k
 * box tops (mHighs) and bottoms (mNoZero.Values). CheckValues tests a close against that window,
 * and UpdateHighs pushes each new box into it. Finished boxes that fall in the visible range are
 * buffered and then laid out at equal widths. DrawBox paints each box and fills Chart.BoxTops,
 * BoxBottoms and BoxDirections per bar, using mNoZero.Length as the last bar index it has
 * recorded, while the layout loop maps every bar index to a box centre in Chart.BarPositions.
 */
using DataFeed;

using D2dGraphics = unvell.D2DLib.D2DGraphics;
using D2dColor = unvell.D2DLib.D2DColor;
using D2dRect = unvell.D2DLib.D2DRect;
using D2dColorStop = unvell.D2DLib.D2DGradientStop;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
    /// <summary>
    /// Represents a three line break pattern that can be drawn on a stock chart.
    /// </summary>
    internal sealed class ThreeLineBreakSeriesRenderer : SeriesIndicator
    {
        #region Fields

        /// <summary>
        /// Tops of the last k boxes, oldest first; a zero entry is an unfilled slot that
        /// CheckValues always counts as broken.
        /// </summary>
        private readonly List<double> mHighs;
        /// <summary>
        /// Values holds the bottoms of the last k boxes, in step with mHighs, and Length is reused
        /// by DrawBox as the last bar index whose box values it has recorded.
        /// </summary>
        private PriceLevelGroup.ValueSeries mNoZero;

        #endregion

        #region Protected Methods

        /// <summary>
        /// Draws the pattern on a graphics.
        /// </summary>
        /// <param name="g">A graphics to draw on.</param>
        /// <param name="fast">Not used by this renderer.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2dGraphics g, bool fast = false)
        {
            DrawThreeLineBreak(g);
        }

        #endregion

        #region Key methods

        /// <summary>
        /// Draws the pattern on a graphics.
        /// </summary>
        /// <param name="g">A graphics to draw on.</param>
        private void DrawThreeLineBreak(D2dGraphics g)
        {
            // Any exception below is handed to Chart.OnExceptionRaised instead of propagating, so
            // a failure partway leaves whatever Chart collections were already filled.
            try
            {
                // Validates the environment
                if (g == null || Chart == null || Owner == null) return;
                // The bar series comes from the owner only when it is an
                // AverageTrueRangeIndicator; otherwise nothing is drawn.
                var barSeries = (Owner as AverageTrueRangeIndicator)?.GetLineWidth();
                if (barSeries == null) return;
                var barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSeries, 'Ł', 328);
                if (barCount < 1) return;
                var parameters = GetParameters();
                if (parameters == null) return;
                // Horizontal space available for the boxes, before the extra RightScaleBorder
                // taken off when the box width is computed.
                var len = Chart.plotWidth - Chart.ChartBorder - Chart.RightScaleBorder;

                double boxLeft = 0;
                var k = GetNumLines(parameters);
                // Line counts outside 1 to 1000 fall back to 3, the same default GetNumLines uses
                // when there are no parameters.
                if (k > 1000 || k < 1)
                    k = 3;

                // Padding with zeros makes both windows indexable up to k - 1, which CheckValues
                // and UpdateHighs rely on; it matters on the first draw and when k has grown since
                // the last one.
                while (mHighs.Count < k)
                    mHighs.Add(0);
                while (mNoZero.Values.Count < k)
                    mNoZero.Values.Add(0);

                var date = default(DateTime);
                double openPrice = 0;
                double highPrice = 0;
                double lowPrice = 0;
                double closePrice = 0;
                double volume = 0;
                double boxOpen = 0;
                double boxClose = 0;

                double lastClosePrice = 0;
                var isUp = BarDirection.None;
                var boxCount = 0;
                if (Chart.StartIndex < 0)
                    Chart.StartIndex = 0;
                // Per-draw outputs are rebuilt from scratch, and resetting mNoZero.Length makes
                // DrawBox record box values from the start again.
                Chart.BarPositions.Clear();
                var endIndex = Chart.EndIndex + 1;
                Chart.BoxTops.Clear();
                Chart.BoxBottoms.Clear();
                Chart.BoxDirections.Clear();
                mNoZero.Length = 0;

                var renderBuffers = new List<PlotPoint>();
                int i;
                // Every bar from index 0 is processed, including those before StartIndex, so the
                // window reflects the full history; the loop also stops at the last existing bar
                // if the series is shorter than EndIndex + 1.
                for (i = 0; i < endIndex && i <= barCount - 1; i++)
                {
                    PriceLevelGroup.ReadBar<BarSerieInterface>(barSeries, i, ref date, ref openPrice, ref highPrice, ref lowPrice, ref closePrice, ref volume, 'ˡ', 'ʛ');

                    // Bars whose high, low or close is near zero are skipped entirely and change
                    // no state.
                    if (DateTimeConversions.IsNearZero(highPrice) || DateTimeConversions.IsNearZero(lowPrice) || DateTimeConversions.IsNearZero(closePrice)) continue;

                    // If this is up sequence
                    if (isUp == BarDirection.Up)
                    {
                        // check to see if a reversal has occurred
                        if (CheckValues(k, BarDirection.Down, closePrice))
                        {
                            // Adds the current column to the list
                            if (i >= Chart.StartIndex && i <= Chart.EndIndex)
                            {
                                // The box being pushed is the pending one that this reversal
                                // completes; it is tagged with the current bar index and kept only
                                // when that bar is visible, while the state below always advances.
                                renderBuffers.Add(new PlotPoint
                                {
                                    OpenPrice = boxOpen,
                                    ClosePrice = boxClose,
                                    Direction = BarDirection.Up,
                                    BarIndex = i
                                });
                                boxCount++;
                            }

                            // A reversal opens the new down box at the previous close and closes
                            // it at this bar's close, e.g. last close 12 and close 9 give open 12
                            // and close 9.
                            boxOpen = lastClosePrice;
                            boxClose = closePrice;
                            lastClosePrice = closePrice;
                            isUp = BarDirection.Down;
                            UpdateHighs(k, boxOpen, boxClose);
                        }
                        // check to see if the sequence continues
                        else if (CheckValues(k, BarDirection.Up, closePrice))
                        {
                            if (i >= Chart.StartIndex && i <= Chart.EndIndex)
                            {
                                renderBuffers.Add(new PlotPoint
                                {
                                    OpenPrice = boxOpen,
                                    ClosePrice = boxClose,
                                    Direction = BarDirection.Up,
                                    BarIndex = i
                                });
                                boxCount++;
                            }

                            boxOpen = closePrice;
                            boxClose = lastClosePrice;
                            lastClosePrice = closePrice;
                            isUp = BarDirection.Up;
                            UpdateHighs(k, boxOpen, boxClose);
                        }
                    }
                    else if (isUp == BarDirection.Down) // If this is down sequence
                    {
                        // In a down sequence the reversal test is the mirror image: the close must
                        // exceed every stored top.
                        if (CheckValues(k, BarDirection.Up, closePrice))
                        {
                            if (i >= Chart.StartIndex && i <= Chart.EndIndex)
                            {
                                renderBuffers.Add(new PlotPoint
                                {
                                    OpenPrice = boxOpen,
                                    ClosePrice = boxClose,
                                    Direction = BarDirection.Down,
                                    BarIndex = i
                                });
                                boxCount++;
                            }

                            boxOpen = closePrice;
                            boxClose = lastClosePrice;
                            lastClosePrice = closePrice;
                            isUp = BarDirection.Up;
                            UpdateHighs(k, boxOpen, boxClose);
                        }
                        else if (CheckValues(k, BarDirection.Down, closePrice))
                        {
                            if (i >= Chart.StartIndex && i <= Chart.EndIndex)
                            {
                                renderBuffers.Add(new PlotPoint
                                {
                                    OpenPrice = boxOpen,
                                    ClosePrice = boxClose,
                                    Direction = BarDirection.Down,
                                    BarIndex = i
                                });
                                boxCount++;
                            }

                            boxOpen = lastClosePrice;
                            boxClose = closePrice;
                            lastClosePrice = closePrice;
                            isUp = BarDirection.Down;
                            UpdateHighs(k, boxOpen, boxClose);
                        }
                    }
                    else if (isUp == BarDirection.None)
                    {
                        // The first box takes its direction from the next close
                        var nextBar = PriceHelpers.GetBar<BarSerieInterface>(barSeries, i + 1, 'Ȥ', 621);
                        var nextClose = nextBar == null
                            ? double.NaN
                            : ChartStateRecord.GetClosePrice<BarInterface>(nextBar, 284, 259);

                        // If there is no next bar, nextClose is NaN, the comparison is false and
                        // the Down branch is taken. Example: close 10 and next close 12 give Up
                        // with open 12 and close 10.
                        if (nextClose > closePrice)
                        {
                            isUp = BarDirection.Up;
                            boxOpen = nextClose;
                            boxClose = closePrice;
                            lastClosePrice = nextClose;
                        }
                        else
                        {
                            isUp = BarDirection.Down;
                            boxOpen = closePrice;
                            boxClose = nextClose;
                            lastClosePrice = nextClose;
                        }

                        // The box is stored as top = boxOpen and bottom = boxClose, whichever is
                        // larger.
                        UpdateHighs(k, boxOpen, boxClose);
                    }
                }

                // Adds the last column
                if (isUp != BarDirection.None)
                {
                    renderBuffers.Add(new PlotPoint
                    {
                        OpenPrice = boxOpen,
                        ClosePrice = boxClose,
                        Direction = isUp,
                        BarIndex = i - 1
                    });
                    boxCount++;
                }

                Chart.BoxCount = boxCount;
                // Both windows are cleared and re-zeroed so the next draw starts from empty slots
                // rather than this pass's final boxes.
                mHighs.Clear();
                mNoZero.Values.Clear();
                while (mHighs.Count < k)
                    mHighs.Add(0);
                while (mNoZero.Values.Count < k)
                    mNoZero.Values.Add(0);

                // With no boxes there is nothing to lay out, and returning here avoids dividing by
                // zero.
                if (boxCount == 0) return;

                // Every box gets the same width, e.g. plotWidth 800, ChartBorder 20 and
                // RightScaleBorder 60 give len 720 and a width of (720 - 60) / 10 = 66 for ten
                // boxes.
                var boxWidth = (len - Chart.RightScaleBorder) / boxCount;
                boxLeft = 0;
                // isUp, boxOpen and boxClose now describe the previously drawn box rather than the
                // pattern state.
                isUp = BarDirection.None;
                boxOpen = boxClose = 0;
                var barIndex = 0;

                // Renders the columns
                foreach (var buffer in renderBuffers)
                {
                    if (buffer == null || buffer.Direction == BarDirection.None) continue;
                    if (buffer.BarIndex < Chart.StartIndex || buffer.BarIndex > Chart.EndIndex) continue;

                    // Only on a change of direction is a value adjusted against the previous box,
                    // and because boxOpen and boxClose are read back from the buffer below, the
                    // adjusted value is what the next box is compared with.
                    if (isUp == BarDirection.Down)
                    {
                        if (buffer.Direction == BarDirection.Up)
                            buffer.ClosePrice = RectangleTool.ClampMax(buffer.ClosePrice, boxOpen, 324, 'Ř');
                    }
                    else if (isUp == BarDirection.Up)
                    {
                        if (buffer.Direction == BarDirection.Down)
                            buffer.OpenPrice = OnFlatOpenPositionArgs.SelectMathResult(buffer.OpenPrice, boxClose, 435, 387);
                    }

                    // The buffer's open is passed as the box top and its close as the bottom.
                    DrawBox(g, parameters, (int)OhlcSeriesPainter.RoundValue(boxLeft, 'ɵ', 546), boxWidth, buffer.OpenPrice, buffer.ClosePrice, buffer.Direction, buffer.BarIndex, barSeries);

                    var center = boxLeft + boxWidth * 0.5;
                    // Every bar from the last mapped index up to this box's bar shares the box
                    // centre, e.g. a box at left 66 with width 66 puts bars 4 to 7 at x = 99 when
                    // BarIndex is 7.
                    for (; barIndex <= buffer.BarIndex; barIndex++)
                    {
                        if (!Chart.BarPositions.ContainsKey(barIndex))
                            Chart.BarPositions.Add(barIndex, center);
                    }

                    boxLeft += boxWidth;
                    isUp = buffer.Direction;
                    boxOpen = buffer.OpenPrice;
                    boxClose = buffer.ClosePrice;
                }

                // Gives the remaining bars the position of the last column
                while (Chart.BarPositions.TryGetValue(barIndex - 1, out var position) && barIndex < endIndex)
                {
                    if (!Chart.BarPositions.ContainsKey(barIndex))
                        Chart.BarPositions.Add(barIndex, position);
                    barIndex++;
                }

                // Draws a line of the last value
                if (parameters.DrawLastPriceLine)
                {
                    var lastLinePos = (float)Owner.ConvertToPixel(SupportResistanceZonesLengthExtensions.GetLastPriceValue<BarSerieInterface>(barSeries, 603, 'Ȥ'));
                    // The last price line spans the plot minus only ChartBorder, so it runs under
                    // the right scale area the boxes leave free.
                    len = Chart.plotWidth - Chart.ChartBorder;
                    g.DrawLine(0, lastLinePos, len, lastLinePos, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                Chart?.OnExceptionRaised(ex);
            }
        }

        /// <summary>
        /// Draws a single box.
        /// </summary>
        /// <param name="g">A graphics to draw on.</param>
        /// <param name="parameters">Three line break style parameters.</param>
        /// <param name="left">Left of the box.</param>
        /// <param name="width">Width of the box.</param>
        /// <param name="top">Top price of the box.</param>
        /// <param name="bottom">Bottom price of the box.</param>
        /// <param name="isUp">Up or down.</param>
        /// <param name="index">A bar index of the box.</param>
        /// <param name="barSerie">A bar serie to get the bar dates from.</param>
        private void DrawBox(D2dGraphics g, ThreeLineBreakParameters parameters, int left, double width,
            double top, double bottom, BarDirection isUp, int index, BarSerie barSerie)
        {
            // Returns without drawing or recording anything when an input is missing or the series
            // has no bars.
            if (g == null || Owner == null || parameters == null) return;
            if (barSerie == null) return;
            var barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(barSerie, 'đ', 280);
            if (barCount < 1) return;

            var upColor = parameters.UpColor;
            var downColor = parameters.DownColor;

            // A stored index beyond this box's bar means a new layout pass has begun, so recording
            // restarts from zero.
            if (mNoZero.Length > index)
                mNoZero.Length = 0;

            // Records the box values for each bar since the last drawn box
            for (var j = mNoZero.Length + 1; j != index + 1; j++)
            {
                // Bars at or past the bar count keep date 0, and a missing bar gives NaN;
                // otherwise the date is the bar's date as a Julian date.
                double barDate = 0;
                if (j < barCount)
                {
                    var bar = PriceHelpers.GetBar<BarSerieInterface>(barSerie, j, ';', 114);
                    barDate = bar == null
                        ? double.NaN
                        : DateTimeConversions.ToJulianDate(ColoredAreaDataExtensions.GetBarDate<BarInterface>(bar, '¹', '±'));
                }

                Chart.BoxTops.Add(new PriceRange { Min = barDate, Max = top });
                Chart.BoxBottoms.Add(new PriceRange { Min = barDate, Max = bottom });
                // Direction is stored as 1 for up and -1 for down, keyed by the same date as the
                // top and bottom.
                Chart.BoxDirections.Add(new PriceRange { Min = barDate, Max = isUp == BarDirection.Up ? 1 : -1 });
            }

            mNoZero.Length = index;

            var rect = new D2dRect();
            rect.top = (float)Owner.ConvertToPixel(top);
            rect.bottom = (float)Owner.ConvertToPixel(bottom);
            // Two pixels are left free on each side of the box.
            rect.left = left + 2;
            rect.right = left + (float)(width - 2d);

            // Narrow boxes, width 4 or less, would collapse or invert, so the right edge is forced
            // one pixel past the left, e.g. width 3 gives left + 2 to left + 3.
            if (rect.left >= rect.right)
                rect.right = rect.left + 1f;

            if (Chart.ThreeDStyle)
            {
                // In 3D style the fill fades from the direction colour at the top edge to
                // transparent at the bottom edge.
                var stops = new[]
                {
                    new D2dColorStop(0f, isUp == BarDirection.Up ? upColor : downColor),
                    new D2dColorStop(1f, D2dColor.Transparent)
                };

                // The gradient brush is disposed right after the fill.
                using (var lgb = LineSegment.CreateGradientBrush<D2DDevice>(
                           SpeedLinesTool.GetDevice<D2DControl>(Chart, 'ɖ', 573), 0f, rect.top, 0f, rect.bottom, stops,
                           default(D2DGradientExtendMode), default(D2DGradientGamma), 'Ə', 'ǅ'))
                {
                    FibonacciTimeZones.FillRectangleWithBrush<D2dGraphics, D2DBrush>(g, rect, lgb, '½', 214);
                }

                AreaOpacityEnumExtensions.DrawRectangleStyled<D2dGraphics>(g, rect, parameters.BorderColor, 1f, D2DDashStyle.Solid,
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 731, 660);
                // The 3D path ends here, so per-bar colours are never used in that style.
                return;
            }

            // Per-bar colours apply only when the chart's style name does not contain the
            // looked-up string.
            var useBarColor = !CandlesFootprintParameters.ContainsText<string, string>(Chart.StyleName,
                AverageTrueRangeIndicator.DisplayItemState.LookupString(5, null, 371910486), 539, 606);
            // The colour is looked up by the box's bar index, and Transparent is used when the
            // chart has no colour for that bar.
            var barColor = Chart.BarColors.Count > index ? Chart.BarColors[index] : D2dColor.Transparent;

            if (OnSeriesMovedEventArgs.AreColorsDifferent(barColor, D2dColor.Transparent, 'ȡ', 'Ȅ') && useBarColor)
            {
                // A bar colour with zero alpha is made fully opaque so the box stays visible.
                if (barColor.a < float.Epsilon)
                    barColor.a = 1f;
                g.FillRectangle(rect, barColor);
            }
            else if (isUp == BarDirection.Up)
            {
                g.FillRectangle(rect, upColor);
            }
            else
            {
                g.FillRectangle(rect, downColor);
            }

            g.DrawRectangle(rect, parameters.BorderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat,
                D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks whether a value breaks out of all of the last lines in a direction.
        /// </summary>
        /// <param name="length">The number of lines.</param>
        /// <param name="val">The direction to check.</param>
        /// <param name="value">The value to check.</param>
        /// <returns>True when the value breaks out of all lines.</returns>
        private bool CheckValues(int length, BarDirection val, double value)
        {
            // Returns true only when every one of the first length entries is broken, e.g. with
            // tops 10, 12 and 11, a close of 12.5 passes but 11.5 fails on 12.
            bool found;
            try
            {
                var k = 0;
                for (var j = 0; j < length; j++)
                {
                    double key;
                    if (val == BarDirection.Up)
                    {
                        key = mHighs[j];
                        // A slot for which MathHelpers.Abs is below double.Epsilon, i.e. an
                        // unfilled zero, counts as broken, so with an all-zero window any close
                        // passes.
                        if (value > key || MathHelpers.Abs(key, 1020, 998) < double.Epsilon)
                            k++;
                    }
                    else if (val == BarDirection.Down)
                    {
                        key = mNoZero.Values[j];
                        if (value < key || MathHelpers.Abs(key, 809, 819) < double.Epsilon)
                            k++;
                    }
                }

                // For BarDirection.None no entry is counted, so the result is false for any length
                // of 1 or more.
                found = k == length;
            }
            catch
            {
                // Any exception, such as an index past the end of a window, is reported as no
                // breakout.
                found = false;
            }

            return found;
        }

        /// <summary>
        /// Shifts the stored lines and appends a new one.
        /// </summary>
        /// <param name="length">The number of lines.</param>
        /// <param name="high">Top of the new line.</param>
        /// <param name="low">Bottom of the new line.</param>
        private void UpdateHighs(int length, double high, double low)
        {
            try
            {
                // Entries shift one place toward the front, dropping the oldest, and the new box
                // goes into the last slot, e.g. tops a, b, c with new d become b, c, d; with a
                // length of 1 only slot 0 is overwritten.
                length--;
                for (var j = 0; j < length; j++)
                {
                    mHighs[j] = mHighs[j + 1];
                    mNoZero.Values[j] = mNoZero.Values[j + 1];
                }

                mHighs[length] = high;
                mNoZero.Values[length] = low;
            }
            catch { }
        }

        #endregion

        #region Static Methods


        /// <summary>
        /// Gets the number of lines being drawn on the chart from a parameters.
        /// </summary>
        /// <param name="parameters">Stylle parameters.</param>
        /// <returns>The number of lines being drawn.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static int GetNumLines(ThreeLineBreakParameters parameters)
        {
            return parameters?.NumLines ?? 3;
        }


        #endregion

        #region Other private methods

        /// <summary>
        /// Gets the Three Line Break style parameters.
        /// </summary>
        /// <returns>Three Line Break style parameters.</returns>
        private ThreeLineBreakParameters GetParameters()
        {
            PriceStyleParameters parameters;
            if (Chart == null) return null;
            // Returns null when the chart has no entry for the three line break style or the entry
            // is of another parameters type.
            return Chart.StylesParameters.TryGetValue(PriceStyleEnum.psThreeLineBreak, out parameters)
                ? parameters as ThreeLineBreakParameters
                : null;
        }

        #endregion

        #region Constructors & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreeLineBreakSeriesRenderer"/> class.
        /// </summary>
        public ThreeLineBreakSeriesRenderer()
        {
            // Both windows start empty and are padded with zeros on the first draw.
            mNoZero = new PriceLevelGroup.ValueSeries();
            mHighs = new List<double>();
            var noZeroData = new List<double>();
            mNoZero.Values = noZeroData;
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Direction of a box.
        /// </summary>
        private enum BarDirection
        {
            Up,
            Down,
            None
        }

        /// <summary>
        /// A box to be drawn.
        /// </summary>
        private sealed class PlotPoint
        {
            public double ClosePrice;
            public BarDirection Direction;
            /// <summary>
            /// Index of the bar that completed the box, or the last processed bar for the final
            /// box; layout uses it both for visibility and for mapping bars to box centres.
            /// </summary>
            public int BarIndex;
            public double OpenPrice;
        }

        #endregion
    }
}
