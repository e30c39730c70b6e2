/*
 * Implements an interactive chart drawing object that spans two points horizontally and draws
 * vertical lines at fixed fractions of the width between them, running between the chart's
 * MinValue plus Padding and its MaxValue. OnMouseDown decides whether a press grabs the object and
 * which corner or the body is held. OnMouseMove moves the stored pixel points and their bar-index
 * and value coordinates by the cursor's movement since the previous event, and OnMouseUp ends the
 * drag and reports the change to the chart. Draw rebuilds the rectangle, draws the lines and
 * caches their x positions in Lines, which HitTest then checks within 8 pixels. converter carries
 * the fractions, the grabbed handle and the last cursor x, and all of these methods share it.
 */
using System;
using System.Collections.Generic;
using StockChartDX;

using D2DCapStyle = unvell.D2DLib.D2DCapStyle;
using D2DLineJoinStyle = unvell.D2DLib.D2DLineJoinStyle;
using D2DPoint = unvell.D2DLib.D2DPoint;
using D2DRect = unvell.D2DLib.D2DRect;
using D2DColor = unvell.D2DLib.D2DColor;
using D2DGraphics = unvell.D2DLib.D2DGraphics;


namespace ChartRendering
{
    /// <summary>
    /// Pixel points Pt1 and Pt2 and their chart coordinates Pt1u and Pt2u (bar index in X, value in
    /// Y) come from the base class and are changed by the mouse handlers below.
    /// </summary>
    internal sealed class FibonacciTimeZonesTool : BrushCache
    {
        /// <summary>
        /// One segment per entry in converter.Values, rewritten by CreateLayerContent on every
        /// draw; before the first draw all seven are at zero.
        /// </summary>
        private readonly List<LineSegment> Lines;
        /// <summary>
        /// Active while a drag is in progress; OnMouseMove does nothing in any other state, and
        /// OnMouseUp returns it to Idle.
        /// </summary>
        private AnchorSide State;
        /// <summary>
        /// Cursor y at the previous mouse event, paired with converter.Spacing for x; OnMouseMove
        /// subtracts it to get the vertical movement.
        /// </summary>
        private float m_yPos;
        /// <summary>
        /// Holds the width fractions in Values, the handle being dragged in Anchor and the previous
        /// cursor x in Spacing.
        /// </summary>
        private ChartBounds.SeriesBuffer converter;

        /// <summary>
        /// Builds the object unselected and not dragging; text identifies it to the chart in
        /// RemoveDrawingObject and OnDrawingObjectMoved.
        /// </summary>
        public FibonacciTimeZonesTool(D2DColor color, string text, AxisScaleCalculator ctlDrawing)
          : base(color, ctlDrawing)
        {
          this.converter.Values = new List<double>();
          this.Lines = new List<LineSegment>();
          this.State = AnchorSide.Idle;
          this.Initialize();
          this.m_type = ObjectType.otFibonacciTimeZones;
          // Seven placeholder segments, one per fraction added below; CreateLayerContent writes
          // Lines[index] for each fraction, so Lines must never hold fewer entries than Values.
          for (int index = 0; index < 7; ++index)
            this.Lines.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
          // Fractions of the rectangle width in ascending order; a line is drawn at left + width *
          // fraction, so 1.0 falls on the right edge. Example: left 100, width 200 and 0.381 give
          // x = 176.2.
          this.converter.Values.Add(0.048);
          this.converter.Values.Add(0.095);
          this.converter.Values.Add(0.143);
          this.converter.Values.Add(0.238);
          this.converter.Values.Add(0.381);
          this.converter.Values.Add(0.619);
          this.converter.Values.Add(1.0);
          this.m_ctlDrawing = ctlDrawing;
          // Chart is null when no AxisScaleCalculator is given; the mouse handlers, Refresh and
          // Draw then return early.
          this.m_stockChartControl = ctlDrawing != null ? ctlDrawing.Chart : (StockChartControl) null;
          this.m_color = color;
          this.m_ignoreRTClass = false;
          this.converter.Anchor = AnchorShape.None;
          // Ends in None rather than the Idle set above; either way OnMouseMove stays inactive
          // until OnMouseDown or CaptureAnchor sets Active.
          this.State = AnchorSide.None;
          this.converter.Spacing = 0.0f;
          this.m_yPos = 0.0f;
          this.m_text = text;
        }
        
