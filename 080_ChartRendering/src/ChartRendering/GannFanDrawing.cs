/*
 * Draws a fan of sloped lines from a start point to the right edge of the plot area and handles
 * mouse-driven selection and dragging. The two pixel points, firstCoodinate and secondCoodinate,
 * are converted to p1 and p2 by GetPeriodFromXPixel and YToValue, and SyncPoints snaps the pixels
 * back from them. HandleMouseUp selects the drawing and records which end, if either, was grabbed;
 * DragPoint then moves that end, and RefreshGeometry finishes the gesture. Render rebuilds the
 * level segments into levelsData each frame, and HitTest reads those stored segments, so hit
 * results follow the most recent Render.
 */
namespace ChartRendering
{
    using System.Collections.Generic;
    using StockChartDX;
    using unvell.D2DLib;

    internal sealed class GannFanDrawing : BrushCache
    {
        /// <summary>
        /// Slope multipliers for the fan lines, one line per entry (nine in all). DrawLevels
        /// multiplies each by the horizontal run to the plot edge to get that line's vertical drop.
        /// </summary>
        private static readonly double[] values = new double[] { 7.595754112, 3.732050808, 2.945905005, 2.027799402, 1D, 0.493145426, 0.339454258, 0.267949192, 0.131652497 };
    
        #region Fields
        /// <summary>
        /// Holds the pixel endpoints of each fan line as last drawn. The constructor creates ten
        /// entries, DrawLevels overwrites them in order, and HitTest tests every entry.
        /// </summary>
        private readonly List<LineSegment> levelsData;
    
        private AnchorSide _anchorSide;
    
        private bool firstPointSet;
    
        /// <summary>
        /// Top stores the last pointer x and Bottom the last pointer y; DragPoint subtracts them
        /// from the new pointer to get the move delta. Owner records which anchor the drag moves.
        /// </summary>
        private ThreeLineBreakRenderer.PanelBounds pacParameters;
        #endregion
    
        #region Constructors
        public GannFanDrawing(D2DColor aColor, string aHebText, AxisScaleCalculator scaleCalculator)
        : base(aColor, scaleCalculator)
        {
            pacParameters = new ThreeLineBreakRenderer.PanelBounds();

            levelsData = new List<LineSegment>();

            _anchorSide = AnchorSide.Released;

            InitializeDrawing();

            objectType = ObjectType.otGannFan;

            // Pre-fills the segment list so DrawLevels can assign by index without growing it.
            for (int i = 0; i < 10; i++)
            {
                levelsData.Add(new LineSegment(0d, 0d, 0d, 0d));
            }
    
            firstPointSet = true;
    
            chartPanel = scaleCalculator;
    
            currentStockChartDX = (scaleCalculator != null) ? scaleCalculator.Chart : null;
    
            lineColor = aColor;
    
            isTemporal = false;
    
            AnchorShape pointAndClick = AnchorShape.None;
    
            pacParameters.Owner = pointAndClick;
    
            _anchorSide = AnchorSide.Released;
    
            float x = 0f;
    
            pacParameters.Top = x;
    
            float y = 0f;
    
            pacParameters.Bottom = y;
    
            hebText = aHebText;
        }
        #endregion

        #region Methods
        protected override void SetSelected(bool selected)
        {
            base.SetSelected(selected);
        }
    
        public override void Reset()
        {
            pacParameters.Top = 0f;
    
            pacParameters.Bottom = 0f;
    
            if (currentStockChartDX != null)
            {
                currentStockChartDX.XAxisInformationVisible = false;
                currentStockChartDX.InvalidateVisual();
    
                currentStockChartDX.RedrawOnlyMouseCursor = true;
            }
    
            isSelected = false;
    
            SyncPoints();
    
            isTemporal = false;
        }
    
        public override void OnClick(D2DPoint pt)
        {
            if (!isSelected || (currentStockChartDX == null))
            {
                return;
            }

            currentStockChartDX.ShowDrawingToolsSettings(objectType, hebText);
        }
    
