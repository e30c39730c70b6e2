/*
 * Draws a time-zone study made of vertical lines that span the full chart height: one at each end
 * of the span between two anchor points, and one at each of seven fractional positions across that
 * span. The mouse handlers form a small state machine over _mouseMove, _handle and _state.Mode.
 * Pressing on a selected object enters editing and picks a drag handle, moving the mouse shifts
 * the anchors, and clicking ends the drag and raises change events. _lastX and _state.Tolerance
 * carry the previous pointer x and y between InitializeTool, HandleMouseDown and HandleMouseMove.
 * DrawLevels records where each level line sits in _state.Points, and IsHit reads those positions
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace App.Charting
{
  internal sealed class FibonacciTimeZoneTool : ChartObjectBase
  {
    /// <summary>
    /// Part of the object that the current drag moves. HandleMouseClick resets it to None, and a
    /// value other than None at click time triggers OnDrawingObjectChanged.
    /// </summary>
    private DragHandle _handle;
    /// <summary>
    /// Pointer x from the previous press or move; HandleMouseMove subtracts it to get the
    /// horizontal delta.
    /// </summary>
    private float _lastX;
    /// <summary>
    /// Holds the level fractions (Values), one recorded line segment per level (Points), the edit
    /// mode, and in Tolerance the previous pointer y.
    /// </summary>
    private VerticalLineDrawing.PointState _state;

    public FibonacciTimeZoneTool(D2DColor lineColor, string symbol, ChartCache settings)
      : base(lineColor, settings)
    {
      this._state = new VerticalLineDrawing.PointState();
      this._state.Values = new List<double>();
      this._state.Points = new List<LineSegment>();
      this._state.Mode = ChannelState.Ready;
      this.Init();
      this._type = ObjectType.otFibonacciTimeZones;
      // Adds seven placeholder segments, one for each of the seven fractions added below.
      // DrawLevels writes into Points by the same index as Values, so the two lists must stay the
      // same length.
      for (int index = 0; index < 7; ++index)
        this._state.Points.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
      this._state.Values.Add(0.048);
      this._state.Values.Add(0.095);
      this._state.Values.Add(0.143);
      this._state.Values.Add(0.238);
      this._state.Values.Add(0.381);
      this._state.Values.Add(0.619);
      this._state.Values.Add(1.0);
      this._pColor = settings;
      this._ctrl = settings != null ? settings.Chart : (StockChartControl) null;
      this._color = lineColor;
      this._startSetting = false;
      this._handle = DragHandle.None;
      // The mode ends as None even though it was set to Ready before Init(). A new tool therefore
      // ignores mouse moves until a press or InitializeTool switches it to Dragging.
      this._state.Mode = ChannelState.None;
      this._lastX = 0f;
      this._state.Tolerance = 0f;
      this._symbol = symbol;
    }

    protected override void OnActiveChanged(bool active)
    {
      base.OnActiveChanged(active);
    }

    public override void ResetTool()
    {
      // Clears the stored pointer position so that the next drag computes its deltas from a fresh
      // press.
      this._lastX = 0f;
      this._state.Tolerance = 0f;
      if (this._ctrl != null)
      {
        this._ctrl.IsDraggingObject = false;
        this._ctrl.UpdateObjects();
        this._ctrl.IsDirty = true;
      }
      this._mouseMove = false;
      this.Recalculate();
      this._startSetting = false;
    }

    public override void HandleMouseUp(D2DPoint pointCoords)
    {
      // The properties panel opens only while the object is in edit mode.
      if (!this._mouseMove)
        return;
      StockChartControl ctrl = this._ctrl;
      if (ctrl == null)
        return;
      ctrl.ShowDrawingObjectProperties(this._type, this._symbol);
    }

    public override void HandleMouseDown(D2DPoint pointCoords)
    {
      if (this._ctrl == null || this._startSetting)
        return;
      // A press that misses, or that lands on an unselected object, leaves edit mode. It refreshes
      // the object list only if editing was on, so a stray press on an idle object causes no extra
      // update.
      if (!this.IsHit(pointCoords) || !this._selected)
      {
        bool wasEditing = this._mouseMove;
        this._mouseMove = false;
        this._pColor.InvalidateRender();
        if (wasEditing)
          this._ctrl.UpdateObjects();
        this._state.Mode = ChannelState.Dragging;
        this._ctrl.NotifyChartEvent(ChartEvent.ObjectEditing, true);
        return;
      }
      // On a selected object, the first press only turns on edit mode, with no handle chosen. A
      // later press while already editing picks the handle, unless a drag is already in progress.
      if (this._mouseMove)
      {
        this._ctrl.IsDraggingObject = true;
        this._ctrl.UpdateObjects();
        if (this._state.Mode == ChannelState.Dragging)
        {
          this._ctrl.NotifyChartEvent(ChartEvent.ObjectEditing, true);
          return;
        }
        // Saves the press position as the origin for the deltas in HandleMouseMove.
        this._lastX = pointCoords.x;
        this._state.Tolerance = pointCoords.y;
        // The four corners cover the full chart height between the leftmost and rightmost anchor
        // x. They are tested in order, and the first corner near the pointer wins. A press near no
        // corner drags the whole body.
        D2DPoint topLeft = new D2DPoint(OnChangeTooltipArgs.Min(this._from.x, this._to.x, 103, 'n'), (float) (this._pColor.ChartTop + this._pColor.Margin));
        D2DPoint topRight = new D2DPoint(DrawingObject.Max(this._from.x, this._to.x, 966, 960), (float) (this._pColor.ChartTop + this._pColor.Margin));
        D2DPoint bottomLeft = new D2DPoint(OnChangeTooltipArgs.Min(this._from.x, this._to.x, 92, 'U'), (float) this._pColor.Bottom);
        D2DPoint bottomRight = new D2DPoint(DrawingObject.Max(this._from.x, this._to.x, 685, 683), (float) this._pColor.Bottom);
        if (KagiParameters.IsNear(ref topLeft, pointCoords.x, pointCoords.y, 8, 904, 977))
          this._handle = DragHandle.TopLeft;
        else if (KagiParameters.IsNear(ref topRight, pointCoords.x, pointCoords.y, 8, 600, 513))
          this._handle = DragHandle.TopRight;
        else if (KagiParameters.IsNear(ref bottomLeft, pointCoords.x, pointCoords.y, 8, 568, 609))
          this._handle = DragHandle.BottomLeft;
        else if (KagiParameters.IsNear(ref bottomRight, pointCoords.x, pointCoords.y, 8, 23, 78))
          this._handle = DragHandle.BottomRight;
        else
          this._handle = DragHandle.Body;
      }
      this._ctrl.InvalidateObjects();
      this._mouseMove = true;
      this._state.Mode = ChannelState.Dragging;
      this._ctrl.NotifyChartEvent(ChartEvent.ObjectEditing, true);
    }

    public override void HandleMouseMove(D2DPoint pointCoords)
    {
      if (this._ctrl == null || this._pColor == null)
        return;
      if (!this._mouseMove || this._state.Mode != ChannelState.Dragging)
        return;
      float dx = pointCoords.x - this._lastX;
      float dy = pointCoords.y - this._state.Tolerance;
      // Skips work when neither delta is above float.Epsilon in size, so a move event without real
      // motion changes nothing.
      if (!(CandlesFootprintImbalanceAborptionParameters.Abs(dx, 'ę', 'Ğ') > float.Epsilon) && !(CandlesFootprintImbalanceAborptionParameters.Abs(dy, 'ç', 'à') > float.Epsilon))
        return;
      switch (this._handle)
      {
        case DragHandle.Body:
          // Moving the body shifts both anchors by the same pixel delta, so the span width stays
          // the same.
          DrawingObjectSerializationSupport.Offset(ref this._from, dx, dy, 'Ř', 'ţ');
          DrawingObjectSerializationSupport.Offset(ref this._to, dx, dy, 'Ǣ', 'Ǚ');
          this._fromValue.X = this._ctrl.XToValue(this._from.x);
          this._toValue.X = this._ctrl.XToValue(this._to.x);
          // When the stored Y is invalid, both prices are read again from pixels. Otherwise the
          // same price change is applied to the second anchor. For example, if from moves from 100
          // to 105, a to value of 120 becomes 125, which keeps the price gap between the anchors.
          if (NumberChecks.IsInvalid(this._fromValue.Y))
          {
            this._fromValue.Y = this._pColor.PixelToValue(this._from.y);
            this._toValue.Y = this._pColor.PixelToValue(this._to.y);
          }
          else
          {
            double previousY = this._fromValue.Y;
            this._fromValue.Y = this._pColor.PixelToValue(this._from.y);
            this._toValue.Y = this._toValue.Y + (this._fromValue.Y - previousY);
          }
          break;
        case DragHandle.TopLeft:
          // A corner handle moves whichever anchor is on its side. Left handles move the smaller x
          // and right handles the larger x, and both snap to the pointer's absolute x. Top handles
          // shift the smaller y by dy, and bottom handles the larger y. When the x values are
          // equal, TopLeft and BottomLeft move _to.
          if (this._from.x < this._to.x)
          {
            this._from.x = pointCoords.x;
            this._fromValue.X = this._ctrl.XToValue(this._from.x);
          }
          else
          {
            this._to.x = pointCoords.x;
            this._toValue.X = this._ctrl.XToValue(this._to.x);
          }
          if (this._from.y < this._to.y)
          {
            this._from.y = this._from.y + dy;
            this._fromValue.Y = this._pColor.PixelToValue(this._from.y);
          }
          else
          {
            this._to.y = this._to.y + dy;
            this._toValue.Y = this._pColor.PixelToValue(this._to.y);
          }
          break;
        case DragHandle.TopRight:
          if (this._from.x > this._to.x)
          {
            this._from.x = pointCoords.x;
            this._fromValue.X = this._ctrl.XToValue(this._from.x);
          }
          else
          {
            this._to.x = pointCoords.x;
            this._toValue.X = this._ctrl.XToValue(this._to.x);
          }
          if (this._from.y < this._to.y)
          {
            this._from.y = this._from.y + dy;
            this._fromValue.Y = this._pColor.PixelToValue(this._from.y);
          }
          else
          {
            this._to.y = this._to.y + dy;
            this._toValue.Y = this._pColor.PixelToValue(this._to.y);
          }
          break;
        case DragHandle.BottomLeft:
          if (this._from.x < this._to.x)
          {
            this._from.x = pointCoords.x;
            this._fromValue.X = this._ctrl.XToValue(this._from.x);
          }
          else
          {
            this._to.x = pointCoords.x;
            this._toValue.X = this._ctrl.XToValue(this._to.x);
          }
          if (this._from.y > this._to.y)
          {
            this._from.y = this._from.y + dy;
            this._fromValue.Y = this._pColor.PixelToValue(this._from.y);
          }
          else
          {
            this._to.y = this._to.y + dy;
            this._toValue.Y = this._pColor.PixelToValue(this._to.y);
          }
          break;
        case DragHandle.BottomRight:
          if (this._from.x > this._to.x)
          {
            this._from.x = pointCoords.x;
            this._fromValue.X = this._ctrl.XToValue(this._from.x);
          }
          else
          {
            this._to.x = pointCoords.x;
            this._toValue.X = this._ctrl.XToValue(this._to.x);
          }
          if (this._from.y > this._to.y)
          {
            this._from.y = this._from.y + dy;
            this._fromValue.Y = this._pColor.PixelToValue(this._from.y);
          }
          else
          {
            this._to.y = this._to.y + dy;
            this._toValue.Y = this._pColor.PixelToValue(this._to.y);
          }
          break;
      }
      // Stores this position as the origin for the next move, so each move applies only the motion
      // since the previous event.
      this._lastX = pointCoords.x;
      this._state.Tolerance = pointCoords.y;
      this._ctrl.Update();
    }

    public override void HandleMouseClick(D2DPoint pointCoords)
    {
      if (this._ctrl == null || this._startSetting)
        return;
      DragHandle previous = this._handle;
      this._handle = DragHandle.None;
      // Editing stays on if the click hit the tool or the control still reports an object drag.
      bool keepEditing = this.IsHit(pointCoords) || this._ctrl.IsDraggingObject;
      if (this._mouseMove)
      {
        this._ctrl.IsDraggingObject = false;
        this._handle = DragHandle.None;
        this.Recalculate();
        this._mouseMove = keepEditing;
        this._ctrl.InvalidateObjects();
        this._mouseMove = keepEditing;
        this._ctrl.IsDirty = true;
        // The change event fires only if a handle was active, meaning a real drag happened; a
        // plain click does not fire it.
        if (previous != DragHandle.None)
          this._ctrl.OnDrawingObjectChanged(this._symbol, this._type);
        this._ctrl.UpdateObjects();
      }
      this._state.Mode = ChannelState.Ready;
      this._ctrl.NotifyChartEvent(ChartEvent.ObjectEditing, false);
    }

    public override void InitializeTool()
    {
      this._mouseMove = this._selected;
      // A newly placed tool starts dragging its bottom-right handle. The first mouse moves
      // therefore stretch the span from the point where it was placed.
      this._handle = DragHandle.BottomRight;
      this._state.Mode = ChannelState.Dragging;
      // The starting pointer position is passed through RoundPrice and truncated to whole pixels.
      this._lastX = (float) (int) KagiSeriesRenderer.RoundPrice(this._ctrl.GetMouseX(), 'ň', 351);
      this._state.Tolerance = (float) (int) KagiSeriesRenderer.RoundPrice(this._ctrl.GetMouseY(), '_', 72);
    }

    protected override void DrawTool(D2DGraphics gr)
    {
      if (gr == null || this._ctrl == null || this._pColor == null || this._startSetting)
        return;
      // The anchors are ordered first so that _from serves as the rectangle origin and the width
      // and height are measured from it.
      ChartObjectBase.SortPoints(ref this._from, ref this._to);
      this.UpdateEndpoints();
      float width = this.GetWidth();
      float height = this.GetHeight();
      this._rect = new D2DRect(this._from.x, this._from.y, width, height);
      // The inner rectangle is inset by 5 pixels on every side, which makes it 10 pixels smaller
      // in width and height.
      this._innerRect = new D2DRect(this._from.x + 5f, this._from.y + 5f, width - 10f, height - 10f);
      this.DrawLevels(gr, this._rect);
      // Marker points for the level and edge lines are drawn only while the tool is in edit mode.
      if (!this._mouseMove)
        return;
      LevelPathBuilder builder = new LevelPathBuilder();
      builder.StartY = (float) (this._pColor.ChartTop + this._pColor.Margin + 1.0);
      builder.EndY = (float) (this._pColor.Bottom - 1.0);
      builder.Points = new List<D2DPoint>();
      Action<float> addLevel = new Action<float>(builder.AddLevelPoints);
      for (int index = 0; index < this._state.Values.Count; ++index)
      {
        // Each level sits at the left edge plus the scale derived from the rectangle times its
        // fraction. For example, with left at 100 and a scale of 210, the 0.381 level lands at
        // 180.01.
        float x = (float) (this._rect.left + ChartState.MeasureRectScale(ref this._rect, 'Ŝ', 266) * this._state.Values[index]);
        addLevel(x);
      }
      addLevel(this._from.x);
      addLevel(this._to.x);
      this._ctrl.DrawLines(gr, builder.Points, this._color, this._lineWidth);
    }

    public override bool IsHit(D2DPoint pointCoords)
    {
      // IsHit also sorts the anchors, so it gives the same result whether or not DrawTool has run
      // since the last drag.
      ChartObjectBase.SortPoints(ref this._from, ref this._to);
      float fromX = this._from.x;
      float toX = this._to.x;
      // A pointer within 8 pixels horizontally of either edge line, or of any level line, counts
      // as a hit, at any height.
      if (CandlesFootprintImbalanceAborptionParameters.Abs(pointCoords.x - fromX, 'Ǵ', 'ǳ') < 8f)
        return true;
      if (CandlesFootprintImbalanceAborptionParameters.Abs(pointCoords.x - toX, 'ͬ', 'ͫ') < 8f)
        return true;
      // The level positions come from the most recent DrawLevels call, so hit tests follow what
      // was last drawn.
      foreach (LineSegment path in this._state.Points)
      {
        if (path != null && AlertLineDirectionExtensions.Abs(path.StartX - pointCoords.x, 516, 'Ȉ') < 8.0)
          return true;
      }
      return false;
    }

    private void DrawLevels(D2DGraphics gr, D2DRect rect)
    {
      if (gr == null)
        return;
      // The lines run from one pixel below the chart top plus margin to one pixel above the chart
      // bottom, using the same bounds as the marker path in DrawTool.
      float offset = (float) (this._pColor.ChartTop + this._pColor.Margin + 1.0);
      float y = (float) (this._pColor.Bottom - 1.0);
      ITextEditorControl.DrawLine<D2DGraphics>(gr, rect.left, offset, rect.left, y, this._color, this._lineWidth, NumberChecks.ToDashStyle(this._lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[]) null, 'ǔ', 'Ʒ');
      ITextEditorControl.DrawLine<D2DGraphics>(gr, rect.right, offset, rect.right, y, this._color, this._lineWidth, NumberChecks.ToDashStyle(this._lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[]) null, 'Ȯ', 'ɍ');
      for (int index = 0; index < this._state.Values.Count; ++index)
      {
        float x = (float) (rect.left + ChartState.MeasureRectScale(ref rect, 'Ǿ', 424) * this._state.Values[index]);
        ITextEditorControl.DrawLine<D2DGraphics>(gr, x, offset, x, y, this._color, this._lineWidth, NumberChecks.ToDashStyle(this._lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[]) null, 'ɢ', 'ȁ');
        // Records the line just drawn so that IsHit can test against it. The index write requires
        // Points to have at least as many entries as Values.
        this._state.Points[index] = new LineSegment((double) x, (double) rect.top, (double) x, (double) rect.bottom);
      }
    }

    internal static string FormatProfitLoss<T>(T selection, double value, short key, char salt) where T : DataFeed.SymbolSelection
    {
      return selection.GetProfitLossString(value);
    }

    internal static void CloseConnection<T>(T connection, short key, char salt) where T : System.Data.Common.DbConnection
    {
      connection.Dispose();
    }

    internal static DataFeed.SymbolSelection GetSymbolSelection<T>(T depth, int key, short salt) where T : DataFeed.MarketDepth
    {
      return depth.SymbolSelection;
    }

    internal static int GetDecimalPlaces(double value, short key, char salt)
    {
      return calneVo.Extensions.GetDecimalDigits(value);
    }

    private sealed class LevelPathBuilder
    {
      public float EndY;
      public float StartY;
      public List<D2DPoint> Points;

      /// <summary>
      /// Adds marker points along one vertical line. The span divided by 180 is passed through
      /// RoundPrice and cast to int to get the segment count. If that count is above 2, it adds
      /// count + 1 evenly spaced points. For example, a count of 4 over 21 to 741 adds points at
      /// 21, 201, 381, 561 and 741. Otherwise it adds only the two ends.
      /// </summary>
      internal void AddLevelPoints(float x)
      {
        int num1 = (int) KagiSeriesRenderer.RoundPrice((double) ((this.EndY - this.StartY) / 180f), 'ȏ', 536);
        if (num1 > 2)
        {
          float num2 = (this.EndY - this.StartY) / (float) num1;
          for (int index = 0; index <= num1; ++index)
          {
            float num3 = this.StartY + (float) index * num2;
            this.Points.Add(new D2DPoint(x, num3));
          }
        }
        else
        {
          this.Points.Add(new D2DPoint(x, this.StartY));
          this.Points.Add(new D2DPoint(x, this.EndY));
        }
      }
    }

    internal sealed class DrawingStyle
    {
      internal double Weight;
      internal int LineWidth;
      internal double Scale;
      internal D2DColor FillColor;
      internal float StrokeWidth;
      internal D2DColor StrokeColor;
    }
  }
}