        protected override void SetSelected(bool init)
        {
          base.SetSelected(init);
        }

        /// <summary>
        /// Clears the drag origin and the selection and asks the chart to redraw and record a
        /// change; with no chart only the local state is reset, and OnDrawingObjectsChanged still
        /// runs.
        /// </summary>
        public override void Reset()
        {
          this.converter.Spacing = 0.0f;
          this.m_yPos = 0.0f;
          if (this.m_stockChartControl != null)
          {
            this.m_stockChartControl.IsMovingDrawingObject = false;
            this.m_stockChartControl.RedrawDrawingObjects();
            this.m_stockChartControl.HasDrawingChanges = true;
          }
          this.m_selected = false;
          this.OnDrawingObjectsChanged();
          this.m_ignoreRTClass = false;
        }

        /// <summary>
        /// The point is not used; a selected object removes itself from the chart by its type and
        /// text, and an unselected one is left in place.
        /// </summary>
        public override void Refresh(D2DPoint point)
        {
          if (!this.m_selected)
            return;
          if (this.m_stockChartControl == null)
            return;
          this.m_stockChartControl.RemoveDrawingObject(this.m_type, this.m_text);
        }

        public override void OnMouseDown(D2DPoint cursor)
        {
          if (this.m_stockChartControl == null)
            return;
          if (this.m_ignoreRTClass)
            return;

          // select is true only when the press hits the object, the object is selectable and the
          // chart reports no active tools.
          bool select = false;
          if (this.HitTest(cursor) && this.m_selectable)
          {
            this.m_stockChartControl.DeselectDrawingObjects();
            // With active tools, an object that is already selected returns unchanged, and one
            // that is not yet selected falls through to the deselect branch below.
            if (this.m_stockChartControl.GetActiveToolCount() != 0)
            {
              if (this.m_selected)
                return;
            }
            else
            {
              select = true;
            }
          }

          // A press away from the object, or one that is not eligible, clears the selection and
          // marks the drawing dirty.
          if (!select)
          {
            bool wasSelected = this.m_selected;
            this.m_selected = false;
            this.m_ctlDrawing.MarkDirty();
            // Only when this press deselected the object does it redraw and set State to Active.
            if (!wasSelected)
              return;
            this.m_stockChartControl.RedrawDrawingObjects();
            this.State = AnchorSide.Active;
            this.m_stockChartControl.SetInvalidateMode(InvalidateMode.DrawingObjects, true);
            return;
          }

          this.m_stockChartControl.IsMovingDrawingObject = true;
          this.m_stockChartControl.RedrawDrawingObjects();
          // The drag origin is recorded only when no drag is already active, so a press during an
          // active drag keeps the earlier origin.
          if (this.State != AnchorSide.Active)
          {
            this.converter.Spacing = cursor.x;
            this.m_yPos = cursor.y;
          }

          // Corner handles sit at the smaller and larger x of Pt1 and Pt2, at the y of MinValue
          // plus Padding and at the y of MaxValue.
          D2DPoint topLeft = new D2DPoint(Math.Min(this.Pt1.x, this.Pt2.x), (float) (this.m_ctlDrawing.MinValue + this.m_ctlDrawing.Padding));
          D2DPoint topRight = new D2DPoint(Math.Max(this.Pt1.x, this.Pt2.x), (float) (this.m_ctlDrawing.MinValue + this.m_ctlDrawing.Padding));
          D2DPoint bottomLeft = new D2DPoint(Math.Min(this.Pt1.x, this.Pt2.x), (float) this.m_ctlDrawing.MaxValue);
          D2DPoint bottomRight = new D2DPoint(Math.Max(this.Pt1.x, this.Pt2.x), (float) this.m_ctlDrawing.MaxValue);

          // Corners are tested in the order TopLeft, TopRight, BottomLeft, BottomRight, and the
          // first match wins; a press that hits the object but no corner grabs the Body.
          if (RenderSurface.IsPointClicked(ref topLeft, cursor.x, cursor.y, 8, 731, 742))
            this.converter.Anchor = AnchorShape.TopLeft;
          else if (RenderSurface.IsPointClicked(ref topRight, cursor.x, cursor.y, 8, 908, 945))
            this.converter.Anchor = AnchorShape.TopRight;
          else if (RenderSurface.IsPointClicked(ref bottomLeft, cursor.x, cursor.y, 8, 641, 700))
            this.converter.Anchor = AnchorShape.BottomLeft;
          else if (RenderSurface.IsPointClicked(ref bottomRight, cursor.x, cursor.y, 8, 639, 578))
            this.converter.Anchor = AnchorShape.BottomRight;
          else
            this.converter.Anchor = AnchorShape.Body;

          this.m_stockChartControl.DeselectDrawingObjects();
          this.m_selected = true;
          this.State = AnchorSide.Active;
          this.m_stockChartControl.SetInvalidateMode(InvalidateMode.DrawingObjects, true);
        }

