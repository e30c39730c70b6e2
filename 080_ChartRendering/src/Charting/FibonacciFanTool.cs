/*
 * Draws and edits a Fibonacci fan: a trend line between two anchors plus three rays from the left
 * anchor to the plot's right edge, whose slopes are 0.382, 0.5 and 0.618 times the trend slope.
 * Anchors are kept both as pixels (StartPoint/EndPoint) and as chart values (StartValue/EndValue).
 * OnMouseMove hit-tests and chooses what to drag, and OnMouseDown applies the pixel delta since
 * the last recorded pointer position. OnMouseUp converts the result back to values and snaps it.
 * DrawObject caches each ray's endpoints so that HitTest can test against the rays last drawn.
 */
using unvell.D2DLib;
using StockChartDX;

namespace Charting
{
    internal sealed class FibonacciFanTool : DrawingObjectBase
    {
        /// <summary>
        /// Ray slope multipliers in drawing order; DrawObject and the cached hit-test endpoints
        /// depend on this index order.
        /// </summary>
        private static readonly double[] fibFactors = new double[] { 0.382, 0.5, 0.618 };

        /// <summary>
        /// Which part a drag changes: None, one anchor, or the whole fan (Move).
        /// </summary>
        private ArcsDragState dragState;

        /// <summary>
        /// Start of the 0.382 ray; its end is stored in data.EndPoint. f2 with data.ControlPoint is
        /// the 0.5 ray, and data.StartPoint with f3 is the 0.618 ray. All are written by DrawObject
        /// and read by HitTest.
        /// </summary>
        private D2DPoint f1;
        private D2DPoint f2;
        private D2DPoint f3;

        private SelectionState selection = SelectionState.Ready;
        /// <summary>
        /// Only Spacing and Offset are used as the last pointer x and y, plus the three ray
        /// endpoint slots described above.
        /// </summary>
        private PercentLineTool.PercentLineAnchors data = new PercentLineTool.PercentLineAnchors();

        public FibonacciFanTool(D2DColor color, string uid, ChartObjectStore store)
            : base(color, store)
        {
            // ResetDefaults runs first so the assignments below are not overwritten by defaults.
            ResetDefaults();

            ObjectKind = ObjectType.otFibonacciFan;

            Scale = store;
            // With no store, Chart stays null, and every mouse and draw handler then returns
            // early.
            Chart = store != null ? store.Chart : null;

            Color = color;

            IsHidden = false;
            dragState = ArcsDragState.None;
            selection = SelectionState.None;

            // Clears the last pointer position so the first drag delta is measured from a fresh
            // point.
            data.Spacing = 0f;
            data.Offset = 0f;
            Key = uid;
        }

        protected override void ClearState(bool fromScroll)
        {
            base.ClearState(fromScroll);
        }

        public override void OnLoad()
        {
            data.Spacing = 0f;
            data.Offset = 0f;

            // Stops any chart-wide drag and asks for a repaint so the loaded object appears
            // unselected.
            if (Chart != null)
            {
                Chart.isDragging = false;
                Chart.InvalidateIfSet();
                Chart.needsRedraw = true;
            }

            HasChanged = false;
            // Rebuilds StartValue/EndValue from the current pixel anchors so they survive later
            // scrolling.
            ConvertPixelsToValues();
            IsHidden = false;
        }

        public override void OnStart(D2DPoint pt)
        {
            // Raises the selection event only when the object is already selected.
            if (!HasChanged)
            {
                return;
            }

            if (Chart != null)
            {
                Chart.RaiseItemSelected(ObjectKind, Key);
            }
        }

