/*
 * Draws and edits a Fibonacci fan: a base line between two chart points, plus three rays from the
 * left-most point to the chart's right edge whose slopes are the base slope times 0.382, 0.5 and
 * 0.618. Initialize starts creation with the end handle active and the anchor at the cursor.
 * HandleMouseMove hit-tests, picks a handle and switches to Active. UpdateHandles then applies
 * each mouse increment relative to the anchor, keeping pixel points and value points in step.
 * EndDrag clears the handle and returns to Idle. OnDraw redraws the fan and stores the ray
 * segments that HitTest reads, so ray hit-testing reflects the most recent draw.
 */
using unvell.D2DLib;
using StockChartDX;

namespace App.Charting
{
    internal sealed class FibonacciFanTool : ChartObjectBase
    {
        #region "VARIABLES"
        /// <summary>
        /// Index 0, 1 and 2 give the first, middle and third fan rays; each ratio scales the slope
        /// of the start-to-end line.
        /// </summary>
        private static readonly double[] FibonacciRatios = { 0.382, 0.5, 0.618 };
        /// <summary>
        /// The middle ray's endpoints, which DrawFan writes on every draw and HitTest reads; before
        /// the first draw they hold default points.
        /// </summary>
        private D2DPoint middleLineStart;
        private D2DPoint middleLineEnd;
        private D2DPoint thirdLineEnd;
        /// <summary>
        /// Paired with settings.AnchorX, this is the last mouse position UpdateHandles measures the
        /// drag increment from; zero means no anchor has been captured yet.
        /// </summary>
        private float anchorY;
        /// <summary>
        /// Holds the interaction state, the active handle, the X anchor and the first and third ray
        /// segments drawn by DrawFan.
        /// </summary>
        private DisposeHelper.FanSettings settings;
        #endregion
        #region "CONSTRUCTORS"
        public FibonacciFanTool(D2DColor color, string drawingTextKey, ChartCache cache) : base(color, cache)
        {
            settings.State = ChannelState.Idle;
            InitializeDefaults();
            DrawingType = ObjectType.otFibonacciFan;
            Cache = cache;
            Chart = cache?.Chart;
            LineColor = color;
            IsHidden = false;
            // A new tool starts with no handle and no state until Initialize or a mouse move sets
            // them.
            settings.Handle = ToolState.None;
            settings.State = ChannelState.None;
            settings.AnchorX = 0;
            anchorY = 0;
            DrawingKey = drawingTextKey;
        }
        #endregion

        #region "PROPERTIES"
        protected override void SetSelected(bool isNewObject)
        {
            base.SetSelected(isNewObject);
        }
        #endregion

        #region "METHODS"
        public override void Complete()
        {
            // The anchor is cleared so the next drag must capture a fresh one.
            settings.AnchorX = 0.0f;
            anchorY = 0.0f;
            if (Chart != null)
            {
                Chart.IsDrawing = false;
                Chart.RefreshDrawings();
                Chart.IsModified = true;
                IsSelected = false;
                UpdateValuePoints();
            }
            IsHidden = false;
        }

        public override void CommitPoint(D2DPoint mousePoint)
        {
            // Only a selected drawing opens its property display; otherwise committing a point has
            // no effect.
            if (IsSelected)
            {
                StockChartControl temp_stockChartControl = Chart;
                if (temp_stockChartControl == null) return;
                temp_stockChartControl.ShowDrawingProperties(DrawingType, DrawingKey);
            }
        }

        public override void HandleMouseMove(D2DPoint mousePoint)
        {
            if (Chart == null) return;
            if (IsHidden) return;
            if (HitTest(mousePoint))
            {
                if (IsSelectable)
                {
                    Chart.ClearSelection();
                    if (Chart.GetSelectedCount() != 0 && !IsSelected) return;
                }
                Chart.IsDrawing = true;
                Chart.RefreshDrawings();
                // The anchor is captured only when not already Active, so a drag in progress keeps
                // its last anchor instead of being reset by each move.
                if (settings.State != ChannelState.Active)
                {
                    settings.AnchorX = mousePoint.x;
                    anchorY = mousePoint.y;
                }
                // The start point is tested first, so when both points are within range the start
                // handle wins; a hit away from both moves the whole drawing.
                if (KagiParameters.IsNearPoint(ref StartPoint, mousePoint.x, mousePoint.y, 15, 436, 493))
                    settings.Handle = ToolState.StartPoint;
                else if (KagiParameters.IsNearPoint(ref EndPoint, mousePoint.x, mousePoint.y, 15, 796, 837))
                    settings.Handle = ToolState.EndPoint;
                else
                    settings.Handle = ToolState.Moving;
                Chart.ClearSelection();
                IsSelected = true;
                settings.State = ChannelState.Active;
                Chart.RaiseChartEvent(ChartEvent.DrawingChanged, true);
                return;
            }
            // On a miss the tool deselects and returns to Idle, and drawings are refreshed only if
            // it had been selected.
            var wasSelected = IsSelected;
            IsSelected = false;
            Cache.InvalidateRender();
            if (wasSelected) Chart.RefreshDrawings();
            settings.State = ChannelState.Idle;
            Chart.RaiseChartEvent(ChartEvent.DrawingChanged, true);
        }

