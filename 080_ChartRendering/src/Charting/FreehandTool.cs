/*
 * Implements a freehand chart drawing that stores its shape as alternating date and price entries
 * in Items and turns them back into pixel points every time it is drawn or hit-tested. Refresh
 * switches the object into editing mode. In that mode a mouse-down inside the plot area appends a
 * date-price pair, and the next mouse-up leaves editing and raises the drawing-complete event.
 * Outside editing, mouse-move and mouse-up use HitTest to drive selection through HasChanged,
 * dragState and the chart's isDragging flag. OnDraw and HitTest both rely on GetPixelPoints, so a
 * malformed Items list means nothing is drawn and nothing is hit.
 */
using System;
using System.Collections.Generic;

using unvell.D2DLib;
using StockChartDX;

namespace Charting
{
    internal sealed class FreehandTool : DrawingObjectBase
    {
        private bool isEditing;
        private int currentPointIndex = -1;
        private float lastY;
        /// <summary>
        /// Source records whether the object is Idle or Active. Scale holds the x pixel where a
        /// drag began, and lastY holds the matching y.
        /// </summary>
        private PriceHelpers.ClosureState dragState = new PriceHelpers.ClosureState { Source = SelectionState.Idle };

        /// <summary>
        /// ResetDefaults runs first so that the assignments after it take precedence over whatever
        /// it sets. The store serves as both Scale and the source of Chart, so a null store leaves
        /// Chart null and every handler then returns early.
        /// </summary>
        public FreehandTool(D2DColor color, string key, ChartObjectStore store)
            : base(color, store)
        {
            ResetDefaults();
            this.ObjectKind = ObjectType.otFreehand;
            this.Scale = store;
            this.Chart = store != null ? store.Chart : null;
            this.Color = color;
            this.IsHidden = false;
            dragState.Source = SelectionState.Idle;
            dragState.Scale = 0f;
            lastY = 0f;
            this.Key = key;
            currentPointIndex = -1;
        }

        protected override void ClearState(bool state)
        {
            base.ClearState(state);
        }