        /// <summary>
        /// Applies the cursor's movement since the previous event to the grabbed handle; it runs
        /// only while the object is selected and State is Active.
        /// </summary>
        public override void OnMouseMove(D2DPoint cursor)
        {
          if (this.m_stockChartControl == null)
            return;
          if (this.m_ctlDrawing == null)
            return;
          if (!this.m_selected)
            return;
          if (this.State != AnchorSide.Active)
            return;

          // Movement is measured from the previous event, not from the press, because Spacing and
          // m_yPos are overwritten at the end of every move.
          float deltaX = cursor.x - this.converter.Spacing;
          float deltaY = cursor.y - this.m_yPos;
          // Events where neither axis moved by more than float.Epsilon are ignored, so no repaint
          // is requested for them.
          if (!(Math.Abs(deltaX) > float.Epsilon) && !(Math.Abs(deltaY) > float.Epsilon))
            return;

          switch (this.converter.Anchor)
          {
            // Body moves both points by the same pixel offset and then recomputes their bar
            // indexes.
            case AnchorShape.Body:
              this.Pt1.x += deltaX;
              this.Pt1.y += deltaY;
              this.Pt2.x += deltaX;
              this.Pt2.y += deltaY;
              this.Pt1u.X = this.m_stockChartControl.GetBarIndex(this.Pt1.x);
              this.Pt2u.X = this.m_stockChartControl.GetBarIndex(this.Pt2.x);
              // When Pt1u.Y is zero, both values are recomputed from pixels; otherwise Pt2u.Y is
              // shifted by Pt1u.Y's change, which keeps the value gap between the points. Example:
              // Pt1u.Y going from 50 to 52 moves Pt2u.Y from 60 to 62.
              if (DateConversionExtensions.IsZero(this.Pt1u.Y))
              {
                this.Pt1u.Y = this.m_ctlDrawing.YToValue(this.Pt1.y);
                this.Pt2u.Y = this.m_ctlDrawing.YToValue(this.Pt2.y);
              }
              else
              {
                double previousValue = this.Pt1u.Y;
                this.Pt1u.Y = this.m_ctlDrawing.YToValue(this.Pt1.y);
                double shift = this.Pt1u.Y - previousValue;
                this.Pt2u.Y = this.Pt2u.Y + shift;
              }
              break;
            // Left handles set the x of whichever point lies further left to the cursor x, and top
            // handles move the y of the point with the smaller y by deltaY. The choice is made
            // again on each event, so once the points cross, the other point moves on the next
            // event.
            case AnchorShape.TopLeft:
              if (this.Pt1.x < this.Pt2.x)
              {
                this.Pt1.x = cursor.x;
                this.Pt1u.X = this.m_stockChartControl.GetBarIndex(this.Pt1.x);
              }
              else
              {
                this.Pt2.x = cursor.x;
                this.Pt2u.X = this.m_stockChartControl.GetBarIndex(this.Pt2.x);
              }
              if (this.Pt1.y < this.Pt2.y)
              {
                this.Pt1.y = this.Pt1.y + deltaY;
                this.Pt1u.Y = this.m_ctlDrawing.YToValue(this.Pt1.y);
              }
              else
              {
                this.Pt2.y = this.Pt2.y + deltaY;
                this.Pt2u.Y = this.m_ctlDrawing.YToValue(this.Pt2.y);
              }
              break;
            // Right handles move the point with the larger x.
            case AnchorShape.TopRight:
              if (this.Pt1.x > this.Pt2.x)
              {
                this.Pt1.x = cursor.x;
                this.Pt1u.X = this.m_stockChartControl.GetBarIndex(this.Pt1.x);
              }
              else
              {
                this.Pt2.x = cursor.x;
                this.Pt2u.X = this.m_stockChartControl.GetBarIndex(this.Pt2.x);
              }
              if (this.Pt1.y < this.Pt2.y)
              {
                this.Pt1.y = this.Pt1.y + deltaY;
                this.Pt1u.Y = this.m_ctlDrawing.YToValue(this.Pt1.y);
              }
              else
              {
                this.Pt2.y = this.Pt2.y + deltaY;
                this.Pt2u.Y = this.m_ctlDrawing.YToValue(this.Pt2.y);
              }
              break;
            // Bottom handles move the y of the point with the larger y.
            case AnchorShape.BottomLeft:
              if (this.Pt1.x < this.Pt2.x)
              {
                this.Pt1.x = cursor.x;
                this.Pt1u.X = this.m_stockChartControl.GetBarIndex(this.Pt1.x);
              }
              else
              {
                this.Pt2.x = cursor.x;
                this.Pt2u.X = this.m_stockChartControl.GetBarIndex(this.Pt2.x);
              }
              if (this.Pt1.y > this.Pt2.y)
              {
                this.Pt1.y = this.Pt1.y + deltaY;
                this.Pt1u.Y = this.m_ctlDrawing.YToValue(this.Pt1.y);
              }
              else
              {
                this.Pt2.y = this.Pt2.y + deltaY;
                this.Pt2u.Y = this.m_ctlDrawing.YToValue(this.Pt2.y);
              }
              break;
            case AnchorShape.BottomRight:
              if (this.Pt1.x > this.Pt2.x)
              {
                this.Pt1.x = cursor.x;
                this.Pt1u.X = this.m_stockChartControl.GetBarIndex(this.Pt1.x);
              }
              else
              {
                this.Pt2.x = cursor.x;
                this.Pt2u.X = this.m_stockChartControl.GetBarIndex(this.Pt2.x);
              }
              if (this.Pt1.y > this.Pt2.y)
              {
                this.Pt1.y = this.Pt1.y + deltaY;
                this.Pt1u.Y = this.m_ctlDrawing.YToValue(this.Pt1.y);
              }
              else
              {
                this.Pt2.y = this.Pt2.y + deltaY;
                this.Pt2u.Y = this.m_ctlDrawing.YToValue(this.Pt2.y);
              }
              break;
          }

          // Stores this cursor as the origin for the next event's delta, then asks the chart to
          // repaint.
          this.converter.Spacing = cursor.x;
          this.m_yPos = cursor.y;
          this.m_stockChartControl.Update();
        }