        public override void OnMouseMove(D2DPoint point)
        {
            if (Chart == null || IsHidden)
            {
                return;
            }

            // Pointer is off the fan: deselect, leave editing mode, and invalidate the chart only
            // if a selection was actually dropped.
            if (!HitTest(point))
            {
                bool wasSelected = HasChanged;
                HasChanged = false;
                Scale.Invalidate();

                if (wasSelected)
                {
                    Chart.InvalidateIfSet();
                }

                selection = SelectionState.Ready;
                Chart.ApplyToggle(ChartMode.ObjectEditing, false);
                return;
            }

            if (!Selectable)
            {
                return;
            }

            Chart.ResetDirtyFlags();
            // While the chart has indicator entries, an unselected fan does not start editing.
            if (Chart.CountIndicatorEntries() != 0 && !HasChanged)
            {
                return;
            }

            Chart.isDragging = true;
            Chart.InvalidateIfSet();

            // The grab point and drag mode are fixed once, on entering Editing, so later moves
            // keep dragging the same handle.
            if (selection != SelectionState.Editing)
            {
                data.Spacing = point.x;
                data.Offset = point.y;

                // The start anchor is tested before the end anchor, so when both are near, the
                // start wins; a hit away from both moves the whole fan.
                if (PointAndFigureParameters.IsNearPoint(ref StartPoint, point.x, point.y, 15, 408, 'ƻ'))
                {
                    dragState = ArcsDragState.StartPoint;
                }
                else if (PointAndFigureParameters.IsNearPoint(ref EndPoint, point.x, point.y, 15, 400, 'Ƴ'))
                {
                    dragState = ArcsDragState.EndPoint;
                }
                else
                {
                    dragState = ArcsDragState.Move;
                }
            }

            Chart.ResetDirtyFlags();
            HasChanged = true;
            selection = SelectionState.Editing;
            Chart.ApplyToggle(ChartMode.ObjectEditing, true);
        }

        public override void OnMouseDown(D2DPoint pt)
        {
            if (Chart == null || Scale == null || !HasChanged)
            {
                return;
            }

            if (selection == SelectionState.Editing)
            {
                // Delta since the last recorded pointer, e.g. last (100,50) and now (104,47) give
                // (4,-3).
                float moveWidth = pt.x - data.Spacing;
                float moveHeight = pt.y - data.Offset;

                // A zero delta leaves the anchors untouched, but the position is still recorded
                // below.
                if (ChartStateRecord.ComputeMagnitude(moveWidth, 'Ϭ', 'Φ') > float.Epsilon ||
                    ChartStateRecord.ComputeMagnitude(moveHeight, 'Ő', 'Ě') > float.Epsilon)
                {
                    switch (dragState)
                    {
                        case ArcsDragState.Move:
                            {
                                // Both pixel anchors shift by the same delta, so the fan keeps its
                                // shape.
                                StartPoint = AverageTrueRangeIndicator.OffsetPoint(StartPoint, moveWidth, moveHeight, 663, 684);
                                EndPoint = AverageTrueRangeIndicator.OffsetPoint(EndPoint, moveWidth, moveHeight, 1015, 972);

                                StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                                EndValue.X = Chart.PeriodAtPixel(EndPoint.x);

                                // With no start price yet, both prices come straight from the new
                                // pixels.
                                if (DateTimeConversions.IsNearZero(StartValue.Y))
                                {
                                    StartValue.Y = Scale.YToPrice(StartPoint.y);
                                    EndValue.Y = Scale.YToPrice(EndPoint.y);
                                    SnapPoint(ref StartValue);
                                }
                                else
                                {
                                    // Otherwise only the start price is recomputed and snapped,
                                    // and the end price moves by the same amount. For example,
                                    // start 100 and end 110 with start snapping to 102 gives end
                                    // 112, so the price gap is kept.
                                    double previousY = StartValue.Y;
                                    StartValue.Y = Scale.YToPrice(StartPoint.y);
                                    SnapPoint(ref StartValue);
                                    EndValue.Y += StartValue.Y - previousY;
                                }
                                break;
                            }
                        case ArcsDragState.StartPoint:
                            {
                                // Takes the pointer directly as the new anchor, and only when it
                                // differs from the current one.
                                if (ChartStateRecord.ComputeMagnitude(StartPoint.x - pt.x, '´', 'þ') > float.Epsilon ||
                                    ChartStateRecord.ComputeMagnitude(StartPoint.y - pt.y, 'ƚ', 'ǐ') > float.Epsilon)
                                {
                                    StartPoint = pt;
                                    StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                                    StartValue.Y = Scale.YToPrice(StartPoint.y);
                                    SnapPoint(ref StartValue);
                                    Chart.Update();
                                }
                                break;
                            }
                        case ArcsDragState.EndPoint:
                            {
                                if (ChartStateRecord.ComputeMagnitude(EndPoint.x - pt.x, 'ĝ', 'ŗ') > float.Epsilon ||
                                    ChartStateRecord.ComputeMagnitude(EndPoint.y - pt.y, 'ȫ', 'ɡ') > float.Epsilon)
                                {
                                    EndPoint = pt;
                                    EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                                    EndValue.Y = Scale.YToPrice(EndPoint.y);
                                    SnapPoint(ref EndValue);
                                    Chart.Update();
                                }
                                break;
                            }
                    }
                }
            }

            // Records this position as the base for the next delta.
            data.Spacing = pt.x;
            data.Offset = pt.y;

            Chart.Update();
        }

