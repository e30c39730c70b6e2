/*
 * Draws and edits a fan of straight lines that all start at the top-left corner of the drawing's
 * bounds and run to the right edge of the plot area, one line for each entry in a fixed ratio
 * table. The mouse handlers form a drag cycle: HandleMouseDown picks the origin or end handle,
 * HandleMouseMove shifts the pixel points and their period/price anchors, and HandleMouseUp
 * squares the end point and commits the change. Draw normalizes the two points, rebuilds the
 * bounds and redraws the fan, recording each line's endpoints in fanLines so HitTest can reuse
 * them. UpdateLinePositions and SnapAnchor keep the anchors and pixel points in step.
 */
namespace ChartRendering
{
    using System.Collections.Generic;
    using unvell.D2DLib;

    internal sealed class GannFanDrawing : DrawingObject3
    {
        private static readonly double[] fanRatios = new double[] { 7.595754112, 3.732050808, 2.945905005, 2.027799402, 1d, 0.493145426, 0.339454258, 0.267949192, 0.131652497 };
        /// <summary>
        /// Which handle the current drag moves; HandleMouseUp resets it to None.
        /// </summary>
        private DrawingStage dragStage;
        private bool initialized;
        /// <summary>
        /// Cursor position of the last accepted event, used by HandleMouseMove to compute deltas.
        /// </summary>
        private float lastMouseX;
        private float lastMouseY;
        /// <summary>
        /// Written by index in DrawFanLines on every draw and read by HitTest, so hit testing
        /// follows the last drawn frame.
        /// </summary>
        private readonly List<LineSegment> fanLines = new List<LineSegment>();
        private DragTarget dragTarget = DragTarget.None;

        public GannFanDrawing(D2DColor a, string c, ChartBackgroundRenderer e)
            : base(a, e)
        {
            this.InitializeDefaults();
            this.DrawingType = StockChartDX.ObjectType.otGannFan;
            // Placeholder segments are created up front so DrawFanLines can overwrite them by
            // index without growing the list.
            for (int i = 0; i != 10; i++)
            {
                this.fanLines.Add(new LineSegment(0d, 0d, 0d, 0d));
            }
            this.initialized = true;
            this.Renderer = e;
            // A null renderer leaves ChartControl null, and the mouse handlers and Draw then
            // return early.
            this.ChartControl = (e != null) ? e.Chart : null;
            this.LineColor = a;
            this.IsHidden = false;
            this.dragStage = DrawingStage.None;
            this.dragTarget = DragTarget.None;
            this.lastMouseX = 0f;
            this.lastMouseY = 0f;
            this.Key = c;
        }

        protected override void OnSelectedChanged(bool a)
        {
            base.OnSelectedChanged(a);
        }

        /// <summary>
        /// Ends user drawing on the chart, re-enables scrolling, leaves edit mode and rebuilds the
        /// pixel points from rounded anchors.
        /// </summary>
        public override void ResetDrawing()
        {
            this.lastMouseX = 0f;
            this.lastMouseY = 0f;
            if (this.ChartControl != null)
            {
                this.ChartControl.IsUserDrawing = false;
                this.ChartControl.EndUpdate();
                this.ChartControl.AllowScroll = true;
            }
            this.IsEditing = false;
            this.UpdateLinePositions();
            this.IsHidden = false;
        }

        /// <summary>
        /// The chart is told about the selection only while this fan is in edit mode.
        /// </summary>
        public override void FinishDrag(D2DPoint a)
        {
            if (this.IsEditing && (this.ChartControl != null))
            {
                this.ChartControl.OnDrawingSelected(this.DrawingType, this.Key);
            }
        }