        public override void UpdateHandles(D2DPoint mousePoint)
        {
            if (Chart == null || Cache == null) return;
            if (!IsSelected) return;
            if (settings.State != ChannelState.Active) return;

            // The delta is the increment since the previous call, because the anchor is reset to
            // the mouse position at the end: anchor 100 and mouse 104 give deltaX 4, and the
            // anchor becomes 104.
            float deltaX = mousePoint.x - settings.AnchorX;
            float deltaY = mousePoint.y - anchorY;
            // When neither delta exceeds float.Epsilon by this measure, the call returns before
            // any point or value changes.
            if (!(StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(deltaX, 'ʬ', 'ʫ') > float.Epsilon)
                && !(StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(deltaY, 'ʘ', 'ʟ') > float.Epsilon))
                return;

            switch (settings.Handle)
            {
                case ToolState.Moving:
                    StartPoint = PointHelper.Offset(StartPoint, deltaX, deltaY, 273, 'ĝ');
                    EndPoint = PointHelper.Offset(EndPoint, deltaX, deltaY, 290, 'Į');
                    StartValue.X = Chart.PixelToIndex(StartPoint.x);
                    EndValue.X = Chart.PixelToIndex(EndPoint.x);
                    // With no valid start price, both prices are read again from pixels and only
                    // the start is snapped.
                    if (NumberChecks.IsInvalid(StartValue.Y))
                    {
                        StartValue.Y = Cache.PixelToValue(StartPoint.y);
                        EndValue.Y = Cache.PixelToValue(EndPoint.y);
                        SnapValue(ref StartValue);
                    }
                    else
                    {
                        // The end price moves by the same amount as the snapped start, which keeps
                        // the vertical span: start 50 snapped to 52 gives shift 2, so an end of 60
                        // becomes 62.
                        double previousY = StartValue.Y;
                        StartValue.Y = Cache.PixelToValue(StartPoint.y);
                        SnapValue(ref StartValue);
                        double shift = StartValue.Y - previousY;
                        EndValue.Y += shift;
                    }
                    break;
                case ToolState.StartPoint:
                    // The start point is reassigned only when the mouse differs from it on either
                    // axis.
                    if (StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(StartPoint.x - mousePoint.x, 'ä', 'ã') > float.Epsilon
                        || StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(StartPoint.y - mousePoint.y, '\u0090', '\u0097') > float.Epsilon)
                    {
                        StartPoint = mousePoint;
                        StartValue.X = Chart.PixelToIndex(StartPoint.x);
                        StartValue.Y = Cache.PixelToValue(StartPoint.y);
                        SnapValue(ref StartValue);
                        Chart.Update();
                    }
                    break;
                case ToolState.EndPoint:
                    if (StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(EndPoint.x - mousePoint.x, 'ē', 'Ĕ') > float.Epsilon
                        || StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(EndPoint.y - mousePoint.y, 'k', 'l') > float.Epsilon)
                    {
                        // Unlike the Moving case, only the dragged end is recomputed and snapped;
                        // the start keeps its values.
                        EndPoint = mousePoint;
                        EndValue.X = Chart.PixelToIndex(EndPoint.x);
                        EndValue.Y = Cache.PixelToValue(EndPoint.y);
                        SnapValue(ref EndValue);
                        Chart.Update();
                    }
                    break;
            }
            settings.AnchorX = mousePoint.x;
            anchorY = mousePoint.y;
            Chart.Update();
        }

        public override void EndDrag(D2DPoint mousePoint)
        {
            if (Chart == null) return;
            if (IsHidden) return;
            // The handle is saved before it is cleared, so RegisterDrawing runs only when a handle
            // was actually being dragged.
            ToolState previousHandle = settings.Handle;
            settings.Handle = ToolState.None;
            // The tool stays selected if the release is on its lines or the chart still reports
            // drawing.
            bool keepSelected = HitTest(mousePoint) || Chart.IsDrawing;
            if (IsSelected)
            {
                Chart.IsDrawing = false;
                settings.Handle = ToolState.None;
                UpdateValuePoints();
                // Pixel points are recalculated only when NormalizeValues returns true.
                if (NormalizeValues(ref StartValue, ref EndValue)) UpdatePixelPoints();
                IsSelected = keepSelected;
                Chart.ClearSelection();
                IsSelected = keepSelected;
                Chart.IsModified = true;
                if (previousHandle != ToolState.None) Chart.RegisterDrawing(DrawingKey, DrawingType);
                Chart.RefreshDrawings();
            }
            settings.State = ChannelState.Idle;
            Chart.RaiseChartEvent(ChartEvent.DrawingChanged, false);
        }

