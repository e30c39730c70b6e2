/*
 * A freehand chart drawing object that records a stroke as data coordinates and draws it back on
 * screen. Begin switches it into creation mode, AddPoint appends one date/value pair per accepted
 * mouse position, and OnMouseUp ends creation and reports the new object to the chart. Draw and
 * HitTest both rebuild screen points from the stored pairs through GetScreenPoints, so the drawing
 * follows the chart when it scrolls or rescales. Mouse down and up outside creation toggle the
 * editing flag, which controls dragging and the selection path.
 */
using System;
using System.Collections.Generic;

using unvell.D2DLib;

using StockChartDX;

namespace ChartRendering
{
    internal sealed class FreehandDrawingTool : BrushCache
    {
        private bool creating;

        public FreehandDrawingTool(D2DColor color, string title, AxisScaleCalculator owner) : base(color, owner)
        {
            // Initialize runs before the fields below are assigned. A null owner leaves chart
            // null, which makes the mouse handlers and Draw return early.
            Initialize();
            objectType = ObjectType.otFreehand;
            this.owner = owner;
            chart = owner != null ? owner.Chart : null;
            this.color = color;
            hidden = false;
            this.title = title;
        }

        protected override void SetActive(bool active)
        {
            base.SetActive(active);
        }

        public override void Reset()
        {
            // Without a chart only the hidden flag is reset; dragging, editing and bounds stay as
            // they were.
            if (chart != null)
            {
                chart.ObjectDragging = false;
                chart.Redraw();
                chart.NeedsFullRedraw = true;
                editing = false;
                RecalculateBounds();
            }
            hidden = false;
        }

        public override void CommitStyle(D2DPoint point)
        {
            creating = false;
            // Style is applied to the chart only when the object was being edited, but creation
            // ends either way.
            if (!editing)
            {
                return;
            }
            if (chart != null)
            {
                chart.ApplyObjectStyle(objectType, title);
            }
        }

        public override void OnMouseDown(D2DPoint point)
        {
            if (chart == null || owner == null)
            {
                return;
            }

            // A click during creation starts a drag only when the chart has no selected objects,
            // so an existing selection blocks the new stroke.
            if (creating)
            {
                chart.ClearHover();
                if (chart.SelectedObjectCount() != 0)
                {
                    return;
                }
                StartDragging();
                return;
            }

            if (hidden)
            {
                return;
            }

            // A click on the stroke starts a drag only if the object is already selected or being
            // edited. Any other click drops editing, and the chart is redrawn only if editing was
            // actually on.
            if (HitTest(point) && (selected || editing))
            {
                StartDragging();
                return;
            }

            bool wasEditing = editing;
            editing = false;
            owner.MarkDirty();
            if (wasEditing)
            {
                chart.Redraw();
                chart.InvalidateChart(InvalidateMode.Overlay, true);
            }
        }

        private void StartDragging()
        {
            chart.ObjectDragging = true;
            chart.Redraw();
            chart.ClearHover();
            editing = true;
            chart.InvalidateChart(InvalidateMode.Overlay, true);
        }

        /// <summary>
        /// Points are taken only during creation and only if they are not NaN, pass the
        /// IsEmptyPoint check and lie inside the area built below.
        /// </summary>
        public override void AddPoint(D2DPoint point)
        {
            if (chart == null || owner == null)
            {
                return;
            }
            if (!creating)
            {
                return;
            }
            if (IsUndefined(point))
            {
                return;
            }
            if (VolumeByPriceParameters.IsEmptyPoint(ref point, '\u034C', 816))
            {
                return;
            }

            // The area starts at x 0 and spans the chart width minus the price scale width.
            // Vertically it starts at MinValue plus Padding, with a height of MaxValue minus
            // MinValue minus Padding.
            D2DRect area = new D2DRect(0f, (float)(owner.MinValue + owner.Padding), (float)(owner.Chart.ChartWidth - owner.Chart.PriceScaleWidth), (float)(owner.MaxValue - owner.MinValue - owner.Padding));
            if (!EquiVolumeShadowParameters.RectContains(ref area, point, 458, 446))
            {
                return;
            }

            // Each point adds two entries, the date of the bar under x and then the value at y, so
            // x is snapped to a bar. GetScreenPoints relies on this date-then-value order.
            int barIndex = chart.GetBarIndex(point.x);
            dataPoints.Add(chart.GetJDate(barIndex));
            dataPoints.Add(owner.YToValue(point.y));
            chart.Redraw();
        }

        public override void OnMouseUp(D2DPoint point)
        {
            if (chart == null || owner == null)
            {
                return;
            }

            if (creating)
            {
                creating = false;
                editing = false;
                chart.OnObjectCreated(title, objectType);
                return;
            }

            if (hidden)
            {
                return;
            }

            // Editing stays on if the release is on the stroke or a drag is still running; the
            // drag itself is ended only when editing was on.
            bool keepEditing = HitTest(point) ? true : chart.ObjectDragging;
            if (editing)
            {
                chart.ObjectDragging = false;
                chart.ClearHover();
            }
            editing = keepEditing;
            chart.NeedsFullRedraw = true;
            chart.Redraw();
            chart.InvalidateChart(InvalidateMode.Overlay, false);
        }

        public override void Begin()
        {
            if (chart == null)
            {
                return;
            }
            // Creation starts with editing matching the current selection state.
            editing = selected;
            creating = true;
        }