        public override void OnMouseUp(D2DPoint pt)
        {
            if (Chart == null || IsHidden)
            {
                return;
            }

            // Kept so that completion is reported only when a drag was actually in progress.
            ArcsDragState previousState = dragState;
            dragState = ArcsDragState.None;

            // A fan released while dragging stays selected even if the pointer has left its lines.
            bool selected = HitTest(pt) || Chart.isDragging;

            if (HasChanged)
            {
                Chart.isDragging = false;
                dragState = ArcsDragState.None;
                ConvertPixelsToValues();

                // If snapping changed the values, the pixels are rebuilt so the drawing matches
                // the snapped values.
                if (SnapToData(ref StartValue, ref EndValue))
                {
                    ConvertValuesToPixels();
                }

                // HasChanged is assigned again after ResetDirtyFlags, so it ends up equal to
                // selected regardless of that call.
                HasChanged = selected;
                Chart.ResetDirtyFlags();
                HasChanged = selected;
                Chart.needsRedraw = true;

                if (previousState != ArcsDragState.None)
                {
                    Chart.RaiseUserDrawingComplete(Key, ObjectKind);
                }

                Chart.InvalidateIfSet();
            }

            selection = SelectionState.Ready;
            Chart.ApplyToggle(ChartMode.ObjectEditing, false);
        }

        public override void Refresh()
        {
            // Sets up placement: the object is selected (if selectable) and further OnMouseDown
            // calls drag the end anchor from the chart's current point.
            HasChanged = Selectable;
            dragState = ArcsDragState.EndPoint;
            selection = SelectionState.Editing;

            data.Spacing = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointX(), 'Π', 1015);
            data.Offset = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointY(), 'Ƹ', 495);

