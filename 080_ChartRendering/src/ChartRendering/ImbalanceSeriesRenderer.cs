/*
 * Draws candlesticks with a column of cells on each side of every body, comparing buy and sell
 * volume diagonally across neighbouring price levels, plus optional shaded zones where such
 * imbalances stack. Draw checks the chart, series and candle-imbalance parameters, then builds or
 * partly refreshes a per-record cache through BuildCache. BuildCache runs BuildAskSide,
 * BuildBidSide, GroupTicks, RemoveEmptyLevels and MarkStackedImbalances on each record's footprint
 * and prepares labels and colors. Draw then paints wicks and bodies and calls DrawCells for each
 * record, which calls DrawZones and DrawZone. The pitch field and the cache carry state from one
 * Draw to the next, and a per-frame map from price to Y is shared by all drawing helpers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
  #region ImbalanceSeriesRenderer

  /// <summary>
  /// Attach must run before Draw: Draw returns early without Chart or Series, and
  /// GetImbalanceParameters needs Chart to find the psCandleImbalance parameters.
  /// </summary>
  internal sealed class ImbalanceSeriesRenderer : ChartPanel
  {
    /// <summary>
    /// Per-record imbalance data reused across frames. OnStop and a metafile draw clear it, and
    /// Draw replaces it whenever the first visible record or the end record changes.
    /// </summary>
    private ImbalanceCache imbalanceCache;

    /// <summary>
    /// Half-width of the candle body in pixels, not counting the gap. Draw sets a frame value and
    /// may lower it by one for each record before DrawCells reads it, so cells line up with that
    /// record's body. When fewer than two records are visible, Draw starts from the previous
    /// frame's value.
    /// </summary>
    private double pitch;

    /// <summary>
    /// Buy color at alpha 0.33, used to fill ask cells that are not imbalances. It starts
    /// Transparent; Draw compares it with Transparent to decide whether to load colors from the
    /// parameters, and OnStop reloads it.
    /// </summary>
    private D2DColor lastColorBuy;

    /// <summary>
    /// Only FillColor is used: the sell color at alpha 0.33 given to bid cells that are not
    /// imbalances. It is loaded together with lastColorBuy.
    /// </summary>
    private OnItemMouseEventArgs.NColorPair noColor;

    public ImbalanceSeriesRenderer()
    {
      // Both colors start transparent, and Draw's check against Transparent later loads the
      // parameter colors.
      noColor = new OnItemMouseEventArgs.NColorPair();

      lastColorBuy = D2DColor.Transparent;

      D2DColor transparent = D2DColor.Transparent;

      noColor.FillColor = transparent;

      SetEnabled(true);
    }

    /// <summary>
    /// Widens the base range by one tick at each end, each tick looked up at that bound's own
    /// price. Cells are centred on their price and reach half a row above and below it, so the
    /// padding leaves room for the outermost rows. Nothing changes when the series is not a
    /// ChartDataLoader or when AreSymbolsEqual matches its symbol selection against null.
    /// </summary>
    public override void GetPriceRange(out double min, out double max)
    {
      base.GetPriceRange(out min, out max);

      ChartDataLoader loader = Series as ChartDataLoader;

      if (loader == null)
      {
        return;
      }

      SymbolSelection symbolSelection = loader.GetTextColor()?.SymbolSelection;

      if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 478, 'Ƙ'))
      {
        return;
      }

      double tickSize = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(symbolSelection, min, 96, 67);

      if (CursorController.IsInvalidValue(tickSize, 132, 'ð') == false && KagiChartPainter.IsInfiniteValue(tickSize, 953, 911))
      {
        min = min - tickSize;
      }

      tickSize = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(symbolSelection, max, 716, 751);

      // The max side is left at the base value when the tick lookup yields NaN or infinity.
      if (double.IsNaN(tickSize) == false && double.IsInfinity(tickSize) == false)
      {
        max = max + tickSize;
      }
    }

    /// <summary>
    /// Chart is set on every call, but the series swap runs only when a different series instance
    /// arrives. OnStop drops the cache and reloads colors, then OnDetach scrolls to the latest
    /// records. Attaching the same series again keeps the cache.
    /// </summary>
    public override void Attach(StockChartControl chart, DrawingObject2 series)
    {
      Chart = chart;

      if (ReferenceEquals(series, Series) == false)
      {
        OnStop();

        Series = series;

        OnDetach();
      }
    }

    /// <summary>
    /// Scrolls the chart so the last six records are visible. Example: 100 records give
    /// LastVisibleRecord 99 and FirstVisibleRecord 94; with 3 records the first index would be -3
    /// and is clamped to 0. An empty chart is left untouched.
    /// </summary>
    public override void OnDetach()
    {
      if (Chart == null)
      {
        return;
      }

      int recordCount = Chart.GetRecordCount();

      if (recordCount < 1)
      {
        return;
      }

      Chart.LastVisibleRecord = recordCount - 1;

      int firstRecord = recordCount - 1 - 5;

      if (firstRecord < 0)
      {
        firstRecord = 0;
      }

      Chart.FirstVisibleRecord = firstRecord;
    }

    public override void OnStop()
    {
      // Clearing the cache makes the next Draw rebuild every cell, and cached fills carry the
      // colors set below. Without candle-imbalance parameters the colors keep their previous
      // values.
      imbalanceCache = null;

      CandlesImbalanceParameters parameters = GetImbalanceParameters();

      if (parameters == null)
      {
        return;
      }

      noColor.FillColor = new D2DColor(0.33f, parameters.SellColor);

      lastColorBuy = new D2DColor(0.33f, parameters.BuyColor);
    }

    /// <summary>
    /// Returns without drawing when anything it needs is missing: chart, series, chart id,
    /// ChartDataLoader, footprints, an active series with at least one bar, or parameters. Any
    /// exception thrown while drawing goes to Chart.ReportError instead of escaping.
    /// </summary>
    public override void Draw(D2DGraphics graphics, bool saveMetafile = false)
    {
      try
      {
        if (Chart == null || Series == null)
        {
          return;
        }

        if (Series.ChartId() == null)
        {
          return;
        }

        ChartDataLoader loader = Series as ChartDataLoader;

        if (loader == null)
        {
          return;
        }

        if (loader.FootprintsByPrice() == null)
        {
          return;
        }

        BarSerie bars = loader.GetLineStyle();

        int barCount = bars != null ? VolumeOverlayParameters.GetBarCount<BarSerieInterface>(bars, 757, '˙') : 0;

        if (Series.IsActive == false || bars == null || barCount < 1)
        {
          return;
        }

        CandlesImbalanceParameters parameters = GetImbalanceParameters();

        if (parameters == null)
        {
          return;
        }

        // Clamped before the cache check and the loops, because FirstVisibleRecord is both a cache
        // key and the start index for the point arrays.
        if (Chart.FirstVisibleRecord < 0)
        {
          Chart.FirstVisibleRecord = 0;
        }

        // Exclusive end of the visible records; it is stored in the cache's TickCount to detect
        // scrolling.
        int endRecord = Chart.LastVisibleRecord + 1;

        // Loads the cell colors on demand, at the same alpha OnStop uses.
        if (SmoothedValueCache.CompareColors(lastColorBuy, D2DColor.Transparent, 252, '±'))
        {
          noColor.FillColor = new D2DColor(0.33f, parameters.SellColor);

          lastColorBuy = new D2DColor(0.33f, parameters.BuyColor);
        }

        // A new map from price to Y for this frame only, so a changed vertical scale on a later
        // frame never reuses old pixels. It is passed by reference to DrawCells, DrawZones and
        // GetY.
        Dictionary<double, float> yValues = new Dictionary<double, float>();

        ImbalanceCache cache = null;

        // A metafile draw throws away the cache and rebuilds it from scratch.
        if (saveMetafile == true)
        {
          imbalanceCache = null;
        }

        // The cache is rebuilt whole when it is missing or empty, or when the stored first visible
        // record or end record differs. With support/resistance zones on, the rebuild starts at
        // record 0 so bars left of the view can still add zones; otherwise it starts at
        // FirstVisibleRecord.
        if (imbalanceCache?.Cells == null || imbalanceCache.Cells.Count <= 0 || imbalanceCache.PriceLevel != Chart.FirstVisibleRecord || imbalanceCache.TickCount != endRecord)
        {
          cache = BuildCache(graphics, loader, parameters.ShowSupportResistanceZones ? 0 : -1);

          if (cache != null)
          {
            cache.PriceLevel = Chart.FirstVisibleRecord;

            cache.TickCount = endRecord;
          }
        }
        else
        {
          // Same visible range, so the cache is reused. Cells are built only up to
          // LastVisibleRecord, so the highest cached key sits below endRecord. The rebuild
          // therefore starts one record before that key and overwrites those entries with fresh
          // footprint data. Example: keys up to 120 with endRecord 121 rebuild records 119 and
          // 120.
          int lastCached = imbalanceCache.Cells.Keys.Max();

          cache = imbalanceCache;

          if (endRecord >= lastCached)
          {
            ImbalanceCache update = BuildCache(graphics, loader, lastCached - 1);

            if (update != null)
            {
              foreach (KeyValuePair<int, BarImbalance> item in update.Cells)
              {
                // AddOrUpdate replaces any existing cell with the rebuilt one.
                cache.Cells.AddOrUpdate(item.Key, item.Value, (key, existing) => item.Value);
              }
            }
          }

          cache.PriceLevel = Chart.FirstVisibleRecord;

          cache.TickCount = endRecord;
        }

        // BuildCache returns null only when parameters are missing; in that case the frame ends
        // here.
        imbalanceCache = cache;

        if (imbalanceCache == null)
        {
          return;
        }

        double x = 0d;

        double y = 0d;

        double barWidth = 0d;

        // Measures one bar slot as the pixel distance between the last two visible periods.
        // Example: slots 40 pixels wide with BarSpacing 4 give pitch 40 * 0.5 - 2 = 18, which the
        // cap lowers to 5.
        int visibleCount = Chart.GetVisibleRecordCount();

        if (visibleCount > 1)
        {
          x = Chart.XPixelFromPeriod(visibleCount - 1, false);

          y = Chart.XPixelFromPeriod(visibleCount, false);

          barWidth = y - x;

          pitch = (y - x) * 0.5 - Chart.BarSpacing * 0.5;

          if (pitch > 5d)
          {
            pitch = 5d;
          }

          // BarHalfWidth is raised when pitch exceeds it and never lowered here.
          if (pitch > Chart.BarHalfWidth)
          {
            Chart.BarHalfWidth = (int)OnPaintEventArgs.RoundValue(pitch, 397, 420);
          }
        }

        // x and y are reset here, and y is set equal to x for each record later, so the y - x
        // terms below are zero and the body width becomes 2 * (pitch + gap).
        x = 0d;

        y = 0d;

        // Continuing the example: 5 * 0.75 = 3.75, which CeilingValue turns into 4.
        pitch = AssemblyResolver.CeilingValue(pitch * 0.75, 424, 464);

        if (pitch > Chart.BarHalfWidth)
        {
          Chart.BarHalfWidth = (int)OnPaintEventArgs.RoundValue(pitch, 620, 581);
        }

        D2DColor upColor = SmoothedValueCache.CompareColors(Series.GetTextColor(), D2DColor.Transparent, 699, '˷') ? Series.GetTextColor() : Chart.CandleUpColor;

        D2DColor downColor = SmoothedValueCache.CompareColors(Series.GetBackgroundColor(), D2DColor.Transparent, 71, '\u000B') ? Series.GetBackgroundColor() : Chart.CandleDownColor;

        bool useBarColors = PriceRange.CompareStrings<string, string>(Chart.Symbol, Series.Name, true, 745, 'ʪ') == 0;

        int spacing = Chart.BarSpacing;

        // Integer division already gives 0 for a spacing of 0 or 1. The gap between the body edge
        // and the cells is then half the spacing, bounded through MinValue against 3.
        int halfSpacing = spacing / 2;

        if (halfSpacing < 1)
        {
          halfSpacing = 0;
        }

        float gap = CustomCursors.MinValue(halfSpacing, 3f, 581, 'ɭ');

        // Example: a 40-pixel slot, pitch 4 and spacing 4 (gap 2) give a body of 12 and cells of
        // (40 - 4 - 12) / 2 = 12 pixels each. cellWidth uses the frame pitch, not the per-record
        // one.
        float candleWidth = (float)(y - x + 2d * (pitch + gap));

        float cellWidth = (float)(barWidth - 4d - candleWidth) * 0.5f;

        // One slot per visible record. Entries 0 to 3 hold open, high, low and close in that
        // order, and pointIndex walks them in step with both record loops.
        int visibleRecords = Chart.LastVisibleRecord - Chart.FirstVisibleRecord + 1;

        List<double[]> points = new List<double[]>();

        points.Add(new double[visibleRecords]);

        points.Add(new double[visibleRecords]);

        points.Add(new double[visibleRecords]);

        points.Add(new double[visibleRecords]);

        int pointIndex = 0;

        //zones of bars left of the visible area that reach into it
        if (parameters.ShowSupportResistanceZones)
        {
          // Runs only with zones on, when the cache holds records from 0. These zones use an x
          // offset of 0, so they start at the left edge of the plot.
          for (int i = 0; i < Chart.FirstVisibleRecord; i++)
          {
            BarImbalance bar;

            if (cache.Cells.TryGetValue(i, out bar) == false)
            {
              bar = null;
            }

            if (bar == null || bar.Levels == null || bar.Levels.Count < 1 || bar.Prices == null || bar.Prices.Count < 1)
            {
              continue;
            }

            DrawZones(graphics, 0f, i, barCount, parameters, ref yValues, bar, cache);
          }
        }

        DateTime date = default(DateTime);

        double open = 0d, high = 0d, low = 0d, close = 0d, volume = 0d;

        // Fills the arrays with raw prices. FillPoints then rewrites them in place, and the second
        // loop uses the results as pixel Y coordinates.
        for (int record = Chart.FirstVisibleRecord; record < endRecord; record++)
        {
          ResourceStrings.FetchBarItem<BarSerieInterface>(bars, record, ref date, ref open, ref high, ref low, ref close, ref volume, 637, 579);

          points[0][pointIndex] = open;

          points[1][pointIndex] = high;

          points[2][pointIndex] = low;

          points[3][pointIndex] = close;

          pointIndex++;
        }

        Series.FillPoints(ref points);

        // When shown, bars are drawn before the candles, so bodies and cells paint over them.
        if (Chart.ShowBars)
        {
          ChartDataLoader dataLoader = Series as ChartDataLoader;

          if (dataLoader != null)
          {
            dataLoader.DrawBars(graphics);
          }
        }

        pointIndex = 0;

        double framePitch = pitch;

        DateTime barDate = default(DateTime);

        double barOpen = 0d, barHigh = 0d, barLow = 0d, barClose = 0d, barVolume = 0d;

        // Second pass over the same records: x is this record's centre pixel and y equals x, so
        // wick lines are vertical.
        for (int record = Chart.FirstVisibleRecord; record < endRecord; record++)
        {
          x = Chart.XPixelFromPeriod(record, false);

          y = x;

          ResourceStrings.FetchBarItem<BarSerieInterface>(bars, record, ref barDate, ref barOpen, ref barHigh, ref barLow, ref barClose, ref barVolume, 919, 937);

          pitch = framePitch;

          /// <summary>
          /// pitch may drop by one here, before this record's body and cells use it. Each record
          /// starts again from the frame's pitch.
          /// </summary>
          if (Series.IsOddIndex(spacing) != Series.IsOddIndex((int)pitch) || (Series.IsOddIndex((int)pitch) == false && spacing != 1))
          {
            if (pitch > 1d)
            {
              pitch--;
            }
          }

          double openY = points[0][pointIndex];

          double highY = points[1][pointIndex];

          double lowY = points[2][pointIndex];

          double closeY = points[3][pointIndex];

          //wick
          if (ChartMath.AbsoluteOffset(barHigh - barLow, 'O', 112) > double.Epsilon)
          {
            graphics.DrawLine((float)x, (float)highY, (float)y, (float)lowY, Series.GetLineColor(), (float)Series.GetLineWidth(), DoubleUtil.ToDashStyle(Series.GetLineStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
          }

          /// <summary>
          /// Body rectangle centred on x: left edge x - pitch - gap, width 2 * (pitch + gap),
          /// height the pixel distance between open and close. Its top comes from RoundToTick on
          /// the open and close Y values.
          /// </summary>
          D2DRect candleRect = new D2DRect((float)(x - pitch - gap), (float)SeriesBuilder.RoundToTick(openY, closeY, '˕', 738), (float)(y - x + 2d * (pitch + gap)), (float)ChartMath.AbsoluteOffset(closeY - openY, 'Ø', 231));

          /// <summary>
          /// Per-record override colors apply only to records inside Chart.BarColors. Other records
          /// count as Transparent and use the up and down colors.
          /// </summary>
          D2DColor barColor = record < Chart.BarColors.Count ? Chart.BarColors[record] : D2DColor.Transparent;

          /// <summary>
          /// Override path: fill with the bar color, then outline with the up or down outline color
          /// according to the bar's direction. An unchanged bar gets no outline here.
          /// </summary>
          if (useBarColors && SmoothedValueCache.CompareColors(barColor, D2DColor.Transparent, 62, 'r'))
          {
            graphics.FillRectangle(candleRect, barColor);

            if (barOpen < barClose)
            {
              if (SmoothedValueCache.CompareColors(Chart.CandleUpOutlineColor, D2DColor.Transparent, 866, '̮'))
              {
                RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, candleRect, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '8', '6');
              }
            }
            else if (barOpen > barClose)
            {
              if (SmoothedValueCache.CompareColors(Chart.CandleDownOutlineColor, D2DColor.Transparent, 279, 'ś'))
              {
                RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, candleRect, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '̏', '́');
              }
            }
          }
          else if (barOpen > barClose)
          {
            // A falling bar is filled with downColor.
            graphics.FillRectangle(candleRect, downColor);

            if (SmoothedValueCache.CompareColors(Chart.CandleDownOutlineColor, D2DColor.Transparent, 24, 'T'))
            {
              RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, candleRect, Chart.CandleDownOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'Ϫ', 'Ϥ');
            }
          }
          else if (barOpen < barClose)
          {
            graphics.FillRectangle(candleRect, upColor);

            if (SmoothedValueCache.CompareColors(Chart.CandleUpOutlineColor, D2DColor.Transparent, 469, 'ƙ'))
            {
              RectangleDrawing.DrawRectangle<D2DGraphics>(graphics, candleRect, Chart.CandleUpOutlineColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ť', 'ū');
            }
          }
          else
          {
            // Unchanged bar: a line across the body width at the open/close level replaces the
            // rectangle. When both Y values coincide, the top end is lifted one pixel.
            double lineTop = closeY;

            double lineBottom = openY;

            if (ChartMath.AbsoluteOffset(lineBottom - lineTop, '"', 29) < double.Epsilon)
            {
              lineTop = lineBottom - 1d;
            }

            graphics.DrawLine((float)(x - pitch - gap), (float)lineTop, (float)(y + pitch + gap), (float)lineBottom, Series.GetLineColor(), (float)Series.GetLineWidth(), DoubleUtil.ToDashStyle(Series.GetLineStyle()), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
          }

          /// <summary>
          /// Cells and zones use the pitch value this record ended up with.
          /// </summary>
          DrawCells(graphics, record, barCount, (float)x, gap, cellWidth, cache, ref yValues);

          pointIndex++;
        }

        if (parameters.DrawLastPriceLine)
        {
          // A horizontal line at the series' last price, running across the plot and stopping at
          // the Y scale.
          float lastPriceY = (float)Series.ScaleValue(((BarSerieInterface)bars).GetLastPrice());

          int lineEnd = Chart.ChartWidth - Chart.YScaleWidth;

          graphics.DrawLine(0f, lastPriceY, (float)lineEnd, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
        }
      }
      catch (Exception ex)
      {
        // Errors are sent to the chart instead of leaving the paint path.
        Chart?.ReportError(ex);
      }
    }

    /// <summary>
    /// Draws one record's bid cells left of the body and ask cells right of it, one row per cached
    /// level from the lowest price upward, then that record's zones. It needs the chart font, a
    /// symbol selection and cached levels for the record; if any is missing it returns without
    /// drawing.
    /// </summary>
    private void DrawCells(D2DGraphics graphics, int record, int barCount, float xPixel, float gap, float cellWidth, ImbalanceCache cache, ref Dictionary<double, float> yValues)
    {
      if (graphics == null || Series == null)
      {
        return;
      }

      System.Drawing.Font font = Chart != null ? ((System.Windows.Forms.Control)Chart).Font : null;

      if (font == null)
      {
        return;
      }

      if (cache?.Cells == null || cache.Cells.Count < 1)
      {
        return;
      }

      ChartDataLoader loader = Series as ChartDataLoader;

      SymbolSelection symbolSelection = loader?.GetTextColor()?.SymbolSelection;

      if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 199, '\u0081'))
      {
        return;
      }

      CandlesImbalanceParameters parameters = GetImbalanceParameters();

      if (parameters == null)
      {
        return;
      }

      BarImbalance bar;

      if (cache.Cells.TryGetValue(record, out bar) == false)
      {
        bar = null;
      }

      if (bar == null || bar.Levels == null || bar.Levels.Count < 1 || bar.Prices == null || bar.Prices.Count < 1)
      {
        return;
      }

      IDataFeed dataFeed = (IDataFeed)RealTimeVolumeParameters.GetDataFeed<SymbolSelection>(loader.GetTextColor().SymbolSelection, 'ʩ', 'ʲ');

      // Bid cells end at the body's left edge minus the gap, and ask cells start at its right edge
      // plus the gap. Both use the pitch field as adjusted for this record.
      float bidLeft = (float)(xPixel - pitch - gap - cellWidth);

      float askLeft = (float)(xPixel + pitch + gap);

      foreach (KeyValuePair<double, ImbalanceLevel> level in bar.Levels.OrderBy(item => item.Key))
      {
        if (level.Value == null)
        {
          continue;
        }

        double price = level.Key;

        float priceY = GetY(price, ref yValues);

        // With a data feed, the next row's price comes from stepping GetNextTick TickGrouping
        // times. Without one, the tick size at this price is multiplied by TickGrouping. Example:
        // tick 0.25 and grouping 4 put the next row 1.00 higher.
        if (dataFeed != null)
        {
          for (int tick = 0; tick < parameters.TickGrouping; tick++)
          {
            price = dataFeed.GetNextTick(loader.GetTextColor().SymbolSelection, price);
          }
        }
        else
        {
          double tickSize = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(loader.GetTextColor().SymbolSelection, price, 828, 799);

          price += tickSize * parameters.TickGrouping;
        }

        float nextY = GetY(price, ref yValues);

        // Row height is the pixel distance to the next grouped price. A top of nextY + halfRow + 1
        // centres the cell on this price with one pixel free above and below. Example: priceY 200
        // and nextY 180 give a row of 20 and a cell from 191 with height 18.
        float rowHeight = priceY - nextY;

        float halfRow = rowHeight * 0.5f;

        D2DRect bidRect = new D2DRect(bidLeft, nextY + 1f + halfRow, cellWidth, rowHeight - 2f);

        D2DRect askRect = new D2DRect(askLeft, nextY + 1f + halfRow, cellWidth, rowHeight - 2f);

        graphics.FillRectangle(bidRect, level.Value.Bid.Fill);

        graphics.FillRectangle(askRect, level.Value.Ask.Fill);

        // Fills are drawn in every case, but a label is drawn only when its Size, measured in
        // BuildCache, passes both comparisons against the cell rectangle.
        if (level.Value.Bid.Size.width <= CustomCursors.GetRectWidth(ref bidRect, 565, 599) && level.Value.Bid.Size.height <= CustomCursors.GetRectWidth(ref bidRect, 80, 49))
        {
          graphics.DrawText(level.Value.Bid.Label, level.Value.Bid.Outline, font, bidRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }

        if (level.Value.Ask.Size.width <= CustomCursors.GetRectWidth(ref askRect, 463, 429) && level.Value.Ask.Size.height <= CustomCursors.GetRectWidth(ref askRect, 441, 472))
        {
          graphics.DrawText(level.Value.Ask.Label, level.Value.Ask.Outline, font, askRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
        }
      }

      if (parameters.ShowSupportResistanceZones)
      {
        // Zones for visible records start at the record's x pixel.
        DrawZones(graphics, xPixel, record, barCount, parameters, ref yValues, bar, cache);
      }
    }

    /// <summary>
    /// Finds runs of marked levels and shades each run: bid runs scanning prices upward, then ask
    /// runs scanning downward. A run spans from the Y of its highest marked price to its lowest,
    /// kept as minimum and maximum pixel values. An unmarked level closes the open run, while
    /// prices with no level are skipped without closing it.
    /// </summary>
    private void DrawZones(D2DGraphics graphics, float xOffset, int record, int barCount, CandlesImbalanceParameters parameters, ref Dictionary<double, float> yValues, BarImbalance bar, ImbalanceCache cache)
    {
      if (graphics == null)
      {
        return;
      }

      if (bar == null || bar.Prices == null || bar.Levels == null || bar.Levels.Count < 1 || cache == null)
      {
        return;
      }

      int priceCount = bar.Prices.Count;

      if (priceCount < 1)
      {
        return;
      }

      // Infinite bounds mean no run is open; the first marked price replaces both.
      float zoneBottom = float.NegativeInfinity;

      float zoneTop = float.PositiveInfinity;

      //BID zones, upwards
      for (int i = 0; i < priceCount; i++)
      {
        double price = bar.Prices[i];

        ImbalanceLevel level;

        if (bar.Levels.TryGetValue(price, out level) == false || level == null)
        {
          continue;
        }

        if (level.Bid.IsMarked)
        {
          float priceY = GetY(price, ref yValues);

          zoneBottom = AreaDrawingModeExtensions.MaxValue(zoneBottom, priceY, 'ǘ', 386);

          zoneTop = CustomCursors.MinValue(zoneTop, priceY, 746, '˂');

          continue;
        }

        if (OnOrderPriceChangedEventArgs.IsInfinite(zoneBottom, 628, 600) == false && OnOrderPriceChangedEventArgs.IsInfinite(zoneTop, 964, 1000) == false)
        {
          DrawZone(graphics, xOffset, zoneTop, zoneBottom, record, barCount, parameters.ImbalanceColor, parameters, cache);
        }

        zoneBottom = float.NegativeInfinity;

        zoneTop = float.PositiveInfinity;
      }

      // Draws a run that is still open after the top price.
      if (OnOrderPriceChangedEventArgs.IsInfinite(zoneBottom, 327, 363) == false && OnOrderPriceChangedEventArgs.IsInfinite(zoneTop, 300, 256) == false)
      {
        DrawZone(graphics, xOffset, zoneTop, zoneBottom, record, barCount, parameters.ImbalanceColor, parameters, cache);
      }

      // Reset so the ask pass does not extend a bid run.
      zoneBottom = float.NegativeInfinity;

      zoneTop = float.PositiveInfinity;

      //ASK zones, downwards
      for (int i = priceCount - 1; i >= 0; i--)
      {
        double price = bar.Prices[i];

        ImbalanceLevel level;

        if (bar.Levels.TryGetValue(price, out level) == false || level == null)
        {
          continue;
        }

        if (level.Ask.IsMarked)
        {
          float priceY = GetY(price, ref yValues);

          zoneBottom = AreaDrawingModeExtensions.MaxValue(zoneBottom, priceY, 'ʾ', 740);

          zoneTop = CustomCursors.MinValue(zoneTop, priceY, 213, 'ý');

          continue;
        }

        if (OnOrderPriceChangedEventArgs.IsInfinite(zoneBottom, 78, 98) == false && OnOrderPriceChangedEventArgs.IsInfinite(zoneTop, 674, 654) == false)
        {
          DrawZone(graphics, xOffset, zoneTop, zoneBottom, record, barCount, parameters.ImbalanceColor, parameters, cache);
        }

        zoneBottom = float.NegativeInfinity;

        zoneTop = float.PositiveInfinity;
      }

      if (float.IsInfinity(zoneBottom) == false && float.IsInfinity(zoneTop) == false)
      {
        DrawZone(graphics, xOffset, zoneTop, zoneBottom, record, barCount, parameters.ImbalanceColor, parameters, cache);
      }
    }

    private void DrawZone(D2DGraphics graphics, float xOffset, float zoneTop, float zoneBottom, int record, int barCount, D2DColor zoneColor, CandlesImbalanceParameters parameters, ImbalanceCache cache)
    {
      // By default the zone reaches the plot width minus the Y scale, measured from xOffset, with
      // a fade length of 30 bars.
      float zoneWidth = Chart.ChartWidth - Chart.YScaleWidth;

      float fadeLength = 30f;

      if (parameters != null)
      {
        // ToNextSupportResistance: the zone stops at the first later cached record that has any
        // marked ask or bid level, its width measured from xOffset. If no such record is found,
        // the default width stays.
        if (parameters.SRZonesLength == SupportResistanceZonesLength.ToNextSupportResistance)
        {
          if (cache?.Cells != null && record < barCount - 1)
          {
            for (int next = record + 1; next < barCount; next++)
            {
              BarImbalance nextBar;

              if (cache.Cells.TryGetValue(next, out nextBar) == false)
              {
                nextBar = null;
              }

              if (nextBar == null)
              {
                continue;
              }

              if (nextBar.Levels.Any(item => item.Value.Ask.IsMarked || item.Value.Bid.IsMarked))
              {
                zoneWidth = (float)Chart.XPixelFromPeriod(next - Chart.FirstVisibleRecord + 1, true) - xOffset;

                break;
              }
            }
          }
        }
        else if (parameters.SRZonesLength == SupportResistanceZonesLength.FixedBars)
        {
          // FixedBars: the zone covers SRLengthBars records after this one, and the fade uses the
          // same count. A count of zero or less keeps the defaults.
          if (parameters.SRLengthBars > 0)
          {
            zoneWidth = (float)Chart.XPixelFromPeriod(record + parameters.SRLengthBars - Chart.FirstVisibleRecord + 1, true) - xOffset;

            fadeLength = parameters.SRLengthBars;
          }
        }
      }

      // A negative width, from an end point left of xOffset, draws nothing.
      if (zoneWidth < 0f)
      {
        return;
      }

      // Opacity falls with the bar's age. barsLeft counts the records after this one and is
      // bounded through MaxInt and SelectSmaller by 0 and the rounded fade length. With fadeLength
      // 30, the newest bar gets 0.66 and one with 10 records after it gets 0.66 - 10 / 30 * 0.5 ≈
      // 0.49.
      int barsLeft = barCount - record - 1;

      barsLeft = OnMouseMoveEventArgs.MaxInt(barsLeft, 0, 900, 970);

      barsLeft = VolumeProfileCalculator.SelectSmaller(barsLeft, (int)OnPaintEventArgs.RoundValue(fadeLength, 622, 583), '\u009C', 228);

      float progress = 0.66f - barsLeft / fadeLength * 0.5f;

      D2DColor col = new D2DColor(progress, zoneColor);

      graphics.FillRectangle(xOffset, zoneTop, zoneWidth, zoneBottom - zoneTop, col);
    }

    /// <summary>
    /// Returns null when the chart, its style parameters or the psCandleImbalance entry is missing,
    /// or when that entry is not CandlesImbalanceParameters. Every caller treats null as nothing to
    /// draw.
    /// </summary>
    private CandlesImbalanceParameters GetImbalanceParameters()
    {
      if (Chart == null)
      {
        return null;
      }

      if (Chart.StyleParameters == null)
      {
        return null;
      }

      PriceStyleParameters priceStyleParameters;

      if (Chart.StyleParameters.TryGetValue(PriceStyleEnum.psCandleImbalance, out priceStyleParameters) == false)
      {
        priceStyleParameters = null;
      }

      return (object)priceStyleParameters as CandlesImbalanceParameters;
    }

    /// <summary>
    /// Maps a ratio to an alpha between about 1/3 and 1, relative to the bar's strongest ratio on
    /// that side. Example: ratio 3 against a maximum of 6 gives 0.5 * 0.666666 + 0.333333 ≈ 0.67;
    /// the strongest cell gets about 1.
    /// </summary>
    private static float ComputeAlpha(double ratio, double maxRatio)
    {
      return (float)(ratio / maxRatio * 0.666666f + 0.333333f);
    }

    /// <summary>
    /// Stores price-to-pixel conversions for one frame. Keys are exact double prices, so prices
    /// produced by tick arithmetic hit the map only when they match exactly. With a null map every
    /// call scales directly.
    /// </summary>
    private float GetY(double price, ref Dictionary<double, float> yValues)
    {
      float value = float.NaN;

      if (yValues == null)
      {
        value = (float)Series.ScaleValue(price);

        return value;
      }

      if (yValues.TryGetValue(price, out value))
      {
        return value;
      }

      value = (float)Series.ScaleValue(price);

      yValues.Add(price, value);

      return value;
    }

    /// <summary>
    /// Drops null levels and levels whose bid and ask deltas add up to less than epsilon, such as a
    /// level with zero delta on both sides. Keys are collected first and removed after the scan, so
    /// the dictionary is not changed while it is being read.
    /// </summary>
    private static void RemoveEmptyLevels(ref ConcurrentDictionary<double, ImbalanceLevel> levels)
    {
      List<double> emptyPrices = new List<double>();

      foreach (KeyValuePair<double, ImbalanceLevel> item in levels)
      {
        if (item.Value == null)
        {
          emptyPrices.Add(item.Key);

          continue;
        }

        if (item.Value.Bid.Delta + item.Value.Ask.Delta < double.Epsilon)
        {
          emptyPrices.Add(item.Key);
        }
      }

      foreach (double price in emptyPrices)
      {
        ImbalanceLevel removed;

        levels.TryRemove(price, out removed);
      }
    }

    /// <summary>
    /// Compares diagonally: each price's ask cell takes the sell volume at that price as Delta and
    /// the buy volume one price below as Volume. The loop runs from the top price down to the
    /// second-lowest, so the lowest price never gets ask values, and pairs missing either footprint
    /// are skipped. Example: 300 sold over 100 bought gives ratio 3, which counts as an imbalance
    /// when ImbalanceRatio is 3, since the test is &gt;=.
    /// </summary>
    private static void BuildAskSide(CandlesImbalanceParameters parameters, ConcurrentDictionary<double, ChartDataLoader.LevelBucket> footprints, List<double> prices, ref ConcurrentDictionary<double, ImbalanceLevel> levels)
    {
      int count = prices != null ? prices.Count : 0;

      if (count < 1)
      {
        return;
      }

      for (int i = count - 1; i > 0; i--)
      {
        double price = prices[i];

        double lowerPrice = prices[i - 1];

        ChartDataLoader.LevelBucket bucket;

        ChartDataLoader.LevelBucket lowerBucket;

        if (footprints.TryGetValue(price, out bucket) == false)
        {
          continue;
        }

        if (footprints.TryGetValue(lowerPrice, out lowerBucket) == false)
        {
          continue;
        }

        // AddOrUpdate returns any level the other side already created, so the ask and bid sides
        // of one price share a single ImbalanceLevel.
        ImbalanceLevel level = levels.AddOrUpdate(price, new ImbalanceLevel(), (key, existing) => existing ?? new ImbalanceLevel());

        if (level == null)
        {
          continue;
        }

        level.Ask.Delta = bucket.SellVolume;

        level.Ask.Volume = lowerBucket.BuyVolume;

        // When the opposing volume fails the epsilon check, the ratio is set to 0 instead of
        // dividing.
        level.Ask.Ratio = ChartMath.AbsoluteOffset(level.Ask.Volume, 'ǀ', 511) > double.Epsilon ? ChartMath.AbsoluteOffset(level.Ask.Delta / level.Ask.Volume, 'Ā', 319) : 0d;

        level.Ask.IsImbalance = level.Ask.Ratio >= parameters.ImbalanceRatio;
      }
    }

    /// <summary>
    /// Mirror of BuildAskSide: the bid cell's Delta is the buy volume at this price and its Volume
    /// the sell volume one price above. The top price never gets bid values.
    /// </summary>
    private static void BuildBidSide(CandlesImbalanceParameters parameters, ConcurrentDictionary<double, ChartDataLoader.LevelBucket> footprints, List<double> prices, ref ConcurrentDictionary<double, ImbalanceLevel> levels)
    {
      int count = prices != null ? prices.Count : 0;

      if (count < 1)
      {
        return;
      }

      for (int i = 0; i < count - 1; i++)
      {
        double price = prices[i];

        double upperPrice = prices[i + 1];

        ChartDataLoader.LevelBucket bucket;

        ChartDataLoader.LevelBucket upperBucket;

        if (footprints.TryGetValue(price, out bucket) == false)
        {
          continue;
        }

        if (footprints.TryGetValue(upperPrice, out upperBucket) == false)
        {
          continue;
        }

        ImbalanceLevel level = levels.AddOrUpdate(price, new ImbalanceLevel(), (key, existing) => existing ?? new ImbalanceLevel());

        if (level == null)
        {
          continue;
        }

        level.Bid.Delta = bucket.BuyVolume;

        level.Bid.Volume = upperBucket.SellVolume;

        level.Bid.Ratio = ChartMath.AbsoluteOffset(level.Bid.Volume, 'o', 80) > double.Epsilon ? ChartMath.AbsoluteOffset(level.Bid.Delta / level.Bid.Volume, 'Ő', 367) : 0d;

        level.Bid.IsImbalance = level.Bid.Ratio >= parameters.ImbalanceRatio;
      }
    }

    /// <summary>
    /// Merges levels into groups of TickGrouping ticks, walking prices upward, summing deltas and
    /// volumes, and recomputing ratio and imbalance flag from the sums. A group is stored under the
    /// first price whose tick index, price divided by tick size through RoundValue, is a multiple
    /// of TickGrouping. Example: tick 0.25 and grouping 4 merge 100.25 to 101.00 under 101.00
    /// (index 404). Levels above the last boundary are dropped, and the ref dictionary is replaced
    /// by the grouped one.
    /// </summary>
    private static void GroupTicks(CandlesImbalanceParameters parameters, SymbolSelection symbolSelection, ref ConcurrentDictionary<double, ImbalanceLevel> levels)
    {
      if (PercentLineDrawing.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, 37, 'c'))
      {
        return;
      }

      if (parameters.TickGrouping <= 1)
      {
        return;
      }

      ImbalanceLevel merged = new ImbalanceLevel();

      ConcurrentDictionary<double, ImbalanceLevel> grouped = new ConcurrentDictionary<double, ImbalanceLevel>();

      foreach (KeyValuePair<double, ImbalanceLevel> item in levels.OrderBy(level => level.Key))
      {
        merged.Ask.Delta += item.Value.Ask.Delta;

        merged.Ask.Volume += item.Value.Ask.Volume;

        merged.Ask.Ratio = ChartMath.AbsoluteOffset(merged.Ask.Volume, 'Ʀ', 409) > double.Epsilon ? ChartMath.AbsoluteOffset(merged.Ask.Delta / merged.Ask.Volume, 'Α', 942) : 0d;

        merged.Ask.IsImbalance = merged.Ask.Ratio >= parameters.ImbalanceRatio;

        merged.Bid.Delta += item.Value.Bid.Delta;

        merged.Bid.Volume += item.Value.Bid.Volume;

        merged.Bid.Ratio = ChartMath.AbsoluteOffset(merged.Bid.Volume, 'l', 83) > double.Epsilon ? ChartMath.AbsoluteOffset(merged.Bid.Delta / merged.Bid.Volume, 'É', 246) : 0d;

        merged.Bid.IsImbalance = merged.Bid.Ratio >= parameters.ImbalanceRatio;

        double tickSize = OnHLineMovedEventArgs.GetTickSize<SymbolSelection>(symbolSelection, item.Key, 151, 180);

        // The boundary test comes after the sums, so the boundary price itself joins the group it
        // closes.
        if ((int)OnPaintEventArgs.RoundValue(item.Key / tickSize, 182, 159) % parameters.TickGrouping != 0)
        {
          continue;
        }

        grouped.AddOrUpdate(item.Key, merged, (key, existing) => merged);

        // A new object starts the next group, so stored groups are not changed again.
        merged = new ImbalanceLevel();
      }

      levels = grouped;
    }

    /// <summary>
    /// After SupportResistanteConsecutiveImbalance imbalance cells in a row, marks the current
    /// level and the count-1 levels before it in scan order; bid scans upward, ask downward. A
    /// missing or non-imbalance level resets the run. Example: count 3 and bid imbalances at
    /// indices 4 to 7: index 6 marks 4 to 6, then index 7 marks 7 and marks 5 and 6 again.
    /// </summary>
    private static void MarkStackedImbalances(CandlesImbalanceParameters parameters, List<double> prices, ref ConcurrentDictionary<double, ImbalanceLevel> levels)
    {
      int count = prices != null ? prices.Count : 0;

      if (count < 1)
      {
        return;
      }

      int consecutive = 0;

      //BID, upwards
      for (int i = 0; i < count; i++)
      {
        ImbalanceLevel level;

        if (levels.TryGetValue(prices[i], out level) == false || level == null)
        {
          consecutive = 0;

          continue;
        }

        if (level.Bid.IsImbalance == false)
        {
          consecutive = 0;

          continue;
        }

        consecutive++;

        if (consecutive < parameters.SupportResistanteConsecutiveImbalance)
        {
          continue;
        }

        level.Bid.IsMarked = true;

        // Looking back count-1 positions stays inside the list, because consecutive has already
        // reached the count.
        for (int offsetBefore = 1; offsetBefore < parameters.SupportResistanteConsecutiveImbalance; offsetBefore++)
        {
          ImbalanceLevel itemBefore;

          if (levels.TryGetValue(prices[i - offsetBefore], out itemBefore) && itemBefore != null)
          {
            itemBefore.Bid.IsMarked = true;
          }
        }
      }

      consecutive = 0;

      //ASK, downwards
      for (int i = count - 1; i >= 0; i--)
      {
        ImbalanceLevel level;

        if (levels.TryGetValue(prices[i], out level) == false || level == null)
        {
          consecutive = 0;

          continue;
        }

        if (level.Ask.IsImbalance == false)
        {
          consecutive = 0;

          continue;
        }

        consecutive++;

        if (consecutive < parameters.SupportResistanteConsecutiveImbalance)
        {
          continue;
        }

        level.Ask.IsMarked = true;

        for (int offsetBefore = 1; offsetBefore < parameters.SupportResistanteConsecutiveImbalance; offsetBefore++)
        {
          ImbalanceLevel itemBefore;

          if (levels.TryGetValue(prices[i + offsetBefore], out itemBefore) && itemBefore != null)
          {
            itemBefore.Ask.IsMarked = true;
          }
        }
      }
    }

    /// <summary>
    /// Builds imbalance data for the records from startRecord, or from FirstVisibleRecord when it
    /// is negative, through LastVisibleRecord. Records without footprints are left out. Returns
    /// null only when parameters are missing.
    /// </summary>
    private ImbalanceCache BuildCache(D2DGraphics graphics, ChartDataLoader loader, int startRecord = -1)
    {
      CandlesImbalanceParameters parameters = GetImbalanceParameters();

      if (parameters == null)
      {
        return null;
      }

      ImbalanceCache cache = new ImbalanceCache();

      int endRecord = Chart.LastVisibleRecord + 1;

      for (int record = startRecord >= 0 ? startRecord : Chart.FirstVisibleRecord; record < endRecord; record++)
      {
        ConcurrentDictionary<double, ChartDataLoader.LevelBucket> footprints;

        if (loader.FootprintsByPrice().TryGetValue(record, out footprints) == false)
        {
          footprints = null;
        }

        if (footprints == null)
        {
          continue;
        }

        ConcurrentDictionary<double, ImbalanceLevel> levels = new ConcurrentDictionary<double, ImbalanceLevel>();

        List<double> prices = footprints.Keys.ToList();

        prices.Sort();

        if (prices.Count < 1)
        {
          continue;
        }

        BuildAskSide(parameters, footprints, prices, ref levels);

        BuildBidSide(parameters, footprints, prices, ref levels);

        GroupTicks(parameters, loader?.GetTextColor()?.SymbolSelection, ref levels);

        /// <summary>
        /// Taken before RemoveEmptyLevels, so removed prices stay in the list and break a stacked
        /// run in MarkStackedImbalances.
        /// </summary>
        List<double> groupedPrices = levels.Keys.OrderBy(k => k).ToList();

        RemoveEmptyLevels(ref levels);

        if (parameters.ShowSupportResistanceZones)
        {
          // With grouping, levels are keyed by group prices, so the scan uses those; otherwise it
          // uses the raw sorted prices.
          MarkStackedImbalances(parameters, parameters.TickGrouping > 1 ? groupedPrices : prices, ref levels);
        }

        /// <summary>
        /// Prices keeps the raw sorted footprint prices even when levels are grouped. DrawZones
        /// looks each one up and skips those without a level.
        /// </summary>
        BarImbalance bar = new BarImbalance() { Index = record, Levels = levels, Prices = prices };

        if (bar.Levels.Count > 0)
        {
          // Weight and Scale hold the largest ask and bid ratios and feed ComputeAlpha; they stay
          // 1 when the bar has no levels.
          bar.Weight = bar.Levels.Select(item => item.Value.Ask.Ratio).Max();

          bar.Scale = bar.Levels.Select(item => item.Value.Bid.Ratio).Max();
        }

        System.Drawing.Font font = ((System.Windows.Forms.Control)Chart).Font;

        foreach (KeyValuePair<double, ImbalanceLevel> item in bar.Levels.OrderBy(level => level.Key))
        {
          if (item.Value == null)
          {
            continue;
          }

          // Labels, measured sizes and fills are prepared once per build, so drawing only reads
          // them. Imbalance fills use ImbalanceColor at ComputeAlpha's alpha; other cells use
          // lastColorBuy for asks and noColor.FillColor for bids. Outline is the text color
          // GetContrastColor derives from the fill.
          item.Value.Ask.Label = HeikinAshiParameters.FormatVolume(item.Value.Ask.Delta, 606, 590);

          item.Value.Ask.Size = Chart.MeasureText(graphics, item.Value.Ask.Label, font);

          item.Value.Ask.Fill = item.Value.Ask.IsImbalance ? new D2DColor(ComputeAlpha(item.Value.Ask.Ratio, bar.Weight), parameters.ImbalanceColor) : lastColorBuy;

          item.Value.Ask.Outline = HeikinAshiParameters.GetContrastColor(ref item.Value.Ask.Fill, 486, 437);

          item.Value.Bid.Label = HeikinAshiParameters.FormatVolume(item.Value.Bid.Delta, 864, 880);

          item.Value.Bid.Size = Chart.MeasureText(graphics, item.Value.Bid.Label, font);

          item.Value.Bid.Fill = item.Value.Bid.IsImbalance ? new D2DColor(ComputeAlpha(item.Value.Bid.Ratio, bar.Scale), parameters.ImbalanceColor) : noColor.FillColor;

          item.Value.Bid.Outline = HeikinAshiParameters.GetContrastColor(ref item.Value.Bid.Fill, 731, 648);
        }

        /// <summary>
        /// Replaces any earlier cell for this record.
        /// </summary>
        cache.Cells.AddOrUpdate(record, bar, (key, existing) => bar);
      }

      return cache;
    }

    /// <summary>
    /// One side of one price level. Delta is the volume on this side at this price, Volume the
    /// opposing volume at the neighbouring price, and Ratio their quotient. IsImbalance tells
    /// whether Ratio reached ImbalanceRatio, and IsMarked whether the cell belongs to a stacked
    /// run. Label, Size, Fill and Outline are the prepared drawing data.
    /// </summary>
    private sealed class ImbalanceCell
    {
      public D2DColor Fill;

      public double Volume;

      public D2DColor Outline;

      public bool IsImbalance;

      public bool IsMarked;

      public double Ratio;

      public string Label;

      public D2DSize Size;

      public double Delta;
    }

    private sealed class ImbalanceLevel
    {
      /// <summary>
      /// Readonly and initialized, so Ask and Bid are never null.
      /// </summary>
      public readonly ImbalanceCell Ask = new ImbalanceCell();

      public readonly ImbalanceCell Bid = new ImbalanceCell();
    }

    private sealed class BarImbalance
    {
      public int Index;

      public ConcurrentDictionary<double, ImbalanceLevel> Levels;

      /// <summary>
      /// Raw footprint prices in ascending order.
      /// </summary>
      public List<double> Prices;

      public double Weight = 1d;

      public double Scale = 1d;
    }

    private sealed class ImbalanceCache
    {
      /// <summary>
      /// PriceLevel holds the FirstVisibleRecord the cache was built for, and TickCount the
      /// exclusive end record. Draw compares both to decide on a rebuild.
      /// </summary>
      public int PriceLevel { get; set; }

      public int TickCount { get; set; }

      /// <summary>
      /// Keyed by record index.
      /// </summary>
      public readonly ConcurrentDictionary<int, BarImbalance> Cells = new ConcurrentDictionary<int, BarImbalance>();
    }
  }
  #endregion
}