        protected override void Draw(D2DGraphics graphics)
        {
            if (graphics == null || owner == null || chart == null)
            {
                return;
            }
            if (hidden)
            {
                return;
            }

            bool invalid;
            List<D2DPoint> points = GetScreenPoints(out invalid);
            if (invalid)
            {
                return;
            }
            if (points == null || points.Count < 1)
            {
                return;
            }

            // The bounds are refreshed before drawing because the rectangle case below reads
            // boundsMin and boundsMax.
            UpdateBounds(points);

            if (fillStyle == FillStyle.fsOpaque)
            {
                // With an opaque fill, three or more points are drawn as a polygon. With one or
                // two points, the bounding box is drawn as a rectangle instead; a single point
                // gives a zero-size box.
                if (points.Count > 2)
                {
                    OnIndicatorPropertiesClickedEventArgs.DrawPolygon(graphics, points.ToArray(), color, LineWidth, DateConversionExtensions.ToDashStyle(lineStyle), color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 588, 526);
                }
                else
                {
                    float width = boundsMax.x - boundsMin.x;
                    float height = boundsMax.y - boundsMin.y;
                    CommandHelper.DrawRectangle(graphics, boundsMin.x, boundsMin.y, width, height, color, '\u0077', 42);
                }
            }
            else if (points.Count > 2)
            {
                // previous starts as NaN, so the first pass draws nothing and each later pass
                // joins point i-1 to point i. For example, 4 points give 3 segments.
                D2DPoint previous = D2DPoint.NaN;
                for (int i = 0; i < points.Count; i++)
                {
                    D2DPoint current = points[i];
                    if (!IsUndefined(previous))
                    {
                        ChartStateSerializer.DrawStyledLine(graphics, previous.x, previous.y, current.x, current.y, color, LineWidth, DateConversionExtensions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 975, '\u038F');
                    }
                    previous = current;
                }
            }
            else
            {
                // With one or two points and no opaque fill, each point is marked by a 6 by 6
                // square centred on it.
                foreach (D2DPoint marker in points)
                {
                    CommandHelper.DrawRectangle(graphics, marker.x - 3f, marker.y - 3f, 6f, 6f, color, '\u0171', 300);
                }
            }

            if (editing)
            {
                chart.DrawSelectionPath(graphics, points, color, LineWidth);
            }
        }

        public override void OnDeselected()
        {
        }

        public override bool HitTest(D2DPoint point)
        {
            bool invalid;
            List<D2DPoint> points = GetScreenPoints(out invalid);
            if (invalid)
            {
                return false;
            }
            if (points == null || points.Count < 1)
            {
                return false;
            }

            // Only the vertices are tested, not the segments between them. A hit needs both axis
            // distances under 8, which forms a square: a click at (107, 43) hits a vertex at (100,
            // 50), but a click at (108, 50) misses.
            foreach (D2DPoint current in points)
            {
                float distanceX = Math.Abs(current.x - point.x);
                float distanceY = Math.Abs(current.y - point.y);
                if (distanceX < 8f && distanceY < 8f)
                {
                    return true;
                }
            }
            return false;
        }

        private void UpdateBounds(List<D2DPoint> points)
        {
            if (points == null || points.Count < 1)
            {
                return;
            }

            // Starting from opposite infinities lets the first point set all four extremes.
            float xMin = float.PositiveInfinity, yMin = float.PositiveInfinity, xMax = float.NegativeInfinity, yMax = float.NegativeInfinity;
            foreach (D2DPoint p in points)
            {
                xMin = Math.Min(xMin, p.x);
                yMin = Math.Min(yMin, p.y);
                xMax = Math.Max(xMax, p.x);
                yMax = Math.Max(yMax, p.y);
            }
            boundsMin.SetXY(xMin, yMin);
            boundsMax.SetXY(xMax, yMax);
        }

        private List<D2DPoint> GetScreenPoints(out bool invalid)
        {
            invalid = false;
            List<D2DPoint> result = new List<D2DPoint>();
            // An odd count or fewer than two entries cannot form a single date/value pair, so the
            // whole list is reported as invalid.
            if (dataPoints.Count < 2 || dataPoints.Count % 2 != 0)
            {
                invalid = true;
                return result;
            }

            int index = -1;
            float x = 0f;
            float y = 0f;
            foreach (object value in dataPoints)
            {
                index++;
                // A null or a value that fails the IsNotZero check stops the loop and marks the
                // result invalid. Draw and HitTest then ignore the points already collected.
                if (value == null)
                {
                    invalid = true;
                    break;
                }

                double number = PriceLabel.ToDoubleValue(value, 585, 596);
                if (!DateConversionExtensions.IsNotZero(number))
                {
                    invalid = true;
                    break;
                }

                // Even indexes hold dates, which set x; odd indexes hold values, which set y and
                // complete a point. For example, [d1, v1, d2, v2] gives two points.
                if (index % 2 == 0)
                {
                    x = (float)chart.GetXFromJDate(number);
                }
                else
                {
                    y = (float)owner.ValueToY(number);
                    result.Add(new D2DPoint(x, y));
                }
            }
            return result;
        }

        private static bool IsUndefined(D2DPoint point)
        {
            return float.IsNaN(point.x) || float.IsNaN(point.y);
        }
    }
}
