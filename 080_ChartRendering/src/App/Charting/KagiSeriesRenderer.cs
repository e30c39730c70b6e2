/*
 * Draws a Kagi-style line chart from each bar's Volume value, using the D2DGraphics wrapper. Draw
 * passes straight to FullRender, which gets the reversal threshold from CalcBoxSize and the style
 * settings from GetPSP. It then walks the bars twice: the first pass counts reversals in the
 * visible range to size each segment, and the second draws each finished segment through
 * DrawKagiBox. The second pass also records a centre X for each visible bar in the chart's
 * BoxCenterXs, and the still-open last segment is drawn after the loop. Both passes use the same
 * reversal rule, so the counted width matches the segments that are drawn.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using unvell.D2DLib;

#nullable enable
namespace App.Charting
{
  internal sealed partial class KagiSeriesRenderer : ChartLayer
  {
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Draw(D2DGraphics graph, bool hitTesting = false)
    {
      this.FullRender(graph);
    }

    private void FullRender(D2DGraphics graph)
    {
      try
      {
        // Each early return below leaves the panel without a Kagi drawing for this frame.
        if (this.Host == null || this.Host.GetPanel() == null)
          return;
        CandleCursorHandler? host = this.Host as CandleCursorHandler;
        BarSerie? barSerie = host?.Bars();
        if (barSerie == null)
          return;
        int count = barSerie.Bars.Count;
        if (count < 1)
          return;
        KagiParameters? psp = this.GetPSP();
        if (psp == null)
          return;
        int panelClientW = this.Chart.WidthWithoutAxis - this.Chart.LeftOffset - this.Chart.RightOffset;
        double xPos = 0.0;
        double boxSize = this.CalcBoxSize(host, psp);
        // A threshold above 100000 or below 1E-08 falls back to 1.0, so a zero, huge or NaN-free
        // degenerate size cannot stop reversals from happening or make every bar a reversal.
        if (boxSize > 100000.0 || boxSize < 1E-08)
          boxSize = 1.0;
        // These three chart collections are emptied on every render, even when a later check
        // returns before anything is drawn.
        this.Chart.BoxEndUpYs.Clear();
        this.Chart.BoxEndDownYs.Clear();
        this.Chart.BoxesScanTimes.Clear();
        double price = 0.0;
        double nextPrice = 0.0;
        SegmentState direction = SegmentState.Unknown;
        KagiLineType lineType = KagiLineType.None;
        int boxCount = 0;
        double high = 0.0;
        double low = 0.0;
        double prevHigh = 0.0;
        double prevLow = 0.0;
        // Three bars are the minimum, because each bar is compared with the one after it and the
        // last bar is left out of both loops.
        if (count < 3)
          return;
        if (this.Chart.FirstVisibleBarIndex < 0)
          this.Chart.FirstVisibleBarIndex = 0;
        this.Chart.BoxCenterXs.Clear();
        // lastIndex is one past the last visible bar, and both passes start from bar 0 so that the
        // direction and extremes are already built up when the visible range begins.
        int lastIndex = this.Chart.LastVisibleBarIndex + 1;
        int index;
        for (index = 0; index < lastIndex; ++index)
        {
          // The last bar is skipped because the start-up step reads index + 1.
          if (index >= count - 1)
            continue;
          price = barSerie.Bars[index]?.Volume ?? double.NaN;
          if (double.IsNaN(price))
            continue;
          // The starting direction comes from the first two usable bars: Up if the second is
          // higher, otherwise Down, so equal values start Down.
          if (direction == SegmentState.Unknown)
          {
            nextPrice = barSerie.Bars[index + 1]?.Volume ?? double.NaN;
            if (nextPrice > price)
            {
              direction = SegmentState.Up;
              high = price;
            }
            else
            {
              direction = SegmentState.Down;
              low = nextPrice;
            }
          }
          // A reversal needs a move of more than boxSize away from the running extreme, for
          // example high 100 and boxSize 5 turns Down only when price is below 95.
          if (direction == SegmentState.Up)
          {
            if (price > high)
            {
              high = price;
            }
            else if (price < high - boxSize)
            {
              direction = SegmentState.Down;
              low = price;
              // Only reversals at visible indices are counted, because only those produce a drawn
              // segment.
              if (index >= this.Chart.FirstVisibleBarIndex && index <= this.Chart.LastVisibleBarIndex)
                ++boxCount;
            }
          }
          else if (direction == SegmentState.Down)
          {
            if (price < low)
            {
              low = price;
            }
            else if (price > low + boxSize)
            {
              direction = SegmentState.Up;
              high = price;
              if (index >= this.Chart.FirstVisibleBarIndex && index <= this.Chart.LastVisibleBarIndex)
                ++boxCount;
            }
          }
        }
        // The reversal count is stored in the chart's BarWidth field.
        this.Chart.BarWidth = boxCount;
        if (boxCount == 0)
          return;
        // Each segment gets an equal share of the width, for example (800 - 20) / 10 = 78 pixels
        // when panelClientW is 800, RightOffset is 20 and boxCount is 10.
        float boxWidth = (float) (panelClientW - this.Chart.RightOffset) / (float) boxCount;
        direction = SegmentState.Unknown;
        KagiLineType prevLineType = KagiLineType.None;
        // The second pass repeats the first pass's rule and also tracks line type, where prevHigh
        // and prevLow hold the previous segment's extremes.
        for (index = 0; index < lastIndex; ++index)
        {
          if (index + 1 >= count)
            continue;
          price = barSerie.Bars[index]?.Volume ?? double.NaN;
          if (double.IsNaN(price))
            continue;
          if (direction == SegmentState.Unknown)
          {
            nextPrice = barSerie.Bars[index + 1]?.Volume ?? double.NaN;
            if (nextPrice > price)
            {
              direction = SegmentState.Up;
              lineType = KagiLineType.Yang;
              high = price;
              low = price;
              prevLow = nextPrice;
              prevHigh = price;
              prevLineType = KagiLineType.Yang;
            }
            else
            {
              direction = SegmentState.Down;
              lineType = KagiLineType.Yin;
              low = nextPrice;
              high = nextPrice;
              prevLow = price;
              prevHigh = nextPrice;
              prevLineType = KagiLineType.Yin;
            }
          }
          // In an Up segment the line becomes Yang once the high passes the previous high.
          if (direction == SegmentState.Up)
          {
            if (price > high)
            {
              high = price;
              if (high > prevHigh)
                lineType = KagiLineType.Yang;
            }
            else if (price < high - boxSize)
            {
              // When the line type has not changed during the segment, the previous level is
              // cleared to 0 so that DrawKagiBox draws it with a single pen width and no split.
              if (lineType == prevLineType)
                prevHigh = 0.0;
              if (index >= this.Chart.FirstVisibleBarIndex && index <= this.Chart.LastVisibleBarIndex)
              {
                // The finished segment runs between high and low at the current xPos, and xPos
                // moves on by one box only for visible segments.
                this.DrawKagiBox(graph, psp, (int) Math.Round(xPos), boxWidth, high, low, SegmentState.Up, index, lineType, prevHigh);
                xPos += boxWidth;
              }
              prevLineType = lineType;
              direction = SegmentState.Down;
              // The current low becomes the level that the next Down segment must break through to
              // turn Yin.
              prevLow = low;
              low = price;
            }
          }
          else if (direction == SegmentState.Down)
          {
            if (price < low)
            {
              low = price;
              if (low < prevLow)
                lineType = KagiLineType.Yin;
            }
            else if (price > low + boxSize)
            {
              // This mirrors the Up case: an unchanged line type clears prevLow so the segment is
              // drawn without a split.
              if (lineType == prevLineType)
                prevLow = 0.0;
              if (index >= this.Chart.FirstVisibleBarIndex && index <= this.Chart.LastVisibleBarIndex)
              {
                this.DrawKagiBox(graph, psp, (int) Math.Round(xPos), boxWidth, high, low, SegmentState.Down, index, lineType, prevLow);
                xPos += boxWidth;
              }
              prevLineType = lineType;
              direction = SegmentState.Up;
              prevHigh = high;
              high = price;
            }
          }
          // Each visible bar maps to the centre of the segment that is open when it is processed;
          // a bar index keeps its first value.
          if (index >= this.Chart.FirstVisibleBarIndex && index <= this.Chart.LastVisibleBarIndex && !this.Chart.BoxCenterXs.ContainsKey(index))
            this.Chart.BoxCenterXs.Add(index, xPos + boxWidth * 0.5);
        }
        // When the view reaches the last bar, which the loops skip, its value extends the open
        // segment; otherwise price stays at the last value processed.
        if (lastIndex >= count)
        {
          double lastPrice = barSerie.Bars[count - 1]?.Volume ?? double.NaN;
          if (!double.IsNaN(lastPrice))
            price = lastPrice;
        }
        // This applies the same extreme and line-type update to the open segment, though here a
        // tie with prevHigh or with low also counts.
        if (direction == SegmentState.Up)
        {
          if (price > high)
          {
            high = price;
            if (high >= prevHigh)
              lineType = KagiLineType.Yang;
          }
          if (lineType == prevLineType)
            prevHigh = 0.0;
        }
        else if (direction == SegmentState.Down)
        {
          if (price <= low)
          {
            low = price;
            if (low < prevLow)
              lineType = KagiLineType.Yin;
          }
          if (lineType == prevLineType)
            prevLow = 0.0;
        }
        // The open segment is drawn with zero width, so only its vertical stroke appears, at the
        // xPos after the last finished segment.
        if (direction == SegmentState.Down)
          this.DrawKagiBox(graph, psp, (int) Math.Round(xPos), 0.0, high, low, SegmentState.Down, index, lineType, prevLow);
        else
          this.DrawKagiBox(graph, psp, (int) Math.Round(xPos), 0.0, high, low, SegmentState.Up, index, lineType, prevHigh);
        if (!psp.DrawLastPriceLine)
          return;
        // This line spans WidthWithoutAxis - LeftOffset, which is wider than the segment area
        // because RightOffset is not subtracted.
        float lastPriceY = (float) this.Host.ToPanelCoordinate(ValueRange.GetSeriesLastPrice(barSerie, '\u01DB', 478));
        panelClientW = this.Chart.WidthWithoutAxis - this.Chart.LeftOffset;
        graph.DrawLine(0.0f, lastPriceY, (float) panelClientW, lastPriceY, psp.LastPriceLineColor, psp.LastPriceLineWidth, psp.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
      }
      catch (Exception ex)
      {
        // Any exception during rendering is logged and not rethrown, so the rest of the frame can
        // still be drawn.
        this.Chart?.LogException(ex);
      }
    }

    /// <summary>
    /// xCandle is the left pixel X, firstY and secondY are the segment's two values, and _preClose
    /// is the previous extreme, where 0 or less means no thickness change.
    /// </summary>
    private void DrawKagiBox(D2DGraphics g, KagiParameters parameters, int xCandle, double barWidth, double firstY, double secondY, SegmentState state, int i, KagiLineType lineType, double _preClose)
    {
      if (g == null)
        return;
      if (parameters == null)
      {
        return;
      }
      D2DColor upBarColor = parameters.UpColor;
      D2DColor downBarColor = parameters.DownColor;
      firstY = this.Host.ToPanelCoordinate(firstY);
      secondY = this.Host.ToPanelCoordinate(secondY);
      // After the swap firstY holds the smaller panel coordinate, so the Up horizontal sits at
      // firstY and the Down horizontal at secondY.
      if (firstY > secondY)
      {
        double swap = firstY;
        firstY = secondY;
        secondY = swap;
      }
      // Only positive values are converted, and a converted value at or below zero also takes the
      // unsplit path.
      if (_preClose > 0.0)
        _preClose = this.Host.ToPanelCoordinate(_preClose);
      if (state == SegmentState.Up)
      {
        // With a level set, the vertical is thick (3) from firstY to the level and thin (1) from
        // there to secondY, showing where the line type changed.
        if (_preClose > 0.0)
        {
          g.DrawLine(xCandle, (float) firstY, xCandle, (float) _preClose, upBarColor, 3.0f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
          g.DrawLine(xCandle, (float) _preClose, xCandle, (float) secondY, upBarColor, 1.0f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
          g.DrawLine(xCandle, (float) firstY, (float) (xCandle + barWidth), (float) firstY, upBarColor, 1.0f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
          return;
        }
        // Without a split, Yin uses a 1-pixel pen and any other type uses 3 for both strokes.
        float penWidth = lineType == KagiLineType.Yin ? 1.0f : 3.0f;
        g.DrawLine(xCandle, (float) firstY, xCandle, (float) secondY, upBarColor, penWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        g.DrawLine(xCandle, (float) firstY, (float) (xCandle + barWidth), (float) firstY, upBarColor, penWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
      }
      else
      {
        // The Down split uses the same thick and thin order as the Up case, but the horizontal is
        // drawn at secondY.
        if (_preClose > 0.0)
        {
          g.DrawLine(xCandle, (float) firstY, xCandle, (float) _preClose, downBarColor, 3.0f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
          g.DrawLine(xCandle, (float) _preClose, xCandle, (float) secondY, downBarColor, 1.0f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
          g.DrawLine(xCandle, (float) secondY, (float) (xCandle + barWidth), (float) secondY, downBarColor, 1.0f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
          return;
        }
        float penWidth = lineType == KagiLineType.Yin ? 1.0f : 3.0f;
        g.DrawLine(xCandle, (float) firstY, xCandle, (float) secondY, downBarColor, penWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        g.DrawLine(xCandle, (float) secondY, (float) (xCandle + barWidth), (float) secondY, downBarColor, penWidth, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
      }
    }

    /// <summary>
    /// CalcBoxSize returns the price move a reversal must exceed, or 1.0 when the chart, bars or
    /// parameters are missing or the series is empty.
    /// </summary>
    private double CalcBoxSize(CandleCursorHandler? host, KagiParameters parameters)
    {
      if (this.Chart == null)
        return 1.0;
      BarSerie? bSerie = host?.Bars();
      if (bSerie == null)
        return 1.0;
      if (parameters == null)
        return 1.0;
      if (bSerie.Bars.Count < 1)
        return 1.0;
      DateTime d;
      double p1;
      double p2;
      double p3;
      double p4;
      double num;
      switch (parameters.SizeMode)
      {
        case KagiParameters.BoxSizeMode.Points:
          return parameters.PointsBoxSize;
        case KagiParameters.BoxSizeMode.Percent:
          // Percent mode scales the series' last price, for example 250 * 2 * 0.01 = 5.
          return ValueRange.GetSeriesLastPrice(bSerie, '\u03C1', 964) * parameters.PercentBoxSize * 0.01;
        case KagiParameters.BoxSizeMode.ATR:
          // host is not null here, because bSerie was read through it.
          return host!.ComputeAverageTrueRange(parameters.ATRPeriods);
        default:
          if (parameters.PriceSource == KagiParameters.PriceSourceType.Close)
            return ValueRange.GetSeriesLastPrice(bSerie, '\u03C1', 964) * parameters.PercentBoxSize * 0.01;
          // For sources other than Close, the four price values from GetOHLC are averaged, for
          // example 10, 12, 9 and 11 give 10.5, which is 0.21 at 2 percent.
          bSerie.GetOHLC(out d, out p1, out p2, out p3, out p4, out num);
          return (p1 + p2 + p3 + p4) * 0.25 * parameters.PercentBoxSize * 0.01;
      }
    }

    private KagiParameters? GetPSP()
    {
      if (this.Chart == null)
        return null;
      PriceStyleParameters? priceStyleParameters = null;
      Dictionary<PriceStyleEnum, PriceStyleParameters> priceStyle = this.Chart.PriceStyle;
      // The result is null when no Kagi entry exists or when the stored entry is not a
      // KagiParameters.
      return priceStyle.TryGetValue(PriceStyleEnum.psKagi, out priceStyleParameters) ? priceStyleParameters as KagiParameters : null;
    }
  }
}
