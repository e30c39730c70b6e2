/*
 * Draws and edits a linear regression channel on a price chart: a fitted centre line over the
 * close prices between the tool's start and end bars, plus two parallel bands offset from it by a
 * value derived from the residuals. Mouse handlers move either the whole channel or one of the
 * four band endpoints, keeping StartPoint and EndPoint in pixels in step with StartValue and
 * EndValue in period and price units. Each render orders the two points, then DrawChannel
 * recomputes the fit and writes the band endpoints into the shared lines list. HitTest,
 * RecalculatePoints and the selection handles then read that list, so they reflect the most recent
 * draw. Drag state lives in tracking (the active stage and the last cursor X) and lastMouseY, and
 * is set up by OnMouseDown or BeginDrag before OnMouseMove acts on it.
 */
namespace ChartRendering
{
    using DataFeed;
    using StockChartDX;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Security;
    using System.Windows.Forms;
    using unvell.D2DLib;

    /// <summary>
    /// Channel drawing object whose pixel points are mapped to bar periods and prices through Chart
    /// and Renderer.
    /// </summary>
    internal sealed class ErrorChannelTool : DrawingObject3
    {
        /// <summary>
        /// Three segments filled in by DrawChannel: index 0 is the band at fitted minus offset, 1
        /// is the fitted centre, 2 is the band at fitted plus offset.
        /// </summary>
        private readonly List<LineSegment> lines;
        /// <summary>
        /// Whether a press is being tracked; OnMouseMove only acts while this is Object and the
        /// tool is selected.
        /// </summary>
        private DragTarget dragTarget;
        /// <summary>
        /// Cursor Y at the previous mouse event, used to turn each move into a vertical delta.
        /// </summary>
        private float lastMouseY;
        /// <summary>
        /// Host is the active drag stage (whole move or one band endpoint) and Offset is the cursor
        /// X at the previous mouse event.
        /// </summary>
        private SeriesRenderer.PlotOffsets tracking;