        /// <summary>
        /// Clears the drag origin and the chart's drag flag, deselects the object, converts its
        /// pixel data to values and makes it visible again.
        /// </summary>
        public override void OnLoad()
        {
            dragState.Scale = 0f;
            lastY = 0f;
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
        /// Leaves editing mode and reports a selection to the chart only when the object is
        /// currently selected.
        /// </summary>
        public override void OnStart(D2DPoint point)
        {
            isEditing = false;
            if (!HasChanged) return;

            StockChartControl chart = Chart;
            if (chart == null) return;
            chart.RaiseItemSelected(ObjectKind, Key);
        }

        public override void OnMouseMove(D2DPoint point)
        {
            if (Chart == null) return;
            if (Scale == null) return;
            // While points are being added, hovering must not change the selection, so the method
            // stops here.
            if (isEditing) return;
            if (IsHidden) return;

            // A hover counts only when the cursor is near a vertex, the object is selectable and
            // the chart has indicator entries. Any other case falls through to deselecting the
            // object and returning it to Idle.
            if (HitTest(point) && Selectable)
            {
                Chart.ResetDirtyFlags();
                if (Chart.CountIndicatorEntries() != 0)
                {
                    if (HasChanged)
                    {
                        Chart.isDragging = true;
                        Chart.InvalidateIfSet();
                        // The origin is captured only on the first move of a drag, so later moves
                        // do not overwrite it.
                        if (dragState.Source != SelectionState.Active)
                        {
                            dragState.Scale = point.x;
                            lastY = point.y;
                        }
                        Chart.ResetDirtyFlags();
                    }

                    HasChanged = true;
                    dragState.Source = SelectionState.Active;
                    Chart.ApplyToggle(RefreshKind.DrawingObjects, true);
                    return;
                }
            }

            // The previous selection is kept so the chart is repainted only when a selected object
            // actually loses its selection.
            bool wasChanged = HasChanged;
            HasChanged = false;
            Scale.Invalidate();
            if (wasChanged)
                Chart.InvalidateIfSet();

            dragState.Source = SelectionState.Idle;
            Chart.ApplyToggle(RefreshKind.DrawingObjects, false);
        }

        public override void OnMouseDown(D2DPoint point)
        {
            D2DRect bounds;
            int period;

            if (Chart == null) return;
            if (Scale == null) return;
            if (!isEditing) return;
            // Both guard calls pass their point by reference and stop the click when they report
            // true.
            if (VerticalLineIndicator.IsNaNPoint(ref point, 666, 672)) return;
            if (RenkoParameters.IsZeroPoint(ref point, 285, '\u0162')) return;

            // The accepted area runs from x 0 to the plot width minus the right padding.
            // Vertically it starts at LowerBound + Offset with height Height - LowerBound -
            // Offset; for example, LowerBound 10, Offset 5 and Height 200 give top 15 and height
            // 185.
            bounds = new D2DRect(0f, (float)(Scale.LowerBound + Scale.Offset), Scale.Chart.plotWidth - Scale.Chart.rightPadding, (float)(Scale.Height - Scale.LowerBound - Scale.Offset));
            if (!KagiParameters.RectContainsPoint(ref bounds, point, 514, 589)) return;

            period = Chart.PeriodAtPixel(point.x);
            // The date is added before the price so that Items keeps the date-at-even,
            // price-at-odd order that GetPixelPoints reads.
            Items.Add(Chart.GetJDate(period));
            Items.Add(Scale.YToPrice(point.y));
            Chart.InvalidateIfSet();
        }

        public override void OnMouseUp(D2DPoint point)
        {
            bool keepSelected;

            if (Chart == null) return;
            if (Scale == null) return;

            // The first mouse-up after editing ends the session, clears the selection and notifies
            // the chart.
            if (isEditing)
            {
                isEditing = false;
                HasChanged = false;
                Chart.RaiseUserDrawingComplete(Key, ObjectKind);
                return;
            }

            if (IsHidden) return;

            // The object stays selected if the button is released over a vertex or while the chart
            // is still dragging.
            keepSelected = HitTest(point) || Chart.isDragging;
            if (HasChanged)
            {
                Chart.isDragging = false;
                Chart.ResetDirtyFlags();
                HasChanged = keepSelected;
                Chart.needsRedraw = true;
                Chart.InvalidateIfSet();
            }

            dragState.Source = SelectionState.Idle;
            Chart.ApplyToggle(RefreshKind.DrawingObjects, false);
        }

        public override void Refresh()
        {
            if (Chart == null) return;

            // Enters editing mode as Active, and starts out selected only when the object is
            // selectable.
            HasChanged = Selectable;
            isEditing = true;
            dragState.Source = SelectionState.Active;
        }

        protected override void OnDraw(D2DGraphics g)
        {
            List<D2DPoint> points;
            bool failed;
            D2DPoint previous, current;
            float width, height;

            if (g == null) return;
            if (Scale == null) return;
            if (Chart == null) return;
            if (IsHidden) return;

            points = GetPixelPoints(out failed);
            if (failed) return;
            if (points == null || points.Count < 1) return;

            // Recomputes StartPoint and EndPoint from the current points before the fill branch
            // reads them.
            UpdateBounds(points);

            if (Fill == FillStyle.fsOpaque)
            {
                if (points.Count > 2)
                {
                    TradeRecord.RenderPolygon(g, points.ToArray(), Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), Color, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 679, 724);
                }
                else
                {
                    // With one or two points the filled box is their bounding box. Points (10,20)
                    // and (40,60) give a box at 10,20 with width 30 and height 40, while a single
                    // point gives zero size.
                    width = EndPoint.x - StartPoint.x;
                    height = EndPoint.y - StartPoint.y;
                    VolumeByPriceParameters.BarColoringEnumExtensions.FillColoredRect(g, StartPoint.x, StartPoint.y, width, height, Color, 421, '\u01D8');
                }
            }
            else if (points.Count > 2)
            {
                // Because previous starts as NaN, the first pass draws nothing, and n points
                // produce n-1 connected segments.
                previous = D2DPoint.NaN;
                for (int i = 0; i < points.Count; i++)
                {
                    current = points[i];
                    if (!VerticalLineIndicator.IsNaNPoint(ref previous, 240, 202))
                    {
                        ChartUtilities.DrawStyledLine(g, previous.x, previous.y, current.x, current.y, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 1021, 913);
                    }
                    previous = current;
                }
            }
            else
            {
                // One or two unfilled points are drawn as 6-pixel squares centred on each point.
                foreach (D2DPoint item in points)
                {
                    VolumeByPriceParameters.BarColoringEnumExtensions.FillColoredRect(g, item.x - 3f, item.y - 3f, 6f, 6f, Color, 464, '\u01AD');
                }
            }

            // Selected objects also get vertex markers drawn over the shape.
            if (HasChanged)
                Chart.DrawPointMarkers(g, points, Color, LineWidth);
        }