        /// <summary>
        /// Ends any drag: in every case it clears the grabbed handle and the chart's moving flag,
        /// sets State to Idle and turns off drawing-object invalidation.
        /// </summary>
        public override void OnMouseUp(D2DPoint cursor)
        {
          if (this.m_stockChartControl == null)
            return;

          if (this.m_ignoreRTClass)
          {
            this.m_stockChartControl.IsMovingDrawingObject = false;
            this.converter.Anchor = AnchorShape.None;
          }
          else
          {
            AnchorShape previousAnchor = this.converter.Anchor;
            this.converter.Anchor = AnchorShape.None;
            // The object stays selected if the release is over it or if the chart was flagged as
            // moving an object, which OnMouseDown does when it grabs a handle.
            bool keepSelected = this.HitTest(cursor) || this.m_stockChartControl.IsMovingDrawingObject;
            this.m_stockChartControl.IsMovingDrawingObject = false;
            if (this.m_selected)
            {
              this.OnDrawingObjectsChanged();
              // Assigned both before and after DeselectDrawingObjects, so after that call
              // m_selected equals keepSelected whatever the call does.
              this.m_selected = keepSelected;
              this.m_stockChartControl.DeselectDrawingObjects();
              this.m_selected = keepSelected;
              this.m_stockChartControl.HasDrawingChanges = true;
              // The move is reported only if a handle or the body was grabbed during this press.
              if (previousAnchor != AnchorShape.None)
                this.m_stockChartControl.OnDrawingObjectMoved(this.m_text, this.m_type);
              this.m_stockChartControl.RedrawDrawingObjects();
            }
          }

          this.State = AnchorSide.Idle;
          this.m_stockChartControl.SetInvalidateMode(InvalidateMode.DrawingObjects, false);
        }