        public override void HandleMouseDown(D2DPoint a)
        {
            if (this.ChartControl == null)
            {
                return;
            }
            if (this.Renderer == null)
            {
                return;
            }
            if (this.IsHidden)
            {
                return;
            }
            // Only a click that hits an already selected fan can start an edit; every other click
            // falls through and leaves edit mode.
            if (this.HitTest(a) && this.IsSelected)
            {
                this.ChartControl.ClearObjectSelection();
                // Editing proceeds when no drawing remains selected after clearing, or when this
                // fan is already being edited.
                if ((this.ChartControl.GetSelectedDrawingCount() == 0) || this.IsEditing)
                {
                    this.ChartControl.IsUserDrawing = true;
                    this.ChartControl.EndUpdate();
                    // The delta reference is reset only when no drag was active, so a repeated
                    // press during a drag keeps the old reference.
                    if (this.dragTarget != DragTarget.Drawing)
                    {
                        this.lastMouseX = a.x;
                        this.lastMouseY = a.y;
                    }
                    // The origin is tested first, so it wins when the click is near both handles;
                    // if neither matches, dragStage keeps its value until HandleMouseUp resets it.
                    if (StockChartDX.CandlesParameters.IsNearPoint(ref this.StartPoint, a, 8, 908, 1000))
                    {
                        this.dragStage = DrawingStage.Origin;
                    }
                    else if (StockChartDX.CandlesParameters.IsNearPoint(ref this.EndPoint, a, 8, 317, 345))
                    {
                        this.dragStage = DrawingStage.End;
                    }
                    this.ChartControl.ClearObjectSelection();
                    this.IsEditing = true;
                    this.dragTarget = DragTarget.Drawing;
                    this.ChartControl.Redraw(RedrawMode.Drawings, true);
                    return;
                }
            }
            // Editing state is captured before it is cleared, so EndUpdate runs only when an
            // edit was under way.
            bool wasEditing = this.IsEditing;
            this.IsEditing = false;
            this.Renderer.MarkDirty();
            if (wasEditing)
            {
                this.ChartControl.EndUpdate();
            }
            // dragTarget becomes Drawing on this path too, but HandleMouseMove still ignores moves
            // because IsEditing is now false.
            this.dragTarget = DragTarget.Drawing;
            this.ChartControl.Redraw(RedrawMode.Drawings, true);
        }

        public override void HandleMouseMove(D2DPoint a)
        {
            if (this.ChartControl == null)
            {
                return;
            }
            if (this.Renderer == null)
            {
                return;
            }
            if (!this.IsEditing || (this.dragTarget != DragTarget.Drawing))
            {
                return;
            }
            float deltaX = a.x - this.lastMouseX;
            float deltaY = a.y - this.lastMouseY;
            // Events with no change on either axis are dropped, so repeated events at one spot
            // neither shift the end point nor trigger an update.
            if (!(StockChartDX.TradesAndVolumesDisplayItemExtensions.AbsoluteValue(deltaX, 22, 26) > float.Epsilon)
                && !(StockChartDX.TradesAndVolumesDisplayItemExtensions.AbsoluteValue(deltaY, 825, 821) > float.Epsilon))
            {
                return;
            }
            DrawingStage stage = this.dragStage;
            if (stage == DrawingStage.Origin)
            {
                // Dragging the origin moves the whole fan: the origin follows the cursor and the
                // end point is passed to OffsetPoint with the same deltas.
                this.StartPoint = a;
                VerticalLineDrawing.OffsetPoint(ref this.EndPoint, deltaX, deltaY, 485, 'Ƨ');
                this.StartAnchor.X = this.ChartControl.PeriodFromPixel(this.StartPoint.x);
                this.EndAnchor.X = this.ChartControl.PeriodFromPixel(this.EndPoint.x);
                // With no price yet, both prices come straight from the pixels; otherwise only the
                // start price is recomputed and snapped, and the end price moves by the same shift
                // so the span survives snapping. Example: start 100 snaps to 103, so end 110
                // becomes 113.
                if (DoubleUtil.IsUndefined(this.StartAnchor.Y))
                {
                    this.StartAnchor.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                    this.EndAnchor.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
                    this.SnapAnchor(ref this.StartAnchor);
                }
                else
                {
                    double previousY = this.StartAnchor.Y;
                    this.StartAnchor.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                    this.SnapAnchor(ref this.StartAnchor);
                    double shift = this.StartAnchor.Y - previousY;
                    this.EndAnchor.Y = this.EndAnchor.Y + shift;
                }
            }
            else if (stage == DrawingStage.End)
            {
                // Dragging the end changes only the end point and its anchors, which resizes the
                // fan.
                this.EndPoint = a;
                this.EndAnchor.X = this.ChartControl.PeriodFromPixel(this.EndPoint.x);
                this.EndAnchor.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
            }
            // The reference moves only after an accepted event, so the next delta is measured from
            // here.
            this.lastMouseX = a.x;
            this.lastMouseY = a.y;
            this.ChartControl.Update();
        }