            SnapPoint(ref StartValue);
        }

        /// <summary>
        /// Determine if a point is on the trend line or on one of the fan lines.
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public override bool HitTest(D2DPoint pt)
        {
            // Rays run only to the right of the left anchor, so points more than 8 pixels left of
            // the leftmost anchor can never hit.
            if (pt.x < System.Math.Min(StartPoint.x, EndPoint.x) - 8f)
            {
                return false;
            }

            // Each pair is one segment cached by DrawObject: the trend line, then the 0.382 and
            // 0.5 rays; the 0.618 ray is tested last.
            if (IsNearLine(ref StartPoint, ref EndPoint, pt) ||
                IsNearLine(ref f1, ref data.EndPoint, pt) ||
                IsNearLine(ref f2, ref data.ControlPoint, pt))
            {
                return true;
            }

            return IsNearLine(ref data.StartPoint, ref f3, pt);
        }

        private void DrawObject(D2DGraphics graphics, D2DRect region)
        {
            if (graphics == null)
            {
                return;
            }

            if (AreaDrawingModeExtensions.IsRectZero(ref region, 'ʍ', 'ʞ'))
            {
                return;
            }

            // Anchors in the same column would make the slope below divide by zero, so nothing is
            // drawn.
            if (ChartStateRecord.ComputeMagnitude(StartPoint.x - EndPoint.x, '¤', 'î') < float.Epsilon)
            {
                return;
            }

            D2DPoint fromPoint = new D2DPoint(StartPoint.x, StartPoint.y);
            D2DPoint toPoint = new D2DPoint(EndPoint.x, EndPoint.y);

            // Rays always run rightward, so the anchors are ordered left to right before computing
            // the slope.
            if (fromPoint.x > toPoint.x)
            {
                D2DPoint temp = fromPoint;
                fromPoint = toPoint;
                toPoint = temp;
            }

            // X of the right edge where every ray ends.
            int fullW = Chart.plotWidth - Chart.rightPadding;

            // Slope in pixels per pixel; screen y grows downward, so a rising trend has a negative
            // slope.
            double slope = (double)(toPoint.y - fromPoint.y) / (double)(toPoint.x - fromPoint.x);

            ChartUtilities.DrawStyledLine(graphics,
                                fromPoint.x,
                                fromPoint.y,
                                toPoint.x,
                                toPoint.y,
                                Color,
                                LineWidth,
                                DateTimeConversions.ToDashStyle(Stroke),
                                D2DCapStyle.Flat,
                                D2DCapStyle.Flat,
                                D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter,
                                null,
                                561,
                                605);

            // Each ray is the trend slope scaled by its factor and extended to fullW. For example,
            // from (100,200) with slope -1 and fullW 500 gives a run of 400, so f1Y = 200 - 152.8
            // = 47.2, f2Y = 0 and f3Y = -47.2.
            float f1Y = (float)(slope * fibFactors[0] * (fullW - fromPoint.x) + fromPoint.y);
            float f2Y = (float)(slope * fibFactors[1] * (fullW - fromPoint.x) + fromPoint.y);
            float f3Y = (float)(slope * fibFactors[2] * (fullW - fromPoint.x) + fromPoint.y);

            ChartUtilities.DrawStyledLine(graphics,
                                fromPoint.x,
                                fromPoint.y,
                                fullW,
                                f1Y,
                                Color,
                                LineWidth,
                                DateTimeConversions.ToDashStyle(Stroke),
                                D2DCapStyle.Flat,
                                D2DCapStyle.Flat,
                                D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter,
                                null,
                                146,
                                254);

            ChartUtilities.DrawStyledLine(graphics,
                                fromPoint.x,
                                fromPoint.y,
                                fullW,
                                f2Y,
                                Color,
                                LineWidth,
                                DateTimeConversions.ToDashStyle(Stroke),
                                D2DCapStyle.Flat,
                                D2DCapStyle.Flat,
                                D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter,
                                null,
                                109,
                                1);

            ChartUtilities.DrawStyledLine(graphics,
                                fromPoint.x,
                                fromPoint.y,
                                fullW,
                                f3Y,
                                Color,
                                LineWidth,
                                DateTimeConversions.ToDashStyle(Stroke),
                                D2DCapStyle.Flat,
                                D2DCapStyle.Flat,
                                D2DCapStyle.Round,
                                D2DLineJoinStyle.Miter,
                                null,
                                212,
                                184);

            // Stores the drawn segments for HitTest; if nothing is drawn they keep their previous
            // values.
            f1 = new D2DPoint(fromPoint.x, fromPoint.y);
            data.EndPoint = new D2DPoint(fullW, f1Y);
            f2 = new D2DPoint(fromPoint.x, fromPoint.y);
            data.ControlPoint = new D2DPoint(fullW, f2Y);
            data.StartPoint = new D2DPoint(fromPoint.x, fromPoint.y);
            f3 = new D2DPoint(fullW, f3Y);
        }

        protected override void OnDraw(D2DGraphics graphics)
        {
            if (graphics == null || Scale == null || Chart == null)
            {
                return;
            }

            if (IsHidden)
            {
                return;
            }

            // Orders the anchors and then refreshes the pixels from the values, so the fan follows
            // scrolling and zooming.
            NormalizePoints(ref StartPoint, ref EndPoint);
            ConvertValuesToPixels();

            float width = GetWidth();
            float height = GetHeight();

            ClipRect = new D2DRect(StartPoint.x, StartPoint.y, width, height);

            // Bounds is the clip rectangle shrunk by 5 pixels on every side.
            Bounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);

            DrawObject(graphics, ClipRect);

            // Anchor handles are drawn only while the fan is selected.
            if (HasChanged)
            {
                D2DPoint[] pt = new D2DPoint[] { StartPoint, EndPoint };
                Chart.DrawPointMarkers(graphics, pt, Color, LineWidth);
            }
        }
    }
}