        public override void Initialize()
        {
            // Creation begins by dragging the end point, with the anchor at the cursor truncated
            // to whole pixels by the int cast.
            IsSelected = IsSelectable;
            settings.Handle = ToolState.EndPoint;
            settings.State = ChannelState.Active;
            settings.AnchorX = (int)KagiSeriesRenderer.RoundPrice(Chart.GetCursorX(), 'ì', 251);
            anchorY = (int)KagiSeriesRenderer.RoundPrice(Chart.GetCursorY(), 'ɱ', 614);
            SnapValue(ref StartValue);
        }

        public override bool HitTest(D2DPoint mousePoint)
        {
            // Every ray starts at the left-most point and runs right, so a click more than 8 px
            // left of StartPoint is rejected before any line test.
            if (mousePoint.x < StartPoint.x - 8f) return false;
            if (ChartObjectBase.IsNearLine(ref StartPoint, ref EndPoint, mousePoint)) return true;
            if (ChartObjectBase.IsNearLine(ref settings.FirstLineStart, ref settings.FirstLineEnd, mousePoint)) return true;
            if (ChartObjectBase.IsNearLine(ref middleLineStart, ref middleLineEnd, mousePoint)) return true;
            return ChartObjectBase.IsNearLine(ref settings.ThirdLineStart, ref thirdLineEnd, mousePoint);
        }

        private void DrawFan(D2DGraphics graphics, D2DRect bounds)
        {
            if (graphics == null) return;
            if (StockChartDX.AreaSeriesIdentifier.IsEmpty(ref bounds, 'π', 1013)) return;
            // A vertical base line would make the slope divide by zero, so nothing is drawn.
            if (StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(StartPoint.x - EndPoint.x, 'è', 'ï') < float.Epsilon) return;

            var origin = new D2DPoint(StartPoint.x, StartPoint.y);
            var target = new D2DPoint(EndPoint.x, EndPoint.y);
            // The left-most point becomes the origin, so the rays always extend to the right edge.
            if (origin.x > target.x)
            {
                var swap = origin;
                origin = target;
                target = swap;
            }
            int rightEdge = Chart.ChartRight - Chart.RightMargin;
            // For origin (100,200), target (200,100) and rightEdge 500, the slope is -1, and the
            // rays end at y 47.2, 0 and -47.2.
            double slope = (double)(target.y - origin.y) / (double)(target.x - origin.x);
            StockChartDX.ITextEditorControl.DrawLine(graphics, origin.x, origin.y, target.x, target.y, LineColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u0090', 'ó');
            var firstLineY = (float)(slope * FibonacciRatios[0] * (rightEdge - origin.x) + origin.y);
            var middleLineY = (float)(slope * FibonacciRatios[1] * (rightEdge - origin.x) + origin.y);
            var thirdLineY = (float)(slope * FibonacciRatios[2] * (rightEdge - origin.x) + origin.y);

            StockChartDX.ITextEditorControl.DrawLine(graphics, origin.x, origin.y, rightEdge, firstLineY, LineColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'é', '\u008A');
            StockChartDX.ITextEditorControl.DrawLine(graphics, origin.x, origin.y, rightEdge, middleLineY, LineColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ʠ', '˃');
            StockChartDX.ITextEditorControl.DrawLine(graphics, origin.x, origin.y, rightEdge, thirdLineY, LineColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ō', 'Į');

            // These segments are what HitTest checks, so rays can only be clicked after a draw has
            // stored them.
            settings.FirstLineStart = new D2DPoint(origin.x, origin.y);
            settings.FirstLineEnd = new D2DPoint((float)rightEdge, firstLineY);
            middleLineStart = new D2DPoint(origin.x, origin.y);
            middleLineEnd = new D2DPoint((float)rightEdge, middleLineY);
            settings.ThirdLineStart = new D2DPoint(origin.x, origin.y);
            thirdLineEnd = new D2DPoint((float)rightEdge, thirdLineY);
        }

        protected override void OnDraw(D2DGraphics graphics)
        {
            if (graphics == null) return;
            if (Cache == null) return;
            if (Chart == null) return;
            if (IsHidden) return;

            // The points are ordered and refreshed from values before Bounds is built from
            // StartPoint.
            ChartObjectBase.OrderPoints(ref StartPoint, ref EndPoint);
            UpdatePixelPoints();
            float width = GetWidth();
            float height = GetHeight();
            Bounds = new D2DRect(StartPoint.x, StartPoint.y, width, height);
            // The inner rectangle is inset 5 px on each side, so it is 10 px narrower and shorter
            // than Bounds.
            InnerBounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);
            DrawFan(graphics, Bounds);
            if (!IsSelected) return;
            // Selection handles are drawn only at the two defining points, never on the rays.
            D2DPoint[] handles = new[] { StartPoint, EndPoint };
            Chart.DrawSelectionHandles(graphics, handles, LineColor, LineWidth);
        }
        #endregion
    }
}