        public override void HandleMouseUp(D2DPoint a)
        {
            if (this.ChartControl == null)
            {
                return;
            }
            if (this.Renderer == null)
            {
                return;
            }
            if (this.IsHidden)
            {
                return;
            }
            DrawingStage previousStage = this.dragStage;
            this.dragStage = DrawingStage.None;
            // Computed before IsUserDrawing is cleared below, so a release off the fan still keeps
            // editing if the chart was in user-drawing mode.
            bool keepEditing = this.HitTest(a) ? true : this.ChartControl.IsUserDrawing;
            if (this.IsEditing)
            {
                // A change event is raised only if a handle was being dragged.
                if (previousStage != DrawingStage.None)
                {
                    this.ChartControl.OnDrawingChanged(this.Key, this.DrawingType);
                }
                this.ChartControl.IsUserDrawing = false;
                this.dragStage = DrawingStage.None;
                // The end is forced to a vertical distance equal to its horizontal distance,
                // staying on its side of the origin. Example: start (100, 200), end (160, 150):
                // direction -1, width 60, so end y becomes 140.
                int direction = (this.EndPoint.y < this.StartPoint.y) ? -1 : 1;
                float width = this.EndPoint.x - this.StartPoint.x;
                this.EndPoint.y = this.StartPoint.y + direction * width;
                this.UpdateLinePositions();
                // SyncAnchors runs only when SnapAnchor returns true.
                if (this.SnapAnchor(ref this.StartAnchor))
                {
                    this.SyncAnchors();
                }
                this.ChartControl.ClearObjectSelection();
                this.IsEditing = keepEditing;
                this.ChartControl.AllowScroll = true;
                this.ChartControl.EndUpdate();
            }
            this.dragTarget = DragTarget.None;
            this.ChartControl.Redraw(RedrawMode.Drawings, false);
        }

        /// <summary>
        /// Anchors are recomputed from the current pixels, then the pixels are rebuilt from the
        /// rounded period and price, for both the start and the end.
        /// </summary>
        public override void UpdateLinePositions()
        {
            this.StartAnchor.X = this.ChartControl.PeriodFromPixel(this.StartPoint.x);
            this.EndAnchor.X = this.ChartControl.PeriodFromPixel(this.EndPoint.x);
            this.StartAnchor.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
            this.EndAnchor.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
            // Periods are rounded to whole numbers before converting back, so x pixels land on
            // period positions; y pixels are rounded to whole pixels.
            this.StartPoint.x = (float)this.ChartControl.XPixelFromPeriod((int)StockChartDX.OnPaintEventArgs.RoundValue(this.StartAnchor.X, 640, 681), true);
            this.EndPoint.x = (float)this.ChartControl.XPixelFromPeriod((int)StockChartDX.OnPaintEventArgs.RoundValue(this.EndAnchor.X, 640, 681), true);
            this.StartPoint.y = (int)StockChartDX.OnPaintEventArgs.RoundValue(this.Renderer.PriceToPixel(this.StartAnchor.Y), 822, 799);
            this.EndPoint.y = (int)StockChartDX.OnPaintEventArgs.RoundValue(this.Renderer.PriceToPixel(this.EndAnchor.Y), 822, 799);
        }

