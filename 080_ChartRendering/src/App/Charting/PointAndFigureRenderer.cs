/*
 * Renders a point-and-figure price style into a chart panel and reports the price range that style
 * needs, reading bars through a host that must be a CandleCursorHandler. Draw and GetPriceRange
 * look up the point-and-figure parameters and choose the close-only or the high/low variant from
 * PriceSource. Each variant replays the visible bars through the same state machine. A column
 * grows while prices add whole boxes beyond its top or bottom, and it switches direction only when
 * an opposite move spans at least the reversal count. Drawing runs that machine twice: the first
 * pass counts columns to fix a column width, and the second draws rising columns as crossed lines
 * and falling columns as ellipses while filling the chart's per-bar direction, box-count and
 * column-center collections. Exceptions on these paths go to Chart.HandleException instead of
 * propagating.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace App.Charting
{
  /// <summary>
  /// Layer whose drawing and range reporting both need Host to be a CandleCursorHandler with bars;
  /// with any other host the private methods return early, so nothing is drawn and the range stays
  /// NaN.
  /// </summary>
  internal sealed class PointAndFigureRenderer : ChartLayer
  {
    /// <summary>
    /// Dispatches on PriceSource, and a source other than Close or HL draws nothing. The redraw
    /// flag is not read here. A null graphics object or a missing parameter entry ends the call
    /// without drawing.
    /// </summary>
    public override void Draw(D2DGraphics graphics, bool redraw = false)
    {
      try
      {
        PointAndFigureParameters parameters = GetPointAndFigureParameters();
        if (graphics == null || parameters == null)
          return;
        PointAndFigureParameters.PriceSourceEnum priceSource = parameters.PriceSource;
        if (priceSource == PointAndFigureParameters.PriceSourceEnum.Close)
          DrawClose(graphics, parameters);
        else if (priceSource == PointAndFigureParameters.PriceSourceEnum.HL)
          DrawHighLow(graphics, parameters);
      }
      catch (Exception ex)
      {
        // This catch sees failures from the parameter lookup; the two drawing variants catch their
        // own exceptions and report them the same way.
        Chart?.HandleException(ex);
      }
    }

    public override void GetPriceRange(out double minimum, out double maximum)
    {
      // Both outputs start as NaN, so a caller receives NaN whenever neither branch assigns them,
      // for example for an unrecognised price source.
      maximum = minimum = double.NaN;
      try
      {
        PointAndFigureParameters parameters = GetPointAndFigureParameters();
        // GetPriceSource maps null parameters to Close, so that branch still runs, and
        // GetCloseRange then returns NaN because the parameters are null.
        PointAndFigureParameters.PriceSourceEnum priceSource = GetPriceSource(parameters);
        if (priceSource == PointAndFigureParameters.PriceSourceEnum.Close)
          GetCloseRange(out minimum, out maximum, parameters);
        else if (priceSource == PointAndFigureParameters.PriceSourceEnum.HL)
          GetHighLowRange(out minimum, out maximum, parameters);
      }
      catch (Exception ex)
      {
        Chart?.HandleException(ex);
      }
    }

    /// <summary>
    /// Returns the price height of one box. It falls back to 1 when the handler, its bars or the
    /// parameters are missing, when the series is empty, or when the mode is unrecognised. Every
    /// box size is taken from the last bar of the whole series, not from the visible range, so all
    /// visible columns share one size.
    /// </summary>
    private static double GetBoxSize(CandleCursorHandler handler, PointAndFigureParameters parameters)
    {
      DateTime date = default(DateTime);
      double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;
      if (handler == null || handler.Bars == null)
        return 1d;
      if (CandlesFootprintParameters.GetItemCount<DataFeed.BarSerieInterface>(handler.Bars, 194, 'Ù') < 1)
        return 1d;
      if (parameters == null)
        return 1d;
      switch (parameters.SizeMode)
      {
        case PointAndFigureParameters.BoxSizeMode.Points:
          return parameters.PointsBoxSize;
        case PointAndFigureParameters.BoxSizeMode.Percent:
          // For Close, the last price is scaled by the percent, so 200 with 0.5 percent gives a
          // box of 1.0. For other sources the box is the mean of the last bar's open, high, low
          // and close scaled the same way: 10, 12, 9 and 11 average 10.5, and 2 percent of that is
          // 0.21.
          if (parameters.PriceSource == PointAndFigureParameters.PriceSourceEnum.Close)
            return ValueRange.GetSeriesLastPrice<DataFeed.BarSerieInterface>(handler.Bars, 'ˋ', 718) * parameters.PercentBoxSize * 0.01;
          LineOnCloseParameters.ReadLastBar<DataFeed.BarSerieInterface>(handler.Bars, ref date, ref open, ref high, ref low, ref close, ref volume, 522, 573);
          return (open + high + low + close) * 0.25 * parameters.PercentBoxSize * 0.01;
        // ATR mode delegates to the handler using the configured number of periods.
        case PointAndFigureParameters.BoxSizeMode.ATR:
          return handler.ComputeAverageTrueRange(parameters.ATRPeriods);
        default:
          return 1d;
      }
    }

    /// <summary>
    /// Number of boxes an opposite move must span before a new column starts; this is 3 when no
    /// parameters exist.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static int GetReversal(PointAndFigureParameters parameters)
    {
      if (parameters == null)
        return 3;
      return parameters.ReversalSize;
    }

    /// <summary>
    /// Falls back to Close when parameters are missing, so GetPriceRange always reaches one of its
    /// two branches.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static PointAndFigureParameters.PriceSourceEnum GetPriceSource(PointAndFigureParameters parameters)
    {
      if (parameters == null)
        return PointAndFigureParameters.PriceSourceEnum.Close;
      return parameters.PriceSource;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void DrawHighLow(D2DGraphics graphics, PointAndFigureParameters parameters)
    {
      DrawHighLowColumns(graphics, parameters);
    }

    /// <summary>
    /// Runs two passes over the visible bars using highs and lows. The first pass only counts
    /// columns. The second pass draws each column when the reversal that closes it is found, and
    /// after the loop it draws the still-open last column. Both passes must make identical
    /// decisions so the column count matches what gets drawn.
    /// </summary>
    private void DrawHighLowColumns(D2DGraphics graphics, PointAndFigureParameters parameters)
    {
      // Direction 0 means no column has started yet; the first valid bar always opens an Up
      // column.
      const int Up = 1;
      const int Down = 2;
      try
      {
        if (Host == null || Host.GetPanel() == null || Chart == null || graphics == null)
          return;
        CandleCursorHandler handler = Host as CandleCursorHandler;
        if (handler == null || handler.Bars == null)
          return;
        int count = CandlesFootprintParameters.GetItemCount<DataFeed.BarSerieInterface>(handler.Bars, 553, 'Ȳ');
        if (count < 1 || parameters == null)
          return;
        D2DColor upColor = parameters.UpColor;
        D2DColor downColor = parameters.DownColor;
        // Plot width available for columns: the client width less the price axis and the right
        // margin.
        int width = Chart.ClientWidth - Chart.PriceAxisWidth - Chart.RightMargin;
        double left = 0d, right = 0d, lower = 0d, upper = 0d, columnX = 0d;
        double boxSize = GetBoxSize(handler, parameters);
        int reversal = GetReversal(parameters);
        double high = 0d, low = 0d, top = 0d, bottom = 0d;
        int direction = 0, boxes = 0, columns = 0, newBoxes;
        // These chart collections are cleared here and refilled only by the second pass, so other
        // readers see entries from this draw alone.
        Chart.BarBoxCounts.Clear();
        Chart.BarMarkers.Clear();
        Chart.BarDirections.Clear();
        int thickness = Host.GetThickness();
        LineStyle lineStyle = Host.GetStrokeStyle();
        // Clamping writes back to Chart, so a negative first visible bar is corrected for later
        // users too, and the loops never start at a negative index.
        if (Chart.FirstVisibleBar < 0)
          Chart.FirstVisibleBar = 0;
        Chart.ColumnCenters.Clear();
        // Exclusive bound, so the last visible bar itself is processed.
        int end = Chart.LastVisibleBar + 1;
        DateTime date = default(DateTime);
        double open = 0d, close = 0d, volume = 0d;

        for (int index = Chart.FirstVisibleBar; index < end; index++)
        {
          // Like the drawing pass, this counting pass includes the last bar in the series.
          if (index >= count)
            continue;
          ChartStateRecord.ReadBarItem<DataFeed.BarSerieInterface>(handler.Bars, index, ref date, ref open, ref high, ref low, ref close, ref volume, 529, 'Ɉ');
          if (NumberChecks.IsInvalid(high) || NumberChecks.IsInvalid(low))
            continue;
          // Extending an Up column truncates partial boxes. With box 1 and top 100, a high of
          // 102.4 gives 2 new boxes and moves top to 102.
          if (direction == Up)
          {
            newBoxes = (int)((high - top) / boxSize);
            if (newBoxes > 0)
            {
              boxes += newBoxes;
              top += newBoxes * boxSize;
            }
            else
            {
              // The reversal test runs only when the high added no box, so on a bar that does
              // both, extension wins. With top 102, low 98.5, box 1 and reversal 3: 3.5 truncates
              // to 3, which is at least 3, so a Down column of 3 boxes starts with bottom at 99.
              newBoxes = (int)((top - low) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Down;
                boxes = newBoxes;
                columns++;
                bottom = top - newBoxes * boxSize;
              }
            }
          }
          else if (direction == Down)
          {
            // Mirror of the Up case. With bottom 99 and box 1, a low of 97.2 adds 1 box and moves
            // bottom to 98.
            newBoxes = (int)((bottom - low) / boxSize);
            if (newBoxes > 0)
            {
              boxes += newBoxes;
              bottom -= newBoxes * boxSize;
            }
            else
            {
              // With bottom 98, box 1 and reversal 3, a high of 101.3 gives 3 boxes, which
              // reverses upward with top at 101.
              newBoxes = (int)((high - bottom) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Up;
                boxes = newBoxes;
                columns++;
                top = bottom + newBoxes * boxSize;
              }
            }
          }
          else
          {
            direction = Up;
            // The initial box count is RoundPrice of (high − low − box × reversal) / box + 0.5.
            // For high 110, low 100, box 1 and reversal 3, the value passed in is 7.5. The column
            // hangs down from the bar's high.
            newBoxes = (int)KagiSeriesRenderer.RoundPrice((high - (low + boxSize * reversal)) / boxSize + 0.5, 'ğ', 263);
            boxes = newBoxes;
            top = high;
            bottom = high - newBoxes * boxSize;
            columns = 1;
          }
        }

        // ColumnCount is published before drawing. Direction is reset so the second pass replays
        // from the start; boxes, top and bottom are overwritten by the initial branch on the first
        // valid bar.
        Chart.ColumnCount = columns;
        direction = 0;
        int drawnDirection = 0;
        columnX = 0d;
        // With no valid bar there are no columns, so nothing is drawn, not even the last price
        // line.
        if (columns == 0)
          return;
        // Column width is (width − RightMargin) divided by the column count, then rounded. For
        // example, 780 pixels over 10 columns gives 78.
        int columnWidth = (int)KagiSeriesRenderer.RoundPrice((float)(width - Chart.RightMargin) / (float)columns, '͡', 889);

        for (int index = Chart.FirstVisibleBar; index < end; index++)
        {
          // Gates both drawing and the advance of columnX, so the x position moves only for bars
          // in the visible range.
          bool visible = index >= Chart.FirstVisibleBar && index <= Chart.LastVisibleBar;
          if (index < count)
          {
            ChartStateRecord.ReadBarItem<DataFeed.BarSerieInterface>(handler.Bars, index, ref date, ref open, ref high, ref low, ref close, ref volume, 512, 'ə');
            if (!NumberChecks.IsInvalid(high) && !NumberChecks.IsInvalid(low))
            {
              if (direction == Up)
              {
                newBoxes = (int)((high - top) / boxSize);
                if (newBoxes > 0)
                {
                  boxes += newBoxes;
                  top += newBoxes * boxSize;
                }
                else
                {
                  newBoxes = (int)((top - low) / boxSize);
                  if (newBoxes >= reversal)
                  {
                    // A column is drawn only once the reversal that ends it is found. Each box of
                    // an X column is two diagonals spanning the column width, stepping down from
                    // top. With top 102, box 1 and 3 boxes, the boxes are 102–101, 101–100 and
                    // 100–99.
                    if (visible)
                    {
                      double price = top;
                      for (int box = 0; box < boxes; box++)
                      {
                        upper = Host.ToPanelCoordinate(price);
                        price -= boxSize;
                        lower = Host.ToPanelCoordinate(price);
                        left = columnX;
                        right = columnX + columnWidth;
                        ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upper, (float)right, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ǐ', 'Ƴ');
                        ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upper, (float)left, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ͼ', 'Ν');
                      }
                      // drawnDirection remembers the direction of the last column drawn in the
                      // loop; the code after the loop uses it to decide whether the open column
                      // still needs drawing.
                      drawnDirection = Up;
                    }
                    direction = Down;
                    boxes = newBoxes;
                    // columnX advances only after the finished column is drawn, so the new column
                    // occupies the next slot.
                    if (visible)
                      columnX += columnWidth;
                    bottom = top - newBoxes * boxSize;
                  }
                }
              }
              else if (direction == Down)
              {
                newBoxes = (int)((bottom - low) / boxSize);
                if (newBoxes > 0)
                {
                  boxes += newBoxes;
                  bottom -= newBoxes * boxSize;
                }
                else
                {
                  newBoxes = (int)((high - bottom) / boxSize);
                  if (newBoxes >= reversal)
                  {
                    if (visible)
                    {
                      // O boxes start one box below bottom and step upward. With bottom 95, box 1
                      // and 3 boxes, the ellipses span 94–95, 95–96 and 96–97, each filling the
                      // column width.
                      double price = bottom - boxSize;
                      for (int box = 0; box < boxes; box++)
                      {
                        lower = Host.ToPanelCoordinate(price);
                        price += boxSize;
                        upper = Host.ToPanelCoordinate(price);
                        SeriesElement.DrawStyledEllipse<D2DGraphics>(graphics, (float)columnX, (float)upper, columnWidth, (float)(lower - upper), downColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ɖ', 'Ⱦ');
                      }
                      drawnDirection = Down;
                    }
                    direction = Up;
                    boxes = newBoxes;
                    if (visible)
                      columnX += columnWidth;
                    top = bottom + newBoxes * boxSize;
                  }
                }
              }
              else
              {
                direction = Up;
                newBoxes = (int)KagiSeriesRenderer.RoundPrice((high - (low + boxSize * reversal)) / boxSize + 0.5, 'ȑ', 521);
                boxes = newBoxes;
                top = high;
                bottom = high - newBoxes * boxSize;
              }
              // Records the center of the column current when a bar index is first seen. A bar
              // that triggers a reversal maps to the new column, because columnX has already
              // advanced.
              if (visible && !Chart.ColumnCenters.ContainsKey(index))
                Chart.ColumnCenters.Add(index, columnX + columnWidth * 0.5);
            }
          }

          // barDate stays NaN for indices at or past count, or for a null bar. An entry is still
          // added for every index, including bars skipped as invalid.
          double barDate = double.NaN;
          if (index < count)
          {
            DataFeed.BarInterface bar = OnPaintEventArgs.GetBar<DataFeed.BarSerieInterface>(handler.Bars, index, 'Ϡ', 901);
            barDate = bar == null ? double.NaN : NumberChecks.DateToValue(RealTimeVolumeRenderer.GetBarDate<DataFeed.BarInterface>(bar, 'ŝ', 'ł'));
          }
          // Only Up stores 1; Down and the not-yet-started state both store −1.
          Chart.BarDirections.Add(new ValueRange(barDate, direction == 1 ? 1d : -1d));
          Chart.BarBoxCounts.Add(new ValueRange(barDate, (double)boxes));
          int itemCount = Chart.BarDirections.Count;
          // Example: stored directions 1, 1, −1, −1 while the current direction is Down with 5
          // boxes. The walk sets the last two box counts to 5 and stops at the 1, so every bar of
          // the current run shows the run's latest total.
          if (itemCount > 1)
          {
            // Walks back through the trailing entries whose rounded direction equals the stored
            // sign of the current direction, and sets their box count to the current total.
            for (int item = itemCount - 1; item != -1 && (int)KagiSeriesRenderer.RoundPrice(Chart.BarDirections[item].End, 'ƾ', 425) == (direction == 1 ? 1 : -1); item--)
              Chart.BarBoxCounts[item].End = boxes;
          }
        }

        // Draws the open last column at columnX when it has boxes, has fewer boxes than there are
        // bars, and its direction differs from the last column drawn in the loop. The box geometry
        // matches the in-loop drawing.
        if (boxes > 0 && boxes < count && direction != drawnDirection)
        {
          if (direction == Up)
          {
            double price = top;
            for (int box = 0; box < boxes; box++)
            {
              upper = Host.ToPanelCoordinate(price);
              price -= boxSize;
              lower = Host.ToPanelCoordinate(price);
              left = columnX;
              right = columnX + columnWidth;
              ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upper, (float)right, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ķ', 'ŕ');
              ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upper, (float)left, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ƚ', 'ɞ');
            }
          }
          else if (direction == Down)
          {
            double price = bottom - boxSize;
            for (int box = 0; box < boxes; box++)
            {
              lower = Host.ToPanelCoordinate(price);
              price += boxSize;
              upper = Host.ToPanelCoordinate(price);
              graphics.DrawEllipse((float)columnX, (float)upper, (float)columnWidth, (float)(lower - upper), downColor, (float)thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
          }
        }

        // The last price line is placed at the series' last price and runs from 0 to the price
        // axis. Width is reassigned here without the right margin, so the line extends past the
        // column area.
        if (parameters.DrawLastPriceLine)
        {
          float lastPriceY = (float)Host.ToPanelCoordinate(((DataFeed.BarSerieInterface)handler.Bars).GetLastPrice());
          width = Chart.ClientWidth - Chart.PriceAxisWidth;
          graphics.DrawLine(0f, lastPriceY, (float)width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }
      }
      catch (Exception ex)
      {
        // Exceptions from either pass end drawing at that point; whatever was already drawn stays
        // drawn.
        Chart?.HandleException(ex);
      }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void DrawClose(D2DGraphics graphics, PointAndFigureParameters parameters)
    {
      DrawCloseColumns(graphics, parameters);
    }

    /// <summary>
    /// Same two-pass scheme as the high/low variant, but each bar's close drives both extension and
    /// reversal. The first valid close opens a single Up box that ends at that close.
    /// </summary>
    private void DrawCloseColumns(D2DGraphics graphics, PointAndFigureParameters parameters)
    {
      const int Up = 1;
      const int Down = 2;
      try
      {
        if (Host == null || Host.GetPanel() == null || Chart == null || graphics == null)
          return;
        CandleCursorHandler handler = Host as CandleCursorHandler;
        if (handler == null || handler.Bars == null)
          return;
        int count = CandlesFootprintParameters.GetItemCount<DataFeed.BarSerieInterface>(handler.Bars, 530, 'ȉ');
        if (count < 1 || parameters == null)
          return;
        D2DColor upColor = parameters.UpColor;
        D2DColor downColor = parameters.DownColor;
        int width = Chart.ClientWidth - Chart.PriceAxisWidth - Chart.RightMargin;
        double left = 0d, right = 0d, lower = 0d, upper = 0d, columnX = 0d;
        double boxSize = GetBoxSize(handler, parameters);
        int reversal = GetReversal(parameters);
        double close = 0d, top = 0d, bottom = 0d;
        int direction = 0, boxes = 0, columns = 0, newBoxes;
        Chart.BarBoxCounts.Clear();
        Chart.BarMarkers.Clear();
        Chart.BarDirections.Clear();
        int thickness = Host.GetThickness();
        LineStyle lineStyle = Host.GetStrokeStyle();
        if (Chart.FirstVisibleBar < 0)
          Chart.FirstVisibleBar = 0;
        Chart.ColumnCenters.Clear();
        int end = Chart.LastVisibleBar + 1;

        for (int index = Chart.FirstVisibleBar; index < end; index++)
        {
          // Like the high/low counting pass, this loop includes the last bar.
          if (index >= count)
            continue;
          DataFeed.BarInterface bar = OnPaintEventArgs.GetBar<DataFeed.BarSerieInterface>(handler.Bars, index, 'Ǽ', 409);
          // A null bar yields NaN, so it is skipped like any invalid close.
          close = bar == null ? double.NaN : VolumeOverlayParameters.GetClose<DataFeed.BarInterface>(bar, 677, 717);
          if (NumberChecks.IsInvalid(close))
            continue;
          if (direction == Up)
          {
            // With top 50 and box 0.5, a close of 51.2 gives (1.2 / 0.5) truncated to 2 boxes and
            // moves top to 51.
            newBoxes = (int)((close - top) / boxSize);
            if (newBoxes > 0)
            {
              boxes += newBoxes;
              top += newBoxes * boxSize;
            }
            else
            {
              // With top 51, box 0.5 and reversal 3, a close of 49.4 gives 3.2, which truncates to
              // 3 and reverses, with bottom at 49.5.
              newBoxes = (int)((top - close) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Down;
                boxes = newBoxes;
                columns++;
                bottom = top - newBoxes * boxSize;
              }
            }
          }
          else if (direction == Down)
          {
            newBoxes = (int)((bottom - close) / boxSize);
            if (newBoxes > 0)
            {
              boxes += newBoxes;
              bottom -= newBoxes * boxSize;
            }
            else
            {
              newBoxes = (int)((close - bottom) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Up;
                boxes = newBoxes;
                columns++;
                top = bottom + newBoxes * boxSize;
              }
            }
          }
          else
          {
            // The opening box spans from close − box up to close. A close of 50 with box 0.5 gives
            // 49.5–50.
            direction = Up;
            boxes = 1;
            top = close;
            bottom = close - boxSize;
            columns = 1;
          }
        }

        Chart.ColumnCount = columns;
        direction = 0;
        int drawnDirection = 0;
        columnX = 0d;
        if (columns == 0)
          return;
        // Same width rule as the high/low variant, so columns in both styles are laid out
        // identically.
        int columnWidth = (int)KagiSeriesRenderer.RoundPrice((float)(width - Chart.RightMargin) / (float)columns, 'Ĝ', 260);

        for (int index = Chart.FirstVisibleBar; index < end; index++)
        {
          bool visible = index >= Chart.FirstVisibleBar && index <= Chart.LastVisibleBar;
          if (index < count)
          {
            DataFeed.BarInterface bar = OnPaintEventArgs.GetBar<DataFeed.BarSerieInterface>(handler.Bars, index, 'ô', 145);
            close = bar == null ? double.NaN : VolumeOverlayParameters.GetClose<DataFeed.BarInterface>(bar, 404, 508);
            if (!NumberChecks.IsInvalid(close))
            {
              if (direction == Up)
              {
                newBoxes = (int)((close - top) / boxSize);
                if (newBoxes > 0)
                {
                  boxes += newBoxes;
                  top += newBoxes * boxSize;
                }
                else
                {
                  newBoxes = (int)((top - close) / boxSize);
                  if (newBoxes >= reversal)
                  {
                    // As in the high/low variant, a closed X column is drawn from top downward
                    // before the x position advances.
                    if (visible)
                    {
                      double price = top;
                      for (int box = 0; box < boxes; box++)
                      {
                        upper = Host.ToPanelCoordinate(price);
                        price -= boxSize;
                        lower = Host.ToPanelCoordinate(price);
                        left = columnX;
                        right = columnX + columnWidth;
                        ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upper, (float)right, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '3', 'P');
                        ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upper, (float)left, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ɗ', 'ǩ');
                      }
                      drawnDirection = Up;
                    }
                    direction = Down;
                    boxes = newBoxes;
                    if (visible)
                      columnX += columnWidth;
                    bottom = top - newBoxes * boxSize;
                  }
                }
              }
              else if (direction == Down)
              {
                newBoxes = (int)((bottom - close) / boxSize);
                if (newBoxes > 0)
                {
                  boxes += newBoxes;
                  bottom -= newBoxes * boxSize;
                }
                else
                {
                  newBoxes = (int)((close - bottom) / boxSize);
                  if (newBoxes >= reversal)
                  {
                    if (visible)
                    {
                      // O boxes for closes are laid out exactly as in the high/low variant,
                      // starting one box below bottom.
                      double price = bottom - boxSize;
                      for (int box = 0; box < boxes; box++)
                      {
                        lower = Host.ToPanelCoordinate(price);
                        price += boxSize;
                        upper = Host.ToPanelCoordinate(price);
                        SeriesElement.DrawStyledEllipse<D2DGraphics>(graphics, (float)columnX, (float)upper, columnWidth, (float)(lower - upper), downColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ñ', '\u0099');
                      }
                      drawnDirection = Down;
                    }
                    direction = Up;
                    boxes = newBoxes;
                    if (visible)
                      columnX += columnWidth;
                    top = bottom + newBoxes * boxSize;
                  }
                }
              }
              else
              {
                direction = Up;
                boxes = 1;
                top = close;
                bottom = close - boxSize;
              }
              // A reversing close is mapped to the center of the column it starts.
              if (visible && !Chart.ColumnCenters.ContainsKey(index))
                Chart.ColumnCenters.Add(index, columnX + columnWidth * 0.5);
            }
          }

          double barDate = double.NaN;
          if (index < count)
          {
            DataFeed.BarInterface dateBar = OnPaintEventArgs.GetBar<DataFeed.BarSerieInterface>(handler.Bars, index, '\u0099', 252);
            barDate = dateBar == null ? double.NaN : NumberChecks.DateToValue(RealTimeVolumeRenderer.GetBarDate<DataFeed.BarInterface>(dateBar, 'ġ', 'ľ'));
          }
          // These entries line up one-to-one with the indices from the first visible bar through
          // the last, whether or not the close was valid.
          Chart.BarDirections.Add(new ValueRange(barDate, direction == 1 ? 1d : -1d));
          Chart.BarBoxCounts.Add(new ValueRange(barDate, (double)boxes));
          int itemCount = Chart.BarDirections.Count;
          if (itemCount > 1)
          {
            // The walk includes the entry just added and stops at the first entry whose stored
            // sign differs from the current one, so earlier runs keep their own totals.
            for (int item = itemCount - 1; item != -1 && (int)KagiSeriesRenderer.RoundPrice(Chart.BarDirections[item].End, 'ƥ', 434) == (direction == 1 ? 1 : -1); item--)
              Chart.BarBoxCounts[item].End = boxes;
          }
        }

        // Draws the open final column when the loop did not already draw a column of that
        // direction.
        if (boxes > 0 && boxes < count && direction != drawnDirection)
        {
          if (direction == Up)
          {
            double price = top;
            for (int box = 0; box < boxes; box++)
            {
              upper = Host.ToPanelCoordinate(price);
              price -= boxSize;
              lower = Host.ToPanelCoordinate(price);
              left = columnX;
              right = columnX + columnWidth;
              ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upper, (float)right, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ʮ', 'ˍ');
              ITextEditorControl.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upper, (float)left, (float)lower, upColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ʪ', 'ˉ');
            }
          }
          else if (direction == Down)
          {
            double price = bottom - boxSize;
            for (int box = 0; box < boxes; box++)
            {
              lower = Host.ToPanelCoordinate(price);
              price += boxSize;
              upper = Host.ToPanelCoordinate(price);
              SeriesElement.DrawStyledEllipse<D2DGraphics>(graphics, (float)columnX, (float)upper, columnWidth, (float)(lower - upper), downColor, thickness, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ĩ', 'ŀ');
            }
          }
        }

        // Drawn after the columns, so the line sits on top of them.
        if (parameters.DrawLastPriceLine)
        {
          float lastPriceY = (float)Host.ToPanelCoordinate(((DataFeed.BarSerieInterface)handler.Bars).GetLastPrice());
          width = Chart.ClientWidth - Chart.PriceAxisWidth;
          graphics.DrawLine(0f, lastPriceY, (float)width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }
      }
      catch (Exception ex)
      {
        Chart?.HandleException(ex);
      }
    }

    /// <summary>
    /// Replays the high/low state machine without drawing and returns the lowest bottom and highest
    /// top reached. It also clears the chart's box-count, marker and direction collections; the
    /// close-only range method does not.
    /// </summary>
    private void GetHighLowRange(out double minimum, out double maximum, PointAndFigureParameters parameters)
    {
      const int Up = 1;
      const int Down = 2;
      maximum = minimum = double.NaN;
      try
      {
        if (Host == null || Host.GetPanel() == null || Chart == null || parameters == null)
          return;
        CandleCursorHandler handler = Host as CandleCursorHandler;
        if (handler == null || handler.Bars == null)
          return;
        int count = CandlesFootprintParameters.GetItemCount<DataFeed.BarSerieInterface>(handler.Bars, 752, '˫');
        if (count < 1)
          return;
        double boxSize = GetBoxSize(handler, parameters);
        int reversal = GetReversal(parameters);
        double high = 0d, low = 0d, top = 0d, bottom = 0d;
        int direction = 0, newBoxes;
        Chart.BarBoxCounts.Clear();
        Chart.BarMarkers.Clear();
        Chart.BarDirections.Clear();
        // Infinity sentinels let the first real value win. The finally block turns any sentinel
        // that was never replaced into NaN.
        maximum = double.NegativeInfinity;
        minimum = double.PositiveInfinity;
        int end = Chart.LastVisibleBar + 1;
        DateTime date = default(DateTime);
        double open = 0d, close = 0d, volume = 0d;
        for (int index = Chart.FirstVisibleBar; index < end; index++)
        {
          if (index >= count)
            continue;
          ChartStateRecord.ReadBarItem<DataFeed.BarSerieInterface>(handler.Bars, index, ref date, ref open, ref high, ref low, ref close, ref volume, 955, 'Ϣ');
          if (NumberChecks.IsInvalid(high) || NumberChecks.IsInvalid(low))
            continue;
          if (direction == Up)
          {
            newBoxes = (int)((high - top) / boxSize);
            if (newBoxes > 0)
            {
              top += newBoxes * boxSize;
              // The maximum rises only when top rises, and the minimum falls only when bottom
              // falls. On a reversal, only the extreme on the new column's side can change.
              maximum = StyleFlags.GreaterOf(maximum, top, 'ǥ', 'ƕ');
            }
            else
            {
              newBoxes = (int)((top - low) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Down;
                bottom = top - newBoxes * boxSize;
                minimum = RectangleTool.CalculateLimit(minimum, bottom, 332, 335);
              }
            }
          }
          else if (direction == Down)
          {
            newBoxes = (int)((bottom - low) / boxSize);
            if (newBoxes > 0)
            {
              bottom -= newBoxes * boxSize;
              minimum = RectangleTool.CalculateLimit(minimum, bottom, 31, 28);
            }
            else
            {
              newBoxes = (int)((high - bottom) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Up;
                top = bottom + newBoxes * boxSize;
                maximum = StyleFlags.GreaterOf(maximum, top, '̆', 'Ͷ');
              }
            }
          }
          else
          {
            direction = Up;
            newBoxes = (int)KagiSeriesRenderer.RoundPrice((high - (low + boxSize * reversal)) / boxSize + 0.5, '\u038B', 915);
            top = high;
            bottom = high - newBoxes * boxSize;
            // The first valid bar sets both extremes directly from its column's top and bottom
            // instead of comparing them with the infinities.
            maximum = StyleFlags.GreaterOf(top, bottom, 'Č', 'ż');
            minimum = RectangleTool.CalculateLimit(top, bottom, 926, 925);
          }
        }
      }
      catch (Exception ex)
      {
        Chart?.HandleException(ex);
      }
      finally
      {
        // Also runs after the early returns, but those happen while the outputs are still NaN. If
        // every visible bar is invalid, the sentinels are still infinite at this point and become
        // NaN.
        if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
          maximum = minimum = double.NaN;
      }
    }

    /// <summary>
    /// Close-only counterpart of the high/low range: it tracks the extremes reached by columns
    /// built from closes, and it leaves the chart's per-bar collections untouched.
    /// </summary>
    private void GetCloseRange(out double minimum, out double maximum, PointAndFigureParameters parameters)
    {
      const int Up = 1;
      const int Down = 2;
      maximum = minimum = double.NaN;
      try
      {
        if (Host == null || Host.GetPanel() == null || Chart == null || parameters == null)
          return;
        CandleCursorHandler handler = Host as CandleCursorHandler;
        if (handler == null || handler.Bars == null)
          return;
        int count = CandlesFootprintParameters.GetItemCount<DataFeed.BarSerieInterface>(handler.Bars, 247, 'ì');
        if (count < 1)
          return;
        double boxSize = GetBoxSize(handler, parameters);
        int reversal = GetReversal(parameters);
        double top = 0d, bottom = 0d;
        int direction = 0, newBoxes;
        maximum = double.NegativeInfinity;
        minimum = double.PositiveInfinity;
        // The loop starts at FirstVisibleBar as stored; unlike the drawing methods, this method
        // does not clamp it.
        int end = Chart.LastVisibleBar + 1;
        for (int index = Chart.FirstVisibleBar; index < end; index++)
        {
          // Like the high/low range pass, the last bar is included here.
          if (index >= count)
            continue;
          DataFeed.BarInterface bar = OnPaintEventArgs.GetBar<DataFeed.BarSerieInterface>(handler.Bars, index, 'Ƃ', 487);
          double close = bar == null ? double.NaN : VolumeOverlayParameters.GetClose<DataFeed.BarInterface>(bar, 705, 681);
          if (NumberChecks.IsInvalid(close))
            continue;
          if (direction == Up)
          {
            newBoxes = (int)((close - top) / boxSize);
            if (newBoxes > 0)
            {
              top += newBoxes * boxSize;
              maximum = StyleFlags.GreaterOf(maximum, top, '\u0018', 'h');
            }
            else
            {
              newBoxes = (int)((top - close) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Down;
                bottom = top - newBoxes * boxSize;
                minimum = RectangleTool.CalculateLimit(minimum, bottom, 358, 357);
              }
            }
          }
          else if (direction == Down)
          {
            // With bottom 49.5 and box 0.5, a close of 48.6 gives 1.8, which truncates to 1 box
            // and lowers bottom to 49.
            newBoxes = (int)((bottom - close) / boxSize);
            if (newBoxes > 0)
            {
              bottom -= newBoxes * boxSize;
              minimum = RectangleTool.CalculateLimit(minimum, bottom, 37, 38);
            }
            else
            {
              newBoxes = (int)((close - bottom) / boxSize);
              if (newBoxes >= reversal)
              {
                direction = Up;
                top = bottom + newBoxes * boxSize;
                maximum = StyleFlags.GreaterOf(maximum, top, '͇', '̷');
              }
            }
          }
          else
          {
            direction = Up;
            // Seeds the range with the opening box. A close of 50 with box 0.5 gives a minimum of
            // 49.5 and a maximum of 50.
            top = close;
            bottom = close - boxSize;
            minimum = RectangleTool.CalculateLimit(top, bottom, 942, 941);
            maximum = StyleFlags.GreaterOf(top, bottom, '͙', '̩');
          }
        }
      }
      catch (Exception ex)
      {
        Chart?.HandleException(ex);
      }
      finally
      {
        // Ensures callers never receive an infinite bound; a range with no valid close becomes NaN
        // for both outputs.
        if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
          maximum = minimum = double.NaN;
      }
    }

    /// <summary>
    /// Returns null when Chart is missing, when there is no point-and-figure entry, or when the
    /// entry is not a PointAndFigureParameters instance.
    /// </summary>
    private PointAndFigureParameters GetPointAndFigureParameters()
    {
      if (Chart == null)
        return null;
      PriceStyleParameters parameters;
      if (!Chart.PriceStyles.TryGetValue(PriceStyleEnum.psPointAndFigure, out parameters))
        parameters = null;
      return parameters as PointAndFigureParameters;
    }

    public PointAndFigureRenderer()
    {
    }

    /// <summary>
    /// Runs once, before the type is first used, and registers the resolver through TpoProfile.
    /// </summary>
    [SecuritySafeCritical]
    static PointAndFigureRenderer()
    {
      TpoProfile.RegisterResourceResolver();
    }

    /// <summary>
    /// Returns false unless code XOR the key's character value equals 69. Otherwise it reports
    /// whether Alt is held in the supplied event arguments.
    /// </summary>
    [SecuritySafeCritical]
    internal static bool IsShortcutPressed<T0>(T0 args, char key, int code) where T0 : KeyEventArgs
    {
      if (((code ^ key) - 69) != 0)
        return false;
      return args.Alt;
    }

    /// <summary>
    /// Holds a single color value, LineColor.
    /// </summary>
    internal sealed class ColorSettings
    {
      internal D2DColor LineColor;
    }
  }
}