        public override void HandleMouseUp(D2DPoint pt)
        {
            if ((currentStockChartDX == null) || (chartPanel == null))
            {
                return;
            }
    
            if (isTemporal)
            {
                return;
            }
    
            // A click on the fan selects it and starts a drag capture. A click anywhere else
            // clears the selection.
            if (HitTest(pt) && isActive)
            {
                currentStockChartDX.ClearSelection();
    
                if ((currentStockChartDX.GetSelectedCount() == 0) || isSelected)
                {
                    currentStockChartDX.XAxisInformationVisible = true;
    
                    currentStockChartDX.InvalidateVisual();
    
                    // The pointer is recorded only when no capture is active, so DragPoint's first
                    // delta is measured from where the press began.
                    if (_anchorSide != AnchorSide.Captured)
                    {
                        pacParameters.Top = pt.x;
    
                        pacParameters.Bottom = pt.y;
                    }
    
                    // Picks the anchor being dragged: Start is tested first, so when both ends are
                    // near the pointer, Start wins. If neither is near, Owner keeps its previous
                    // value.
                    if (EquiVolumeShadowParameters.IsNearPoint(ref firstCoodinate, pt, 8, 828, 825))
                    {
                        pacParameters.Owner = AnchorShape.Start;
                    }
                    else if (EquiVolumeShadowParameters.IsNearPoint(ref secondCoodinate, pt, 8, 415, 410))
                    {
                        pacParameters.Owner = AnchorShape.End;
                    }
    
                    currentStockChartDX.ClearSelection();
    
                    isSelected = true;
    
                    _anchorSide = AnchorSide.Captured;
    
                    currentStockChartDX.SetInvalidateMode(InvalidateMode.Drawings, true);
    
                    return;
                }
            }
    
            // Invalidates only when the state visibly changes from selected to unselected,
            // avoiding extra repaints.
            bool wasSelected = isSelected;
    
            isSelected = false;
    
            chartPanel.MarkDirty();
    
            if (wasSelected)
            {
                currentStockChartDX.InvalidateVisual();
            }
    
            // Both branches end in the Captured state with drawing invalidation on;
            // RefreshGeometry later releases it.
            _anchorSide = AnchorSide.Captured;
    
            currentStockChartDX.SetInvalidateMode(InvalidateMode.Drawings, true);
        }
    
        public override void DragPoint(D2DPoint pt)
        {
            if ((currentStockChartDX == null) || (chartPanel == null))
            {
                return;
            }
    
            // Drags only while selected and captured, which HandleMouseUp sets.
            if (!isSelected || (_anchorSide != AnchorSide.Captured))
            {
                return;
            }
    
            float deltaX = pt.x - pacParameters.Top;
    
            float deltaY = pt.y - pacParameters.Bottom;
    
            // Ignores moves where neither axis changed by more than float.Epsilon, so repeated
            // events at the same pixel do no work.
            if (!(ScoreTracker.ToAbsolute(deltaX, '\u01AF', 507) > float.Epsilon) && !(ScoreTracker.ToAbsolute(deltaY, '\u00D2', 134) > float.Epsilon))
            {
                return;
            }
    
            AnchorShape shape = pacParameters.Owner;
    
            // Dragging the start moves the whole fan: the start jumps to the pointer and the end
            // is offset by the same delta, preserving its shape.
            if (shape == AnchorShape.Start)
            {
                firstCoodinate = pt;
    
                OnFlatOpenPositionArgs.OffsetPoint(ref secondCoodinate, deltaX, deltaY, '\u034E', '\u0327');
    
                p1.X = currentStockChartDX.GetPeriodFromXPixel(firstCoodinate.x);
    
                p2.X = currentStockChartDX.GetPeriodFromXPixel(secondCoodinate.x);
    
                // When p1.Y is zero, both prices are read straight from the pixels. Otherwise the
                // end price shifts by exactly what the snapped start price moved, keeping the
                // price gap. For example, start 50 snapping to 52 moves an end price of 60 to 62.
                if (DateConversionExtensions.IsZero(p1.Y))
                {
                    p1.Y = chartPanel.YToValue(firstCoodinate.y);
    
                    p2.Y = chartPanel.YToValue(secondCoodinate.y);
    
                    SnapToPrice(ref p1);
                }
                else
                {
                    double previousY = p1.Y;
    
                    p1.Y = chartPanel.YToValue(firstCoodinate.y);
    
                    SnapToPrice(ref p1);
    
                    double shift = p1.Y - previousY;
    
                    p2.Y = p2.Y + shift;
                }
            }
            else if (shape == AnchorShape.End)
            {
                // Dragging the end moves only the second point; the start stays fixed.
                secondCoodinate = pt;
    
                p2.X = currentStockChartDX.GetPeriodFromXPixel(secondCoodinate.x);
    
                p2.Y = chartPanel.YToValue(secondCoodinate.y);
            }
    
            // Stores the pointer as the base for the next drag delta.
            pacParameters.Top = pt.x;
    
            pacParameters.Bottom = pt.y;
    
            currentStockChartDX.Update();
        }
    
