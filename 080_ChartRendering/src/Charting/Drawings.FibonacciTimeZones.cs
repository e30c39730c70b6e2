/*
 * Implements a chart drawing that spans two anchor points horizontally and draws full-height
 * vertical lines at both anchors and at seven fixed fractions of the span between them. The mouse
 * handlers share state through fields. OnMouseMove hit-tests the pointer, stores the grabbed
 * corner or body in param.Style, sets st to Tracking and records the pointer in lnx/lny.
 * OnMouseDown then moves the anchors by the pointer delta, and OnMouseUp clears the grab and
 * commits the values. OnDraw converts stored values to pixels, draws the lines, saves each line's
 * x in param.Points for HitTest, and adds marker points while HasChanged is set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    /// <summary>
    /// A drawing object whose StartPoint/EndPoint pixels and StartValue/EndValue chart values are
    /// kept in step by the handlers below.
    /// </summary>
    internal sealed class FibonacciTimeZones : DrawingObjectBase
    {
        /// <summary>
        /// Interaction state: Tracking while a handle or the body is grabbed, Released after the
        /// pointer leaves or is lifted, None right after construction.
        /// </summary>
        private ChartItemBase st;
        /// <summary>
        /// Last pointer position used as the origin of the next drag delta in OnMouseDown; lny
        /// holds the matching y.
        /// </summary>
        private float lnx = 0F;
        private float lny = 0F;
        /// <summary>
        /// Shared render state: Values holds the line fractions, Points holds one segment per
        /// fraction, and Style holds the currently grabbed handle.
        /// </summary>
        private PointAndFigureRenderer.RenderState param;

        public FibonacciTimeZones(D2DColor color, string text, ChartObjectStore lc)
            : base(color, lc)
        {
            param = new PointAndFigureRenderer.RenderState();
            param.Values = new List<double>();
            param.Points = new List<LineSegment>();

            st = ChartItemBase.Released;

            ResetDefaults();

            ObjectKind = ObjectType.otFibonacciTimeZones;

            // Seven placeholder segments exist so DrawZoneLines can assign param.Points[i] by
            // index; their count has to match the seven entries added to Values, or that
            // assignment goes out of range.
            for (int i = 0; i < 7; i++)
            {
                param.Points.Add(new LineSegment(0d, 0d, 0d, 0d));
            }

            // Fractions of the anchor span. Each line's x is rect.left plus a factor measured from
            // the rectangle times the fraction; for example, with left 100 and a factor of 200,
            // 0.381 gives x = 176.2.
            param.Values.Add(0.048);
            param.Values.Add(0.095);
            param.Values.Add(0.143);
            param.Values.Add(0.238);
            param.Values.Add(0.381);
            param.Values.Add(0.619);
            param.Values.Add(1.000);

            Scale = lc;
            // Chart stays null when no store is given, which is why every handler checks Chart
            // before using it.
            Chart = lc != null ? lc.Chart : null;
            Color = color;
            IsHidden = false;

            param.Style = ChartElement.None;
            st = ChartItemBase.None;
            lnx = 0F;
            lny = 0F;
            Key = text;
        }

        protected override void ClearState(bool value)
        {
            base.ClearState(value);
        }

        /// <summary>
        /// Resets the drag origin and the chart's dragging flag, then rebuilds the stored chart
        /// values from the current pixel anchors.
        /// </summary>
        public override void OnLoad()
        {
            lnx = 0F;
            lny = 0F;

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
        /// Raises the selection event only after the object has been grabbed, that is, when
        /// HasChanged is set.
        /// </summary>
        public override void OnStart(D2DPoint point)
        {
            if (!HasChanged) return;

            StockChartControl chart = Chart;
            if (chart == null) return;

            chart.RaiseItemSelected(ObjectKind, Key);
        }

        /// <summary>
        /// Decides on each move whether the pointer is over the object. If it is, the method picks
        /// the handle and enters editing mode. Otherwise it drops the selection and leaves editing
        /// mode.
        /// </summary>
        public override void OnMouseMove(D2DPoint point)
        {
            if (Chart == null) return;
            if (IsHidden) return;

            if (HitTest(point) && Selectable)
            {
                Chart.ResetDirtyFlags();

                // A grab starts only when the chart counts no indicator entries or this object is
                // already marked as changed.
                if (Chart.CountIndicatorEntries() == 0 || HasChanged)
                {
                    Chart.isDragging = true;
                    Chart.InvalidateIfSet();

                    // The origin is taken only when tracking begins, so OnMouseDown measures its
                    // first delta from where the grab started.
                    if (st != ChartItemBase.Tracking)
                    {
                        lnx = point.x;
                        lny = point.y;
                    }

                    // Four corner handles are built from the two anchor x values, with the top at
                    // Scale.LowerBound + Scale.Offset and the bottom at Scale.Height.
                    D2DPoint topLeft = new D2DPoint(MathHelpers2.ResolveMinimum(StartPoint.x, EndPoint.x, 'Â', 143), (float)(Scale.LowerBound + Scale.Offset));
                    D2DPoint topRight = new D2DPoint(ITextEditorForm.ResolveMaximum(StartPoint.x, EndPoint.x, 1007, 'Ͻ'), (float)(Scale.LowerBound + Scale.Offset));
                    D2DPoint bottomLeft = new D2DPoint(MathHelpers2.ResolveMinimum(StartPoint.x, EndPoint.x, 'ǉ', 388), (float)Scale.Height);
                    D2DPoint bottomRight = new D2DPoint(ITextEditorForm.ResolveMaximum(StartPoint.x, EndPoint.x, 704, '˒'), (float)Scale.Height);

                    // Handles are tested in order with a tolerance of 8, so the first match wins
                    // when they overlap. A hit on none of them grabs the body.
                    if (PointAndFigureParameters.IsPointNear(ref topLeft, point.x, point.y, 8, 92, '\u007F'))
                    {
                        param.Style = ChartElement.TopLeft;
                    }
                    else if (PointAndFigureParameters.IsPointNear(ref topRight, point.x, point.y, 8, 964, 'ϧ'))
                    {
                        param.Style = ChartElement.TopRight;
                    }
                    else if (PointAndFigureParameters.IsPointNear(ref bottomLeft, point.x, point.y, 8, 605, 'ɾ'))
                    {
                        param.Style = ChartElement.BottomLeft;
                    }
                    else if (PointAndFigureParameters.IsPointNear(ref bottomRight, point.x, point.y, 8, 554, 'ȉ'))
                    {
                        param.Style = ChartElement.BottomRight;
                    }
                    else
                    {
                        param.Style = ChartElement.Body;
                    }

                    Chart.ResetDirtyFlags();
                    HasChanged = true;
                    st = ChartItemBase.Tracking;
                    Chart.ApplyToggle(ChartMode.ObjectEditing, true);
                    return;
                }
            }

            // The pointer is off the object. The chart is redrawn only if it had been selected, so
            // idle moves do not force repaints.
            bool wasChanged = HasChanged;
            HasChanged = false;
            Scale.Invalidate();
            if (wasChanged)
            {
                Chart.InvalidateIfSet();
            }

            st = ChartItemBase.Released;
            Chart.ApplyToggle(ChartMode.ObjectEditing, false);
        }

        /// <summary>
        /// Applies the drag only while a grab is in progress, that is, while HasChanged is set and
        /// st is Tracking.
        /// </summary>
        public override void OnMouseDown(D2DPoint point)
        {
            if (Chart == null) return;
            if (Scale == null) return;
            if (!HasChanged) return;
            if (st != ChartItemBase.Tracking) return;

            float dx = point.x - lnx;
            float dy = point.y - lny;

            // When neither delta's magnitude exceeds float.Epsilon, nothing moved. The method
            // returns without touching the anchors or the origin.
            if (!(ChartStateRecord.ComputeMagnitude(dx, 'ǡ', 'ƫ') > float.Epsilon) &&
                !(ChartStateRecord.ComputeMagnitude(dy, 'Ù', '\u0093') > float.Epsilon))
            {
                return;
            }

            switch (param.Style)
            {
                // Body drag translates both anchors by the same pixel delta and maps their new x
                // values back to periods.
                case ChartElement.Body:
                    {
                        OnPanelsIndexesChangedArgs.OffsetPoint(ref StartPoint, dx, dy, 166, 'Ð');
                        OnPanelsIndexesChangedArgs.OffsetPoint(ref EndPoint, dx, dy, 627, 'ȅ');
                        StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        EndValue.X = Chart.PeriodAtPixel(EndPoint.x);

                        // When the start price is near zero, both prices are recomputed from
                        // pixels. Otherwise the end price moves by the start's price change, which
                        // keeps the price gap; a start of 50 becoming 52 turns an end of 60 into
                        // 62.
                        if (DateTimeConversions.IsNearZero(StartValue.Y))
                        {
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        else
                        {
                            double previousY = StartValue.Y;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                            double delta = StartValue.Y - previousY;
                            EndValue.Y = EndValue.Y + delta;
                        }
                        break;
                    }

                // The left anchor takes the pointer x directly. The upper anchor (smaller pixel y)
                // is shifted by dy, and its price is recomputed.
                case ChartElement.TopLeft:
                    {
                        if (StartPoint.x < EndPoint.x)
                        {
                            StartPoint.x = point.x;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = point.x;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }

                        if (StartPoint.y < EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + dy;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + dy;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                    }

                // Same as top-left, but the anchor with the larger x takes the pointer x.
                case ChartElement.TopRight:
                    {
                        if (StartPoint.x > EndPoint.x)
                        {
                            StartPoint.x = point.x;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = point.x;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }

                        if (StartPoint.y < EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + dy;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + dy;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                    }

                // The left anchor takes the pointer x. The lower anchor (larger pixel y) is
                // shifted by dy.
                case ChartElement.BottomLeft:
                    {
                        if (StartPoint.x < EndPoint.x)
                        {
                            StartPoint.x = point.x;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = point.x;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }

                        if (StartPoint.y > EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + dy;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + dy;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                    }

                // The right anchor takes the pointer x, and the lower anchor is shifted by dy.
                case ChartElement.BottomRight:
                    {
                        if (StartPoint.x > EndPoint.x)
                        {
                            StartPoint.x = point.x;
                            StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                        }
                        else
                        {
                            EndPoint.x = point.x;
                            EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                        }

                        if (StartPoint.y > EndPoint.y)
                        {
                            StartPoint.y = StartPoint.y + dy;
                            StartValue.Y = Scale.YToPrice(StartPoint.y);
                        }
                        else
                        {
                            EndPoint.y = EndPoint.y + dy;
                            EndValue.Y = Scale.YToPrice(EndPoint.y);
                        }
                        break;
                    }
            }

            // The origin advances after each applied step, so successive deltas are incremental
            // rather than measured from the grab point.
            lnx = point.x;
            lny = point.y;
            Chart.Update();
        }

        public override void OnMouseUp(D2DPoint point)
        {
            if (Chart == null) return;
            if (IsHidden) return;

            // Captures whether anything was grabbed before Style is cleared, since the completion
            // event depends on it.
            ChartElement previousStyle = param.Style;
            param.Style = ChartElement.None;

            // Computed before isDragging is cleared below; the object stays selected if the
            // pointer is still over it or a drag was active.
            bool keepChanged = HitTest(point) || Chart.isDragging;

            if (HasChanged)
            {
                Chart.isDragging = false;
                param.Style = ChartElement.None;

                ConvertPixelsToValues();
                HasChanged = keepChanged;
                Chart.ResetDirtyFlags();
                HasChanged = keepChanged;
                Chart.needsRedraw = true;

                // The completion event fires only when a handle or the body had actually been
                // grabbed.
                if (previousStyle != ChartElement.None)
                {
                    Chart.RaiseUserDrawingComplete(Key, ObjectKind);
                }

                Chart.InvalidateIfSet();
            }

            st = ChartItemBase.Released;
            Chart.ApplyToggle(ChartMode.ObjectEditing, false);
        }

        /// <summary>
        /// Puts the object straight into a bottom-right drag from the chart's current point,
        /// rounded and cast to int. If Selectable is false, HasChanged stays false and OnMouseDown
        /// ignores the drag.
        /// </summary>
        public override void Refresh()
        {
            HasChanged = Selectable;
            param.Style = ChartElement.BottomRight;
            st = ChartItemBase.Tracking;
            lnx = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointX(), 'ɐ', 519);
            lny = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointY(), 'ʹ', 750);
        }

        /// <summary>
        /// Normalizes the anchors and refreshes pixels from stored values before drawing. Bounds is
        /// ClipRect inset by 5 pixels on each side.
        /// </summary>
        protected override void OnDraw(D2DGraphics g)
        {
            if (g == null) return;
            if (Chart == null) return;
            if (Scale == null) return;
            if (IsHidden) return;

            DrawingObjectBase.NormalizePoints(ref StartPoint, ref EndPoint);
            ConvertValuesToPixels();
            float width = GetWidth();
            float height = GetHeight();
            ClipRect = new D2DRect(StartPoint.x, StartPoint.y, width, height);
            Bounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);

            DrawZoneLines(g, ClipRect);

            // Marker points are drawn only while the object is selected or being edited.
            if (!HasChanged) return;

            // Markers run one pixel inside the vertical range used by DrawZoneLines: one for each
            // fraction line, plus the two anchor lines.
            LevelPoints levelPoints = new LevelPoints();
            levelPoints.Top = (float)(Scale.LowerBound + Scale.Offset + 1d);
            levelPoints.Bottom = (float)(Scale.Height - 1d);
            levelPoints.Points = new List<D2DPoint>();

            for (int i = 0; i < param.Values.Count; i++)
            {
                float x = (float)(ClipRect.left + HeikinAshiParameters.MeasureRectFactor(ref ClipRect, 660, 'ʿ') * param.Values[i]);
                levelPoints.PlotPoints(x);
            }

            levelPoints.PlotPoints(StartPoint.x);
            levelPoints.PlotPoints(EndPoint.x);

            Chart.DrawPointMarkers(g, levelPoints.Points, Color, LineWidth);
        }

        /// <summary>
        /// Hits within 8 pixels of either anchor x or of any zone line x saved by the last
        /// DrawZoneLines. The pointer's y is not checked.
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            DrawingObjectBase.NormalizePoints(ref StartPoint, ref EndPoint);

            float left = StartPoint.x;
            float right = EndPoint.x;

            if (ChartStateRecord.ComputeMagnitude(point.x - left, 'd', '.') < 8f)
                return true;

            if (ChartStateRecord.ComputeMagnitude(point.x - right, '˂', 'ʈ') < 8f)
                return true;

            foreach (LineSegment line in param.Points)
            {
                if (line != null && MathHelpers.AbsoluteValue(line.StartX - point.x, 698, 672) < 8d)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Draws the two anchor lines and one line per fraction, all spanning the plot height, and
        /// stores each fraction line's x in param.Points for HitTest.
        /// </summary>
        private void DrawZoneLines(D2DGraphics g, D2DRect rect)
        {
            if (g == null) return;

            // One pixel inside the top bound and the height, matching the marker range in OnDraw.
            float top = (float)(Scale.LowerBound + Scale.Offset + 1d);
            float bottom = (float)(Scale.Height - 1d);

            ChartUtilities.DrawStyledLine<D2DGraphics>(g, rect.left, top, rect.left, bottom, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 609, 525);
            ChartUtilities.DrawStyledLine<D2DGraphics>(g, rect.right, top, rect.right, bottom, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 927, 1011);

            for (int i = 0; i < param.Values.Count; i++)
            {
                float x = (float)(rect.left + HeikinAshiParameters.MeasureRectFactor(ref rect, 906, 'Ρ') * param.Values[i]);
                ChartUtilities.DrawStyledLine<D2DGraphics>(g, x, top, x, bottom, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 500, 408);
                param.Points[i] = new LineSegment((double)x, rect.top, (double)x, rect.bottom);
            }
        }

        /// <summary>
        /// The runtime runs this once before the type is first used, registering the resource
        /// resolver ahead of any instance work.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static FibonacciTimeZones()
        {
            LineOnCloseRenderer.RegisterResourceResolver();
        }

        /// <summary>
        /// Assigns the value to the control's Name. The value must be a string at runtime, or the
        /// cast throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetControlName<T0, T1>(T1 instance, T0 value, int ordinalField, int ordinalMethod) where T0 : class where T1 : Control
        {
            instance.Name = (string)(object)value;
        }

        /// <summary>
        /// Casts both texts to string and shows a task error dialog with the given sound flag and
        /// owner, returning the Form it produces.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Form ShowErrorDialog<T0, T1, T2>(T0 description, T2 message, bool alertSound, T1 owner, char location, int productCode) where T0 : class where T1 : IWin32Window where T2 : class
        {
            return beeUI.beeDialogs.ShowTaskError((string)(object)description, (string)(object)message, alertSound, owner);
        }

        /// <summary>
        /// Fills the rectangle on the given graphics with the given brush.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void FillRectangleWithBrush<T0, T1>(T0 instance, D2DRect value, T1 fill, char ordinalField, short ordinalMethod) where T0 : D2DGraphics where T1 : D2DBrush
        {
            instance.FillRectangle(value, fill);
        }

        /// <summary>
        /// Builds a color from the red, green, blue and alpha components.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static D2DColor MakeColor(int red, int green, int blue, int alpha, char ordinalField, int ordinalMethod)
        {
            return D2DColor.RGB(red, green, blue, alpha);
        }

        /// <summary>
        /// Rounds to the given digits with the chosen midpoint rule; 2.5 at zero digits gives 2
        /// with ToEven and 3 with AwayFromZero.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double RoundValue(double value, int digits, System.MidpointRounding mode, short ordinalField, int ordinalMethod)
        {
            return System.Math.Round(value, digits, mode);
        }

        /// <summary>
        /// Collects marker points for the zone lines. Top, Bottom and Points must be set before
        /// PlotPoints is called.
        /// </summary>
        private sealed class LevelPoints
        {
            public float Bottom;
            public float Top;
            public List<D2DPoint> Points;

            public LevelPoints()
            {
            }

            internal void PlotPoints(float x)
            {
                // The segment count is (Bottom - Top) / 180, passed through RoundValue. For
                // example, with Top 21 and Bottom 599 the ratio is about 3.21; a count of 3 gives
                // a step of about 192.7.
                int count = (int)OhlcSeriesPainter.RoundValue((Bottom - Top) / 180f, 'ȧ', 624);

                // Short ranges get only their two end points.
                if (count <= 2)
                {
                    Points.Add(new D2DPoint(x, Top));
                    Points.Add(new D2DPoint(x, Bottom));
                    return;
                }

                float step = (Bottom - Top) / count;
                // The inclusive loop adds count + 1 points, both ends included; a count of 3
                // yields four points from Top to Bottom.
                for (int i = 0; i <= count; i++)
                {
                    float y = Top + i * step;
                    Points.Add(new D2DPoint(x, y));
                }
            }

            [System.Security.SecuritySafeCritical]
            static LevelPoints()
            {
                LineOnCloseRenderer.RegisterResourceResolver();
            }
        }

        /// <summary>
        /// Holds an active flag and a hover cursor.
        /// </summary>
        internal sealed class CursorState
        {
            internal bool IsActive;
            internal Cursor HoverCursor;

            internal CursorState()
            {
            }
        }

        /// <summary>
        /// Holds a single enabled flag.
        /// </summary>
        internal sealed class ToolFlags
        {
            internal bool IsEnabled;

            internal ToolFlags()
            {
            }
        }
    }
}
