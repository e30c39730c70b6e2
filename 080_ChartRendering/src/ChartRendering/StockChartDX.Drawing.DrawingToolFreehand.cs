/*
 * Implements a freehand chart drawing whose shape is kept in _values as alternating date and price
 * entries, which are turned into screen pixels each time they are needed. ResetDrawing switches
 * the object into point-collecting mode by making the snapshot visible. In that mode each
 * HandleMouseClick appends a date/price pair, and HandleMouseRelease leaves the mode and tells the
 * chart the drawing is complete. Outside that mode, mouse down and release select and drag the
 * object, keeping the moving flag in step with the chart's IsDraggingObject. DrawPreview and
 * IsNearPoint both rebuild pixel points through GetScreenPoints, and DrawPreview also refreshes
 * the cached bounding box.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class FreehandDrawing : DrawingObject3
    {
        /// <summary>
        /// Set to Whole when a drag starts or collection is reset, and back to None on release;
        /// mouse down records the press position only while the target is not yet Whole.
        /// </summary>
        private DragTarget _dragTarget;
        /// <summary>
        /// Only isVisible steers behaviour: it is true while clicks are being collected as new
        /// points, while x, y and index are only written within this class.
        /// </summary>
        private FibonacciRetracement.PointSnapshot _snapshot;

        ///<summary>
        ///FreehandDrawing class constructor. Creates a new free hand object
        ///</summary>
        ///<param name="c">Color assigned to the object</param>
        ///<param name="h">Text associated with the object</param>
        ///<param name="p">Chart panel that hosts the object</param>
        public FreehandDrawing(D2DColor c, string h, ChartBackgroundRenderer p)
            : base(c, p)
        {
            _dragTarget = DragTarget.None;
            _snapshot.index = -1;

            ResetPointRelatedVariables();

            _type = ObjectType.otFreehand;
            _crt = p;
            _chartControl = p != null ? p.Chart : null;
            _penColor = c;
            _hidden = false;

            _dragTarget = DragTarget.None;
            _snapshot.x = 0;
            _snapshot.y = 0;
            _text = h;

            _snapshot.index = -1;
        }

        protected override void OnActivationChanged(bool value)
        {
            base.OnActivationChanged(value);
        }

        ///<summary>
        ///Ends the drawing and clears the drag state of the chart
        ///</summary>
        public override void CompleteDrawing()
        {
            _snapshot.x = 0;
            _snapshot.y = 0;

            // The chart's drag flag is cleared and a refresh requested only when a chart is
            // attached; the local state below is reset either way.
            if (_chartControl != null)
            {
                _chartControl.IsDraggingObject = false;
                _chartControl.RefreshDrawingObjects();
                _chartControl.DrawingObjectsChanged = true;
            }

            moving = false;
            EndDrawing();
            _hidden = false;
        }

        ///<summary>
        ///Stops collecting points and updates the object when it was moved
        ///</summary>
        ///<param name="p">Mouse position in chart coordinates</param>
        public override void HandleMouseUp(D2DPoint p)
        {
            // Any mouse up ends point collection, so later clicks add no points until ResetDrawing
            // runs again.
            _snapshot.isVisible = false;

            if (!moving)
                return;

            // Only a moved object is reported back to the chart, identified by its type and text.
            if (_chartControl != null)
                _chartControl.UpdateDrawingObject(_type, _text);
        }

        ///<summary>
        ///Selects the object and starts dragging it, or deselects it
        ///</summary>
        ///<param name="p">Mouse position in chart coordinates</param>
        public override void HandleMouseDown(D2DPoint p)
        {
            if ((_chartControl == null) || (_crt == null))
                return;

            // Presses are ignored while points are being collected, so a click that adds a point
            // does not also start a drag.
            if (_snapshot.isVisible)
                return;

            if (_hidden)
                return;

            // Dragging starts only for a selected object pressed within 8 pixels of one of its
            // points, and then only if the chart's hit test returns 0 or a drag is already
            // running.
            bool startDrag = IsNearPoint(p) && _isSelected;
            if (startDrag)
            {
                _chartControl.BuildStockChartRects();
                startDrag = _chartControl.ObjectListHitTest() == 0 || moving;
            }

            if (startDrag)
            {
                _chartControl.IsDraggingObject = true;
                _chartControl.RefreshDrawingObjects();

                // The press position is stored only when no whole-object drag is set, so repeated
                // presses during one drag keep the first anchor.
                if (_dragTarget != DragTarget.Whole)
                {
                    _snapshot.x = p.x;
                    _snapshot.y = p.y;
                }

                _chartControl.BuildStockChartRects();
                moving = true;
                _dragTarget = DragTarget.Whole;
                _chartControl.Redraw(RedrawMode.Full, true);
                return;
            }

            // Any other press cancels a drag: the panel is marked dirty either way, and the
            // chart's object list is refreshed only if a drag was running.
            bool wasMoving = moving;
            moving = false;
            _crt.MarkDirty();
            if (wasMoving)
                _chartControl.RefreshDrawingObjects();

            _dragTarget = DragTarget.Whole;
            _chartControl.Redraw(RedrawMode.Full, true);
        }

        ///<summary>
        ///Adds the mouse position as a new date/price pair while drawing
        ///</summary>
        ///<param name="p">Mouse position in chart coordinates</param>
        public override void HandleMouseClick(D2DPoint p)
        {
            if ((_chartControl == null) || (_crt == null))
                return;

            if (!_snapshot.isVisible)
                return;

            // NaN coordinates are dropped before any pixel-to-value conversion.
            if (float.IsNaN(p.x) || float.IsNaN(p.y))
                return;

            // Clicks outside this rectangle, built from the chart width minus its right margin and
            // the panel's MinValue, PriceStep and BaseLine, are dropped without adding a point.
            D2DRect bounds = new D2DRect(0f, (float)(_crt.MinValue + _crt.PriceStep), (float)(_crt.Chart.ChartWidth - _crt.Chart.RightMargin), (float)(_crt.BaseLine - _crt.MinValue - _crt.PriceStep));
            if (!(p.x >= bounds.left && p.x <= bounds.right && p.y >= bounds.top && p.y <= bounds.bottom))
                return;

            // The x pixel is snapped to a bar index and stored as that bar's date, and y is stored
            // as a price, so each click adds two entries and keeps the count of _values even.
            int barIndex = _chartControl.GetBarIndex(p.x);
            _values.Add(_chartControl.GetJDate(barIndex));
            _values.Add(_crt.PixelToPrice(p.y));

            _chartControl.RefreshDrawingObjects();
        }

        ///<summary>
        ///Finishes the drawing or ends dragging of the object
        ///</summary>
        ///<param name="p">Mouse position in chart coordinates</param>
        public override void HandleMouseRelease(D2DPoint p)
        {
            if ((_chartControl == null) || (_crt == null))
                return;

            // A release while collecting finishes the drawing: collection ends, moving is cleared
            // and the chart is told the user completed this object.
            if (_snapshot.isVisible)
            {
                _snapshot.isVisible = false;
                moving = false;
                _chartControl.FireOnUserDrawingComplete(_text, _type);
                return;
            }

            if (!_hidden)
            {
                // selected is read before IsDraggingObject is cleared, so after a drag moving
                // stays true when the release is near a point or the chart still reported a drag.
                bool selected = IsNearPoint(p) || _chartControl.IsDraggingObject;
                if (moving)
                {
                    _chartControl.IsDraggingObject = false;
                    _chartControl.BuildStockChartRects();
                    moving = selected;
                    _chartControl.DrawingObjectsChanged = true;
                    _chartControl.RefreshDrawingObjects();
                }
            }

            _dragTarget = DragTarget.None;
            _chartControl.Redraw(RedrawMode.Full, false);
        }

        ///<summary>
        ///Prepares the object for collecting new points
        ///</summary>
        public override void ResetDrawing()
        {
            if (_chartControl == null)
                return;

            // Collection restarts with moving taken from the selection state, so a selected object
            // keeps the extra polyline that DrawPreview draws while moving.
            moving = _isSelected;
            _snapshot.isVisible = true;
            _dragTarget = DragTarget.Whole;
        }

        ///<summary>
        ///Draws the object
        ///</summary>
        ///<param name="g">Direct2DGraphics object used for drawing by a caller</param>
        protected override void DrawPreview(D2DGraphics g)
        {
            if ((g == null) || (_crt == null) || (_chartControl == null))
                return;

            if (_hidden)
                return;

            bool failed;
            List<D2DPoint> points = GetScreenPoints(out failed);
            // Nothing is drawn when conversion failed; GetScreenPoints can return a partial list
            // with failed set.
            if (failed || points == null || points.Count < 1)
                return;

            // Bounds must be refreshed here because the two-point opaque branch reads _minPoint
            // and _maxPoint.
            UpdateBounds(points);

            if (_fillStyle == FillStyle.fsOpaque)
            {
                // With opaque fill, three or more points form a filled polygon; one or two points
                // fall back to their bounding box, e.g. points (10,20) and (40,60) give a 30 by 40
                // rectangle at (10,20).
                if (points.Count > 2)
                {
                    ChartPanel.DrawPolygonShape(g, points.ToArray(), _penColor, _width, DoubleUtil.ToDashStyle(_penStyle), _penColor, D2DCapStyle.Round, D2DCapStyle.Round, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null, 733, 'ʢ');
                }
                else
                {
                    float rangeX = _maxPoint.x - _minPoint.x;
                    float rangeY = _maxPoint.y - _minPoint.y;
                    EquiVolumeShadowParameters.DrawRect(g, _minPoint.x, _minPoint.y, rangeX, rangeY, _penColor);
                }
            }
            else if (points.Count > 2)
            {
                // previous starts as NaN, so the first point only seeds the loop, and n points
                // produce n-1 segments.
                D2DPoint previous = D2DPoint.NaN;
                for (int i = 0; i < points.Count; i++)
                {
                    D2DPoint current = points[i];
                    if (!float.IsNaN(previous.x))
                        LineDrawer.DrawLine(g, previous.x, previous.y, current.x, current.y, _penColor, _width, DoubleUtil.ToDashStyle(_penStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                    previous = current;
                }
            }
            else
            {
                // With one or two points and no opaque fill, each point is marked by a 6 by 6
                // square centred on it.
                foreach (D2DPoint p in points)
                    EquiVolumeShadowParameters.DrawRect(g, p.x - 3f, p.y - 3f, 6f, 6f, _penColor);
            }

            // While moving, the chart's polyline is drawn over the shape.
            if (moving)
                _chartControl.DrawPolyline(g, points, _penColor, _width);
        }

        public override void ClearState()
        {
        }

        ///<summary>
        ///Checks if one of the object's points lies near a given mouse position
        ///</summary>
        ///<param name="p">Mouse position in chart coordinates</param>
        ///<returns>True if a point of the object is closer than 8 pixels in both directions, False otherwise</returns>
        public override bool IsNearPoint(D2DPoint p)
        {
            bool failed;
            List<D2DPoint> points = GetScreenPoints(out failed);
            if (failed || points == null || points.Count < 1)
                return false;

            foreach (D2DPoint point in points)
            {
                float distanceX = Math.Abs(point.x - p.x);
                float distanceY = Math.Abs(point.y - p.y);
                // Both distances must be strictly below 8: a point at (100,50) matches a mouse at
                // (107,43), but not one at (108,50).
                if (distanceX < 8f && distanceY < 8f)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the smallest and largest x and y over all pixel points; for (5,9) and (2,12) it
        /// stores min (2,9) and max (5,12).
        /// </summary>
        private void UpdateBounds(List<D2DPoint> d)
        {
            if (d == null || d.Count < 1)
                return;

            float minX = float.PositiveInfinity;
            float minY = float.PositiveInfinity;
            float maxX = float.NegativeInfinity;
            float maxY = float.NegativeInfinity;

            foreach (D2DPoint point in d)
            {
                minX = Math.Min(minX, point.x);
                minY = Math.Min(minY, point.y);
                maxX = Math.Max(maxX, point.x);
                maxY = Math.Max(maxY, point.y);
            }

            _minPoint.SetXY(minX, minY);
            _maxPoint.SetXY(maxX, maxY);
        }

        private List<D2DPoint> GetScreenPoints(out bool failed)
        {
            failed = false;
            List<D2DPoint> points = new List<D2DPoint>();

            // Even positions hold dates and odd positions hold prices, so fewer than two entries
            // or an odd count cannot form complete pairs.
            if (_values.Count < 2 || _values.Count % 2 != 0)
            {
                failed = true;
                return points;
            }

            int index = -1;
            float x = 0f;
            float y = 0f;
            foreach (object value in _values)
            {
                index++;
                // A null or invalid value stops the scan with failed set, and the pairs converted
                // before it stay in the returned list.
                if (value == null)
                {
                    failed = true;
                    break;
                }

                double number = Convert.ToDouble(value);
                if (!DoubleUtil.IsValid(number))
                {
                    failed = true;
                    break;
                }

                // A point is added only after its price: for [d1, p1, d2, p2], index 0 sets x from
                // d1, index 1 sets y from p1 and adds the first point, and indices 2 and 3 add the
                // second.
                if (index % 2 == 0)
                {
                    x = (float)_chartControl.GetXPixel(number);
                }
                else
                {
                    y = (float)_crt.PriceToPixel(number);
                    points.Add(new D2DPoint(x, y));
                }
            }

            return points;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Point ToScreenPoint<T0>(T0 control, System.Drawing.Point p, short key, int seed) where T0 : System.Windows.Forms.Control
        {
            // PointToScreen is applied only when seed XOR key equals 126; any other combination
            // returns p unchanged.
            if (((seed ^ key) - 126) == 0)
                return control.PointToScreen(p);

            return p;
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatGuid<T0>(ref Guid guid, T0 format, int key, int seed) where T0 : class
        {
            // The Guid is formatted with format cast to string only when seed XOR key equals 120;
            // any other combination returns null.
            if (((seed ^ key) - 120) == 0)
                return guid.ToString((string)(object)format);

            return null;
        }
    }
}