        public override void RefreshHandles()
        {
            this.SnapAnchor(ref this.StartAnchor);
        }

        protected override void Draw(D2DGraphics a)
        {
            if (a == null)
            {
                return;
            }
            if (this.ChartControl == null)
            {
                return;
            }
            if (this.Renderer == null)
            {
                return;
            }
            if (this.IsHidden)
            {
                return;
            }
            // Normalizing comes first because Bounds takes StartPoint as its top-left corner and
            // GetWidth and GetHeight as its size.
            DrawingObject3.NormalizePoints(ref this.StartPoint, ref this.EndPoint);
            this.SyncAnchors();
            float width = this.GetWidth();
            float height = this.GetHeight();
            this.Bounds = new D2DRect(this.StartPoint.x, this.StartPoint.y, width, height);
            // The shadow copies the bounds shifted 5 pixels right and down.
            this.ShadowBounds = new D2DRect(this.StartPoint.x + 5f, this.StartPoint.y + 5f, width, height);
            this.DrawFanLines(a, this.Bounds, false);
            // The line joining the two handles is drawn only while editing, on top of the fan.
            if (!this.IsEditing)
            {
                return;
            }
            D2DPoint[] points = new D2DPoint[] { this.StartPoint, this.EndPoint };
            this.ChartControl.DrawPolyline(a, points, this.LineColor, this.LineWidth);
        }

        public override bool HitTest(D2DPoint a)
        {
            // Points more than 8 pixels left of the origin are rejected at once, before any
            // segment test.
            if (a.x < this.StartPoint.x - 8f)
            {
                return false;
            }
            if (DrawingObject3.IsNearLine(ref this.StartPoint, ref this.EndPoint, a))
            {
                return true;
            }
            // These are the coordinates stored by the last DrawFanLines call.
            foreach (LineSegment line in this.fanLines)
            {
                D2DPoint from = new D2DPoint((float)line.X1, (float)line.Y1);
                D2DPoint to = new D2DPoint((float)line.X2, (float)line.Y2);
                if (DrawingObject3.IsNearLine(ref from, ref to, a))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each line runs from the rect's top-left corner to the plot's right edge, where y is the
        /// top plus direction times ratio times horizontal run. Example: left 100, right 500, top
        /// 200, direction 1, ratio 1 gives endY = 400 + 200 = 600.
        /// </summary>
        private void DrawFanLines(D2DGraphics a, D2DRect c, bool e = false)
        {
            if (StockChartDX.OnEndPanelResizeEventArgs.IsEmptyRect(ref c, 173, '«'))
            {
                return;
            }
            // The fan opens upward when the end point lies above the origin, otherwise downward.
            int direction = (this.EndPoint.y < this.StartPoint.y) ? -1 : 1;
            // The fan's right end is the chart width minus the price scale, so lines stop at the
            // plot edge.
            int right = this.ChartControl.ChartWidth - this.ChartControl.PriceScaleWidth;
            int lineIndex = 0;
            double[] ratios = fanRatios;
            for (int i = 0; i < ratios.Length; i++)
            {
                double ratio = ratios[i];
                int endY = (int)StockChartDX.OnPaintEventArgs.RoundValue(direction * ratio * (right - c.left) + c.top, 226, 203);
                LineDrawer.DrawLine<D2DGraphics>(a, c.left, c.top, right, endY, this.LineColor, this.LineWidth, DoubleUtil.ToDashStyle(this.LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 684, 668);
                // Each drawn segment is stored so HitTest matches what is on screen.
                this.fanLines[lineIndex].X1 = c.left;
                this.fanLines[lineIndex].X2 = right;
                this.fanLines[lineIndex].Y1 = c.top;
                this.fanLines[lineIndex].Y2 = endY;
                lineIndex++;
            }
        }
    }
}