        public override void RefreshGeometry(D2DPoint pt)
        {
            if ((currentStockChartDX == null) || (chartPanel == null))
            {
                return;
            }
    
            if (isTemporal)
            {
                return;
            }
    
            AnchorShape previousShape = pacParameters.Owner;
    
            pacParameters.Owner = AnchorShape.None;
    
            // Computed before the flags below are cleared, because XAxisInformationVisible is
            // reset a few steps later.
            bool keepSelected = HitTest(pt) || currentStockChartDX.XAxisInformationVisible;
    
            if (isSelected && (previousShape != AnchorShape.None))
            {
                currentStockChartDX.ObjectSelected(hebText, objectType);
            }
    
            currentStockChartDX.XAxisInformationVisible = false;
    
            pacParameters.Owner = AnchorShape.None;
    
            // Forces the end point to a one-to-one pixel slope from the start, going up or down as
            // before. For example, a start of (100,200) and an end of (160,150) give direction -1
            // and width 60, so the new end y is 140.
            int direction = (secondCoodinate.y < firstCoodinate.y) ? -1 : 1;
    
            float width = secondCoodinate.x - firstCoodinate.x;
    
            float newY = firstCoodinate.y + direction * width;
    
            secondCoodinate.y = newY;
    
            // Resyncs after the y change so p1 and p2 match the adjusted pixels before the snap is
            // tried.
            SyncPoints();
    
            if (SnapToPrice(ref p1))
            {
                UpdateConnectors();
            }
    
            currentStockChartDX.ClearSelection();
    
            // Selection survives only if the release point hit the fan or the axis info was
            // showing when the gesture ended.
            isSelected = keepSelected;
    
            currentStockChartDX.RedrawOnlyMouseCursor = true;
    
            currentStockChartDX.InvalidateVisual();
    
            _anchorSide = AnchorSide.Released;
    
            currentStockChartDX.SetInvalidateMode(InvalidateMode.Drawings, false);
        }
    
        /// <summary>
        /// Converts pixels to period and price, then back, so both points land on whole periods and
        /// on integer y values. Both prices are read before either y is rewritten.
        /// </summary>
        public override void SyncPoints()
        {
            p1.X = currentStockChartDX.GetPeriodFromXPixel(firstCoodinate.x);
    
            p2.X = currentStockChartDX.GetPeriodFromXPixel(secondCoodinate.x);
    
            p1.Y = chartPanel.YToValue(firstCoodinate.y);
    
            p2.Y = chartPanel.YToValue(secondCoodinate.y);
    
            firstCoodinate.x = (float)currentStockChartDX.XPixelFromPeriod((int)MathHelpers.Round(p1.X, 627, 561), true);
    
            // Rebuilds the second point from its own period and price, rounded the same way as
            // the first point, so the end point the user placed is kept.
            secondCoodinate.x = (float)currentStockChartDX.XPixelFromPeriod((int)MathHelpers.Round(p2.X, 627, 561), true);
    
            firstCoodinate.y = (int)MathHelpers.Round(chartPanel.ValueToY(p1.Y), 353, 291);
    
            secondCoodinate.y = (int)MathHelpers.Round(chartPanel.ValueToY(p2.Y), 353, 291);
        }
    
