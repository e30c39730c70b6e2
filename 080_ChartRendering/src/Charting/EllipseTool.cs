/*
 * Implements an ellipse chart object that the user can select, move and resize by its four
 * bounding-box corners. OnMouseMove hit-tests the pointer, picks a drag mode (a corner, or Move
 * for the body) and marks the object active. OnMouseDown then applies the pointer change since the
 * last call to the pixel points and their period/price values. OnMouseUp ends the drag and saves
 * the points as values. OnDraw rebuilds the pixels from the values, sorts the corners, and caches
 * the ellipse that HitTest reads, so hit testing reflects the last drawn frame.
 */
using System.Linq;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using D2DPoint = unvell.D2DLib.D2DPoint;
using D2DEllipse = unvell.D2DLib.D2DEllipse;
using D2DColor = unvell.D2DLib.D2DColor;
using D2DGraphics = unvell.D2DLib.D2DGraphics;

namespace Charting
{
    internal sealed class EllipseTool : DrawingObjectBase
    {
        /// <summary>
        /// The result depends only on the control's disposal state; the char and int arguments do
        /// not affect it.
        /// </summary>
        internal static bool IsControlUsable<T0>(T0 control, char key, int salt) where T0 : global::System.Windows.Forms.Control => !control.IsDisposed && !control.Disposing;
        /// <summary>
        /// Plain string inequality; the two int arguments do not affect the result.
        /// </summary>
        internal static bool IsDifferent(string first, string second, int key, int salt) => first != second;

        /// <summary>
        /// Geometry cached by OnDraw and read by HitTest; until the first draw it holds the
        /// struct's default value.
        /// </summary>
        private D2DEllipse ellipse;

        /// <summary>
        /// Last pointer y in pixels, paired with state.Weight as the last pointer x; together they
        /// are the anchor that each drag step's delta is measured from.
        /// </summary>
        private float currentMouseAbsolutePosition;
        private ICandleColorsParametersExtensions.PackedStyleState state;

        /// <summary>
        /// legendname becomes Key, which identifies this object in the selection and
        /// drawing-complete events raised to the chart; Chart is taken from the store and may be
        /// null.
        /// </summary>
        public EllipseTool(D2DColor color, string legendname, ChartObjectStore store)
            : base(color, store)
        {
            ResetDefaults();

            ObjectKind = ObjectType.otEllipse;
            Scale = store;
            Chart = (store != null) ? store.Chart : null;
            Color = color;
            IsHidden = false;
            state.Secondary = ArcsDragState.None;
            state.Primary = SelectionState.Idle;
            state.Weight = 0f;
            currentMouseAbsolutePosition = 0;
            Key = legendname;
        }

        protected override void ClearState(bool calledFromPointAndFigureForm)
        {
            base.ClearState(calledFromPointAndFigureForm);
        }

        /// <summary>
        /// Clears the drag anchor and the chart's dragging flag, then rebuilds StartValue/EndValue
        /// from the current pixel points so the saved values match what is on screen.
        /// </summary>
        public override void OnLoad()
        {
            state.Weight = 0f;
            currentMouseAbsolutePosition = 0;

            if (Chart != null)
            {
                Chart.isDragging = false;
                Chart.InvalidateIfSet();
                Chart.needsRedraw = true;
            }

            HasChanged = false;
            ConvertPixelsToValues();
            IsHidden = false;
        }

        /// <summary>
        /// Raises the selection event only when the object is already selected and attached to a
        /// chart.
        /// </summary>
        public override void OnStart(D2DPoint location)
        {
            if (!HasChanged || Chart == null)
            {
                return;
            }

            Chart.RaiseItemSelected(ObjectKind, Key);
        }