        /// <summary>
        /// Has no body, so it converts nothing; GetPixelPoints projects the stored values on every
        /// draw and hit test.
        /// </summary>
        public override void ConvertValuesToPixels()
        {
        }

        /// <summary>
        /// Only vertices are tested, not the segments between them. A hit means both offsets are
        /// below 8, so vertex (100,50) is hit by (107,43) but not by (108,50).
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            List<D2DPoint> points;
            bool failed;
            float dx, dy;

            points = GetPixelPoints(out failed);
            if (failed) return false;
            if (points == null || points.Count < 1) return false;

            foreach (D2DPoint p in points)
            {
                dx = Math.Abs(p.x - point.x);
                dy = Math.Abs(p.y - point.y);
                if (dx < 8f && dy < 8f)
                {
                    return true;
                }
            }
            return false;
        }

        private void UpdateBounds(List<D2DPoint> pointArray)
        {
            D2DPoint p;
            float MinX, MinY, MaxX, MaxY;

            if (pointArray == null || pointArray.Count < 1) return;
            // Starting from the infinities lets the first point set all four limits. StartPoint
            // ends up as the minimum corner and EndPoint as the maximum corner.
            MinX = float.PositiveInfinity;
            MinY = float.PositiveInfinity;
            MaxX = float.NegativeInfinity;
            MaxY = float.NegativeInfinity;

            foreach (object item in pointArray)
            {
                p = (D2DPoint)item;

                MinX = Math.Min(MinX, p.x);
                MinY = Math.Min(MinY, p.y);
                MaxX = Math.Max(MaxX, p.x);
                MaxY = Math.Max(MaxY, p.y);
            }

            this.StartPoint.SetXY(MinX, MinY);
            this.EndPoint.SetXY(MaxX, MaxY);
        }

        private List<D2DPoint> GetPixelPoints(out bool failed)
        {
            List<D2DPoint> points;
            int index;
            float x, y;
            double value;

            failed = false;
            points = new List<D2DPoint>();
            // Fewer than two entries, or an odd count, cannot form complete date-price pairs, so
            // the result is marked failed.
            if (Items.Count < 2 || Items.Count % 2 != 0)
            {
                failed = true;
                return points;
            }

            index = -1;
            x = 0f;
            y = 0f;
            foreach (object item in Items)
            {
                index++;
                // A null entry or a value that is not significant stops the scan and sets failed,
                // and callers then discard any points already built.
                if (item == null)
                {
                    failed = true;
                    break;
                }

                value = PriceStyleEnumExtensions.ConvertToDoubleValue(item, 556, '\u0265');
                if (!DateTimeConversions.IsSignificant(value))
                {
                    failed = true;
                    break;
                }

                // Even indexes hold a date that is snapped to a bar x and kept until the following
                // price completes the pair. For example, [d0,p0,d1,p1] yields two points.
                if (index % 2 == 0)
                {
                    x = (float)Chart.SnapPixelToBarX(value);
                }
                else
                {
                    y = (float)Scale.PriceToY(value);
                    points.Add(new D2DPoint(x, y));
                }
            }
            return points;
        }
    }
}
