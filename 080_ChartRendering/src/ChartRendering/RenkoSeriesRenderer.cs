/*
 * Draws a Renko chart for the panel's primary bar series and records where each bar falls on the x
 * axis. DrawRenko walks the closes from bar 0 to the last visible bar and builds a list of
 * fixed-height bricks, using the box size that GetBoxSize derives from the cached Renko
 * parameters. It then gives every brick an equal-width slot and draws it with DrawRenkoBox. Along
 * the way it fills Chart.LevelMatrix with a bar-to-x-center map and sets Chart.VisibleBarCount. It
 * can finish with an optional horizontal last-price line.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
namespace ChartRendering
{
  sealed partial class RenkoSeriesRenderer : ChartElement
  {
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override void Draw(D2DGraphics gr, bool preview = false)
    {
      DrawRenko(gr);
    }
    /// <summary>
    /// Returns quietly when the owner, its context, the panel, the primary series, any bars or the
    /// Renko parameters are missing, and passes any exception to Chart.OnException instead of
    /// rethrowing it.
    /// </summary>
    void DrawRenko(D2DGraphics gr)
    {
      try
      {
        if (Owner == null)
          return;
        if (Owner.GetContext() == null)
          return;
        ChartPanelRenderer panel = Owner as ChartPanelRenderer;
        if (panel == null)
          return;
        BarSerie series = panel.PrimarySeries();
        if (series == null)
          return;
        int num = LineSegment.GetBarCount(series, 'Ŷ', 'ĥ');
        if (num < 1)
          return;
        RenkoParameters renkoParameters = GetRenkoParams();
        if (renkoParameters == null)
          return;
        // The horizontal room for bricks excludes the price axis and the right margin.
        double t = Chart.ChartWidth - Chart.PriceAxisWidth - Chart.RightMargin;
        double boxSize = GetBoxSize(panel, renkoParameters);
        // Box sizes outside (double.Epsilon, 10000] fall back to 1.0, so a zero, negative or huge
        // size never yields zero-height or empty output. NaN is replaced as well.
        if (double.IsNaN(boxSize) || boxSize > 10000.0 || boxSize < double.Epsilon)
          boxSize = 1.0;
        double price = 0.0;
        double high = 0.0;
        double low = 0.0;
        BrickDirection direction = BrickDirection.None;
        int visibleBricks = 0;
        // A negative first visible bar is clamped on the Chart itself, so later readers see the
        // clamped value too.
        if (Chart.FirstVisibleBarNumber < 0)
          Chart.FirstVisibleBarNumber = 0;
        // These per-draw collections are cleared on every pass; only LevelMatrix is refilled
        // below.
        Chart.LevelMatrix.Clear();
        Chart.XPts.Clear();
        Chart.YPts.Clear();
        Chart.BarWidths.Clear();
        // Bars past the last visible one are never read, so the brick state does not depend on
        // them.
        int barLimit = Chart.LastVisibleBarNumber + 1;
        List<RenkoBrick> bricks = new List<RenkoBrick>();
        int barNumber = 0;
        while (barNumber < barLimit)
        {
          // The lookahead to barNumber + 1 is only read while it stays inside the
          // series.
          if (barNumber < num)
          {
            BarInterface item = GetBarItem(series, barNumber, 820, 783);
            double close = item == null ? double.NaN : AreaSeriesIdentifier.GetClose(item, 510, 417);
            // A close that IsZero accepts as zero leaves price, direction and range as they were,
            // so such bars add no brick.
            if (!DateConversionExtensions.IsZero(close))
            {
              price = close;
              // The first non-zero close sets up the starting range, and the next close picks its
              // direction.
              if (direction == BrickDirection.None)
              {
                BarInterface next = barNumber + 1 < num ? GetBarItem(series, barNumber + 1, 453, 510) : null;
                double nextClose = next == null ? double.NaN : AreaSeriesIdentifier.GetClose(next, 169, 246);
                if (nextClose > price)
                {
                  // Snaps the close to a whole multiple of boxSize, so the starting range is one
                  // box above the snapped price.
                  price = (int)MathHelpers.Round(price / boxSize, 425, 491) * boxSize;
                  direction = BrickDirection.Up;
                  high = price + boxSize;
                  low = price;
                }
                else
                {
                  // The Down branch also runs when the next close is NaN or equal, and it snaps
                  // and bounds the range on this close.
                  price = (int)MathHelpers.Round(price / boxSize, 2, 64) * boxSize;
                  direction = BrickDirection.Down;
                  high = price;
                  low = price - boxSize;
                }
                // The starting range counts toward visibleBricks, but no entry is added to bricks
                // for it.
                if (barNumber >= Chart.FirstVisibleBarNumber && barNumber <= Chart.LastVisibleBarNumber)
                  visibleBricks = 1;
              }
              // A brick forms only when the close moves more than one full box past the current
              // range, and each bar adds at most one brick. For example, with low 100, high 105
              // and box 5, a close below 95 gives a down brick 95 to 100, and a close above 110
              // gives an up brick 105 to 110.
              if (price < low - boxSize)
              {
                direction = BrickDirection.Down;
                high = low;
                low = high - boxSize;
                if (barNumber >= Chart.FirstVisibleBarNumber && barNumber <= Chart.LastVisibleBarNumber)
                {
                  bricks.Add(new RenkoBrick() { Low = low, High = high, Direction = direction, Index = barNumber });
                  visibleBricks++;
                }
              }
              else if (price > high + boxSize)
              {
                direction = BrickDirection.Up;
                low = high;
                high = low + boxSize;
                if (barNumber >= Chart.FirstVisibleBarNumber && barNumber <= Chart.LastVisibleBarNumber)
                {
                  bricks.Add(new RenkoBrick() { Low = low, High = high, Direction = direction, Index = barNumber });
                  visibleBricks++;
                }
              }
            }
          }
          barNumber++;
        }
        // The count of bricks stands in for the visible bar count, and other code can read it from
        // Chart.
        Chart.VisibleBarCount = visibleBricks;
        if (visibleBricks == 0)
          return;
        // The width is split into visibleBricks + 1 slots; with t = 900 and 8 bricks the slot is
        // about 100 pixels after RenderSurface.FloorValue.
        int brickWidth = (int)RenderSurface.FloorValue(t / (visibleBricks + 1), 715, 'ʬ');
        int x = 0;
        int barIndex = 0;
        int lastIndex = -1;
        foreach (RenkoBrick brick in bricks)
        {
          DrawRenkoBox(gr, renkoParameters, x, brickWidth, brick.High, brick.Low, brick.Direction, brick.Index);
          if (brick.Index >= Chart.FirstVisibleBarNumber && brick.Index <= Chart.LastVisibleBarNumber)
          {
            double center = x + brickWidth * 0.5;
            // Every bar index up to and including the bar that formed this brick maps to the
            // brick's center, unless an earlier brick already claimed it. Bars 0 to 7 then all
            // point at the first brick formed on bar 7.
            while (barIndex <= brick.Index)
            {
              if (!Chart.LevelMatrix.ContainsKey(barIndex))
                Chart.LevelMatrix.Add(barIndex, center);
              barIndex++;
            }
            lastIndex = brick.Index;
          }
          x += brickWidth;
        }
        double lastCenter;
        // Bars after the last brick, up to the last visible bar, reuse the center of the last
        // mapped bar. Without an earlier mapping they stay out of LevelMatrix.
        if (lastIndex < barLimit - 1 && Chart.LevelMatrix.TryGetValue(barIndex - 1, out lastCenter))
        {
          while (barIndex < barLimit)
          {
            if (!Chart.LevelMatrix.ContainsKey(barIndex))
              Chart.LevelMatrix.Add(barIndex, lastCenter);
            barIndex++;
          }
        }
        if (renkoParameters.DrawLastPriceLine)
        {
          float val = (float)Owner.ConvertCoordinate(ITextEditorForm.GetLastClose(series, 601, 628));
          // The last-price line spans the right margin as well, stopping only at the price axis.
          t = Chart.ChartWidth - Chart.PriceAxisWidth;
          gr.DrawLine(0.0f, val, (float)t, val, renkoParameters.LastPriceLineColor, renkoParameters.LastPriceLineWidth, renkoParameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }
      }
      catch (Exception ex)
      {
        Chart?.OnException(ex);
      }
    }
    /// <summary>
    /// Skips bricks before the first visible bar or with no direction. y1 is the brick's high and
    /// sets the top; y2 is its low and sets the bottom.
    /// </summary>
    void DrawRenkoBox(D2DGraphics gr, RenkoParameters _params, int x, double width, double y1, double y2, BrickDirection mode, int barNumber)
    {
      if (barNumber < Chart.FirstVisibleBarNumber)
        return;
      if (mode == BrickDirection.None)
        return;
      if (gr == null || Owner == null || _params == null)
        return;
      D2DColor upColor = _params.UpColor;
      D2DColor downColor = _params.DownColor;
      D2DRect rect = new D2DRect((float)x, (float)Owner.ConvertCoordinate(y1), (float)width, 0.0f);
      // The rectangle's height comes from overriding bottom with the converted low.
      rect.bottom = (float)Owner.ConvertCoordinate(y2);
      // In 3D style the brick fades from its direction color at the top to transparent at the
      // bottom. The brush is disposed even if filling throws, and the method returns before any
      // per-bar paint override is applied.
      if (Chart.ThreeDStyle)
      {
        D2DGradientStop[] gradientStopArray = new D2DGradientStop[2]
        {
          new D2DGradientStop(0.0f, mode == BrickDirection.Up ? upColor : downColor),
          new D2DGradientStop(1f, D2DColor.Transparent)
        };
        D2DLinearGradientBrush gradientBrush = Chart.Device.CreateLinearGradientBrush(new D2DPoint(0f, rect.top), new D2DPoint(0f, rect.bottom), gradientStopArray, default(D2DGradientExtendMode), default(D2DGradientGamma));
        try
        {
          gr.FillRectangle(rect, gradientBrush);
        }
        finally
        {
          if (gradientBrush != null)
            gradientBrush.Dispose();
        }
        SpeedLinesOverlay.DrawRectangleWithStyle(gr, rect, _params.BorderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 456, 481);
        return;
      }
      // Per-bar paint colors apply only when the chart's PaintBarName differs from the decoded
      // name.
      bool flag = !string.Equals(Chart.PaintBarName, OnItemMouseEventArgs.DecodeString(3, 12, 174896960));
      D2DColor d2DColor;
      // NewPaintEachBar is indexed by bar number; bars beyond its length count as transparent,
      // which means no override.
      if (Chart.NewPaintEachBar.Count > barNumber)
      {
        d2DColor = Chart.NewPaintEachBar[barNumber];
      }
      else
      {
        d2DColor = D2DColor.Transparent;
      }
      if (PointAndFigureRenderer.IsColorDifferent(d2DColor, D2DColor.Transparent, 315, 354) & flag)
      {
        // An override color with near-zero alpha is made fully opaque, so it never renders
        // invisibly.
        if (d2DColor.a < float.Epsilon)
          d2DColor.a = 1f;
        gr.FillRectangle(rect, d2DColor);
      }
      else if (mode == BrickDirection.Up)
      {
        gr.FillRectangle(rect, upColor);
      }
      else
      {
        gr.FillRectangle(rect, downColor);
      }
      gr.DrawRectangle(rect, _params.BorderColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
    }
    /// <summary>
    /// Falls back to 1.0 when the chart, panel, series or parameters are missing, when the series
    /// is empty, or for an unknown mode. In Percent mode, a last close of 250 and a percent of 2
    /// give 250 × 2 × 0.01 = 5. With another price source the mean of the last bar's open, high,
    /// low and close is used: 10, 12, 8 and 10 at 5 percent give 10 × 0.05 = 0.5.
    /// </summary>
    double GetBoxSize(ChartPanelRenderer p, RenkoParameters _params)
    {
      if (Chart == null)
        return 1.0;
      if (p == null)
        return 1.0;
      BarSerie barSerie = p.PrimarySeries();
      if (barSerie == null)
        return 1.0;
      if (LineSegment.GetBarCount(barSerie, 'H', '\u001B') < 1)
        return 1.0;
      if (_params == null)
        return 1.0;
      switch (_params.SizeMode)
      {
        case RenkoParameters.BoxSizeMode.Points:
          return _params.PointsBoxSize;
        case RenkoParameters.BoxSizeMode.Percent:
          if (_params.PriceSource == 0)
            return ITextEditorForm.GetLastClose(barSerie, 413, 432) * _params.PercentBoxSize * 0.01;
          DateTime date = default(DateTime);
          double open = 0.0;
          double high = 0.0;
          double low = 0.0;
          double close = 0.0;
          double volume = 0.0;
          ChartRenderHelper.ReadLastBar(barSerie, ref date, ref open, ref high, ref low, ref close, ref volume, '͈', 858);
          return (open + high + low + close) * 0.25 * _params.PercentBoxSize * 0.01;
        case RenkoParameters.BoxSizeMode.ATR:
          // ATR mode takes the panel's SumBarValues over ATRPeriods bars directly as the box size.
          return p.SumBarValues(_params.ATRPeriods);
        default:
          return 1.0;
      }
    }
    /// <summary>
    /// Returns null when Chart is null, when no psRenko entry is cached, or when the entry is not a
    /// RenkoParameters.
    /// </summary>
    RenkoParameters GetRenkoParams()
    {
      PriceStyleParameters parameters = null;
      return Chart?.CachedPriceStyleParameters.TryGetValue(PriceStyleEnum.psRenko, out parameters) == true ? parameters as RenkoParameters : null;
    }
    /// <summary>
    /// Control.Refresh invalidates the control and repaints it at once, before returning.
    /// </summary>
    internal static void RefreshControl<T0>(T0 control, short seed, int key) where T0 : Control
    {
      control.Refresh();
    }
    /// <summary>
    /// Returns null when the item at index is not a BarInterface.
    /// </summary>
    internal static BarInterface GetBarItem<T0>(T0 series, int index, short seed, int key) where T0 : BarSerieInterface
    {
      return series.GetItem(index) as BarInterface;
    }
    /// <summary>
    /// Holds one brick's price bounds, its direction and the bar number on which it formed; that
    /// bar number drives visibility checks and the LevelMatrix mapping.
    /// </summary>
    sealed class RenkoBrick
    {
      public double Low;
      public BrickDirection Direction;
      public int Index;
      public double High;
    }
  }
}