        /// <summary>
        /// Starts a drag without a press by holding the BottomRight handle at the current cursor,
        /// rounded to whole pixels, so the moves that follow resize from there. Selection follows
        /// m_selectable, and a chart is required because m_stockChartControl is used without a null
        /// check.
        /// </summary>
        public override void CaptureAnchor()
        {
          this.m_selected = this.m_selectable;
          this.converter.Anchor = AnchorShape.BottomRight;
          this.State = AnchorSide.Active;
          this.converter.Spacing = (int) Math.Round(this.m_stockChartControl.GetCursorX());
          this.m_yPos = (int) Math.Round(this.m_stockChartControl.GetCursorY());
        }

        /// <summary>
        /// Recomputes the geometry from the points on every call and draws the lines through
        /// CreateLayerContent; only when the object is selected does it pass the line points to
        /// CreateTimeZonesGeometry.
        /// </summary>
        protected override void Draw(D2DGraphics g)
        {
          if (g == null)
            return;
          if (this.m_stockChartControl == null)
            return;
          if (this.m_ctlDrawing == null)
            return;
          if (this.m_ignoreRTClass)
            return;

          // Pt1 and Pt2 are passed by ref and may be rewritten before the rectangle is built from
          // Pt1 with GetWidth and GetHeight.
          BrushCache.NormalizePoints(ref this.Pt1, ref this.Pt2);
          this.CalculateCoords();
          float x = this.GetWidth();
          float y = this.GetHeight();
          this.m_rect = new D2DRect(this.Pt1.x, this.Pt1.y, x, y);
          // The content rectangle is inset 5 pixels on each side, hence 10 off the width and the
          // height.
          this.m_rectContent = new D2DRect(this.Pt1.x + 5f, this.Pt1.y + 5f, x - 10f, y - 10f);
          this.CreateLayerContent(g, this.m_rect);
          if (!this.m_selected)
            return;

          // Same vertical span as the drawn lines: EndValue is MinValue plus Padding plus 1, and
          // StartValue is MaxValue minus 1.
          LevelLineBuilder state = new LevelLineBuilder();
          state.EndValue = (float) (this.m_ctlDrawing.MinValue + this.m_ctlDrawing.Padding + 1.0);
          state.StartValue = (float) (this.m_ctlDrawing.MaxValue - 1.0);
          state.Points = new List<D2DPoint>();
          Action<float> addPointAction = new Action<float>(state.AddLevelPoint);
          // Adds one column of points per fraction and then one for each edge, so the fraction
          // columns come first and the two edges last.
          for (int index1 = 0; index1 != this.converter.Values.Count; ++index1)
          {
            float num6 = (float) (this.m_rect.left + this.m_rect.Width * this.converter.Values[index1]);
            addPointAction(num6);
          }
          addPointAction(this.Pt1.x);
          addPointAction(this.Pt2.x);
          this.m_stockChartControl.CreateTimeZonesGeometry(g, state.Points, this.m_color, this.LineWidth);
        }

