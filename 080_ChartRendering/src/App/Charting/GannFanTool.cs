/*
 * Draws a fan of straight lines from the start handle out to the x value ChartRight - ChartLeft,
 * with each line's slope taken from a fixed ratio table, and lets the user drag the whole fan or
 * its end handle. The mouse handlers share dragState: Width and Height hold the last mouse pixel,
 * Layout records whether a press is active, and Style records which handle was grabbed.
 * OnMouseMove must register a press on a hit before OnMouseDrag does anything, and OnMouseUp
 * releases it and squares the end handle against the origin. OnPaint stores each drawn line in the
 * lines list, and HitTest reads that list, so hit results follow the last paint.
 */
using System.Collections.Generic;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;


namespace App.Charting
{
  internal sealed class GannFanTool : ChartObjectBase
  {
    /// <summary>
    /// Each ratio multiplies the horizontal run from the fan origin to give that line's vertical
    /// rise in pixels, so 1d gives a rise equal to the run.
    /// </summary>
    private static readonly double[] levels = new double[] { 7.595754112, 3.732050808, 2.945905005, 2.027799402, 1d, 0.493145426, 0.339454258, 0.267949192, 0.131652497 };    // Gann's magic numbers!

    /// <summary>
    /// Ten segments are preallocated, and DrawLine overwrites the entries whose index matches a
    /// position in levels.
    /// </summary>
    private readonly List<LineSegment> lines = new List<LineSegment>();
    private bool visible;
    /// <summary>
    /// Width and Height hold a mouse x and y in pixels, not a size.
    /// </summary>
    private SeriesStatistics.PanelLayout dragState = new SeriesStatistics.PanelLayout();

    public GannFanTool(D2DColor color, string id, ChartCache cache) : base(color, cache)
    {
      dragState.Layout = ChannelState.Released;

      InitFont();

      objectType = ObjectType.otGannFan;
      for (int i = 0; i != 10; ++i)
        lines.Add(new LineSegment(0d, 0d, 0d, 0d));

      visible = true;  //by default the object is visible

      chartCache = cache;
      // A null cache leaves stockChart null, which is why most handlers below return early on
      // null.
      stockChart = cache != null ? cache.Chart : null;
      lineColor = color;
      isHidden = false;
      dragState.Style = ToolState.None;
      dragState.Layout = ChannelState.Released;
      dragState.Width = 0f;
      dragState.Height = 0f;
      uniqueId = id;
    }

    protected override void SetActive(bool active)
    {
      base.SetActive(active);
    }

    /// <summary>
    /// RecalculatePoints dereferences stockChart and chartCache without checks, so this method
    /// needs both to be non-null even though the block above is guarded.
    /// </summary>
    public override void ResetState()
    {
      dragState.Width = 0f;
      dragState.Height = 0f;

      if (stockChart != null)
      {
        stockChart.IsObjectDragging = false;
        stockChart.RefreshObjects();
        stockChart.NeedsRedraw = true;
      }

      isSelected = false;
      RecalculatePoints();
      isHidden = false;
    }

    public override void OnMouseDown(D2DPoint p)
    {
      // A click is reported to the chart only for a fan that is already selected.
      if (!isSelected)
        return;

      StockChartControl chart = stockChart;
      if (chart == null)
        return;
      chart.OnDrawingObjectClicked(objectType, uniqueId);
    }

    public override void OnMouseMove(D2DPoint p)
    {
      if (stockChart == null)
        return;
      if (chartCache == null)
        return;
      if (isHidden)
        return;

      if (HitTest(p) && isSelectable)
      {
        stockChart.ClearHighlight();

        // The fan takes the selection only when nothing else is selected or it already holds the
        // selection, so two objects are never grabbed together.
        if (stockChart.SelectedObjectsCount() == 0 || isSelected)
        {
          stockChart.IsObjectDragging = true;
          stockChart.RefreshObjects();

          // The drag anchor is recorded only on the first hit of a press, so repeated moves while
          // pressed do not reset the drag origin.
          if (dragState.Layout != ChannelState.Pressed)
          {
            dragState.Width = p.x;
            dragState.Height = p.y;
          }

          // When the pointer is near neither handle, Style keeps its previous value, which is None
          // after a mouse up, and OnMouseDrag treats any style except MoveEnd as moving the whole
          // fan.
          if (OnHLineDeletedEventArgs.IsNear(ref startPoint, p, 8, 'ƨ', 430))
            dragState.Style = ToolState.MoveOrigin;
          else if (OnHLineDeletedEventArgs.IsNear(ref endPoint, p, 8, '\u0005', 3))
            dragState.Style = ToolState.MoveEnd;

          stockChart.ClearHighlight();
          isSelected = true;
          dragState.Layout = ChannelState.Pressed;

          stockChart.RaiseChartEvent(ChartEvent.ObjectEditing, true);
          return;
        }
      }

      // On a miss the fan is deselected, and the chart's object list is refreshed only when the
      // selection actually changed.
      bool wasSelected = isSelected;
      isSelected = false;
      chartCache.InvalidateRender();

      if (wasSelected)
        stockChart.RefreshObjects();

      // A miss leaves the state released, so no press is recorded.
      dragState.Layout = ChannelState.Released;
      stockChart.RaiseChartEvent(ChartEvent.ObjectEditing, false);
    }

