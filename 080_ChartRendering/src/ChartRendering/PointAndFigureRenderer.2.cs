/*
 * Renders a point-and-figure chart from a bar series and reports the price range it needs,
 * building columns of X boxes for rises and O boxes for falls. Draw and GetPriceRange both read
 * the point-and-figure parameters from the chart's style store and branch on the price source:
 * closes alone, or highs and lows. Each draw routine first runs a box-and-reversal state machine
 * over the visible bars only to count columns and size them. It then runs the machine again,
 * drawing each column when a reversal completes it and then the column still open, and fills the
 * chart's per-bar direction, box-count and X-offset tables. The range routines run the same state
 * machine and keep the highest column top and lowest column bottom, while GetBoxValue turns the
 * chosen box-size mode into the price step every pass shares.
 */
using System;
using System.Runtime.CompilerServices;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    /// <summary>
    /// The members shown keep their working state in locals and write their per-bar results to
    /// tables owned by Chart.
    /// </summary>
    internal sealed class PointAndFigureRenderer : ChartPanel
    {
        
        /// <summary>
        /// Looks up the parameters and, with a non-null graphics target, sends the work to the
        /// close or high/low routine according to PriceSource. Any other source, a null graph or
        /// missing parameters draws nothing.
        /// </summary>
        public override void Draw(D2DGraphics graph, bool showPoints = false)
        {
            try
            {
                PointAndFigureParameters pointAndFigureParameters = GetCurrentStyleParameters();

                if (graph != null && pointAndFigureParameters != null)
                {
                    PointAndFigureParameters.PriceSourceEnum priceSource = pointAndFigureParameters.PriceSource;
                    if (priceSource == PointAndFigureParameters.PriceSourceEnum.Close)
                    {
                        DrawClose(graph, pointAndFigureParameters);
                    }
                    else if (priceSource == PointAndFigureParameters.PriceSourceEnum.HL)
                    {
                        DrawHL(graph, pointAndFigureParameters);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from lookup or dispatch go to Chart.LogEvent instead of propagating;
                // with no chart attached they are dropped.
                Chart?.LogEvent(ex);
            }
        }

        /// <summary>
        /// Reports the vertical span the point-and-figure columns occupy for the visible bars, not
        /// the raw span of the bars. Both outputs start as NaN and stay NaN when the source is
        /// neither Close nor HL or when an exception is logged.
        /// </summary>
        public override void GetPriceRange(out double min, out double max)
        {
            max = min = double.NaN;
            try
            {
                PointAndFigureParameters currentStyleParameters = GetCurrentStyleParameters();
                // GetPriceSource maps null parameters to Close, so missing parameters reach
                // GetYMinMax_Close, whose own null check then leaves both bounds NaN.
                PointAndFigureParameters.PriceSourceEnum priceSource = GetPriceSource(currentStyleParameters);
                if (priceSource != PointAndFigureParameters.PriceSourceEnum.Close)
                {
                    if (priceSource == PointAndFigureParameters.PriceSourceEnum.HL)
                    {
                        GetYMinMax_HL(out min, out max, currentStyleParameters);
                    }
                }
                else
                {
                    GetYMinMax_Close(out min, out max, currentStyleParameters);
                }
            }
            catch (Exception ex)
            {
                Chart?.LogEvent(ex);
            }
        }

        /// <summary>
        /// Returns the price height of one box. Points mode uses PointsBoxSize as is, Percent mode
        /// takes a percentage of the latest price, and ATR mode asks the loader for its average
        /// range over ATRPeriods. A missing loader, series or parameters, an empty series in
        /// Percent mode or an unrecognised mode all give 1.0.
        /// </summary>
        private static double GetBoxValue(ChartDataLoader plotArea, PointAndFigureParameters parameters)
        {
            BarSerie barSerie = plotArea != null ? plotArea.GetLineStyle() : null;
            if (barSerie == null || parameters == null)
            {
                return 1.0;
            }
            PointAndFigureParameters.BoxSizeMode sizeMode = parameters.SizeMode;
            if (sizeMode != PointAndFigureParameters.BoxSizeMode.Points)
            {
                if (sizeMode != PointAndFigureParameters.BoxSizeMode.Percent)
                {
                    if (sizeMode == PointAndFigureParameters.BoxSizeMode.ATR)
                    {
                        // The loader's average range over ATRPeriods bars becomes the step
                        // directly; every pass divides price moves by it.
                        return plotArea.ComputeAverageRange(parameters.ATRPeriods);
                    }
                }
                else
                {
                    // Percent mode needs at least one bar to base the size on.
                    if (barSerie.Count < 1)
                    {
                        return 1.0;
                    }
                    if (parameters.PriceSource == PointAndFigureParameters.PriceSourceEnum.Close)
                    {
                        // Close source: a percentage of the last price, for example 200 × 1 × 0.01
                        // = 2.0 per box at PercentBoxSize 1.
                        return barSerie.GetLastPrice() * parameters.PercentBoxSize * 0.01;
                    }
                    DateTime date = default(DateTime);
                    double open = 0.0;
                    double high = 0.0;
                    double low = 0.0;
                    double close = 0.0;
                    double volume = 0.0;
                    barSerie.GetLastValues(ref date, ref open, ref high, ref low, ref close, ref volume);
                    // HL source: a percentage of the last bar's OHLC average. Open 10, high 12,
                    // low 8 and close 10 average to 10, and PercentBoxSize 2 gives 0.2.
                    return (open + high + low + close) * 0.25 * parameters.PercentBoxSize * 0.01;
                }
                return 1.0;
            }
            return parameters.PointsBoxSize;
        }

        /// <summary>
        /// Number of whole boxes a move against the current column must cover before a new column
        /// starts; 3 when no parameters are available.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static int GetReversalBox(PointAndFigureParameters parameters)
        {
            if (parameters == null)
            {
                return 3;
            }
            return parameters.ReversalSize;
        }

        /// <summary>
        /// Price source to use, defaulting to Close when parameters are null.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static PointAndFigureParameters.PriceSourceEnum GetPriceSource(PointAndFigureParameters parameters)
        {
            if (parameters == null)
            {
                return PointAndFigureParameters.PriceSourceEnum.Close;
            }
            return parameters.PriceSource;
        }

        /// <summary>
        /// Inlined forwarder to DrawClose_impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DrawClose(D2DGraphics graph, PointAndFigureParameters parameters)
        {
            DrawClose_impl(graph, parameters);
        }

        /// <summary>
        /// Draws from closing prices in two passes over bars MinBox through MaxBarVisiblePts. The
        /// first pass only counts columns so the width can be split evenly. The second repeats the
        /// same transitions and strokes each column when a reversal closes it. Per-bar results go
        /// to Chart.ColumnDirections, ColumnBoxCounts and BoxesOffsets, which are cleared first, so
        /// readers see only the latest draw.
        /// </summary>
        private void DrawClose_impl(D2DGraphics graph, PointAndFigureParameters parameters)
        {
            try
            {
                // A missing collaborator ends the draw before any shared table is touched.
                if (Series == null || Series.ChartId() == null || Chart == null || graph == null)
                {
                    return;
                }
                // The series must be a ChartDataLoader, because both the bars and the box size
                // come from it.
                ChartDataLoader dataLoader = Series as ChartDataLoader;
                BarSerie barSerie = dataLoader != null ? dataLoader.GetLineStyle() : null;
                if (barSerie == null)
                {
                    return;
                }
                int count = barSerie.Count;
                if (count < 1 || parameters == null)
                {
                    return;
                }
                // Direction codes for the state machine; 0 means no column has been seeded yet.
                const int up = 1;
                const int down = 2;
                D2DColor upColor = parameters.UpColor;
                D2DColor downColor = parameters.DownColor;
                // Drawable width: the span from MinX to MaxX less the right margin. For MaxX 1000,
                // MinX 0 and RightMargin 50 this is 950.
                int width = Chart.MaxX - Chart.MinX - Chart.RightMargin;
                double boxValue = GetBoxValue(dataLoader, parameters);
                int reversalBoxes = GetReversalBox(parameters);
                // State: top is the highest box level of a rising column, bottom the lowest of a
                // falling one, boxes the height of the current column and boxCount the whole boxes
                // the current price moved.
                double price = 0.0;
                double top = 0.0;
                double bottom = 0.0;
                int direction = 0;
                int boxes = 0;
                int columns = 0;
                int boxCount = 0;
                // Each draw rebuilds these tables from scratch; pass 2 appends one entry per bar
                // index.
                Chart.ColumnBoxCounts.Clear();
                Chart.ColumnMarkers.Clear();
                Chart.ColumnDirections.Clear();
                int lineWidth = Series.GetLineWidth();
                LineStyle lineStyle = Series.GetLineStyle();
                // A negative MinBox is clamped on the chart itself, so both passes and later
                // readers start at bar 0 and GetBar never sees a negative index.
                if (Chart.MinBox < 0)
                {
                    Chart.MinBox = 0;
                }
                Chart.BoxesOffsets.Clear();
                // MaxBarVisiblePts is inclusive, hence the + 1 on the exclusive loop bound.
                int endIndex = Chart.MaxBarVisiblePts + 1;

                // Pass 1: runs the state machine only to count columns.
                for (int i = Chart.MinBox; i < endIndex; i++)
                {
                    // Later indices cannot come back into range, so the pass stops at the first
                    // one past the series end.
                    if (i >= count)
                    {
                        break;
                    }
                    BarInterface bar = barSerie.GetBar(i);
                    price = bar != null ? bar.Close : double.NaN;
                    // Bars without a usable close are skipped and leave the state unchanged.
                    if (DoubleUtil.IsInvalid(price))
                    {
                        continue;
                    }
                    if (direction == up)
                    {
                        // The (int) cast truncates toward zero, so only whole boxes count. With
                        // top 100, box 1 and close 103.7 this gives 3 and top becomes 103; a close
                        // at or below top gives 0 or less and falls to the reversal test.
                        boxCount = (int)((price - top) / boxValue);
                        if (boxCount > 0)
                        {
                            boxes += boxCount;
                            top += boxCount * boxValue;
                        }
                        else
                        {
                            // Reversal test against the column top. With top 103, box 1 and close
                            // 99.5, 3.5 truncates to 3, which meets a reversal of 3, so a falling
                            // column of 3 boxes starts with bottom 100.
                            boxCount = (int)((top - price) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = down;
                                boxes = boxCount;
                                columns++;
                                bottom = top - boxCount * boxValue;
                            }
                        }
                    }
                    else if (direction == down)
                    {
                        // Mirror of the rising case: new lows below bottom extend the falling
                        // column by whole boxes.
                        boxCount = (int)((bottom - price) / boxValue);
                        if (boxCount > 0)
                        {
                            boxes += boxCount;
                            bottom -= boxCount * boxValue;
                        }
                        else
                        {
                            // A rise of at least reversalBoxes whole boxes above bottom starts a
                            // rising column whose top sits that many boxes above the old bottom.
                            boxCount = (int)((price - bottom) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = up;
                                boxes = boxCount;
                                columns++;
                                top = bottom + boxCount * boxValue;
                            }
                        }
                    }
                    else
                    {
                        // The first valid close seeds a rising column of one box whose top is that
                        // close, and it counts as the first column. Direction never returns to 0
                        // afterwards.
                        direction = up;
                        boxCount = 1;
                        boxes = boxCount;
                        top = price;
                        bottom = price - boxCount * boxValue;
                        columns = 1;
                    }
                }

                // ColumnCount publishes the pass-1 count; direction is then reset so pass 2
                // replays the same bars from the unseeded state.
                Chart.ColumnCount = columns;
                direction = 0;
                int lastDrawnDirection = 0;
                double columnX = 0.0;
                // No valid close in range means no column, and returning here also keeps the
                // division below from using zero.
                if (columns == 0)
                {
                    return;
                }
                // The right margin is taken from width once more, then the rest is split evenly
                // and floored. With width 950, RightMargin 50 and 12 columns this gives floor(900
                // / 12) = 75 pixels. A very narrow area can give 0.
                int columnWidth = (int)Math.Floor((float)(width - Chart.RightMargin) / (float)columns);
                // columns is reused as a running count of columns laid out in pass 2.
                columns = 0;

                // Pass 2: same transitions as pass 1, so its columns match the width computed
                // above.
                for (int i = Chart.MinBox; i < endIndex; i++)
                {
                    // visible tests the same bounds as the loop; it gates the drawing, the column
                    // advance and the offset entry.
                    bool visible = i >= Chart.MinBox && i <= Chart.MaxBarVisiblePts;
                    if (i < count)
                    {
                        BarInterface bar = barSerie.GetBar(i);
                        price = bar != null ? bar.Close : double.NaN;
                        if (!DoubleUtil.IsInvalid(price))
                        {
                            if (direction == up)
                            {
                                boxCount = (int)((price - top) / boxValue);
                                if (boxCount > 0)
                                {
                                    boxes += boxCount;
                                    top += boxCount * boxValue;
                                }
                                else
                                {
                                    boxCount = (int)((top - price) / boxValue);
                                    // A reversal closes the rising column, which is drawn with its
                                    // final height before the state moves on.
                                    if (boxCount >= reversalBoxes)
                                    {
                                        if (visible)
                                        {
                                            // X cells run from top downward. Each box is two
                                            // crossing diagonals between the scaled levels level
                                            // and level − boxValue, spanning columnX to columnX +
                                            // columnWidth.
                                            double level = top;
                                            for (int j = 0; j < boxes; j++)
                                            {
                                                double upperY = Series.ScaleValue(level);
                                                level -= boxValue;
                                                double lowerY = Series.ScaleValue(level);
                                                double left = columnX;
                                                double right = columnX + columnWidth;
                                                graph.DrawLine((float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                                                graph.DrawLine((float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                                            }
                                            // Records that the last completed column was drawn as
                                            // Xs, for the open-column check after the loop.
                                            lastDrawnDirection = up;
                                        }
                                        // The new column starts one columnWidth to the right, and
                                        // its bottom sits boxCount boxes under the old top.
                                        direction = down;
                                        boxes = boxCount;
                                        if (visible)
                                        {
                                            columns++;
                                            columnX += columnWidth;
                                        }
                                        bottom = top - boxCount * boxValue;
                                    }
                                }
                            }
                            else if (direction == down)
                            {
                                boxCount = (int)((bottom - price) / boxValue);
                                if (boxCount > 0)
                                {
                                    boxes += boxCount;
                                    bottom -= boxCount * boxValue;
                                }
                                else
                                {
                                    boxCount = (int)((price - bottom) / boxValue);
                                    if (boxCount >= reversalBoxes)
                                    {
                                        if (visible)
                                        {
                                            // O cells start one box below bottom and climb boxes
                                            // times. Each ellipse fills the band from level to
                                            // level + boxValue, starting at columnX with width
                                            // columnWidth.
                                            double level = bottom - boxValue;
                                            for (int j = 0; j < boxes; j++)
                                            {
                                                double lowerY = Series.ScaleValue(level);
                                                level += boxValue;
                                                double upperY = Series.ScaleValue(level);
                                                graph.DrawEllipse((float)columnX, (float)upperY, columnWidth, (float)(lowerY - upperY), downColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                                            }
                                            // Records that the last completed column was drawn as
                                            // Os.
                                            lastDrawnDirection = down;
                                        }
                                        direction = up;
                                        boxes = boxCount;
                                        if (visible)
                                        {
                                            columns++;
                                            columnX += columnWidth;
                                        }
                                        top = bottom + boxCount * boxValue;
                                    }
                                }
                            }
                            else
                            {
                                // Same seed as pass 1. columns becomes 1 and columnX stays 0, so
                                // the first column is drawn at the left edge.
                                direction = up;
                                boxCount = 1;
                                boxes = boxCount;
                                top = price;
                                bottom = price - boxCount * boxValue;
                                if (visible)
                                {
                                    columns = 1;
                                }
                            }
                            // Maps the bar index to the centre X of its column. The entry is
                            // recorded after the bar's transition, so a bar that triggers a
                            // reversal maps to the new column. The ContainsKey guard keeps Add
                            // from meeting a key already present.
                            if (visible && !Chart.BoxesOffsets.ContainsKey(i))
                            {
                                Chart.BoxesOffsets.Add(i, columnX + columnWidth * 0.5);
                            }
                        }
                    }

                    // Date for the per-bar tables: NaN past the series end or for a null bar.
                    // Entries are appended for every index, including bars skipped above.
                    double date = double.NaN;
                    if (i < count)
                    {
                        BarInterface dateBar = barSerie.GetBar(i);
                        if (dateBar != null)
                        {
                            date = DoubleUtil.ToDouble(dateBar.Date);
                        }
                    }
                    // Stored sign: 1 for a rising column, and -1 both for a falling column and for
                    // the unseeded state 0.
                    int columnDirection = direction == 1 ? 1 : -1;
                    Chart.ColumnDirections.Add(new PriceRange(date, columnDirection));
                    // Box count as of this bar; the back-fill below raises earlier entries of the
                    // same column to it.
                    Chart.ColumnBoxCounts.Add(new PriceRange(date, boxes));
                    int entryCount = Chart.ColumnDirections.Count;
                    if (entryCount > 1)
                    {
                        // Walks back over the trailing entries that share the current direction
                        // and stamps them with the latest box count, so every bar in a column
                        // reports its final height. The cast on Max compares against the stored
                        // sign of the current direction, 1 or -1.
                        for (int k = entryCount - 1; k >= 0 && (int)Chart.ColumnDirections[k].Max == columnDirection; k--)
                        {
                            // For example, after bars with directions 1, 1, -1 the counts read 4,
                            // 4, 3. A fourth bar at -1 with 5 boxes sets indices 3 and 2 to 5, and
                            // the walk stops at index 1.
                            Chart.ColumnBoxCounts[k].Max = boxes;
                        }
                    }
                }

                // Draws the column still open after the last bar, which no reversal has drawn.
                // After a reversal the current direction differs from lastDrawnDirection; with no
                // reversal, lastDrawnDirection is still 0. It is skipped when the column has no
                // boxes or at least as many boxes as there are bars.
                if (boxes > 0 && boxes < count && direction != lastDrawnDirection)
                {
                    if (direction == up)
                    {
                        // Same X geometry as in the loop, at the current columnX, which already
                        // points past the last completed column.
                        double level = top;
                        for (int j = 0; j < boxes; j++)
                        {
                            double upperY = Series.ScaleValue(level);
                            level -= boxValue;
                            double lowerY = Series.ScaleValue(level);
                            double left = columnX;
                            double right = columnX + columnWidth;
                            graph.DrawLine((float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                            graph.DrawLine((float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                        }
                    }
                    else if (direction == down)
                    {
                        // Same O geometry as in the loop, starting one box below bottom.
                        double level = bottom - boxValue;
                        for (int j = 0; j < boxes; j++)
                        {
                            double lowerY = Series.ScaleValue(level);
                            level += boxValue;
                            double upperY = Series.ScaleValue(level);
                            graph.DrawEllipse((float)columnX, (float)upperY, columnWidth, (float)(lowerY - upperY), downColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                        }
                    }
                }

                // Optional horizontal line at the series' last price. It spans the full MaxX −
                // MinX width and takes its colour, width and style from the parameters rather than
                // from the series pen.
                if (parameters.DrawLastPriceLine)
                {
                    float lastPriceY = (float)Series.ScaleValue(barSerie.GetLastPrice());
                    width = Chart.MaxX - Chart.MinX;
                    graph.DrawLine(0f, lastPriceY, (float)width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                }
            }
            catch (Exception ex)
            {
                // Failures while drawing are logged. Whatever was already stroked or written to
                // the tables stays.
                Chart?.LogEvent(ex);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DrawHL(D2DGraphics graph, PointAndFigureParameters parameters)
        {
            DrawHL_impl(graph, parameters);
        }
		
        /// <summary>
        /// High/low variant of DrawClose_impl: a rising column extends on highs and reverses on
        /// lows, and a falling one extends on lows and reverses on highs. The first column is
        /// seeded from one bar's range. Layout, shared tables and open-column handling match the
        /// close renderer.
        /// </summary>
        private void DrawHL_impl(D2DGraphics graph, PointAndFigureParameters parameters)
        {
            try
            {
                if (Series == null || Series.ChartId() == null || Chart == null || graph == null)
                {
                    return;
                }
                ChartDataLoader dataLoader = Series as ChartDataLoader;
                BarSerie barSerie = dataLoader != null ? dataLoader.GetLineStyle() : null;
                if (barSerie == null)
                {
                    return;
                }
                int count = barSerie.Count;
                if (count < 1 || parameters == null)
                {
                    return;
                }
                const int up = 1;
                const int down = 2;
                D2DColor upColor = parameters.UpColor;
                D2DColor downColor = parameters.DownColor;
                int width = Chart.MaxX - Chart.MinX - Chart.RightMargin;
                double boxValue = GetBoxValue(dataLoader, parameters);
                int reversalBoxes = GetReversalBox(parameters);
                DateTime barDate = default(DateTime);
                double open = 0.0;
                double high = 0.0;
                double low = 0.0;
                double close = 0.0;
                double volume = 0.0;
                double top = 0.0;
                double bottom = 0.0;
                int direction = 0;
                int boxes = 0;
                int columns = 0;
                int boxCount = 0;
                Chart.ColumnBoxCounts.Clear();
                Chart.ColumnMarkers.Clear();
                Chart.ColumnDirections.Clear();
                int lineWidth = Series.GetLineWidth();
                LineStyle lineStyle = Series.GetLineStyle();
                if (Chart.MinBox < 0)
                {
                    Chart.MinBox = 0;
                }
                Chart.BoxesOffsets.Clear();
                int endIndex = Chart.MaxBarVisiblePts + 1;

                for (int i = Chart.MinBox; i < endIndex; i++)
                {
                    // Like pass 2 below, pass 1 includes the final bar of the series.
                    if (i >= count)
                    {
                        continue;
                    }
                    // GetValueAt fills all six values by ref, but only high and low drive the
                    // columns.
                    barSerie.GetValueAt(i, ref barDate, ref open, ref high, ref low, ref close, ref volume);
                    // A bar is used only when both its high and its low pass
                    // DoubleUtil.IsInvalid's check.
                    if (DoubleUtil.IsInvalid(high) || DoubleUtil.IsInvalid(low))
                    {
                        continue;
                    }
                    if (direction == up)
                    {
                        // A rising column grows on the high: with top 100, box 1 and high 102.5,
                        // it adds 2 boxes and top becomes 102.
                        boxCount = (int)((high - top) / boxValue);
                        if (boxCount > 0)
                        {
                            boxes += boxCount;
                            top += boxCount * boxValue;
                        }
                        else
                        {
                            // The low is tested for a reversal only when the high added nothing,
                            // so one bar never both extends and reverses a column.
                            boxCount = (int)((top - low) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = down;
                                boxes = boxCount;
                                columns++;
                                bottom = top - boxCount * boxValue;
                            }
                        }
                    }
                    else if (direction == down)
                    {
                        // A falling column grows on the low; a high at least reversalBoxes boxes
                        // above bottom starts a rising column instead.
                        boxCount = (int)((bottom - low) / boxValue);
                        if (boxCount > 0)
                        {
                            boxes += boxCount;
                            bottom -= boxCount * boxValue;
                        }
                        else
                        {
                            boxCount = (int)((high - bottom) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = up;
                                boxes = boxCount;
                                columns++;
                                top = bottom + boxCount * boxValue;
                            }
                        }
                    }
                    else
                    {
                        direction = up;
                        // Seeds from the first valid bar: its range less reversalBoxes boxes,
                        // counted in boxes and rounded to nearest. High 110, low 100, box 2 and
                        // reversal 3 give (110 − 106) / 2 + 0.5 = 2.5, floored to 2, so top is 110
                        // and bottom 106. A narrower bar gives zero or less: high 101, low 100,
                        // box 1 give floor(−1.5) = −2.
                        boxCount = (int)Math.Floor((high - (low + boxValue * reversalBoxes)) / boxValue + 0.5);
                        boxes = boxCount;
                        top = high;
                        bottom = high - boxCount * boxValue;
                        columns = 1;
                    }
                }

                Chart.ColumnCount = columns;
                direction = 0;
                int lastDrawnDirection = 0;
                double columnX = 0.0;
                if (columns == 0)
                {
                    return;
                }
                // Same column width rule as the close renderer, floored to whole pixels.
                int columnWidth = (int)Math.Floor((float)(width - Chart.RightMargin) / (float)columns);
                columns = 0;

                // Pass 2 repeats the high/low transitions exactly and draws each column when it
                // reverses.
                for (int i = Chart.MinBox; i < endIndex; i++)
                {
                    bool visible = i >= Chart.MinBox && i <= Chart.MaxBarVisiblePts;
                    if (i < count)
                    {
                        // Like the first pass, this pass reads the last bar, so it can still
                        // extend or reverse the final column.
                        barSerie.GetValueAt(i, ref barDate, ref open, ref high, ref low, ref close, ref volume);
                        if (!DoubleUtil.IsInvalid(high) && !DoubleUtil.IsInvalid(low))
                        {
                            if (direction == up)
                            {
                                boxCount = (int)((high - top) / boxValue);
                                if (boxCount > 0)
                                {
                                    boxes += boxCount;
                                    top += boxCount * boxValue;
                                }
                                else
                                {
                                    boxCount = (int)((top - low) / boxValue);
                                    if (boxCount >= reversalBoxes)
                                    {
                                        if (visible)
                                        {
                                            // X cells from top downward, two crossing diagonals
                                            // per box.
                                            double level = top;
                                            for (int j = 0; j < boxes; j++)
                                            {
                                                double upperY = Series.ScaleValue(level);
                                                level -= boxValue;
                                                double lowerY = Series.ScaleValue(level);
                                                double left = columnX;
                                                double right = columnX + columnWidth;
                                                graph.DrawLine((float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                                                graph.DrawLine((float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                                            }
                                            lastDrawnDirection = up;
                                        }
                                        direction = down;
                                        boxes = boxCount;
                                        if (visible)
                                        {
                                            columns++;
                                            columnX += columnWidth;
                                        }
                                        bottom = top - boxCount * boxValue;
                                    }
                                }
                            }
                            else if (direction == down)
                            {
                                boxCount = (int)((bottom - low) / boxValue);
                                if (boxCount > 0)
                                {
                                    boxes += boxCount;
                                    bottom -= boxCount * boxValue;
                                }
                                else
                                {
                                    boxCount = (int)((high - bottom) / boxValue);
                                    if (boxCount >= reversalBoxes)
                                    {
                                        if (visible)
                                        {
                                            // O cells from one box below bottom upward, one
                                            // ellipse per box.
                                            double level = bottom - boxValue;
                                            for (int j = 0; j < boxes; j++)
                                            {
                                                double lowerY = Series.ScaleValue(level);
                                                level += boxValue;
                                                double upperY = Series.ScaleValue(level);
                                                graph.DrawEllipse((float)columnX, (float)upperY, columnWidth, (float)(lowerY - upperY), downColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                                            }
                                            lastDrawnDirection = down;
                                        }
                                        direction = up;
                                        boxes = boxCount;
                                        if (visible)
                                        {
                                            columns++;
                                            columnX += columnWidth;
                                        }
                                        top = bottom + boxCount * boxValue;
                                    }
                                }
                            }
                            else
                            {
                                direction = up;
                                // Same seed as pass 1; a zero or negative count draws no boxes for
                                // this column, and columnX stays 0.
                                boxCount = (int)Math.Floor((high - (low + boxValue * reversalBoxes)) / boxValue + 0.5);
                                boxes = boxCount;
                                top = high;
                                bottom = high - boxCount * boxValue;
                                if (visible)
                                {
                                    columns = 1;
                                }
                            }
                            // Centre X of the bar's column after its transition, added at most
                            // once per index.
                            if (visible && !Chart.BoxesOffsets.ContainsKey(i))
                            {
                                Chart.BoxesOffsets.Add(i, columnX + columnWidth * 0.5);
                            }
                        }
                    }

                    double date = double.NaN;
                    if (i < count)
                    {
                        BarInterface dateBar = barSerie.GetBar(i);
                        if (dateBar != null)
                        {
                            date = DoubleUtil.ToDouble(dateBar.Date);
                        }
                    }
                    // 1 for rising, -1 for falling or unseeded, as in the close renderer.
                    int columnDirection = direction == 1 ? 1 : -1;
                    Chart.ColumnDirections.Add(new PriceRange(date, columnDirection));
                    Chart.ColumnBoxCounts.Add(new PriceRange(date, boxes));
                    int entryCount = Chart.ColumnDirections.Count;
                    if (entryCount > 1)
                    {
                        // Back-fill as in the close renderer: trailing entries of the same sign
                        // take the latest box count, so every bar of a column reports its final
                        // height.
                        for (int k = entryCount - 1; k >= 0 && (int)Chart.ColumnDirections[k].Max == columnDirection; k--)
                        {
                            Chart.ColumnBoxCounts[k].Max = boxes;
                        }
                    }
                }

                // Draws the open final column under the same conditions as the close renderer.
                if (boxes > 0 && boxes < count && direction != lastDrawnDirection)
                {
                    if (direction == up)
                    {
                        double level = top;
                        for (int j = 0; j < boxes; j++)
                        {
                            double upperY = Series.ScaleValue(level);
                            level -= boxValue;
                            double lowerY = Series.ScaleValue(level);
                            double left = columnX;
                            double right = columnX + columnWidth;
                            graph.DrawLine((float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                            graph.DrawLine((float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                        }
                    }
                    else if (direction == down)
                    {
                        double level = bottom - boxValue;
                        for (int j = 0; j < boxes; j++)
                        {
                            double lowerY = Series.ScaleValue(level);
                            level += boxValue;
                            double upperY = Series.ScaleValue(level);
                            graph.DrawEllipse((float)columnX, (float)upperY, (float)columnWidth, (float)(lowerY - upperY), downColor, (float)lineWidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                        }
                    }
                }

                // Uses the value GetLastPrice returns, the same call the close renderer makes,
                // even though the columns here follow highs and lows.
                if (parameters.DrawLastPriceLine)
                {
                    float lastPriceY = (float)Series.ScaleValue(barSerie.GetLastPrice());
                    width = Chart.MaxX - Chart.MinX;
                    graph.DrawLine(0f, lastPriceY, (float)width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
                }
            }
            catch (Exception ex)
            {
                // Drawing failures are logged, and partial output stays.
                Chart?.LogEvent(ex);
            }
        }

        /// <summary>
        /// Replays the close state machine over the visible bars without drawing and keeps the
        /// highest top and lowest bottom any column reached. For closes 100, 101.4 and 98 with box
        /// 1 and reversal 3, the seed gives 99 to 100, 101.4 lifts top to 101, and 98 reverses down
        /// to bottom 98, so the range is 98 to 101.
        /// </summary>
        private void GetYMinMax_Close(out double min, out double max, PointAndFigureParameters parameters)
        {
            min = double.NaN;
            max = min;
            try
            {
                // Any missing piece leaves both bounds NaN.
                if (Series == null || Series.ChartId() == null || Chart == null || parameters == null)
                {
                    return;
                }
                ChartDataLoader plotArea = Series as ChartDataLoader;
                BarSerie barSerie = plotArea != null ? plotArea.GetLineStyle() : null;
                if (barSerie == null)
                {
                    return;
                }
                int count = barSerie.Count;
                if (count < 1)
                {
                    return;
                }
                const int up = 1;
                const int down = 2;
                double boxValue = GetBoxValue(plotArea, parameters);
                int reversalBoxes = GetReversalBox(parameters);
                double price = 0.0;
                double top = 0.0;
                double bottom = 0.0;
                int direction = 0;
                int boxCount = 0;
                // Infinite starting values let the first real comparison win; if no valid close
                // turns up, finally resets them to NaN.
                max = double.NegativeInfinity;
                min = double.PositiveInfinity;
                int endIndex = Chart.MaxBarVisiblePts + 1;
                for (int i = Chart.MinBox; i < endIndex; i++)
                {
                    // The last bar of the series is included in the range, like the close draw
                    // pass.
                    if (i >= count)
                    {
                        continue;
                    }
                    BarInterface bar = barSerie.GetBar(i);
                    price = bar != null ? bar.Close : double.NaN;
                    if (DoubleUtil.IsInvalid(price))
                    {
                        continue;
                    }
                    if (direction == up)
                    {
                        boxCount = (int)((price - top) / boxValue);
                        if (boxCount > 0)
                        {
                            top += boxCount * boxValue;
                            // Only new column extremes move the range; the closes themselves are
                            // compared only through top and bottom.
                            max = Math.Max(max, top);
                        }
                        else
                        {
                            boxCount = (int)((top - price) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = down;
                                bottom = top - boxCount * boxValue;
                                min = Math.Min(min, bottom);
                            }
                        }
                    }
                    else if (direction == down)
                    {
                        boxCount = (int)((bottom - price) / boxValue);
                        if (boxCount > 0)
                        {
                            bottom -= boxCount * boxValue;
                            min = Math.Min(min, bottom);
                        }
                        else
                        {
                            boxCount = (int)((price - bottom) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = up;
                                top = bottom + boxCount * boxValue;
                                max = Math.Max(max, top);
                            }
                        }
                    }
                    else
                    {
                        direction = up;
                        boxCount = 1;
                        top = price;
                        bottom = price - boxCount * boxValue;
                        // The seed assigns both bounds outright. It runs only once, on the first
                        // valid close, because direction never returns to 0.
                        min = Math.Min(top, bottom);
                        max = Math.Max(top, bottom);
                    }
                }
            }
            catch (Exception ex)
            {
                Chart?.LogEvent(ex);
            }
            finally
            {
                // finally also runs after the early returns, but those leave NaN. It only rewrites
                // infinities, meaning no valid close was seen or an exception came after the
                // starting values were set.
                if (double.IsInfinity(max) || double.IsInfinity(min))
                {
                    max = min = double.NaN;
                }
            }
        }

        /// <summary>
        /// High/low counterpart of GetYMinMax_Close, using the DrawHL_impl transitions. It also
        /// clears the chart's column direction, box-count and marker tables, so calling it after a
        /// draw empties what that draw filled.
        /// </summary>
        private void GetYMinMax_HL(out double min, out double max, PointAndFigureParameters parameters)
        {
            min = double.NaN;
            max = min;
            try
            {
                if (Series == null || Series.ChartId() == null || Chart == null || parameters == null)
                {
                    return;
                }
                ChartDataLoader plotArea = Series as ChartDataLoader;
                BarSerie barSerie = plotArea != null ? plotArea.GetLineStyle() : null;
                if (barSerie == null)
                {
                    return;
                }
                int count = barSerie.Count;
                if (count < 1)
                {
                    return;
                }
                const int up = 1;
                const int down = 2;
                double boxValue = GetBoxValue(plotArea, parameters);
                int reversalBoxes = GetReversalBox(parameters);
                DateTime barDate = default(DateTime);
                double open = 0.0;
                double high = 0.0;
                double low = 0.0;
                double close = 0.0;
                double volume = 0.0;
                double top = 0.0;
                double bottom = 0.0;
                int direction = 0;
                int boxCount = 0;
                // These tables are emptied and not refilled by this method.
                Chart.ColumnBoxCounts.Clear();
                Chart.ColumnMarkers.Clear();
                Chart.ColumnDirections.Clear();
                max = double.NegativeInfinity;
                min = double.PositiveInfinity;
                int endIndex = Chart.MaxBarVisiblePts + 1;
                for (int i = Chart.MinBox; i < endIndex; i++)
                {
                    if (i >= count)
                    {
                        continue;
                    }
                    barSerie.GetValueAt(i, ref barDate, ref open, ref high, ref low, ref close, ref volume);
                    if (DoubleUtil.IsInvalid(high) || DoubleUtil.IsInvalid(low))
                    {
                        continue;
                    }
                    if (direction == up)
                    {
                        boxCount = (int)((high - top) / boxValue);
                        if (boxCount > 0)
                        {
                            top += boxCount * boxValue;
                            max = Math.Max(max, top);
                        }
                        else
                        {
                            boxCount = (int)((top - low) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = down;
                                bottom = top - boxCount * boxValue;
                                min = Math.Min(min, bottom);
                            }
                        }
                    }
                    else if (direction == down)
                    {
                        boxCount = (int)((bottom - low) / boxValue);
                        if (boxCount > 0)
                        {
                            bottom -= boxCount * boxValue;
                            min = Math.Min(min, bottom);
                        }
                        else
                        {
                            boxCount = (int)((high - bottom) / boxValue);
                            if (boxCount >= reversalBoxes)
                            {
                                direction = up;
                                top = bottom + boxCount * boxValue;
                                max = Math.Max(max, top);
                            }
                        }
                    }
                    else
                    {
                        direction = up;
                        boxCount = (int)Math.Floor((high - (low + boxValue * reversalBoxes)) / boxValue + 0.5);
                        top = high;
                        bottom = high - boxCount * boxValue;
                        // Max and Min order the seed pair, which matters when a narrow first bar
                        // gives a negative count and puts bottom above top. High 101, low 100, box
                        // 1 and reversal 3 give count −2 and bottom 103, so the range starts at
                        // 101 to 103.
                        max = Math.Max(top, bottom);
                        min = Math.Min(top, bottom);
                    }
                }
            }
            catch (Exception ex)
            {
                Chart?.LogEvent(ex);
            }
            finally
            {
                // Turns a range that never saw a valid bar back into NaN, as in the close version.
                if (double.IsInfinity(max) || double.IsInfinity(min))
                {
                    max = min = double.NaN;
                }
            }
        }

        /// <summary>
        /// Fetches the point-and-figure entry from the chart's style store. It returns null when
        /// there is no chart, no entry, or an entry of another parameter type.
        /// </summary>
        private PointAndFigureParameters GetCurrentStyleParameters()
        {
            if (Chart == null)
            {
                return null;
            }
            PriceStyleParameters value;
            if (!Chart._priceStyleParametersStore.TryGetValue(PriceStyleEnum.psPointAndFigure, out value))
            {
                value = null;
            }
            return value as PointAndFigureParameters;
        }
    }
}
