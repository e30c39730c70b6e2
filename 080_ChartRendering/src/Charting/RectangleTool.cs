/*
 * Implements a rectangle drawing object on a chart that can be selected, moved as a whole or
 * resized from any of its four corners. Mouse handling runs in stages: OnMouseMove tests the
 * point, selects the rectangle, picks the grabbed corner or the body and marks the state Pressed.
 * OnMouseDown then applies the pixel change since the last stored point and derives the period and
 * price values again from the new pixels. OnMouseUp releases the state, gives a zero-size
 * rectangle a default extent and raises the drawing-complete event. Refresh starts a new rectangle
 * at the chart's current point with the BottomRight corner grabbed, and OnDraw converts values
 * back to pixels before filling or outlining it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using DataFeed;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class RectangleTool : DrawingObjectBase
    {
        /// <summary>
        /// Y of the last pointer position used for drag deltas; it is overwritten after every
        /// applied move, so despite its name each delta is measured from the previous step, not
        /// from where the drag began.
        /// </summary>
        private float dragStartY;
        /// <summary>
        /// Shared drag state: Secondary is the grabbed element (a corner, Body or None), Primary is
        /// Pressed or Released, and Weight holds the x of the last pointer position, the partner of
        /// dragStartY.
        /// </summary>
        private ICandleColorsParametersExtensions.PackedStyleState dragState;

        public RectangleTool(D2DColor color, string key, ChartObjectStore scale) : base(color, scale)
        {
            // ResetDefaults runs first so the assignments below override whatever defaults it
            // sets.
            ResetDefaults();
            ObjectKind = ObjectType.otRectangle;
            Scale = scale;
            Chart = scale.Chart;
            base.Color = color;
            IsHidden = false;
            dragState.Secondary = ChartElement.None;
            dragState.Primary = ChartItemBase.Released;
            dragState.Weight = 0f;
            dragStartY = 0f;
            Key = key;
        }

        protected override void ClearState(bool clear)
        {
            base.ClearState(clear);
        }

        public override void OnLoad()
        {
            // Clears the stored last point so a later drag does not compute its delta from a stale
            // position.
            dragState.Weight = 0f;
            dragStartY = 0f;
            if (Chart != null)
            {
                Chart.isDragging = false;
                Chart.InvalidateIfSet();
                Chart.needsRedraw = true;
            }
            HasChanged = false;
            // Turns the current pixel points into chart values so the loaded rectangle stays
            // anchored to periods and prices rather than screen pixels.
            ConvertPixelsToValues();
            IsHidden = false;
        }

        public override void OnStart(D2DPoint point)
        {
            // The selection event is raised only for a rectangle that is already selected.
            if (!HasChanged) return;
            var chart = Chart;
            if (chart == null) return;
            chart.RaiseItemSelected(ObjectKind, Key);
        }

        public override void OnMouseMove(D2DPoint point)
        {
            if (Chart == null)
            {
                return;
            }

            if (Scale == null)
            {
                return;
            }

            if (IsHidden)
            {
                return;
            }

            // A miss, or a rectangle that is not selectable, clears the selection, releases the
            // state and turns drawing mode off.
            if (!HitTest(point) || !Selectable)
            {
                // The previous selection is kept so the whole chart is invalidated only when a
                // selected rectangle becomes unselected; the scale is invalidated in either case.
                bool wasSelected = HasChanged;
                HasChanged = false;
                Scale.Invalidate();
                if (wasSelected)
                {
                    Chart.InvalidateIfSet();
                }
                dragState.Primary = ChartItemBase.Released;
                Chart.ApplyToggle(ChartMode.Drawing, false);
                return;
            }

            Chart.ResetDirtyFlags();
            // While the chart has indicator entries, an unselected rectangle cannot be grabbed;
            // only an already selected one continues.
            if (Chart.CountIndicatorEntries() != 0 && !HasChanged)
            {
                return;
            }

            Chart.isDragging = true;
            // The origin is recorded only when no drag is under way, so repeated calls during a
            // press keep the last applied point as the delta base.
            if (dragState.Primary != ChartItemBase.Pressed)
            {
                dragState.Weight = point.x;
                dragStartY = point.y;
            }

            // The four corner points are assembled from StartPoint and EndPoint so the grabbed
            // handle can be chosen by testing each of them against the pointer.
            var topLeft = new D2DPoint(MathHelpers2.Ⴃ(StartPoint.x, EndPoint.x, '\u033F', 882), MathHelpers2.Ⴃ(StartPoint.y, EndPoint.y, '\u0347', 778));
            var topRight = new D2DPoint(ITextEditorForm.ResolveMaximum(StartPoint.x, EndPoint.x, 935, '\u03B5'), MathHelpers2.Ⴃ(StartPoint.y, EndPoint.y, '~', 51));
            var bottomLeft = new D2DPoint(MathHelpers2.Ⴃ(StartPoint.x, EndPoint.x, '\u02E1', 684), ITextEditorForm.ResolveMaximum(StartPoint.y, EndPoint.y, 376, '\u016A'));
            var bottomRight = new D2DPoint(ITextEditorForm.ResolveMaximum(StartPoint.x, EndPoint.x, 384, '\u0192'), ITextEditorForm.ResolveMaximum(StartPoint.y, EndPoint.y, 693, '\u02A7'));

            // The checks run in the order TopLeft, TopRight, BottomLeft, BottomRight and the first
            // that returns true picks the handle. If none does, Body is chosen, so a press away
            // from the corners moves the whole rectangle.
            if (PointAndFigureParameters.ႨႣ(ref topLeft, point.x, point.y, 8, 952, '\u039B'))
            {
                dragState.Secondary = ChartElement.TopLeft;
            }
            else if (PointAndFigureParameters.ႨႣ(ref topRight, point.x, point.y, 8, 781, '\u032E'))
            {
                dragState.Secondary = ChartElement.TopRight;
            }
            else if (PointAndFigureParameters.ႨႣ(ref bottomLeft, point.x, point.y, 8, 518, '\u0225'))
            {
                dragState.Secondary = ChartElement.BottomLeft;
            }
            else if (PointAndFigureParameters.ႨႣ(ref bottomRight, point.x, point.y, 8, 969, '\u03EA'))
            {
                dragState.Secondary = ChartElement.BottomRight;
            }
            else
            {
                dragState.Secondary = ChartElement.Body;
            }

            Chart.ResetDirtyFlags();
            HasChanged = true;
            dragState.Primary = ChartItemBase.Pressed;
            Chart.ApplyToggle(ChartMode.Drawing, true);
        }

        public override void OnMouseDown(D2DPoint point)
        {
            if (Chart == null)
            {
                return;
            }

            if (Scale == null)
            {
                return;
            }

            // Movement is applied only to a selected rectangle whose state OnMouseMove or Refresh
            // has set to Pressed.
            if (!HasChanged)
            {
                return;
            }

            if (dragState.Primary != ChartItemBase.Pressed)
            {
                return;
            }

            // When NormalizePoints reports true, the grabbed handle is mirrored left to right
            // (TopLeft and TopRight swap, BottomLeft and BottomRight swap). Body and None stay as
            // they are. This runs before the deltas, so the corner branches below act on the
            // updated label.
            if (DrawingObjectBase.NormalizePoints(ref StartPoint, ref EndPoint))
            {
                switch (dragState.Secondary)
                {
                    case ChartElement.TopLeft:
                        dragState.Secondary = ChartElement.TopRight;
                        break;
                    case ChartElement.TopRight:
                        dragState.Secondary = ChartElement.TopLeft;
                        break;
                    case ChartElement.BottomLeft:
                        dragState.Secondary = ChartElement.BottomRight;
                        break;
                    case ChartElement.BottomRight:
                        dragState.Secondary = ChartElement.BottomLeft;
                        break;
                }
            }

            float deltaX = point.x - dragState.Weight;
            float deltaY = point.y - dragStartY;

            // Points and values change only when either delta's magnitude exceeds float.Epsilon; a
            // zero move still updates the stored last point and calls Chart.Update below.
            if (ChartStateRecord.ComputeMagnitude(deltaX, '\u017C', '\u0136') > float.Epsilon
                || ChartStateRecord.ComputeMagnitude(deltaY, '\u0274', '\u023E') > float.Epsilon)
            {
                switch (dragState.Secondary)
                {
                    case ChartElement.Body:
                        {
                            // Both points shift by the same delta, so the rectangle keeps its
                            // pixel size and only its position changes.
                            OnPanelsIndexesChangedArgs.OffsetPoint(ref StartPoint, deltaX, deltaY, 656, '\u02E6');
                            OnPanelsIndexesChangedArgs.OffsetPoint(ref EndPoint, deltaX, deltaY, 701, '\u02CB');
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                            // With a near-zero start price, both prices are read again from the
                            // pixels. Otherwise only the start price is read and the end price
                            // moves by the same difference, keeping the price height. Example:
                            // start 100 becomes 102, shift 2, end 110 becomes 112.
                            if (DateTimeConversions.IsNearZero(StartValue.Y))
                            {
                                StartValue.Y = Scale.YToPrice(StartPoint.y);
                                EndValue.Y = Scale.YToPrice(EndPoint.y);
                            }
                            else
                            {
                                var previousY = StartValue.Y;
                                StartValue.Y = Scale.YToPrice(StartPoint.y);
                                var shift = StartValue.Y - previousY;
                                EndValue.Y = EndValue.Y + shift;
                            }
                            break;
                        }
                    case ChartElement.TopLeft:
                        // TopLeft moves the point with the smaller x and the point with the
                        // smaller y. Example: Start (50,40), End (150,120), delta (+10,+5) gives
                        // Start (60,45). On a tie the end point moves.
                        if (StartPoint.x < EndPoint.x)
                        {
                            StartPoint.x = StartPoint.x + deltaX;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = EndPoint.x + deltaX;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }
                        if (StartPoint.y < EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + deltaY;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + deltaY;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                    case ChartElement.TopRight:
                        // TopRight moves the point with the larger x and the smaller y; on a tie
                        // the end point moves.
                        if (StartPoint.x > EndPoint.x)
                        {
                            StartPoint.x = StartPoint.x + deltaX;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = EndPoint.x + deltaX;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }
                        if (StartPoint.y < EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + deltaY;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + deltaY;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                    case ChartElement.BottomLeft:
                        // BottomLeft moves the point with the smaller x and the larger y; on a tie
                        // the end point moves.
                        if (StartPoint.x < EndPoint.x)
                        {
                            StartPoint.x = StartPoint.x + deltaX;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = EndPoint.x + deltaX;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }
                        if (StartPoint.y > EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + deltaY;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + deltaY;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                    case ChartElement.BottomRight:
                        // BottomRight moves the point with the larger x and the larger y; on a tie
                        // the end point moves.
                        if (StartPoint.x > EndPoint.x)
                        {
                            StartPoint.x = StartPoint.x + deltaX;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = EndPoint.x + deltaX;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }
                        if (StartPoint.y > EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + deltaY;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + deltaY;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                }
            }

            // The current pointer becomes the base for the next delta, so each call adds only the
            // motion since the previous one.
            dragState.Weight = point.x;
            dragStartY = point.y;

            Chart.Update();
        }

        public override void OnMouseUp(D2DPoint point)
        {
            if (Chart == null)
            {
                return;
            }

            if (Scale == null)
            {
                return;
            }

            if (IsHidden)
            {
                return;
            }

            // The grabbed element is saved before it is cleared; it decides below whether a
            // drawing-complete event is raised.
            var previousElement = dragState.Secondary;
            dragState.Secondary = ChartElement.None;

            // Computed before isDragging is cleared, so a rectangle that was being dragged stays
            // selected even if the release point falls outside it.
            bool selected = HitTest(point) || Chart.isDragging;
            if (HasChanged)
            {
                Chart.isDragging = false;
                dragState.Secondary = ChartElement.None;
            }

            // A rectangle whose two points coincide gets a 20 by 10 pixel extent, so a click
            // without dragging still leaves a visible shape.
            if (OnChangeBarsCountArgs.ArePointsEqual(StartPoint, EndPoint, 456, '\u01F0'))
            {
                OnPanelsIndexesChangedArgs.OffsetPoint(ref EndPoint, 20f, 10f, 132, '\u00F2');
            }

            ConvertPixelsToValues();
            Chart.ResetDirtyFlags();
            HasChanged = selected;
            Chart.needsRedraw = true;

            // The event fires only when a handle or the body was engaged during this press.
            if (previousElement != ChartElement.None)
            {
                Chart.RaiseUserDrawingComplete(Key, ObjectKind);
            }
            Chart.InvalidateIfSet();

            dragState.Primary = ChartItemBase.Released;
            Chart.ApplyToggle(ChartMode.Drawing, false);
        }

        public override void Refresh()
        {
            // Starts a new rectangle: both points are placed at the chart's current point and
            // BottomRight is marked as grabbed and Pressed, so the following moves pull that
            // corner out from the start. If Chart is null, the state is set but the points are
            // left unchanged.
            HasChanged = Selectable;
            dragState.Secondary = ChartElement.BottomRight;
            dragState.Primary = ChartItemBase.Pressed;
            if (Chart == null) return;
            dragState.Weight = Chart.FetchPointX();
            dragStartY = Chart.FetchPointY();
            OnMouseMoveEventArgs.SetPointPosition(ref StartPoint, dragState.Weight, dragStartY, 539, 583);
            EndPoint.SetXY(dragState.Weight, dragStartY);
        }

        /// <summary>
        /// The four corner areas and the area inside the rectangle count as a hit. The same 8
        /// argument is passed as in OnMouseMove, so what hits here matches the handles grabbed
        /// there.
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            DrawingObjectBase.NormalizePoints(ref StartPoint, ref EndPoint);
            var minY = MathHelpers2.Ⴃ(StartPoint.y, EndPoint.y, '\u02E2', 687);
            var maxY = ITextEditorForm.ResolveMaximum(StartPoint.y, EndPoint.y, 68, 'V');
            var corners = new[]
            {
                new D2DPoint(StartPoint.x, minY), new D2DPoint(EndPoint.x, minY), new D2DPoint(StartPoint.x, maxY), new D2DPoint(EndPoint.x, maxY)
            };

            for (var index = 0; index < corners.Length; index++)
            {
                var corner = corners[index];
                if (PointAndFigureParameters.ႨႣ(ref corner, point.x, point.y, 8, 641, '\u02A2'))
                {
                    return true;
                }
            }

            if (point.x >= Math.Min(StartPoint.x, EndPoint.x) && point.x <= Math.Max(StartPoint.x, EndPoint.x)
                && point.y >= minY && point.y <= maxY)
            {
                return true;
            }

            return false;
        }

        protected override void OnDraw(D2DGraphics graphics)
        {
            if (graphics == null)
            {
                return;
            }

            if (Chart == null)
            {
                return;
            }

            if (Scale == null)
            {
                return;
            }

            if (IsHidden)
            {
                return;
            }

            // The same left-right handle mirroring as in OnMouseDown keeps the grabbed handle
            // label in step with the points when they are normalized during drawing.
            if (DrawingObjectBase.NormalizePoints(ref StartPoint, ref EndPoint))
            {
                switch (dragState.Secondary)
                {
                    case ChartElement.TopLeft:
                        dragState.Secondary = ChartElement.TopRight;
                        break;
                    case ChartElement.TopRight:
                        dragState.Secondary = ChartElement.TopLeft;
                        break;
                    case ChartElement.BottomLeft:
                        dragState.Secondary = ChartElement.BottomRight;
                        break;
                    case ChartElement.BottomRight:
                        dragState.Secondary = ChartElement.BottomLeft;
                        break;
                }
            }

            // Values are converted to pixels first, so the shape follows scrolling or rescaling of
            // the chart.
            ConvertValuesToPixels();
            var width = GetWidth();
            var height = GetHeight();
            ClipRect = new D2DRect(StartPoint.x, StartPoint.y, width, height);
            // Bounds is ClipRect inset by 5 pixels on each side. Example: a 100 by 60 rectangle at
            // (50,40) gives Bounds at (55,45) sized 90 by 50.
            Bounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);
            // An opaque fill paints the whole ClipRect in the object's color; any other fill style
            // goes through DrawShape.
            if (Fill != FillStyle.fsOpaque)
            {
                DrawShape(graphics, ClipRect);
            }
            else
            {
                VolumeByPriceParameters.BarColoringEnumExtensions.FillRect(graphics, ClipRect, base.Color, '\u0235', 622);
            }
            // Corner markers are drawn only for a selected rectangle, at its four corners built
            // from the two stored points.
            if (!HasChanged) return;

            var points = new[] { StartPoint, EndPoint, new D2DPoint(StartPoint.x, EndPoint.y), new D2DPoint(EndPoint.x, StartPoint.y) };
            Chart.DrawPointMarkers(graphics, points, base.Color, LineWidth);
        }

        /// <summary>
        /// Reads one 32-bit integer from the reader, which BinaryReader decodes as little-endian.
        /// </summary>
        internal static int ReadSettings<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader
        {
            return reader.ReadInt32();
        }

        internal static double ClampMax(double value, double limit, int key1, char key2)
        {
            // Returns the larger of the two inputs, so limit acts as a lower bound. Example: value
            // 3 and limit 5 give 5.
            return Math.Max(value, limit);
        }

        internal static void FetchBarArrays<T0>(T0 series, int count, ref List<double> values0, ref List<double> values1, ref List<double> values2, ref List<double> values3, ref List<double> values4, ref List<double> values5, char key1, int key2) where T0 : BarSerieInterface
        {
            // Forwards to the series' GetArrays, which receives the count and all six lists by
            // reference.
            series.GetArrays(count, ref values0, ref values1, ref values2, ref values3, ref values4, ref values5);
        }
    }
}