        /// <summary>
        /// Matches on x alone, so a cursor within 8 pixels of either edge or of any cached line is
        /// a hit at any height; like Draw, it passes the points by ref to NormalizePoints.
        /// </summary>
        public override bool HitTest(D2DPoint mousePoint)
        {
          BrushCache.NormalizePoints(ref this.Pt1, ref this.Pt2);
          float pt1X = this.Pt1.x;
          float pt2X = this.Pt2.x;
          if (Math.Abs(mousePoint.x - pt1X) < 8f)
            return true;
          if (Math.Abs(mousePoint.x - pt2X) < 8f)
            return true;
          foreach (LineSegment line in this.Lines)
          {
            // Lines hold the x positions from the last draw; null entries are skipped.
            if (line != null && Math.Abs(line.StartX - mousePoint.x) < 8.0)
              return true;
          }
          return false;
        }

        /// <summary>
        /// Draws the left and right edge lines and one line per fraction between the same two y
        /// values, in the object's color, width and dash style, and stores each fraction line in
        /// Lines for HitTest. The parameter m_rect hides the field of the same name, but Draw
        /// passes the field's value.
        /// </summary>
        private void CreateLayerContent(D2DGraphics g, D2DRect m_rect)
        {
          if (g == null)
            return;
          float num3 = (float) (this.m_ctlDrawing.MinValue + this.m_ctlDrawing.Padding + 1.0);
          float num4 = (float) (this.m_ctlDrawing.MaxValue - 1.0);
          ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, m_rect.left, num3, m_rect.left, num4, this.m_color, this.LineWidth, DateConversionExtensions.ToDashStyle(this.m_lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 350, 'Ğ');
          ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, m_rect.right, num3, m_rect.right, num4, this.m_color, this.LineWidth, DateConversionExtensions.ToDashStyle(this.m_lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 183, '÷');
          for (int index = 0; index != this.converter.Values.Count; ++index)
          {
            // Same x formula as in Draw, so the cached lines and the geometry points line up.
            float num5 = (float) (m_rect.left + m_rect.Width * this.converter.Values[index]);
            ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, num5, num3, num5, num4, this.m_color, this.LineWidth, DateConversionExtensions.ToDashStyle(this.m_lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 391, 'Ǉ');
            // index must stay below Lines.Count, which the constructor sets to seven.
            this.Lines[index] = new LineSegment((double) num5, (double) m_rect.top, (double) num5, (double) m_rect.bottom);
          }
        }

        /// <summary>
        /// Collects vertical columns of points between EndValue and StartValue, one column for each
        /// x passed to AddLevelPoint.
        /// </summary>
        private sealed class LevelLineBuilder
        {
          public float StartValue;
          public float EndValue;
          public List<D2DPoint> Points;

          public LevelLineBuilder()
          {
          }

          internal void AddLevelPoint(float num)
          {
            // Splits the span into pieces of about 180 units, and Math.Round rounds halves to
            // even. Example: a span of 780 gives 4.33, so 4 segments and 5 points at a step of
            // 195; a span of 450 gives 2.5, which rounds to 2.
            int segments = (int) Math.Round((this.StartValue - this.EndValue) / 180f);
            // Two or fewer segments, which includes any span where StartValue is below EndValue,
            // give just the two end points.
            if (segments <= 2)
            {
              this.Points.Add(new D2DPoint(num, this.EndValue));
              this.Points.Add(new D2DPoint(num, this.StartValue));
              return;
            }
            float step = (this.StartValue - this.EndValue) / segments;
            // The loop is inclusive, so it adds segments + 1 points, both ends included.
            for (int index = 0; index <= segments; ++index)
            {
              float y = this.EndValue + index * step;
              this.Points.Add(new D2DPoint(num, y));
            }
          }
        }
    }
}
