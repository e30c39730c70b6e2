/*
 * Draws a point-and-figure chart from the owning panel's primary bar series and reports the price
 * range its columns cover. Draw reads the point-and-figure settings from the chart's price styles
 * and picks a routine by price source: closes, or highs and lows. Each drawing routine runs the
 * same column state machine twice over the visible bars. The first run only counts columns so a
 * column width can be chosen. The second draws X and O columns at reversals, records each bar's x
 * position in Chart.BarPositions, and refills the chart's shared direction and count lists.
 * GetVisibleRange replays the state machine without drawing, and every entry point passes
 * exceptions to Chart.LogError.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Runtime.CompilerServices;
using unvell.D2DLib;

namespace ChartRendering
{
    #region class PointAndFigureRenderer
    /// <summary>
    /// Represents PointAndFigure chart style
    /// </summary>
    internal sealed class PointAndFigureRenderer : ChartElement
    {
        #region Draw

        #region Draw(D2DGraphics graphics)
        /// <summary>
        /// Implements drawing
        /// </summary>
        /// <param name="graphics">Canvas to draw</param>
        public override void Draw(D2DGraphics graphics, bool withPaddings = false)
        {
            try
            {
                // Parameters are fetched before the graphics check. If either is null, the call
                // ends without drawing or touching any shared chart state.
                var parameters = GetParameters();

                if (graphics == null)
                    return;

                if (parameters == null)
                    return;

                // Only the two listed price sources draw anything; any other value falls through
                // the switch and leaves the canvas untouched.
                switch (parameters.PriceSource)
                {
                    case PointAndFigureParameters.PriceSourceEnum.Close:
                        DrawOnClose(graphics, parameters);
                        break;

                    case PointAndFigureParameters.PriceSourceEnum.HL:
                        DrawOnHighLow(graphics, parameters);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a failure partway through a drawing pass
                // leaves whatever was already drawn on the canvas.
                Chart?.LogError(ex);
            }
        }
        #endregion

        #endregion

        #region GetVisibleRange

        /// <summary>
        /// Reports the lowest and highest price edges the columns would reach for the visible bars.
        /// Both bounds are NaN when the range cannot be found.
        /// </summary>
        public override void GetVisibleRange(out double min, out double max)
        {
            // Both outputs start as NaN so they are assigned and marked unknown even if an
            // exception is logged before a helper sets them.
            max = min = double.NaN;

            try
            {
                var parameters = GetParameters();

                // FindDataSource maps missing parameters to Close. The close range helper still
                // returns NaN in that case, because it requires parameters too.
                switch (FindDataSource(parameters))
                {
                    case PointAndFigureParameters.PriceSourceEnum.Close:
                        SetPriceRangeForPaddingsOnClose(out min, out max, parameters);
                        break;

                    case PointAndFigureParameters.PriceSourceEnum.HL:
                        SetPriceRangeForPaddingsOnHighLow(out min, out max, parameters);
                        break;
                }
            }
            catch (Exception ex)
            {
                Chart?.LogError(ex);
            }
        }

        #endregion

        #region CalculateBoxSize

        /// <summary>
        /// Picks the price height of one box. A missing panel, series, bars or parameters, or an
        /// unknown mode, all give 1.0. Points mode returns the fixed size as it is, and ATR mode
        /// returns panel.SumBarValues over ATRPeriods.
        /// </summary>
        private static double CalculateBoxSize(ChartPanelRenderer panel, PointAndFigureParameters parameters)
        {
            var barSerie = panel != null ? panel.PrimarySeries() : null;
            if (barSerie == null)
                return 1.0;
            if (LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), '\u01EA', '\u01B9') < 1)
                return 1.0;
            if (parameters == null)
                return 1.0;

            switch (parameters.SizeMode)
            {
                case PointAndFigureParameters.BoxSizeMode.Points:
                    return parameters.PointsBoxSize;

                case PointAndFigureParameters.BoxSizeMode.Percent:
                    // Percent mode scales a base price by PercentBoxSize percent. With the close
                    // source, the base is the last close: a last close of 50 with PercentBoxSize 2
                    // gives 50 × 2 × 0.01 = 1.0.
                    if (parameters.PriceSource == PointAndFigureParameters.PriceSourceEnum.Close)
                        return ITextEditorForm.GetLastClose<BarSerieInterface>(panel.PrimarySeries(), 1010, 991) * parameters.PercentBoxSize * 0.01;

                    // here we do not have an open or a close, so use OHLC/4
                    var date = default(DateTime);
                    double open = 0, high = 0, low = 0, close = 0, volume = 0;
                    // For the high/low source, the base is the mean of the last bar's four prices.
                    // For example, open 10, high 12, low 8 and close 10 average to 10, so 2
                    // percent gives a box of 0.2.
                    ChartRenderHelper.ReadLastBar<BarSerieInterface>(panel.PrimarySeries(), ref date, ref open, ref high, ref low, ref close, ref volume, '\u01BC', 430);
                    return (open + high + low + close) * 0.25 * parameters.PercentBoxSize * 0.01;

                case PointAndFigureParameters.BoxSizeMode.ATR:
                    return panel.SumBarValues(parameters.ATRPeriods);

                default:
                    return 1.0;
            }
        }

        #endregion

        #region CalculateReversalSize

        /// <summary>
        /// Number of boxes a move against the current column must cover before a new column starts.
        /// It is 3 when no parameters are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static int CalculateReversalSize(PointAndFigureParameters parameters)
        {
            return parameters == null ? 3 : parameters.ReversalSize;
        }

        #endregion

        #region FindDataSource

        /// <summary>
        /// Close is the fallback source when no parameters exist; otherwise the configured source
        /// is used unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static PointAndFigureParameters.PriceSourceEnum FindDataSource(PointAndFigureParameters parameters)
        {
            return parameters == null
                ? PointAndFigureParameters.PriceSourceEnum.Close
                : parameters.PriceSource;
        }

        #endregion

        #region DrawOnHighLow

        /// <summary>
        /// All high/low drawing goes through DrawOnHighLow_new; this wrapper only forwards its
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DrawOnHighLow(D2DGraphics graphics, PointAndFigureParameters parameters)
        {
            DrawOnHighLow_new(graphics, parameters);
        }

        /// <summary>
        /// Builds and draws columns from bar highs and lows. A missing owner, context, chart,
        /// graphics, series, bars or parameters ends the call before the shared lists or bar
        /// positions are cleared, so earlier results stay in place.
        /// </summary>
        private void DrawOnHighLow_new(D2DGraphics graphics, PointAndFigureParameters parameters)
        {
            try
            {
                if (Owner == null || Owner.GetContext() == null || Chart == null || graphics == null)
                    return;

                var panel = Owner as ChartPanelRenderer;
                var barSerie = panel != null ? panel.PrimarySeries() : null;
                if (barSerie == null)
                    return;

                var barsCount = LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), '\u02AE', '\u02FD');
                if (barsCount < 1)
                    return;

                if (parameters == null)
                    return;

                var upColor = parameters.UpColor;
                var downColor = parameters.DownColor;
                // The drawable width excludes the price axis and the right margin. The column
                // width computed later subtracts RightMargin once more from this value.
                var graphicWidth = Chart.ChartWidth - Chart.PriceAxisWidth - Chart.RightMargin;

                var boxSize = CalculateBoxSize(panel, parameters);
                var reversalSize = CalculateReversalSize(parameters);

                var date = default(DateTime);
                double open = 0, high = 0, low = 0, close = 0, volume = 0;
                double columnTop = 0, columnBottom = 0;
                var direction = 0;
                var boxCount = 0;
                var columns = 0;
                int steps;

                // Direction codes: 0 means no column has opened yet, 1 is a rising X column and 2
                // is a falling O column.
                var directionUp = 1;
                var directionDown = 2;

                // The shared lists are rebuilt on every draw. This method refills only directions
                // and counts, so PointAndFigureMarks stays empty after it runs.
                Chart.PointAndFigureCounts.Clear();
                Chart.PointAndFigureMarks.Clear();
                Chart.PointAndFigureDirections.Clear();

                var strokeWidth = Owner.GetStrokeWidth();
                var strokeStyle = Owner.GetStrokeStyle();

                // A negative first index is clamped to 0 on the chart itself, so later readers of
                // FirstVisibleIndex see the clamped value too.
                if (Chart.FirstVisibleIndex < 0)
                    Chart.FirstVisibleIndex = 0;

                Chart.BarPositions.Clear();
                // LastVisibleIndex is inclusive, so the +1 makes it an exclusive loop bound.
                var lastIndex = Chart.LastVisibleIndex + 1;

                #region MakingPnF

                // Counting pass: runs the column state machine only to learn how many columns the
                // visible bars produce. Its transitions must stay step for step identical to the
                // drawing pass below, or the computed width will not fit the columns actually
                // drawn.
                for (var i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    // Like the drawing pass, the counting pass includes the final bar of the series.
                    if (i >= barsCount)
                        continue;

                    PriceStyleParametersSerialization.ReadBar<BarSerieInterface>(panel.PrimarySeries(), i, ref date, ref open, ref high, ref low, ref close, ref volume, '\u0329', 776);

                    // Bars whose high or low IsZero reports as zero are skipped. The current
                    // column state carries over unchanged to the next bar.
                    if (DateConversionExtensions.IsZero(high) || DateConversionExtensions.IsZero(low))
                        continue;

                    if (direction == directionUp)
                    {
                        // A rising column is first extended by the high, in whole boxes truncated
                        // toward zero. With box 1 and top 100, a high of 102.7 adds 2 boxes and
                        // moves the top to 102.
                        steps = (int)((high - columnTop) / boxSize);
                        if (steps > 0)
                        {
                            boxCount += steps;
                            columnTop += steps * boxSize;
                        }
                        else
                        {
                            // The low is tested for a reversal only when the high added nothing.
                            // With top 102 and low 98.5, (int)3.5 = 3 boxes, which meets a
                            // reversal size of 3. A falling column then starts with bottom 99 and
                            // its count restarts at 3.
                            steps = (int)((columnTop - low) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionDown;
                                boxCount = steps;
                                columns++;
                                columnBottom = columnTop - steps * boxSize;
                            }
                        }
                    }
                    else if (direction == directionDown)
                    {
                        // A falling column mirrors the rising case. The low extends it first, and
                        // only when it adds nothing is the high tested for a reversal of at least
                        // reversalSize boxes.
                        steps = (int)((columnBottom - low) / boxSize);
                        if (steps > 0)
                        {
                            boxCount += steps;
                            columnBottom -= steps * boxSize;
                        }
                        else
                        {
                            steps = (int)((high - columnBottom) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionUp;
                                boxCount = steps;
                                columns++;
                                columnTop = columnBottom + steps * boxSize;
                            }
                        }
                    }
                    else
                    {
                        // The first usable bar opens a rising column topped at its high. Its box
                        // count is the distance above low plus reversalSize boxes, rounded.
                        // Example: high 105, low 100, box 1, reversal 3 gives floor(2 + 0.5) = 2,
                        // so the bottom is 103. A bar range smaller than reversalSize boxes gives
                        // a negative count; a high of 101 gives -2.
                        direction = directionUp;
                        steps = (int)Math.Floor((high - (low + boxSize * reversalSize)) / boxSize + 0.5);
                        boxCount = steps;
                        columnTop = high;
                        columnBottom = high - steps * boxSize;
                        columns = 1;
                    }
                }

                #endregion

                // The column total from the counting pass is published before drawing. With no
                // columns, nothing is drawn and the shared lists and bar positions stay empty.
                Chart.PointAndFigureColumnCount = columns;
                // Only direction is reset for the drawing pass. The first usable bar takes the
                // same initial branch and overwrites boxCount, columnTop and columnBottom, as it
                // did in the counting pass.
                direction = 0;
                var lastDrawnDirection = 0;
                double columnX = 0;

                if (columns == 0)
                    return;

                // Columns share the width evenly, floored to whole pixels. Example: ChartWidth
                // 800, PriceAxisWidth 60 and RightMargin 20 give graphicWidth 720, then (720 - 20)
                // / 7 columns = 100 pixels each.
                var columnWidth = (int)Math.Floor((float)(graphicWidth - Chart.RightMargin) / (float)columns);

                #region drawing P&F trend

                // columns is reused as a running counter while drawing;
                // Chart.PointAndFigureColumnCount already holds the total.
                columns = 0;
                for (var i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    var visible = i >= Chart.FirstVisibleIndex && i <= Chart.LastVisibleIndex;
                    var hasData = false;

                    // Indexes past the series end get no data, but they still add a direction
                    // entry and a count entry further down, with a NaN date.
                    if (i < barsCount)
                    {
                        PriceStyleParametersSerialization.ReadBar<BarSerieInterface>(panel.PrimarySeries(), i, ref date, ref open, ref high, ref low, ref close, ref volume, '\u00D7', 246);
                        hasData = !DateConversionExtensions.IsZero(high) && !DateConversionExtensions.IsZero(low);
                    }

                    if (hasData)
                    {
                        // The transitions match the counting pass, except that a reversal first
                        // draws the column it ends and then moves columnX one column width to the
                        // right for the new column.
                        if (direction == directionUp)
                        {
                            steps = (int)((high - columnTop) / boxSize);
                            if (steps > 0)
                            {
                                boxCount += steps;
                                columnTop += steps * boxSize;
                            }
                            else
                            {
                                steps = (int)((columnTop - low) / boxSize);
                                if (steps >= reversalSize)
                                {
                                    if (visible)
                                    {
                                        // The finished rising column is drawn down from its top,
                                        // boxCount boxes tall. This must happen before boxCount is
                                        // replaced by the new column's size.
                                        DrawUpColumn(graphics, columnX, columnWidth, columnTop, boxCount, boxSize, upColor, strokeWidth, strokeStyle);
                                        lastDrawnDirection = directionUp;
                                    }

                                    direction = directionDown;
                                    boxCount = steps;
                                    if (visible)
                                    {
                                        columns++;
                                        columnX += columnWidth;
                                    }
                                    columnBottom = columnTop - steps * boxSize;
                                }
                            }
                        }
                        else if (direction == directionDown)
                        {
                            steps = (int)((columnBottom - low) / boxSize);
                            if (steps > 0)
                            {
                                boxCount += steps;
                                columnBottom -= steps * boxSize;
                            }
                            else
                            {
                                steps = (int)((high - columnBottom) / boxSize);
                                if (steps >= reversalSize)
                                {
                                    if (visible)
                                    {
                                        // The finished falling column is drawn up from its bottom
                                        // before its state is overwritten by the new rising
                                        // column.
                                        DrawDownColumn(graphics, columnX, columnWidth, columnBottom, boxCount, boxSize, downColor, strokeWidth, strokeStyle);
                                        lastDrawnDirection = directionDown;
                                    }

                                    direction = directionUp;
                                    boxCount = steps;
                                    if (visible)
                                    {
                                        columns++;
                                        columnX += columnWidth;
                                    }
                                    columnTop = columnBottom + steps * boxSize;
                                }
                            }
                        }
                        else
                        {
                            direction = directionUp;
                            steps = (int)Math.Floor((high - (low + boxSize * reversalSize)) / boxSize + 0.5);
                            boxCount = steps;
                            columnTop = high;
                            columnBottom = high - steps * boxSize;
                            if (visible)
                                columns = 1;
                        }

                        // Each bar is mapped to the horizontal center of the column it belongs to
                        // after its own update. A bar that causes a reversal is therefore placed
                        // on the new column: with width 100, the third column's bars get x = 250.
                        if (visible && !Chart.BarPositions.ContainsKey(i))
                            Chart.BarPositions.Add(i, columnX + columnWidth * 0.5);
                    }

                    // Each entry is keyed by the bar's Julian date, or NaN for an index with no
                    // bar.
                    var barDate = double.NaN;
                    if (i < barsCount)
                    {
                        var bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 285, 294);
                        barDate = bar != null
                            ? DateConversionExtensions.ToJulianDate(ThreeLineBreakParameters.GetBarDate<BarInterface>(bar, 'R', 88))
                            : double.NaN;
                    }

                    // Direction is stored as +1 for rising and -1 otherwise, which includes bars
                    // before the first column opens.
                    var directionSign = direction == directionUp ? 1 : -1;
                    Chart.PointAndFigureDirections.Add(new ValueRange(barDate, (double)directionSign));
                    Chart.PointAndFigureCounts.Add(new ValueRange(barDate, (double)boxCount));

                    var entriesCount = Chart.PointAndFigureDirections.Count;
                    if (entriesCount > 1)
                    {
                        // Walks back from the newest entry. Counts are overwritten with the
                        // current boxCount until an entry's rounded stored direction differs from
                        // directionSign, so the earlier bars of a run report the latest count.
                        for (var j = entriesCount - 1; j != -1; j--)
                        {
                            if ((int)MathHelpers.RoundValue(Chart.PointAndFigureDirections[j].Maximum, 690, 752) != directionSign)
                                break;
                            Chart.PointAndFigureCounts[j].Maximum = boxCount;
                        }
                    }
                }

                // Columns are drawn only when a reversal ends them, so the column still open after
                // the last bar has not been drawn. It is drawn here if its count is positive and
                // below barsCount, and its direction differs from the last column drawn.
                if (boxCount > 0 && boxCount < barsCount && direction != lastDrawnDirection)
                {
                    if (direction == directionUp)
                        DrawUpColumn(graphics, columnX, columnWidth, columnTop, boxCount, boxSize, upColor, strokeWidth, strokeStyle);
                    else if (direction == directionDown)
                        DrawDownColumn(graphics, columnX, columnWidth, columnBottom, boxCount, boxSize, downColor, strokeWidth, strokeStyle);
                }

                #endregion

                // The optional last-price line runs from the left edge to the price axis,
                // recomputing the width so the right margin is included. It sits at the screen y
                // of the series' last price.
                if (parameters.DrawLastPriceLine)
                {
                    var lastPriceY = (float)Owner.ConvertCoordinate(((BarSerieInterface)panel.PrimarySeries()).GetLastPrice());
                    graphicWidth = Chart.ChartWidth - Chart.PriceAxisWidth;
                    graphics.DrawLine(0f, lastPriceY, (float)graphicWidth, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                Chart?.LogError(ex);
            }
        }

        #endregion

        #region DrawOnClose

        /// <summary>
        /// All close-based drawing goes through DrawOnClose_new; this wrapper only forwards its
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DrawOnClose(D2DGraphics graphics, PointAndFigureParameters parameters)
        {
            DrawOnClose_new(graphics, parameters);
        }

        /// <summary>
        /// Builds and draws columns from closing prices with the same two-pass scheme as the
        /// high/low version. It differs only in the price read and in how the first column opens.
        /// </summary>
        private void DrawOnClose_new(D2DGraphics graphics, PointAndFigureParameters parameters)
        {
            try
            {
                if (Owner == null || Owner.GetContext() == null || Chart == null || graphics == null)
                    return;

                var panel = Owner as ChartPanelRenderer;
                var barSerie = panel != null ? panel.PrimarySeries() : null;
                if (barSerie == null)
                    return;

                var barsCount = LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), '\u02C5', '\u0296');
                if (barsCount < 1)
                    return;

                if (parameters == null)
                    return;

                var upColor = parameters.UpColor;
                var downColor = parameters.DownColor;
                var graphicWidth = Chart.ChartWidth - Chart.PriceAxisWidth - Chart.RightMargin;

                var boxSize = CalculateBoxSize(panel, parameters);
                var reversalSize = CalculateReversalSize(parameters);

                double close;
                double columnTop = 0, columnBottom = 0;
                var direction = 0;
                var boxCount = 0;
                var columns = 0;
                int steps;

                var directionUp = 1;
                var directionDown = 2;

                Chart.PointAndFigureCounts.Clear();
                Chart.PointAndFigureMarks.Clear();
                Chart.PointAndFigureDirections.Clear();

                var strokeWidth = Owner.GetStrokeWidth();
                var strokeStyle = Owner.GetStrokeStyle();

                if (Chart.FirstVisibleIndex < 0)
                    Chart.FirstVisibleIndex = 0;

                Chart.BarPositions.Clear();
                var lastIndex = Chart.LastVisibleIndex + 1;

                #region MakingPnF

                for (var i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    // Like the high/low counting pass, this one includes the final bar.
                    if (i >= barsCount)
                        continue;

                    var bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 184, 131);
                    close = bar != null ? AreaSeriesIdentifier.GetBarClose<BarInterface>(bar, 812, 883) : double.NaN;

                    if (DateConversionExtensions.IsZero(close))
                        continue;

                    if (direction == directionUp)
                    {
                        // One close drives both extension and reversal. With top 100 and box 1, a
                        // close of 101.9 adds 1 box. A close of 96.5 adds none (the step count is
                        // -3), so the reversal test gives (int)3.5 = 3 boxes down.
                        steps = (int)((close - columnTop) / boxSize);
                        if (steps > 0)
                        {
                            boxCount += steps;
                            columnTop += steps * boxSize;
                        }
                        else
                        {
                            steps = (int)((columnTop - close) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionDown;
                                boxCount = steps;
                                columns++;
                                columnBottom = columnTop - steps * boxSize;
                            }
                        }
                    }
                    else if (direction == directionDown)
                    {
                        steps = (int)((columnBottom - close) / boxSize);
                        if (steps > 0)
                        {
                            boxCount += steps;
                            columnBottom -= steps * boxSize;
                        }
                        else
                        {
                            steps = (int)((close - columnBottom) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionUp;
                                boxCount = steps;
                                columns++;
                                columnTop = columnBottom + steps * boxSize;
                            }
                        }
                    }
                    else
                    {
                        // The first column always opens as one box with its top at the first
                        // usable close. For example, a close of 50 with box 0.5 gives a bottom of
                        // 49.5.
                        direction = directionUp;
                        steps = 1;
                        boxCount = steps;
                        columnTop = close;
                        columnBottom = close - steps * boxSize;
                        columns = 1;
                    }
                }

                #endregion

                // As in the high/low version, the count is published first, and zero columns ends
                // the call before any drawing.
                Chart.PointAndFigureColumnCount = columns;
                direction = 0;
                var lastDrawnDirection = 0;
                double columnX = 0;

                if (columns == 0)
                    return;

                // Same width rule as the high/low version: the even share of graphicWidth minus
                // RightMargin, floored to whole pixels.
                var columnWidth = (int)Math.Floor((float)(graphicWidth - Chart.RightMargin) / (float)columns);

                #region drawing P&F trend

                columns = 0;
                for (var i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    var visible = i >= Chart.FirstVisibleIndex && i <= Chart.LastVisibleIndex;
                    var hasData = false;

                    // close is reset for every index, so an index past the series end cannot reuse
                    // the previous bar's close.
                    close = double.NaN;
                    if (i < barsCount)
                    {
                        var bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 122, 65);
                        close = bar != null ? AreaSeriesIdentifier.GetBarClose<BarInterface>(bar, 575, 608) : double.NaN;
                        hasData = !DateConversionExtensions.IsZero(close);
                    }

                    if (hasData)
                    {
                        // Same transitions as the counting pass. A reversal draws the ended column
                        // at columnX and then advances columnX for the new one.
                        if (direction == directionUp)
                        {
                            steps = (int)((close - columnTop) / boxSize);
                            if (steps > 0)
                            {
                                boxCount += steps;
                                columnTop += steps * boxSize;
                            }
                            else
                            {
                                steps = (int)((columnTop - close) / boxSize);
                                if (steps >= reversalSize)
                                {
                                    if (visible)
                                    {
                                        DrawUpColumn(graphics, columnX, columnWidth, columnTop, boxCount, boxSize, upColor, strokeWidth, strokeStyle);
                                        lastDrawnDirection = directionUp;
                                    }

                                    direction = directionDown;
                                    boxCount = steps;
                                    if (visible)
                                    {
                                        columns++;
                                        columnX += columnWidth;
                                    }
                                    columnBottom = columnTop - steps * boxSize;
                                }
                            }
                        }
                        else if (direction == directionDown)
                        {
                            steps = (int)((columnBottom - close) / boxSize);
                            if (steps > 0)
                            {
                                boxCount += steps;
                                columnBottom -= steps * boxSize;
                            }
                            else
                            {
                                steps = (int)((close - columnBottom) / boxSize);
                                if (steps >= reversalSize)
                                {
                                    if (visible)
                                    {
                                        DrawDownColumn(graphics, columnX, columnWidth, columnBottom, boxCount, boxSize, downColor, strokeWidth, strokeStyle);
                                        lastDrawnDirection = directionDown;
                                    }

                                    direction = directionUp;
                                    boxCount = steps;
                                    if (visible)
                                    {
                                        columns++;
                                        columnX += columnWidth;
                                    }
                                    columnTop = columnBottom + steps * boxSize;
                                }
                            }
                        }
                        else
                        {
                            direction = directionUp;
                            steps = 1;
                            boxCount = steps;
                            columnTop = close;
                            columnBottom = close - steps * boxSize;
                            if (visible)
                                columns = 1;
                        }

                        // Bars are placed at the center of the column they belong to after this
                        // bar's update.
                        if (visible && !Chart.BarPositions.ContainsKey(i))
                            Chart.BarPositions.Add(i, columnX + columnWidth * 0.5);
                    }

                    var barDate = double.NaN;
                    if (i < barsCount)
                    {
                        var bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 75, 112);
                        barDate = bar != null
                            ? DateConversionExtensions.ToJulianDate(ThreeLineBreakParameters.GetBarDate<BarInterface>(bar, '\u02AB', 673))
                            : double.NaN;
                    }

                    // Direction is recorded as +1 for rising and -1 otherwise, keyed by the bar's
                    // Julian date.
                    var directionSign = direction == directionUp ? 1 : -1;
                    Chart.PointAndFigureDirections.Add(new ValueRange(barDate, (double)directionSign));
                    Chart.PointAndFigureCounts.Add(new ValueRange(barDate, (double)boxCount));

                    var entriesCount = Chart.PointAndFigureDirections.Count;
                    if (entriesCount > 1)
                    {
                        // Walks back over entries, setting each count to the current boxCount
                        // until the rounded stored direction differs from directionSign.
                        for (var j = entriesCount - 1; j != -1; j--)
                        {
                            if ((int)MathHelpers.RoundValue(Chart.PointAndFigureDirections[j].Maximum, 613, 551) != directionSign)
                                break;
                            Chart.PointAndFigureCounts[j].Maximum = boxCount;
                        }
                    }
                }

                // The last open column has not been drawn by any reversal, so it is drawn here
                // under the same conditions as in the high/low version.
                if (boxCount > 0 && boxCount < barsCount && direction != lastDrawnDirection)
                {
                    if (direction == directionUp)
                        DrawUpColumn(graphics, columnX, columnWidth, columnTop, boxCount, boxSize, upColor, strokeWidth, strokeStyle);
                    else if (direction == directionDown)
                        DrawDownColumn(graphics, columnX, columnWidth, columnBottom, boxCount, boxSize, downColor, strokeWidth, strokeStyle);
                }

                #endregion

                if (parameters.DrawLastPriceLine)
                {
                    var lastPriceY = (float)Owner.ConvertCoordinate(((BarSerieInterface)panel.PrimarySeries()).GetLastPrice());
                    graphicWidth = Chart.ChartWidth - Chart.PriceAxisWidth;
                    graphics.DrawLine(0f, lastPriceY, (float)graphicWidth, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle,
                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                }
            }
            catch (Exception ex)
            {
                Chart?.LogError(ex);
            }
        }

        #endregion

        #region DrawUpColumn / DrawDownColumn

        /// <summary>
        /// Draws the X boxes of a rising column, from its top downwards
        /// </summary>
        private void DrawUpColumn(D2DGraphics graphics, double left, int width, double top, int boxCount, double boxSize, D2DColor color, int strokeWidth, LineStyle strokeStyle)
        {
            // Each box spans one boxSize of price downward from top, and its two corner-to-corner
            // diagonals form an X. With top 105, box 1 and 2 boxes, it draws 105 to 104 and 104 to
            // 103, ending at that column's bottom of 103.
            var right = left + width;
            var price = top;

            for (var box = 0; box < boxCount; box++)
            {
                var boxTop = Owner.ConvertCoordinate(price);
                price -= boxSize;
                var boxBottom = Owner.ConvertCoordinate(price);

                graphics.DrawLine((float)left, (float)boxTop, (float)right, (float)boxBottom, color, strokeWidth, DateConversionExtensions.ToDashStyle(strokeStyle),
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
                graphics.DrawLine((float)right, (float)boxTop, (float)left, (float)boxBottom, color, strokeWidth, DateConversionExtensions.ToDashStyle(strokeStyle),
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        /// <summary>
        /// Draws the O boxes of a falling column, from one box below its bottom upwards
        /// </summary>
        private void DrawDownColumn(D2DGraphics graphics, double left, int width, double bottom, int boxCount, double boxSize, D2DColor color, int strokeWidth, LineStyle strokeStyle)
        {
            // Boxes are stacked upward one boxSize at a time. With bottom 99, box 1 and 3 boxes,
            // the ellipses cover 98 to 99, 99 to 100 and 100 to 101.
            var price = bottom - boxSize;

            for (var box = 0; box < boxCount; box++)
            {
                var boxBottom = Owner.ConvertCoordinate(price);
                price += boxSize;
                var boxTop = Owner.ConvertCoordinate(price);

                // Each O is an ellipse given boxTop as its y origin, the column width, and the
                // difference between the box's converted edges as its height.
                graphics.DrawEllipse((float)left, (float)boxTop, width, (float)(boxBottom - boxTop), color, strokeWidth, DateConversionExtensions.ToDashStyle(strokeStyle),
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
        }

        #endregion

        #region GetParameters

        /// <summary>
        /// Returns null when there is no chart, when PriceStyles has no point-and-figure entry, or
        /// when that entry is not a PointAndFigureParameters.
        /// </summary>
        private PointAndFigureParameters GetParameters()
        {
            if (Chart == null)
                return null;
            PriceStyleParameters priceStyle;
            return Chart.PriceStyles.TryGetValue(PriceStyleEnum.psPointAndFigure, out priceStyle) ? priceStyle as PointAndFigureParameters : null;
        }

        #endregion

        #region SetPriceRangeForPaddingsOnClose

        /// <summary>
        /// Replays the close-based column logic over the visible bars without drawing. It tracks
        /// the lowest column bottom and the highest column top reached.
        /// </summary>
        private void SetPriceRangeForPaddingsOnClose(out double min, out double max, PointAndFigureParameters parameters)
        {
            max = min = double.NaN;

            try
            {
                // Early returns still pass through the finally block. The NaN outputs are not
                // infinite, so they stay NaN.
                if (Owner == null || Owner.GetContext() == null || Chart == null || parameters == null)
                    return;

                var panel = Owner as ChartPanelRenderer;
                var barSerie = panel != null ? panel.PrimarySeries() : null;
                if (barSerie == null)
                    return;

                var barsCount = LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), '\u0164', '\u0137');
                if (barsCount < 1)
                    return;

                var boxSize = CalculateBoxSize(panel, parameters);
                var reversalSize = CalculateReversalSize(parameters);

                double columnTop = 0, columnBottom = 0;
                var direction = 0;
                int steps;

                var directionUp = 1;
                var directionDown = 2;

                // Starting at the infinities lets Math.Min and Math.Max accept the first edge. If
                // no bar contributes, the finally block turns both back to NaN.
                max = double.NegativeInfinity;
                min = double.PositiveInfinity;

                var lastIndex = Chart.LastVisibleIndex + 1;
                for (var i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    // The final bar is included here, so the range matches the drawn close
                    // columns, which include it.
                    if (i >= barsCount)
                        continue;

                    var bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 464, 491);
                    var close = bar == null ? double.NaN : AreaSeriesIdentifier.GetBarClose<BarInterface>(bar, 651, 724);

                    if (DateConversionExtensions.IsZero(close))
                        continue;

                    if (direction == directionUp)
                    {
                        steps = (int)((close - columnTop) / boxSize);
                        if (steps > 0)
                        {
                            columnTop += steps * boxSize;
                            // Only edges that move are merged. Extending a rising column raises
                            // max, and a reversal lowers min to the new bottom.
                            max = Math.Max(max, columnTop);
                        }
                        else
                        {
                            steps = (int)((columnTop - close) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionDown;
                                columnBottom = columnTop - steps * boxSize;
                                min = Math.Min(min, columnBottom);
                            }
                        }
                    }
                    else if (direction == directionDown)
                    {
                        steps = (int)((columnBottom - close) / boxSize);
                        if (steps > 0)
                        {
                            columnBottom -= steps * boxSize;
                            min = Math.Min(min, columnBottom);
                        }
                        else
                        {
                            steps = (int)((close - columnBottom) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionUp;
                                columnTop = columnBottom + steps * boxSize;
                                max = Math.Max(max, columnTop);
                            }
                        }
                    }
                    else
                    {
                        // The first usable close sets both bounds outright rather than merging
                        // them. With close 100 and box 1, the range starts as 99 to 100.
                        direction = directionUp;
                        columnTop = close;
                        columnBottom = close - boxSize;
                        min = Math.Min(columnTop, columnBottom);
                        max = Math.Max(columnTop, columnBottom);
                    }
                }
            }
            catch (Exception ex)
            {
                Chart?.LogError(ex);
            }
            finally
            {
                // Any bound still infinite means no bar reached it. Both bounds are then reported
                // as NaN together, never as one finite value alongside one unknown.
                if (double.IsInfinity(max) || double.IsInfinity(min))
                    max = min = double.NaN;
            }
        }

        #endregion

        #region SetPriceRangeForPaddingsOnHighLow

        /// <summary>
        /// Same range scan for the high/low source. It also clears the chart's shared
        /// point-and-figure lists without refilling them, so calling it after a draw empties the
        /// counts and directions that draw stored.
        /// </summary>
        private void SetPriceRangeForPaddingsOnHighLow(out double min, out double max, PointAndFigureParameters parameters)
        {
            max = min = double.NaN;

            try
            {
                if (Owner == null || Owner.GetContext() == null || Chart == null || parameters == null)
                    return;

                var panel = Owner as ChartPanelRenderer;
                var barSerie = panel != null ? panel.PrimarySeries() : null;
                if (barSerie == null)
                    return;

                var barsCount = LineSegment.GetBarCount<BarSerieInterface>(panel.PrimarySeries(), '\u0352', '\u0301');
                if (barsCount < 1)
                    return;

                var boxSize = CalculateBoxSize(panel, parameters);
                var reversalSize = CalculateReversalSize(parameters);

                var date = default(DateTime);
                double open = 0, high = 0, low = 0, close = 0, volume = 0;
                double columnTop = 0, columnBottom = 0;
                var direction = 0;
                int steps;

                var directionUp = 1;
                var directionDown = 2;

                Chart.PointAndFigureCounts.Clear();
                Chart.PointAndFigureMarks.Clear();
                Chart.PointAndFigureDirections.Clear();

                max = double.NegativeInfinity;
                min = double.PositiveInfinity;

                var lastIndex = Chart.LastVisibleIndex + 1;
                // The loop walks the same visible indexes and uses the same transitions as the
                // high/low drawing pass, so the range matches the drawn column edges.
                for (var i = Chart.FirstVisibleIndex; i < lastIndex; i++)
                {
                    if (i >= barsCount)
                        continue;

                    PriceStyleParametersSerialization.ReadBar<BarSerieInterface>(panel.PrimarySeries(), i, ref date, ref open, ref high, ref low, ref close, ref volume, '\u03AE', 911);

                    if (DateConversionExtensions.IsZero(high) || DateConversionExtensions.IsZero(low))
                        continue;

                    if (direction == directionUp)
                    {
                        steps = (int)((high - columnTop) / boxSize);
                        if (steps > 0)
                        {
                            columnTop += steps * boxSize;
                            max = Math.Max(max, columnTop);
                        }
                        else
                        {
                            steps = (int)((columnTop - low) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionDown;
                                columnBottom = columnTop - steps * boxSize;
                                min = Math.Min(min, columnBottom);
                            }
                        }
                    }
                    else if (direction == directionDown)
                    {
                        steps = (int)((columnBottom - low) / boxSize);
                        if (steps > 0)
                        {
                            columnBottom -= steps * boxSize;
                            min = Math.Min(min, columnBottom);
                        }
                        else
                        {
                            steps = (int)((high - columnBottom) / boxSize);
                            if (steps >= reversalSize)
                            {
                                direction = directionUp;
                                columnTop = columnBottom + steps * boxSize;
                                max = Math.Max(max, columnTop);
                            }
                        }
                    }
                    else
                    {
                        direction = directionUp;
                        // The first column is sized as in drawing. Taking Min and Max of the two
                        // edges keeps min at or below max even when a negative step count puts the
                        // bottom above the high.
                        steps = (int)Math.Floor((high - (low + boxSize * reversalSize)) / boxSize + 0.5);
                        columnTop = high;
                        columnBottom = high - steps * boxSize;
                        max = Math.Max(columnTop, columnBottom);
                        min = Math.Min(columnTop, columnBottom);
                    }
                }
            }
            catch (Exception ex)
            {
                Chart?.LogError(ex);
            }
            finally
            {
                if (double.IsInfinity(max) || double.IsInfinity(min))
                    max = min = double.NaN;
            }
        }

        #endregion

        #region helpers

        /// <summary>
        /// Returns true when the two colors differ by the D2DColor != operator.
        /// </summary>
        internal static bool IsColorDifferent(D2DColor first, D2DColor second, int check, short key)
        {
            return first != second;
        }

        /// <summary>
        /// Delegates the price check to calneVo.Extensions.IsValidPrice.
        /// </summary>
        internal static bool IsValidPriceValue(double value, int check, short key)
        {
            return calneVo.Extensions.IsValidPrice(value);
        }

        /// <summary>
        /// Reads the bar's high and low into the ref arguments through BarInterface.GetHighLow.
        /// </summary>
        internal static void GetHighLowRange<T0>(T0 bar, ref double high, ref double low, char check, char key) where T0 : BarInterface
        {
            ((BarInterface)bar).GetHighLow(ref high, ref low);
        }

        /// <summary>
        /// Forwards to D2DGraphics.DrawLine with a start point, an end point and the given stroke
        /// settings.
        /// </summary>
        internal static void DrawLineSegment<T0>(T0 graphics, D2DPoint start, D2DPoint end, D2DColor color, float weight, D2DDashStyle dashStyle,
            D2DCapStyle startCap, D2DCapStyle endCap, D2DCapStyle dashCap, D2DLineJoinStyle lineJoin, float[] dashes, char check, short key) where T0 : D2DGraphics
        {
            graphics.DrawLine(start, end, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, dashes);
        }

        #endregion
    }
    #endregion
}