    public override void OnMouseDrag(D2DPoint p)
    {
      float dx;
      float dy;

      if (stockChart == null)
        return;
      if (chartCache == null)
        return;
      if (!isSelected)
        return;
      if (dragState.Layout != ChannelState.Pressed)
        return;

      // Deltas are taken from the last recorded pixel; for example, an anchor of (100,50) and a
      // pointer at (104,47) give dx 4 and dy -3.
      dx = p.x - dragState.Width;
      dy = p.y - dragState.Height;

      // Moves where neither delta exceeds float.Epsilon are dropped, so no update or redraw
      // happens for a zero move.
      if (!(CandlesFootprintImbalanceAborptionParameters.Abs(dx, 'Ɣ', 'Ɠ') > float.Epsilon) &&
          !(CandlesFootprintImbalanceAborptionParameters.Abs(dy, '\u008E', '\u0089') > float.Epsilon))
        return;

      ToolState style = dragState.Style;

      if (style == ToolState.MoveEnd)
      {
        endPoint = p;
        endValue.X = stockChart.PeriodFromPixel(endPoint.x);
        endValue.Y = chartCache.PixelToValue(endPoint.y);
      }
      else
      {
        // Both handles shift by the same delta, which keeps the fan's shape while moving it.
        DrawingObjectSerializationSupport.Offset(ref startPoint, dx, dy, 'ɡ', 'ɚ');
        DrawingObjectSerializationSupport.Offset(ref endPoint, dx, dy, 'ɡ', 'ɚ');

        startValue.X = stockChart.PeriodFromPixel(startPoint.x);
        endValue.X = stockChart.PeriodFromPixel(endPoint.x);

        if (NumberChecks.IsNaN(startValue.Y))
        {
          startValue.Y = chartCache.PixelToValue(startPoint.y);
          endValue.Y = chartCache.PixelToValue(endPoint.y);
          ApplyMagnet(ref startValue);
        }
        else
        {
          // The end price moves by however far the start price moved after the magnet snap; for
          // example, an old start of 100 snapped to 102 adds 2 to the end price.
          double oldY = startValue.Y;
          startValue.Y = chartCache.PixelToValue(startPoint.y);
          ApplyMagnet(ref startValue);
          double shift = startValue.Y - oldY;
          endValue.Y = endValue.Y + shift;
        }
      }

      // The anchor is advanced each step, so the next drag delta is incremental.
      dragState.Width = p.x;
      dragState.Height = p.y;

      stockChart.Update();
    }

    public override void OnMouseUp(D2DPoint p)
    {
      if (stockChart == null)
        return;
      if (chartCache == null)
        return;
      if (isHidden)
        return;

      ToolState lastStyle = dragState.Style;
      dragState.Style = ToolState.None;

      // The fan stays selected if the release is over it or if the chart still flags an object
      // drag.
      bool keepSelected = HitTest(p) ? true : stockChart.IsObjectDragging;

      if (isSelected)
      {
        // A modification is reported only when a handle style was set during this press.
        if (lastStyle != ToolState.None)
          stockChart.OnDrawingObjectModified(uniqueId, objectType);

        stockChart.IsObjectDragging = false;
        dragState.Style = ToolState.None;

        // The end y is forced so that the vertical distance equals the horizontal distance,
        // keeping the end on the 1:1 line; for example, start y 200, end above it, and width 40
        // give y 160.
        int sgn = (endPoint.y < startPoint.y) ? -1 : 1;
        float width = endPoint.x - startPoint.x;
        float y = startPoint.y + sgn * width;

        endPoint.y = y;
        RecalculatePoints();

        // If the magnet moved the start price, the pixel handles are rebuilt from the new values.
        if (ApplyMagnet(ref startValue))
          UpdatePixelPoints();

        stockChart.ClearHighlight();
        isSelected = keepSelected;
        stockChart.NeedsRedraw = true;
        stockChart.RefreshObjects();
      }

      dragState.Layout = ChannelState.Released;
      stockChart.RaiseChartEvent(ChartEvent.ObjectEditing, false);
    }