        public override void NormalizeCorner()
        {
            SnapToPrice(ref p1);
        }
    
        protected override void Render(D2DGraphics graphics)
        {
            if ((graphics == null) || (currentStockChartDX == null) || (chartPanel == null))
            {
                return;
            }
    
            if (isTemporal)
            {
                return;
            }
    
            // Orders the two points before measuring, so the connector distances and the level
            // rectangle start from firstCoodinate.
            OrderPoints(ref firstCoodinate, ref secondCoodinate);
    
            UpdateConnectors();
    
            float width = GetXConnectorDistance();
    
            float height = GetYConnectorDistance();
    
            levelRectangle = new D2DRect(firstCoodinate.x, firstCoodinate.y, width, height);
    
            shadowRectangle = new D2DRect(firstCoodinate.x + 5f, firstCoodinate.y + 5f, width, height);
    
            // Redraws the fan and refreshes levelsData, which HitTest depends on.
            DrawLevels(graphics, levelRectangle, false);
    
            if (!isSelected)
            {
                return;
            }
    
            // The guide line between the two anchors is drawn only while the drawing is selected.
            D2DPoint[] points = { firstCoodinate, secondCoodinate };
    
            currentStockChartDX.DrawLine(graphics, points, lineColor, lineWidth);
        }
    
        public override bool HitTest(D2DPoint pt)
        {
            // Quick reject: the fan never extends left of its start, so points more than 8 pixels
            // left of it cannot hit.
            if (pt.x < firstCoodinate.x - 8f)
            {
                return false;
            }
    
            if (LineHitTest(ref firstCoodinate, ref secondCoodinate, pt))
            {
                return true;
            }
    
            foreach (var data in levelsData)
            {
                D2DPoint point = new D2DPoint((float)data.StartX, (float)data.StartY);
    
                D2DPoint point2 = new D2DPoint((float)data.EndX, (float)data.EndY);
    
                if (LineHitTest(ref point, ref point2, pt))
                {
                    return true;
                }
            }
    
            return false;
        }
    
        private void DrawLevels(D2DGraphics graphics, D2DRect levelRect, bool invertColors = false)
        {
            // Nothing is drawn, and levelsData keeps its previous coordinates, when the rectangle
            // is empty.
            if (OpenPositionSettings.IsEmptyRect(ref levelRect, 666, 643))
            {
                return;
            }
    
            int num;
    
            // -1 when the end is above the start, so the lines fan upward; otherwise they fan
            // downward.
            if (secondCoodinate.y < firstCoodinate.y)
            {
                num = -1;
            }
            else
            {
                num = 1;
            }
    
            // Right edge of the plot area, excluding the price scale; every fan line ends at this
            // x.
            int num2 = currentStockChartDX.PanelWidth - currentStockChartDX.PriceScaleWidth;
    
            var num4 = 0;
    
            foreach (var value in values)
            {
                // End y is the start y plus direction times slope times horizontal run. For
                // example, a left of 100, a top of 200, a right edge of 500 and a slope of 1 give
                // 600 going down, or -200 going up.
                var num6 = (int)MathHelpers.Round(num * value * (num2 - levelRect.left) + levelRect.top, 466, 400);
    
                ChartStateSerializer.DrawStyledLine(graphics, levelRect.left, levelRect.top, num2,
                                  num6, lineColor, lineWidth,
                                  DateConversionExtensions.ToDashStyle(lineStyle),
                                  D2DCapStyle.Flat, D2DCapStyle.Flat,
                                  D2DCapStyle.Round, D2DLineJoinStyle.Miter,
                                  null, 338, '\u0112');
    
                // Saves the drawn segment at the same index as its slope so HitTest can test it.
                levelsData[num4].StartX = levelRect.left;
                levelsData[num4].EndX = num2;
    
                levelsData[num4].StartY = levelRect.top;
                levelsData[num4].EndY = num6;
    
                num4++;
            }
        }
        #endregion
    }
}