        /// <summary>
        /// Creates three zero-length placeholder segments so that HitTest and the handle code can
        /// index lines[0..2] before the first draw, and seeds Values with a single NaN.
        /// </summary>
        public ErrorChannelTool(D2DColor _linecolor, string _id, ChartBackgroundRenderer _provider) : base(_linecolor, _provider)
        {
            this.tracking = new SeriesRenderer.PlotOffsets();
            this.lines = new List<LineSegment>();
            this.dragTarget = DragTarget.None;
            this.InitializeDefaults();
            this.DrawingType = ObjectType.otErrorChannel;
            int index = 0;
            while (index < 3)
            {
                this.lines.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
                index++;
            }
            this.Renderer = _provider;
            this.Chart = (_provider == null) ? null : _provider.Chart;
            this.LineColor = _linecolor;
            this.IsHidden = false;
            this.tracking.Host = DrawingStage.None;
            this.dragTarget = DragTarget.None;
            float num2 = 0f;
            this.tracking.Offset = num2;
            this.lastMouseY = 0f;
            this.Id = _id;
            this.Values.Clear();
            this.Values.Add(double.NaN);
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        protected override void OnSelectionChanged(bool selected)
        {
            base.OnSelectionChanged(selected);
        }

        /// <summary>
        /// Ends a placement: clears the drag anchors, releases the chart's dragging flag, requests
        /// a full redraw and snaps the points through RecalculatePoints; the tool is left
        /// unselected and visible.
        /// </summary>
        public override void CompleteDrawing()
        {
            this.tracking.Offset = 0f;
            this.lastMouseY = 0f;
            if (this.Chart != null)
            {
                this.Chart.IsObjectDragging = false;
                this.Chart.InvalidateChart();
                this.Chart.NeedsFullRedraw = true;
            }
            this.IsSelected = false;
            this.RecalculatePoints();
            this.IsHidden = false;
        }

        /// <summary>
        /// Reports a move to the chart only while the tool is selected and attached to a chart; the
        /// loop exits on its first pass.
        /// </summary>
        public override void CommitChanges(D2DPoint _point)
        {
            while (!this.IsSelected || (this.Chart == null))
            {
                return;
            }
            this.Chart.RaiseObjectMoved(this.DrawingType, this.Id);
        }

        /// <summary>
        /// Decides from the hit test whether the press starts a drag, then picks the drag stage
        /// from whichever band endpoint is under the cursor.
        /// </summary>
        public override void OnMouseDown(D2DPoint _point)
        {
            if ((this.Chart == null) || this.IsHidden)
            {
                return;
            }
            bool startDrag = false;
            if (this.HitTest(_point))
            {
                if (this.IsSelectable)
                {
                    this.Chart.DeselectAll();
                    // The drag starts only if no object remains selected after DeselectAll, or if
                    // this tool was already selected.
                    startDrag = this.Chart.GetSelectedObjectCount() == 0;
                }
                startDrag = startDrag || this.IsSelected;
            }
            if (!startDrag)
            {
                // Not dragging: the tool is deselected, and the chart is invalidated only if the
                // tool had been selected before.
                bool wasSelected = this.IsSelected;
                this.IsSelected = false;
                this.Renderer.MarkDirty();
                if (wasSelected)
                {
                    this.Chart.InvalidateChart();
                }
                this.dragTarget = DragTarget.Object;
                this.Chart.Redraw(RedrawMode.Objects, true);
                return;
            }
            this.Chart.IsObjectDragging = true;
            this.Chart.InvalidateChart();
            // The anchor is recorded only when no press is already being tracked, so a repeated
            // mouse-down in the middle of a drag keeps the current deltas.
            if (this.dragTarget != DragTarget.Object)
            {
                this.tracking.Offset = _point.x;
                this.lastMouseY = _point.y;
            }
            // Handles are tried in a fixed order: upper start, upper end, lower start, lower end.
            // The first match within 8 pixels wins. If none matches, the whole channel is moved.
            D2DPoint handle = this.lines[2].GetStartPoint();
            if (CandlesParameters.IsNearPoint(ref handle, _point, 8, 540, 632))
            {
                this.tracking.Host = DrawingStage.UpperStart;
            }
            else
            {
                handle = this.lines[2].GetEndPoint();
                if (CandlesParameters.IsNearPoint(ref handle, _point, 8, 52, 80))
                {
                    this.tracking.Host = DrawingStage.UpperEnd;
                }
                else
                {
                    handle = this.lines[0].GetStartPoint();
                    if (CandlesParameters.IsNearPoint(ref handle, _point, 8, 536, 636))
                    {
                        this.tracking.Host = DrawingStage.LowerStart;
                    }
                    else
                    {
                        handle = this.lines[0].GetEndPoint();
                        if (CandlesParameters.IsNearPoint(ref handle, _point, 8, 516, 608))
                        {
                            this.tracking.Host = DrawingStage.LowerEnd;
                        }
                        else
                        {
                            this.tracking.Host = DrawingStage.Moving;
                        }
                    }
                }
            }
            // After the stage is chosen, this tool becomes the only selected object and drag
            // tracking is switched on.
            this.Chart.DeselectAll();
            this.IsSelected = true;
            this.dragTarget = DragTarget.Object;
            this.Chart.Redraw(RedrawMode.Objects, true);
        }

        /// <summary>
        /// Applies the cursor movement since the last event to the active stage, then stores the
        /// cursor as the new anchor.
        /// </summary>
        public override void OnMouseMove(D2DPoint _point)
        {
            if ((this.Chart == null) || (this.Renderer == null))
            {
                return;
            }
            if (!this.IsSelected || (this.dragTarget != DragTarget.Object))
            {
                return;
            }
            // When OrderPoints returns true, the start and end stages are exchanged so that the
            // grabbed handle stays at the same end as the points are reordered.
            if (OrderPoints(ref this.StartPoint, ref this.EndPoint))
            {
                switch (this.tracking.Host)
                {
                    case DrawingStage.UpperStart:
                        this.tracking.Host = DrawingStage.UpperEnd;
                        break;

                    case DrawingStage.UpperEnd:
                        this.tracking.Host = DrawingStage.UpperStart;
                        break;

                    case DrawingStage.LowerStart:
                        this.tracking.Host = DrawingStage.LowerEnd;
                        break;

                    case DrawingStage.LowerEnd:
                        this.tracking.Host = DrawingStage.LowerStart;
                        break;
                }
            }
            // Deltas from the previous event: with an anchor X of 100 and a cursor X of 106, x is
            // 6.
            float x = _point.x - this.tracking.Offset;
            float y = _point.y - this.lastMouseY;
            // A move of zero in both axes changes nothing and skips the chart update.
            if ((TradesAndVolumesDisplayItemExtensions.Abs(x, 974, 962) <= float.Epsilon) && (TradesAndVolumesDisplayItemExtensions.Abs(y, 879, 867) <= float.Epsilon))
            {
                return;
            }
            switch (this.tracking.Host)
            {
                // A whole move shifts both points by the same delta and converts them back to
                // period and price.
                case DrawingStage.Moving:
                    this.StartPoint = AssemblyResolver.OffsetPoint(this.StartPoint, x, y, 798, 848);
                    this.EndPoint = AssemblyResolver.OffsetPoint(this.EndPoint, x, y, 752, 702);
                    this.StartValue.X = this.Chart.PeriodFromXPixel(this.StartPoint.x);
                    this.StartValue.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                    this.EndValue.X = this.Chart.PeriodFromXPixel(this.EndPoint.x);
                    this.EndValue.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
                    this.UpdateAnchors();
                    break;

                // Endpoint stages set X to the cursor absolutely but shift Y by the delta. The
                // point that is changed is picked by comparing the two points, leftmost or
                // rightmost for X and smaller or larger Y per band, so the edited corner follows
                // the handle.
                case DrawingStage.UpperStart:
                    if (this.StartPoint.x < this.EndPoint.x)
                    {
                        this.StartPoint.x = _point.x;
                        this.StartValue.X = this.Chart.PeriodFromXPixel(this.StartPoint.x);
                    }
                    else
                    {
                        this.EndPoint.x = _point.x;
                        this.EndValue.X = this.Chart.PeriodFromXPixel(this.EndPoint.x);
                    }
                    if (this.StartPoint.y < this.EndPoint.y)
                    {
                        this.StartPoint.y += y;
                        this.StartValue.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                    }
                    else
                    {
                        this.EndPoint.y += y;
                        this.EndValue.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
                    }
                    break;

                case DrawingStage.UpperEnd:
                    if (this.StartPoint.x > this.EndPoint.x)
                    {
                        this.StartPoint.x = _point.x;
                        this.StartValue.X = this.Chart.PeriodFromXPixel(this.StartPoint.x);
                    }
                    else
                    {
                        this.EndPoint.x = _point.x;
                        this.EndValue.X = this.Chart.PeriodFromXPixel(this.EndPoint.x);
                    }
                    if (this.StartPoint.y < this.EndPoint.y)
                    {
                        this.StartPoint.y += y;
                        this.StartValue.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                    }
                    else
                    {
                        this.EndPoint.y += y;
                        this.EndValue.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
                    }
                    break;

                // The lower stages pick the point with the larger pixel Y, mirroring the upper
                // stages.
                case DrawingStage.LowerStart:
                    if (this.StartPoint.x < this.EndPoint.x)
                    {
                        this.StartPoint.x = _point.x;
                        this.StartValue.X = this.Chart.PeriodFromXPixel(this.StartPoint.x);
                    }
                    else
                    {
                        this.EndPoint.x = _point.x;
                        this.EndValue.X = this.Chart.PeriodFromXPixel(this.EndPoint.x);
                    }
                    if (this.StartPoint.y > this.EndPoint.y)
                    {
                        this.StartPoint.y += y;
                        this.StartValue.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                    }
                    else
                    {
                        this.EndPoint.y += y;
                        this.EndValue.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
                    }
                    break;

                case DrawingStage.LowerEnd:
                    if (this.StartPoint.x > this.EndPoint.x)
                    {
                        this.StartPoint.x = _point.x;
                        this.StartValue.X = this.Chart.PeriodFromXPixel(this.StartPoint.x);
                    }
                    else
                    {
                        this.EndPoint.x = _point.x;
                        this.EndValue.X = this.Chart.PeriodFromXPixel(this.EndPoint.x);
                    }
                    if (this.StartPoint.y > this.EndPoint.y)
                    {
                        this.StartPoint.y += y;
                        this.StartValue.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                    }
                    else
                    {
                        this.EndPoint.y += y;
                        this.EndValue.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
                    }
                    break;
            }
            // Storing the cursor here makes each later delta relative to this event, not to the
            // initial press.
            float num = _point.x;
            this.tracking.Offset = num;
            this.lastMouseY = _point.y;
            this.Chart.Update();
        }

        /// <summary>
        /// Ends a drag: clears the stage, reports a change if a stage was active, snaps the points
        /// and decides whether the tool stays selected.
        /// </summary>
        public override void OnMouseUp(D2DPoint _point)
        {
            if ((this.Chart == null) || this.IsHidden)
            {
                return;
            }
            DrawingStage previousStage = this.tracking.Host;
            this.tracking.Host = DrawingStage.None;
            // The tool stays selected if the release is over it or the chart still flags an object
            // drag.
            bool selected = this.HitTest(_point) ? true : this.Chart.IsObjectDragging;
            if (this.IsSelected)
            {
                if (previousStage != DrawingStage.None)
                {
                    this.Chart.RaiseObjectChanged(this.Id, this.DrawingType);
                }
                this.Chart.IsObjectDragging = false;
                this.tracking.Host = DrawingStage.None;
                this.RecalculatePoints();
                // IsSelected is assigned both before and after DeselectAll so that the computed
                // selection is what remains once the chart-wide deselect has run.
                this.IsSelected = selected;
                this.Chart.DeselectAll();
                this.IsSelected = selected;
                this.Chart.NeedsFullRedraw = true;
                this.Chart.InvalidateChart();
            }
            this.dragTarget = DragTarget.None;
            this.Chart.Redraw(RedrawMode.Objects, false);
        }

        /// <summary>
        /// Puts the tool straight into a LowerEnd endpoint drag anchored at the chart's current
        /// mouse position, rounded to whole pixels.
        /// </summary>
        public override void BeginDrag()
        {
            this.IsSelected = this.IsSelectable;
            this.tracking.Host = DrawingStage.LowerEnd;
            this.dragTarget = DragTarget.Object;
            this.tracking.Offset = (int) OnPaintEventArgs.Round(this.Chart.GetMouseX(), 0x266, 0x24f);
            this.lastMouseY = (int) OnPaintEventArgs.Round(this.Chart.GetMouseY(), 0x29a, 0x2b3);
        }

        /// <summary>
        /// Converts the pixel points to period and price, then snaps each X to the pixel of its
        /// rounded period. Y is taken from the band segments of the last draw, so no point lies
        /// inside the channel. The loop runs one pass and exists only to choose between the two Y
        /// assignments.
        /// </summary>
        public override void RecalculatePoints()
        {
            while (true)
            {
                this.StartValue.X = this.Chart.PeriodFromXPixel(this.StartPoint.x);
                this.EndValue.X = this.Chart.PeriodFromXPixel(this.EndPoint.x);
                this.StartValue.Y = this.Renderer.PixelToPrice(this.StartPoint.y);
                this.EndValue.Y = this.Renderer.PixelToPrice(this.EndPoint.y);
                this.StartPoint.x = (float) this.Chart.XPixelFromPeriod((int) OnPaintEventArgs.Round(this.StartValue.X, 0x380, 0x3a9), false);
                this.EndPoint.x = (float) this.Chart.XPixelFromPeriod((int) OnPaintEventArgs.Round(this.EndValue.X, 0x215, 0x23c), false);
                // In pixel space a larger Y is lower on screen. When the lower band sits below or
                // level with the upper band, the start takes the upper band's Y1 and the end takes
                // the lower band's Y2.
                if (this.lines[0].Y1 >= this.lines[2].Y1)
                {
                    break;
                }
                this.StartPoint.y = (float) this.lines[0].Y1;
                this.EndPoint.y = (float) this.lines[2].Y2;
                return;
            }
            this.StartPoint.y = (float) this.lines[2].Y1;
            this.EndPoint.y = (float) this.lines[0].Y2;
        }

        /// <summary>
        /// A point hits the channel when it lies within 8 pixels horizontally of the start-to-end
        /// span and IsNearLine accepts it against any of the three segments.
        /// </summary>
        public override bool HitTest(D2DPoint _point)
        {
            if ((_point.x < (this.StartPoint.x - 8f)) || (_point.x > (this.EndPoint.x + 8f)))
            {
                return false;
            }
            for (int index = 0; index != 3; index++)
            {
                D2DPoint point = new D2DPoint((float) this.lines[index].X1, (float) this.lines[index].Y1);
                D2DPoint point2 = new D2DPoint((float) this.lines[index].X2, (float) this.lines[index].Y2);
                if (IsNearLine(ref point, ref point2, _point))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fits a least-squares line to the closes of the covered bars and draws the centre and
        /// both bands bar by bar. It records each line's first and last Y in lines for hit testing
        /// and handles.
        /// </summary>
        private void DrawChannel(D2DGraphics g, D2DRect rect)
        {
            int num = (int) OnPaintEventArgs.Round(this.StartValue.X, 0xc1, 0xe8);
            int num2 = (int) OnPaintEventArgs.Round(this.EndValue.X, 0x9b, 0xb2);
            // Bar indexes are clamped to [0, bar count - 1] and the end is raised to the start if
            // it falls below it: with 50 bars, a start of -2 becomes 0 and an end of 60 becomes
            // 49.
            if (num < 0)
            {
                num = 0;
            }
            if (num2 < 0)
            {
                num2 = 0;
            }
            BarSerie serie = ChartDataLoader.GetSeries(this.Chart) as BarSerie;
            if (serie == null)
            {
                return;
            }
            double[] array = (double[]) IntrabarsVolumeParameters.GetCloseValues<BarSerieInterface>(serie, -1, 0xf8, 0xdc);
            // With no bar series or no close values nothing is drawn, and lines keeps the
            // coordinates from the previous draw.
            if ((array == null) || (array.Length == 0))
            {
                return;
            }
            if (num > (VolumeOverlayParameters.GetBarCount<BarSerieInterface>(serie, 0x25c, '\u0270') - 1))
            {
                num = VolumeOverlayParameters.GetBarCount<BarSerieInterface>(serie, 0x1d7, '\u01FB') - 1;
            }
            if (num2 > (VolumeOverlayParameters.GetBarCount<BarSerieInterface>(serie, 0x320, '\u030C') - 1))
            {
                num2 = VolumeOverlayParameters.GetBarCount<BarSerieInterface>(serie, 0x149, '\u0165') - 1;
            }
            if (num > num2)
            {
                num2 = num;
            }
            double num3 = 0.0;
            double num4 = 0.0;
            double num5 = 0.0;
            double num7 = 0.0;
            int num8 = (num2 - num) + 1;
            // Fit samples are array[num .. num2], so num8 values, the same bars as the residual
            // loop below.
            for (int i = 1; i != (num8 + 1); i++)
            {
                double num10 = array[(num + i) - 1];
                num3 += i;
                num4 += num10;
                num5 += i * i;
                num7 += num10 * i;
            }
            // Least-squares slope over x = 1..num8. For bars 10..14, num8 = 5, so num3 = 15 and
            // num5 = 55, and the denominator is 55 - 225/5 = 10. A single bar has slope 0.
            double num9 = (num8 > 1) ? ((num7 - ((num3 * num4) / num8)) / (num5 - ((num3 * num3) / num8))) : 0.0;
            // Intercept is the fitted value at the first bar: the mean close minus the slope times
            // (num8 - 1) / 2. For num8 = 5 that is mean - 2 * slope.
            double num11 = ((1.0 / num8) * num4) - (((num8 - 1) / 2.0) * num9);
            // The per-bar step is the fitted slope.
            double num14 = num9;
            // Mean squared residual of the closes against the fitted line. It is passed through
            // SqrtScaled and doubled, and the result is the band offset num13 in price units.
            // Closes 10, 12, 14 fit exactly with slope 2 and intercept 10, giving a residual sum
            // of 0.
            double num13 = 0.0;
            int num12 = 0;
            for (int num16 = num; num16 != (num2 + 1); num16++)
            {
                num12++;
                double num17 = num11 + (num14 * (num12 - 1));
                double num18 = array[num16] - num17;
                num18 *= num18;
                num13 += num18;
            }
            if (num12 > 0)
            {
                num13 /= num12;
            }
            num13 = 2.0 * PointAndFigureRenderer.SqrtScaled(num13, 104, 118);
            // num15 holds the previous bar's fitted price and is 0 before the first bar. Each
            // segment runs from the previous bar's pixel to the current one, and is drawn only
            // when the check on num15 exceeds double.Epsilon.
            double num15 = 0.0;
            num12 = 0;
            for (int index = num; index <= num2; index++)
            {
                num12++;
                double current = num11 + (num14 * (num12 - 1));
                float left = (float) this.Chart.XPixelFromPeriod(index - 1, false);
                float right = (float) this.Chart.XPixelFromPeriod(index, false);

                // Upper band: the previous and current fitted prices plus the offset; the Y at the
                // first and last bar becomes lines[2].
                double num20 = this.Renderer.PriceToPixel(num15 + num13);
                double num21 = this.Renderer.PriceToPixel(current + num13);
                if (index == num)
                {
                    this.lines[2].Y1 = num21;
                }
                if (index == num2)
                {
                    this.lines[2].Y2 = num21;
                }
                if (ChartMath.AbsoluteOffset(num15, '\u018C', 435) > double.Epsilon)
                {
                    LineDrawer.DrawLine<D2DGraphics>(g, left, (float) num20, right, (float) num21, this.LineColor, this.LineWidth, DoubleUtil.ToDashStyle(this.LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 869, 853);
                }

                // Lower band, the same fitted prices minus the offset, recorded in lines[0].
                num20 = this.Renderer.PriceToPixel(num15 - num13);
                num21 = this.Renderer.PriceToPixel(current - num13);
                if (index == num)
                {
                    this.lines[0].Y1 = num21;
                }
                if (index == num2)
                {
                    this.lines[0].Y2 = num21;
                }
                if (ChartMath.AbsoluteOffset(num15, '\u017A', 325) > double.Epsilon)
                {
                    LineDrawer.DrawLine<D2DGraphics>(g, left, (float) num20, right, (float) num21, this.LineColor, this.LineWidth, DoubleUtil.ToDashStyle(this.LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 839, 887);
                }

                // Centre line at the fitted price itself, recorded in lines[1].
                num20 = this.Renderer.PriceToPixel(num15);
                num21 = this.Renderer.PriceToPixel(current);
                if (index == num)
                {
                    this.lines[1].Y1 = num21;
                }
                if (index == num2)
                {
                    this.lines[1].Y2 = num21;
                }
                if (ChartMath.AbsoluteOffset(num15, 'u', 74) > double.Epsilon)
                {
                    LineDrawer.DrawLine<D2DGraphics>(g, left, (float) num20, right, (float) num21, this.LineColor, this.LineWidth, DoubleUtil.ToDashStyle(this.LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 816, 768);
                }

                num15 = current;
            }
            // All three segments are given the drawing rectangle's horizontal extent, which
            // HitTest and RecalculatePoints rely on along with the Y values set above.
            this.lines[0].X1 = rect.left;
            this.lines[0].X2 = rect.right;
            this.lines[1].X1 = rect.left;
            this.lines[1].X2 = rect.right;
            this.lines[2].X1 = rect.left;
            this.lines[2].X2 = rect.right;
            // During a whole-channel move, vertical guides are drawn at both edges of the
            // rectangle.
            if (!this.IsHidden && (this.tracking.Host == DrawingStage.Moving))
            {
                LineDrawer.DrawLine<D2DGraphics>(g, rect.left, (float) (this.Renderer.MinValue + this.Renderer.PriceStep), rect.left, (float) this.Renderer.BaseLine, this.LineColor, this.LineWidth, DoubleUtil.ToDashStyle(this.LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 534, 550);
                LineDrawer.DrawLine<D2DGraphics>(g, rect.right, (float) (this.Renderer.MinValue + this.Renderer.PriceStep), rect.right, (float) this.Renderer.BaseLine, this.LineColor, this.LineWidth, DoubleUtil.ToDashStyle(this.LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 602, 618);
            }
            // Handles go at the two ends of the outer bands only, lines[0] and lines[2], and the
            // centre line gets none.
            if (this.IsSelected)
            {
                List<D2DPoint> points = new List<D2DPoint>();
                for (int j = 0; j < this.lines.Count; j++)
                {
                    LineSegment line = this.lines[j];
                    if ((j == 0) || (j == 2))
                    {
                        points.Add(new D2DPoint((float) line.X1, (float) line.Y1));
                        points.Add(new D2DPoint((float) line.X2, (float) line.Y2));
                    }
                }
                this.Chart.DrawSelectionHandles(g, points, this.LineColor, this.LineWidth);
            }
        }

        /// <summary>
        /// Orders the points and adjusts the drag stage to match, skips drawing if hidden, and
        /// otherwise derives the bounds from StartPoint and draws the channel.
        /// </summary>
        protected override void RenderTool(D2DGraphics g)
        {
            if ((g == null) || (this.Chart == null))
            {
                return;
            }
            if (this.Renderer == null)
            {
                return;
            }
            if (OrderPoints(ref this.StartPoint, ref this.EndPoint))
            {
                switch (this.tracking.Host)
                {
                    case DrawingStage.UpperStart:
                        this.tracking.Host = DrawingStage.UpperEnd;
                        break;

                    case DrawingStage.UpperEnd:
                        this.tracking.Host = DrawingStage.UpperStart;
                        break;

                    case DrawingStage.LowerStart:
                        this.tracking.Host = DrawingStage.LowerEnd;
                        break;

                    case DrawingStage.LowerEnd:
                        this.tracking.Host = DrawingStage.LowerStart;
                        break;
                }
                // UpdateAnchors runs only when the points were reordered, so the stored values
                // follow the new order.
                this.UpdateAnchors();
            }
            if (this.IsHidden)
            {
                return;
            }
            float width = this.GetWidth();
            float height = this.GetHeight();
            this.Bounds = new D2DRect(this.StartPoint.x, this.StartPoint.y, width, height);
            // InnerBounds is the same rectangle inset by 5 pixels on each side.
            this.InnerBounds = new D2DRect(this.StartPoint.x + 5f, this.StartPoint.y + 5f, width - 10f, height - 10f);
            this.DrawChannel(g, this.Bounds);
            if (this.IsSelected)
            {
                // These handles sit at StartPoint.x and EndPoint.x on the two bands, while
                // DrawChannel places its handles at the rectangle edges.
                D2DPoint[] pointsF = new D2DPoint[]
                {
                    new D2DPoint(this.StartPoint.x, (float)this.lines[2].Y1),
                    new D2DPoint(this.EndPoint.x, (float)this.lines[2].Y2),
                    new D2DPoint(this.StartPoint.x, (float)this.lines[0].Y1),
                    new D2DPoint(this.EndPoint.x, (float)this.lines[0].Y2)
                };
                this.Chart.DrawSelectionHandles(g, pointsF, this.LineColor, this.LineWidth);
            }
        }

        /// <summary>
        /// Returns the stream's Length; the two key arguments play no part in the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static long GetStreamLength<T0>(T0 _instance, short keyA, char keyB) where T0: Stream
        {
            return _instance.Length;
        }

        /// <summary>
        /// Casts both arguments to string and returns whether the first contains the second; the
        /// key arguments play no part in the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool TextContains<T0, T1>(T1 _string, T0 _substring, short keyA, char keyB) where T0: class where T1: class
        {
            return ((string) (object) _string).Contains((string) (object) _substring);
        }

        /// <summary>
        /// Reads the control's Text and returns it as a string; the key arguments play no part in
        /// the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 _container, int keyA, char keyB) where T0: Control
        {
            IComparable text = _container.Text;
            return (text as string);
        }
    }
}