    public override void RecalculatePoints()
    {
      // Pixels are converted to bar and price and back, which snaps each handle to a bar's x pixel
      // and to a rounded y pixel.
      startValue.X = stockChart.PeriodFromPixel(startPoint.x);
      endValue.X = stockChart.PeriodFromPixel(endPoint.x);
      startValue.Y = chartCache.PixelToValue(startPoint.y);
      endValue.Y = chartCache.PixelToValue(endPoint.y);

      startPoint.x = (float)stockChart.XPixelFromPeriod((int)KagiSeriesRenderer.RoundPrice(startValue.X, '˝', 714), true);
      // The end handle is snapped the same way from its own bar and price.
      endPoint.x = (float)stockChart.XPixelFromPeriod((int)KagiSeriesRenderer.RoundPrice(endValue.X, '˝', 714), true);
      startPoint.y = (int)KagiSeriesRenderer.RoundPrice(chartCache.ValueToPixel(startValue.Y), '¹', 174);
      endPoint.y = (int)KagiSeriesRenderer.RoundPrice(chartCache.ValueToPixel(endValue.Y), '¹', 174);
    }

    public override void RefreshHandles()
    {
      ApplyMagnet(ref startValue);
    }

    protected override void OnPaint(D2DGraphics graphics)
    {
      if (graphics == null)
        return;
      if (stockChart == null)
        return;
      if (chartCache == null)
        return;
      if (isHidden)
        return;

      // The handles are put in order and their pixels refreshed from the stored values before the
      // rectangle's origin is taken from startPoint.
      ChartObjectBase.NormalizePoints(ref startPoint, ref endPoint);
      UpdatePixelPoints();

      float width = GetCanvasWidth();
      float height = GetCanvasHeight();

      canvasRect = new D2DRect(startPoint.x, startPoint.y, width, height);
      labelRect = new D2DRect(startPoint.x + 5f, startPoint.y + 5f, width, height);

      DrawLine(graphics, canvasRect, false);

      if (isSelected)
      {
        D2DPoint[] marks = new D2DPoint[] { startPoint, endPoint };
        stockChart.DrawSelectionMarks(graphics, marks, lineColor, lineWidth);
      }
    }

    public override bool HitTest(D2DPoint p)
    {
      // Test for belonging to the highlighted point
      if (p.x < startPoint.x - 8f)
        return false;

      if (ChartObjectBase.IsOnSegment(ref startPoint, ref endPoint, p))
        return true;

      foreach (LineSegment pf in lines)
      {
        D2DPoint pfScope0 = new D2DPoint((float)pf.StartX, (float)pf.StartY);
        D2DPoint pfScope1 = new D2DPoint((float)pf.EndX, (float)pf.EndY);

        bool isOnLine = ChartObjectBase.IsOnSegment(ref pfScope0, ref pfScope1, p);

        if (isOnLine)
          return true;
      }

      return false;
    }

    private void DrawLine(D2DGraphics graphics, D2DRect rect, bool isBorderedRect = false)
    {
      if (AreaSeriesIdentifier.IsEmptyRect(ref rect, '̫', 798))
        return;

      int sgn;  // sign: +1 or -1
      int y;    // expanded height
      int x2;

      sgn = (endPoint.y < startPoint.y) ? -1 : 1;
      // This plot width serves as the end x of every fan line.
      x2 = stockChart.ChartRight - stockChart.ChartLeft;

      for (int start = 0, i = 0; i < levels.Length; ++start, ++i)
      {
        // The rise is measured from the rect's top at the origin; for example, left 100, x2 600,
        // top 200, ratio 1 and sgn -1 give y = 200 - 500 = -300.
        y = (int)KagiSeriesRenderer.RoundPrice(sgn * levels[i] * (x2 - rect.left) + rect.top, 'A', 86);
        ITextEditorControl.DrawLine<D2DGraphics>(graphics, rect.left, rect.top, x2, y, lineColor, lineWidth, NumberChecks.ToDashStyle(lineStyle),
                                                 D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ǁ', 'Ƣ');

        // Each line is cached with the coordinates just drawn, so HitTest matches what is on
        // screen.
        lines[start].StartX = rect.left;
        lines[start].EndX = x2;

        lines[start].StartY = rect.top;
        lines[start].EndY = y;
      }
    }
  }
}