        /// <summary>
        /// Arms a drag rather than moving anything: on a hit it records which handle is under the
        /// pointer and activates editing; on a miss it deselects and turns editing off.
        /// </summary>
        public override void OnMouseMove(D2DPoint location)
        {
            if (Chart == null || IsHidden)
            {
                return;
            }

            if (HitTest(location) && Selectable)
            {
                Chart.ResetDirtyFlags();
                Chart.isDragging = true;

                // The anchor is reset only when a new drag begins; while active it keeps the
                // position OnMouseDown last stored, so the deltas add up without gaps.
                if (state.Primary != SelectionState.Active)
                {
                    state.Weight = location.x;
                    currentMouseAbsolutePosition = location.y;
                }

                D2DPoint topLeft = new D2DPoint(StartPoint.x, StartPoint.y);
                D2DPoint topRight = new D2DPoint(EndPoint.x, StartPoint.y);
                D2DPoint bottomLeft = new D2DPoint(StartPoint.x, EndPoint.y);
                D2DPoint bottomRight = new D2DPoint(EndPoint.x, EndPoint.y);

                // Corners are tested in the order top-left, top-right, bottom-left, bottom-right,
                // so where handles overlap on a tiny ellipse the earlier corner wins; a hit on
                // none of them means the whole shape is dragged.
                if (PointAndFigureParameters.HitTestPoint(ref topLeft, location.x, location.y, 8, 266, '\u0129'))
                {
                    state.Secondary = ArcsDragState.TopLeft;
                }
                else if (PointAndFigureParameters.HitTestPoint(ref topRight, location.x, location.y, 8, 270, '\u012D'))
                {
                    state.Secondary = ArcsDragState.TopRight;
                }
                else if (PointAndFigureParameters.HitTestPoint(ref bottomLeft, location.x, location.y, 8, 694, '\u0295'))
                {
                    state.Secondary = ArcsDragState.BottomLeft;
                }
                else if (PointAndFigureParameters.HitTestPoint(ref bottomRight, location.x, location.y, 8, 340, '\u0177'))
                {
                    state.Secondary = ArcsDragState.BottomRight;
                }
                else
                {
                    state.Secondary = ArcsDragState.Move;
                }

                Chart.ResetDirtyFlags();
                HasChanged = true;
                state.Primary = SelectionState.Active;
                Chart.ApplyToggle(RefreshKind.Editing, true);
                return;
            }

            // Invalidates the chart only if the object was selected before, so moving the pointer
            // over empty chart areas does not force repaints.
            bool wasSelected = HasChanged;
            HasChanged = false;
            Scale.Invalidate();
            if (wasSelected)
            {
                Chart.InvalidateIfSet();
            }
            state.Primary = SelectionState.Idle;
            Chart.ApplyToggle(RefreshKind.Editing, false);
        }

        /// <summary>
        /// Applies one drag step, and only while OnMouseMove has left the object selected and
        /// active.
        /// </summary>
        public override void OnMouseDown(D2DPoint location)
        {
            if (Chart == null || Scale == null)
            {
                return;
            }

            if (!HasChanged || state.Primary != SelectionState.Active)
            {
                return;
            }

            // If sorting the points swapped them horizontally, the dragged corner's label is
            // mirrored so the same on-screen handle keeps following the pointer.
            if (NormalizePoints(ref StartPoint, ref EndPoint))
            {
                SwapHorizontalCorner();
            }

            float dx = location.x - state.Weight;
            float dy = location.y - currentMouseAbsolutePosition;

            // A step is applied only when either delta has a nonzero magnitude, so a press without
            // motion changes nothing.
            if (ChartStateRecord.ComputeMagnitude(dx, '\u00B0', '\u00FA') > float.Epsilon
                || ChartStateRecord.ComputeMagnitude(dy, '\u000E', 'D') > float.Epsilon)
            {
                switch (state.Secondary)
                {
                    case ArcsDragState.Move:
                        StartPoint.x = StartPoint.x + dx;
                        StartPoint.y = StartPoint.y + dy;
                        EndPoint.x = EndPoint.x + dx;
                        EndPoint.y = EndPoint.y + dy;
                        StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        EndValue.X = Chart.PeriodAtPixel(EndPoint.x);

                        // With a start price near zero both prices are read again from pixels;
                        // otherwise the end price is shifted by the start's price change, which
                        // keeps the ellipse's price height. Example: start 100 and end 110, with
                        // the start moving to 103, gives an end of 113.
                        if (DateTimeConversions.IsNearZero(StartValue.Y))
                        {
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        else
                        {
                            double previousY = StartValue.Y;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                            EndValue.Y = EndValue.Y + (StartValue.Y - previousY);
                        }

                        ConvertValuesToPixels();
                        break;
                    case ArcsDragState.TopLeft:
                        // Each corner case moves whichever stored point lies on that side.
                        // Example: Start (10,20) and End (50,80), dragging top-left by dx 5:
                        // Start.x < End.x, so Start.x becomes 15 and End is untouched.
                        MoveHorizontalEdge(StartPoint.x < EndPoint.x, dx);
                        MoveVerticalEdge(StartPoint.y < EndPoint.y, dy);
                        break;
                    case ArcsDragState.TopRight:
                        MoveHorizontalEdge(StartPoint.x > EndPoint.x, dx);
                        MoveVerticalEdge(StartPoint.y < EndPoint.y, dy);
                        break;
                    case ArcsDragState.BottomLeft:
                        MoveHorizontalEdge(StartPoint.x < EndPoint.x, dx);
                        MoveVerticalEdge(StartPoint.y > EndPoint.y, dy);
                        break;
                    case ArcsDragState.BottomRight:
                        MoveHorizontalEdge(StartPoint.x > EndPoint.x, dx);
                        MoveVerticalEdge(StartPoint.y > EndPoint.y, dy);
                        break;
                }
            }

            // The anchor moves to the current pointer, so the next call's delta covers only the
            // motion since this one.
            state.Weight = location.x;
            currentMouseAbsolutePosition = location.y;
            Chart.Update();
        }

        /// <summary>
        /// Moves the start or the end x by dx and updates that point's period so pixels and values
        /// stay consistent.
        /// </summary>
        private void MoveHorizontalEdge(bool moveStart, float dx)
        {
            if (moveStart)
            {
                StartPoint.x = StartPoint.x + dx;
                StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
            }
            else
            {
                EndPoint.x = EndPoint.x + dx;
                EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
            }
        }

        /// <summary>
        /// Same as MoveHorizontalEdge for y, turning the new pixel back into a price through the
        /// scale.
        /// </summary>
        private void MoveVerticalEdge(bool moveStart, float dy)
        {
            if (moveStart)
            {
                StartPoint.y = StartPoint.y + dy;
                StartValue.Y = Scale.YToPrice(StartPoint.y);
            }
            else
            {
                EndPoint.y = EndPoint.y + dy;
                EndValue.Y = Scale.YToPrice(EndPoint.y);
            }
        }

        /// <summary>
        /// Mirrors the corner label left to right and leaves Move and None unchanged.
        /// </summary>
        private void SwapHorizontalCorner()
        {
            switch (state.Secondary)
            {
                case ArcsDragState.TopLeft:
                    state.Secondary = ArcsDragState.TopRight;
                    break;
                case ArcsDragState.TopRight:
                    state.Secondary = ArcsDragState.TopLeft;
                    break;
                case ArcsDragState.BottomLeft:
                    state.Secondary = ArcsDragState.BottomRight;
                    break;
                case ArcsDragState.BottomRight:
                    state.Secondary = ArcsDragState.BottomLeft;
                    break;
            }
        }

        /// <summary>
        /// Ends the drag. The selection is kept if the pointer is still over the shape or the chart
        /// still reports dragging.
        /// </summary>
        public override void OnMouseUp(D2DPoint location)
        {
            if (Chart == null || IsHidden)
            {
                return;
            }

            // The drag mode is saved before clearing so that the drawing-complete event fires only
            // when a drag was actually in progress.
            ArcsDragState previousState = state.Secondary;
            state.Secondary = ArcsDragState.None;

            bool keepSelected = HitTest(location) || Chart.isDragging;

            if (HasChanged)
            {
                Chart.cursorManager.Set(MouseCursorEnum.MOUSE_DEFAULT);
                Chart.isDragging = false;

                // When the two points coincide, EndPoint is passed to OffsetPoint before the
                // values are saved.
                if (OnChangeBarsCountArgs.ArePointsEqual(StartPoint, EndPoint, 51, '\u000B'))
                {
                    OnPanelsIndexesChangedArgs.OffsetPoint(ref EndPoint, 20f, 10f, 639, '\u0209');
                }

                ConvertPixelsToValues();
                HasChanged = keepSelected;
                Chart.ResetDirtyFlags();
                HasChanged = keepSelected;

                Chart.needsRedraw = true;
                if (previousState != ArcsDragState.None)
                {
                    Chart.RaiseUserDrawingComplete(Key, ObjectKind);
                }
                Chart.InvalidateIfSet();
            }

            state.Primary = SelectionState.Idle;
            Chart.ApplyToggle(RefreshKind.Editing, false);
        }

        /// <summary>
        /// Returns false when the object is detached or lacks a chart or scale. It tests the cached
        /// ellipse, then the four corner handles.
        /// </summary>
        public override bool HitTest(D2DPoint location)
        {
            if (!IsAttached || Chart == null || Scale == null)
            {
                return false;
            }

            // For ellipses with both radii above 16 a hit must pass the outer test and fail the
            // test against an ellipse 16 pixels smaller on each radius, so only a band along the
            // outline counts and clicks in the middle fall through. Smaller ellipses are tested as
            // a whole.
            if (ellipse.radiusX > 16f && ellipse.radiusY > 16f)
            {
                D2DEllipse inner = new D2DEllipse(ellipse.origin, ellipse.radiusX - 16f, ellipse.radiusY - 16f);

                if (AlertLineDirectionExtensions.HitTestEllipse(ref ellipse, location.x, location.y, 8, '\u017D', '\u015E')
                    && !AlertLineDirectionExtensions.HitTestEllipse(ref inner, location.x, location.y, 8, 'l', 'O'))
                {
                    return true;
                }
            }
            else if (AlertLineDirectionExtensions.HitTestEllipse(ref ellipse, location.x, location.y, 8, '\u032B', '\u0308'))
            {
                return true;
            }

            // Sorting the points here changes StartPoint/EndPoint as a side effect of hit testing,
            // and unlike OnMouseDown it does not mirror the corner label.
            NormalizePoints(ref StartPoint, ref EndPoint);
            var points = new D2DPoint[] {
                new D2DPoint(StartPoint.x, StartPoint.y),
                new D2DPoint(EndPoint.x, StartPoint.y),
                new D2DPoint(StartPoint.x, EndPoint.y),
                new D2DPoint(EndPoint.x, EndPoint.y),
            };

            for (int i = 0; i < points.Length; i++)
            {
                D2DPoint p = points[i];
                if (PointAndFigureParameters.HitTestPoint(ref p, location.x, location.y, 8, 323, '\u0160'))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Starts a new drawing: both points are placed at the chart's current point and the
        /// bottom-right corner is armed, so the next OnMouseDown steps grow the ellipse out from
        /// there.
        /// </summary>
        public override void Refresh()
        {
            HasChanged = Selectable;
            state.Secondary = ArcsDragState.BottomRight;
            state.Primary = SelectionState.Active;

            if (Chart == null)
            {
                return;
            }

            state.Weight = Chart.FetchPointX();
            currentMouseAbsolutePosition = Chart.FetchPointY();
            OnMouseMoveEventArgs.SetPointPosition(ref StartPoint, state.Weight, currentMouseAbsolutePosition, 225, 189);
            EndPoint.SetXY(state.Weight, currentMouseAbsolutePosition);
        }

        /// <summary>
        /// Each frame recomputes pixels from the stored period/price values, so panning or
        /// rescaling the chart moves the ellipse with the data.
        /// </summary>
        protected override void OnDraw(D2DGraphics g)
        {
            if (g == null || Scale == null || Chart == null)
            {
                return;
            }

            // Same corner-label mirroring as SwapHorizontalCorner, repeated inline so that a drag
            // in progress keeps its handle after sorting.
            if (NormalizePoints(ref StartPoint, ref EndPoint))
            {
                switch (state.Secondary)
                {
                    case ArcsDragState.TopLeft:
                        state.Secondary = ArcsDragState.TopRight;
                        break;
                    case ArcsDragState.TopRight:
                        state.Secondary = ArcsDragState.TopLeft;
                        break;
                    case ArcsDragState.BottomLeft:
                        state.Secondary = ArcsDragState.BottomRight;
                        break;
                    case ArcsDragState.BottomRight:
                        state.Secondary = ArcsDragState.BottomLeft;
                        break;
                }
            }

            ConvertValuesToPixels();

            // Visible objects get their coordinates sorted so that StartPoint is the top-left and
            // EndPoint the bottom-right of the box; the ClipRect and corner markers below rely on
            // that order.
            if (!IsHidden)
            {
                if (StartPoint.x > EndPoint.x)
                {
                    float temp = StartPoint.x;
                    StartPoint.x = EndPoint.x;
                    EndPoint.x = temp;
                }

                if (StartPoint.y > EndPoint.y)
                {
                    float temp = StartPoint.y;
                    StartPoint.y = EndPoint.y;
                    EndPoint.y = temp;
                }
            }

            float width = GetWidth();
            float height = GetHeight();
            ClipRect = new D2DRect(
                MathHelpers2.Min(StartPoint.x, EndPoint.x, '\u0322', 879),
                MathHelpers2.Min(StartPoint.y, EndPoint.y, '\u02FD', 688),
                width,
                height
            );

            // The ellipse is centred in ClipRect, with the rectangle's measured width and height
            // halved to give its radii.
            ellipse = new D2DEllipse(
                ClipRect.left + HeikinAshiParameters.MeasureRectFactor(ref ClipRect, 814, '\u0305') / 2f,
                ClipRect.top + PlotBox.ScaleHeight(ref ClipRect, 345, 354) / 2f,
                HeikinAshiParameters.MeasureRectFactor(ref ClipRect, 900, '\u03AF') / 2f,
                PlotBox.ScaleHeight(ref ClipRect, 151, 172) / 2f
            );

            // Opaque fill paints a solid ellipse; any other fill style draws only the outline,
            // with the object's line width and dash style.
            if (Fill == FillStyle.fsOpaque)
            {
                ITextEditorForm.DrawFilledEllipse<D2DGraphics>(g, ellipse, Color, 943, 1007);
            }
            else
            {
                EquiVolumeShadowModel.DrawStyledEllipse<D2DGraphics>(g, ellipse, Color, LineWidth,
                    DateTimeConversions.ToDashStyle(Stroke),
                    D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                    D2DLineJoinStyle.Miter, null, 664, '\u02E1');
            }

            // Corner markers appear only while the object is selected, at the same four corners
            // that HitTest and OnMouseMove treat as handles.
            if (HasChanged)
            {
                var points = new D2DPoint[] {
                    StartPoint,
                    EndPoint,
                    new D2DPoint(StartPoint.x, EndPoint.y),
                    new D2DPoint(EndPoint.x, StartPoint.y),
                };

                Chart.DrawPointMarkers(g, points, Color, LineWidth);
            }
        }

        /// <summary>
        /// A group of line, fill and hover colours with a parameterless constructor; the fields
        /// keep their defaults until assigned.
        /// </summary>
        internal sealed class ColorSet
        {
            internal D2DColor LineColor;
            internal D2DColor FillColor;
            internal D2DColor HoverColor;

            internal ColorSet()
            {
            }
        }
    }
}
