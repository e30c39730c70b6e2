/*
 * Draws a chart tool made of three horizontal level lines across the pixel span between StartPoint
 * and EndPoint, placed from the highest and lowest bar prices in that span, and lets the user move
 * the tool or drag its corners. DrawLevels stores each line's pixel segment in state.Items, and
 * HitTest and the handle detection in OnMouseMove read those cached segments, so both reflect the
 * last draw. OnMouseMove selects the tool, chooses a drag mode and records a pointer anchor.
 * OnMouseDown then applies pointer deltas measured from that anchor, and OnMouseUp ends the drag
 * and re-derives values. OnDraw normalizes the points and converts values to pixels before calling
 * DrawLevels.
 */
using StockChartDX;
using System.Collections.Generic;
using System.Drawing;
using DataFeed;
using unvell.D2DLib;

namespace Charting
{
    internal sealed class TironeLevelsTool : DrawingObjectBase
    {
        /// <summary>
        /// Shared interaction state. Items holds the three level segments in pixels: index 0 is the
        /// highest-price level, 1 the midpoint and 2 the lowest. Options holds the drag mode,
        /// Source whether the tool is active, and OffsetX/OffsetY the pointer position that drag
        /// deltas are measured from.
        /// </summary>
        private StockChartDX.ITextEditorControl.LayoutState state;

        /// <summary>
        /// Starts with three zero-length segments at the origin, because other methods index
        /// Items[0] to Items[2] directly. Until DrawLevels first runs, HitTest and handle detection
        /// test these placeholders. With the drag mode at None, OnMouseUp raises no
        /// drawing-complete event until a mode is chosen.
        /// </summary>
        public TironeLevelsTool(D2DColor fill, string hint, ChartObjectStore parent) : base(fill, parent)
        {
            state = new StockChartDX.ITextEditorControl.LayoutState
            {
                Items = new List<LineSegment>() { },
                Source = SelectionState.Inactive,
            };
            this.ResetDefaults();
            this.ObjectKind = StockChartDX.ObjectType.otTironeLevels;
            for (int i = 0; i < 3; i++)
            {
                state.Items.Add(new LineSegment(0d, 0d, 0d, 0d));
            }
            this.Scale = parent;
            this.Chart = parent != null ? parent.Chart : null;
            this.Color = fill;
            this.IsHidden = false;
            this.state.Options = ArcsDragState.None;
            this.state.Source = SelectionState.Inactive;
            this.state.OffsetX = 0;
            this.state.OffsetY = 0;
            this.Key = hint;
        }

        override protected void ClearState(bool value)
        {
            base.ClearState(value);
        }

        /// <summary>
        /// Returns the tool to an idle, unselected and visible state. It clears the anchor, ends
        /// any chart drag, requests a redraw and recomputes values from the current pixel points.
        /// </summary>
        override public void OnLoad()
        {
            this.state.OffsetX = 0;
            this.state.OffsetY = 0;
            if (this.Chart != null)
            {
                this.Chart.isDragging = false;
                this.Chart.InvalidateIfSet();
                this.Chart.needsRedraw = true;
            }
            this.HasChanged = false;
            this.ConvertPixelsToValues();
            this.IsHidden = false;
        }

        /// <summary>
        /// Raises the item-selected event only when the tool is already flagged as changed and
        /// attached to a chart; otherwise it does nothing.
        /// </summary>
        override public void OnStart(D2DPoint P)
        {
            if (this.HasChanged)
            {
                if (this.Chart == null)
                {
                    return;
                }
                else
                {
                    this.Chart.RaiseItemSelected(this.ObjectKind, this.Key);
                }
            }
        }

        /// <summary>
        /// On a hit over a selectable tool, when the chart has no indicator entries or the tool is
        /// already flagged, this marks the tool selected and active, chooses the drag mode and
        /// returns. Every other case falls through to the deselect path below.
        /// </summary>
        public override void OnMouseMove(D2DPoint P)
        {
            if (this.Chart == null || this.Scale == null)
            {
                return;
            }
            if (this.IsHidden)
            {
                return;
            }
            if (this.HitTest(P) && this.Selectable)
            {
                this.Chart.ResetDirtyFlags();
                if (this.Chart.CountIndicatorEntries() == 0 || this.HasChanged)
                {
                    this.Chart.isDragging = true;
                    this.Chart.InvalidateIfSet();
                    // The anchor is taken only on the transition into Active, so further moves
                    // while active keep the earlier anchor instead of resetting it to each pointer
                    // position.
                    if (this.state.Source != SelectionState.Active)
                    {
                        this.state.OffsetX = P.x;
                        this.state.OffsetY = P.y;
                    }
                    // Handle detection runs in a fixed order: Items[0] start/end, then Items[2]
                    // start, then Items[2] end. When two handles overlap, the later check wins. If
                    // no handle is hit, Options is set to Move.
                    D2DPoint handle = this.state.Items[0].StartPoint();
                    if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, P, 8, 840, '͒'))
                    {
                        this.state.Options = ArcsDragState.Point1;
                    }
                    else
                    {
                        handle = this.state.Items[0].EndPoint();
                        if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, P, 8, 462, 'ǔ'))
                        {
                            this.state.Options = ArcsDragState.Point2;
                        }
                        else
                        {
                            this.state.Options = ArcsDragState.Move;
                        }
                    }
                    handle = this.state.Items[2].StartPoint();
                    if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, P, 8, 811, '̱'))
                    {
                        this.state.Options = ArcsDragState.Point3;
                    }
                    handle = this.state.Items[2].EndPoint();
                    if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, P, 8, 450, 'ǘ'))
                    {
                        this.state.Options = ArcsDragState.Point4;
                    }
                    this.Chart.ResetDirtyFlags();
                    this.HasChanged = true;
                    this.state.Source = SelectionState.Active;
                    this.Chart.ApplyToggle(RefreshKind.Objects, true);
                    return;
                }
            }
            // The previous flag is kept so the chart is invalidated only when the tool had been
            // selected; the scale is invalidated every time.
            bool wasSelected = this.HasChanged;
            this.HasChanged = false;
            this.Scale.Invalidate();
            if (wasSelected)
            {
                this.Chart.InvalidateIfSet();
            }
            this.state.Source = SelectionState.Inactive;
            this.Chart.ApplyToggle(RefreshKind.Objects, false);
        }

        /// <summary>
        /// Performs the drag only while the tool is selected and active. It moves the points by the
        /// pointer's distance from the stored anchor, then sets the anchor to P so that each call
        /// applies only the increment since the last one.
        /// </summary>
        public override void OnMouseDown(D2DPoint P)
        {
            if (this.Chart == null || this.Scale == null)
            {
                return;
            }
            if (!this.HasChanged || this.state.Source != SelectionState.Active)
            {
                return;
            }
            // When NormalizePoints returns true, the current handle is switched to its left/right
            // counterpart before any delta is applied.
            if (DrawingObjectBase.NormalizePoints(ref this.StartPoint, ref this.EndPoint))
            {
                this.SwapDragHandles();
            }
            float dx = P.x - this.state.OffsetX;
            float dy = P.y - this.state.OffsetY;
            // When neither delta's magnitude exceeds float.Epsilon the pointer has not moved, so
            // nothing changes and the anchor is not updated.
            if (!(ChartStateRecord.ComputeMagnitude(dx, 'Ώ', 'υ') > float.Epsilon) && !(ChartStateRecord.ComputeMagnitude(dy, '\u0381', 'ϋ') > float.Epsilon))
            {
                return;
            }
            switch (this.state.Options)
            {
                // Shifts both pixel points by the same delta and recomputes both periods. If
                // StartValue.Y is near zero, both prices are read back from pixels. Otherwise
                // EndValue.Y shifts by the start's price change, keeping the gap: a start moving
                // from 100 to 102 moves an end of 90 to 92.
                case ArcsDragState.Move:
                    StockChartDX.OnPanelsIndexesChangedArgs.OffsetPoint(ref this.StartPoint, dx, dy, 50, 'D');
                    StockChartDX.OnPanelsIndexesChangedArgs.OffsetPoint(ref this.EndPoint, dx, dy, 325, 'ĳ');
                    this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
                    this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
                    if (DateTimeConversions.IsNearZero(this.StartValue.Y))
                    {
                        this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
                        this.EndValue.Y = this.Scale.YToPrice(this.EndPoint.y);
                    }
                    else
                    {
                        double previousY = this.StartValue.Y;
                        this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
                        this.EndValue.Y += this.StartValue.Y - previousY;
                    }
                    break;
                // The comparisons pick which point takes each delta. Point1 moves the point with
                // the smaller x and smaller y, Point2 larger x and smaller y, Point3 smaller x and
                // larger y, Point4 larger x and larger y. On equal coordinates, the end point
                // moves.
                case ArcsDragState.Point1:
                    this.MoveX(this.StartPoint.x < this.EndPoint.x, dx);
                    this.MoveY(this.StartPoint.y < this.EndPoint.y, dy);
                    break;
                case ArcsDragState.Point2:
                    this.MoveX(this.StartPoint.x > this.EndPoint.x, dx);
                    this.MoveY(this.StartPoint.y < this.EndPoint.y, dy);
                    break;
                case ArcsDragState.Point3:
                    this.MoveX(this.StartPoint.x < this.EndPoint.x, dx);
                    this.MoveY(this.StartPoint.y > this.EndPoint.y, dy);
                    break;
                case ArcsDragState.Point4:
                    this.MoveX(this.StartPoint.x > this.EndPoint.x, dx);
                    this.MoveY(this.StartPoint.y > this.EndPoint.y, dy);
                    break;
            }
            this.state.OffsetX = P.x;
            this.state.OffsetY = P.y;
            this.Chart.Update();
        }

        /// <summary>
        /// Adds dx to the chosen point's pixel x and recomputes its period from that pixel, keeping
        /// pixel and value coordinates in step.
        /// </summary>
        private void MoveX(bool moveStart, float dx)
        {
            if (moveStart)
            {
                this.StartPoint.x += dx;
                this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
            }
            else
            {
                this.EndPoint.x += dx;
                this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
            }
        }

        /// <summary>
        /// Vertical counterpart of MoveX; the scale converts the new pixel y to a price.
        /// </summary>
        private void MoveY(bool moveStart, float dy)
        {
            if (moveStart)
            {
                this.StartPoint.y += dy;
                this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
            }
            else
            {
                this.EndPoint.y += dy;
                this.EndValue.Y = this.Scale.YToPrice(this.EndPoint.y);
            }
        }

        /// <summary>
        /// Swaps the left and right handles (Point1 with Point2, Point3 with Point4). Move and None
        /// stay unchanged.
        /// </summary>
        private void SwapDragHandles()
        {
            switch (this.state.Options)
            {
                case ArcsDragState.Point1:
                    this.state.Options = ArcsDragState.Point2;
                    break;
                case ArcsDragState.Point2:
                    this.state.Options = ArcsDragState.Point1;
                    break;
                case ArcsDragState.Point3:
                    this.state.Options = ArcsDragState.Point4;
                    break;
                case ArcsDragState.Point4:
                    this.state.Options = ArcsDragState.Point3;
                    break;
            }
        }

        /// <summary>
        /// Raises the drawing-complete event only if a drag mode was set, then clears that mode.
        /// The tool stays selected only if the pointer still hits it or the chart was dragging, and
        /// values are recomputed from the final pixels before the redraw.
        /// </summary>
        public override void OnMouseUp(D2DPoint P)
        {
            if (this.Chart == null || this.Scale == null)
            {
                return;
            }
            if (this.IsHidden)
            {
                return;
            }
            if (this.state.Options != ArcsDragState.None)
            {
                this.Chart.RaiseUserDrawingComplete(this.Key, this.ObjectKind);
            }
            this.state.Options = ArcsDragState.None;
            // Read before the block below clears isDragging, so a drag that ends off the tool
            // still keeps it selected.
            bool selected = this.HitTest(P) || this.Chart.isDragging;
            if (this.HasChanged)
            {
                this.Chart.isDragging = false;
                this.state.Options = ArcsDragState.None;
                this.ConvertPixelsToValues();
                this.Chart.ResetDirtyFlags();
                this.HasChanged = selected;
                this.Chart.needsRedraw = true;
                this.Chart.InvalidateIfSet();
            }
            this.state.Source = SelectionState.Inactive;
            this.Chart.ApplyToggle(RefreshKind.Objects, false);
        }

        /// <summary>
        /// After the base conversion, StartPoint.y and EndPoint.y are replaced with the pixel y of
        /// the Items[0] and Items[2] segments from the last draw, rounded and truncated to int. The
        /// tool's vertical extent therefore follows its outer level lines.
        /// </summary>
        public override void ConvertPixelsToValues()
        {
            base.ConvertPixelsToValues();
            this.StartPoint.y = (int)OhlcSeriesPainter.RoundValue(this.state.Items[0].StartY, '˖', 641);
            this.EndPoint.y = (int)OhlcSeriesPainter.RoundValue(this.state.Items[2].EndY, 'ʂ', 725);
        }

        /// <summary>
        /// Puts the tool straight into an active Point4 drag anchored at the chart's current point,
        /// selected only if Selectable. The next OnMouseDown then moves the corner with the larger
        /// x and larger y.
        /// </summary>
        public override void Refresh()
        {
            this.HasChanged = this.Selectable;
            this.state.Options = ArcsDragState.Point4;
            this.state.Source = SelectionState.Active;
            this.state.OffsetX = (int)OhlcSeriesPainter.RoundValue(this.Chart.FetchPointX(), 'Ě', 333);
            this.state.OffsetY = (int)OhlcSeriesPainter.RoundValue(this.Chart.FetchPointY(), 'Ʀ', 497);
        }

        override protected void OnDraw(D2DGraphics g)
        {
            if ((this.Chart == null) || (this.Scale == null))
            {
                return;
            }
            if (!this.IsHidden)
            {
                // Normalizing and pixel conversion are skipped while IsHidden, so the ClipRect
                // from the last normal draw is reused.
                if (DrawingObjectBase.NormalizePoints(ref this.StartPoint, ref this.EndPoint))
                {
                    this.SwapDragHandles();
                }
                this.ConvertValuesToPixels();
                float width = this.GetWidth();
                float height = this.GetHeight();
                // ClipRect spans the two points, and Bounds is inset 5 pixels on each side. For
                // example, a 200 by 100 clip at (10, 20) gives a 190 by 90 Bounds at (15, 25).
                this.ClipRect = new D2DRect(this.StartPoint.x, this.StartPoint.y, width, height);
                this.Bounds = new D2DRect(this.StartPoint.x + 5f, this.StartPoint.y + 5f, width - 10f, height - 10f);
            }
            this.DrawLevels(g, this.ClipRect);
        }

        /// <summary>
        /// A hit needs P within 8 pixels of the span from StartPoint.x to EndPoint.x and near one
        /// of the three cached segments, the middle one included.
        /// </summary>
        public override bool HitTest(D2DPoint P)
        {
            if (P.x < this.StartPoint.x - 8f)
            {
                return false;
            }
            if (P.x > this.EndPoint.x + 8f)
            {
                return false;
            }
            foreach (LineSegment segment in this.state.Items)
            {
                D2DPoint start = new D2DPoint((float)segment.StartX, (float)segment.StartY);
                D2DPoint end = new D2DPoint((float)segment.EndX, (float)segment.EndY);
                if (DrawingObjectBase.IsNearLine(ref start, ref end, P))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the highest and lowest prices of the bars under rect and draws levels at highest
        /// minus a third of the range, at the midpoint, and at lowest plus a third. For example,
        /// highest 120 and lowest 90 give 110, 105 and 100. Each line's segment is written into
        /// Items for hit testing.
        /// </summary>
        private void DrawLevels(D2DGraphics g, D2DRect rect)
        {
            if ((g == null) || (this.Chart == null) || (this.Scale == null))
            {
                return;
            }
            // Bar indices come from the rect's edge pixels plus FirstVisibleIndex, rounded, then
            // clamped to zero and to the last bar. If first passes last, the range shrinks to the
            // single bar at first.
            int first = (int)OhlcSeriesPainter.RoundValue(this.Chart.XValueFromPixel(rect.left) + this.Chart.FirstVisibleIndex, 'Ή', 990);
            int last = (int)OhlcSeriesPainter.RoundValue(this.Chart.XValueFromPixel(rect.right) + this.Chart.FirstVisibleIndex, 'ʘ', 719);
            if (first < 0)
            {
                first = 0;
            }
            if (last < 0)
            {
                last = 0;
            }
            BarSerieInterface series = AverageTrueRangeIndicator.GetBarSeriesForControl(this.Chart);
            // Only a BarSerie is read here; with any other series nothing is drawn and Items keep
            // their previous segments.
            if (!(series is BarSerie))
            {
                return;
            }
            BarSerie bars = series as BarSerie;
            List<D2DPoint> points = new List<D2DPoint>();
            double highest = double.NegativeInfinity;
            double lowest = double.PositiveInfinity;
            if (first > StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, 'ȣ', 554) - 1)
            {
                first = StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, 'ķ', 318) - 1;
            }
            if (last > StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, 'E', 76) - 1)
            {
                last = StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, 'Ê', 195) - 1;
            }
            if (first > last)
            {
                last = first;
            }
            ChartSeriesState.ReadHighestLowest<BarSerieInterface>(bars, first, last, ref highest, ref lowest, 'È', 249);

            double level = highest - ((highest - lowest) / 3d);
            rect.top = (float)this.Scale.PriceToY(level);
            ChartUtilities.DrawStyledLine(g, rect.left, rect.top, rect.right, rect.top, this.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 661, 761);
            this.state.Items[0].StartX = rect.left;
            this.state.Items[0].StartY = rect.top;
            this.state.Items[0].EndX = rect.right;
            this.state.Items[0].EndY = rect.top;
            // Only the outer lines' endpoints are collected, so the four markers sit at the four
            // handle positions that OnMouseVove tests.
            points.Add(new D2DPoint(rect.left, rect.top));
            points.Add(new D2DPoint(rect.right, rect.top));

            level = lowest + ((highest - lowest) / 2d);
            rect.top = (float)this.Scale.PriceToY(level);
            ChartUtilities.DrawStyledLine(g, rect.left, rect.top, rect.right, rect.top, this.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 121, 21);
            this.state.Items[1].StartX = rect.left;
            this.state.Items[1].StartY = rect.top;
            this.state.Items[1].EndX = rect.right;
            this.state.Items[1].EndY = rect.top;

            level = lowest + ((highest - lowest) / 3d);
            rect.top = (float)this.Scale.PriceToY(level);
            ChartUtilities.DrawStyledLine(g, rect.left, rect.top, rect.right, rect.top, this.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 690, 734);
            this.state.Items[2].StartX = rect.left;
            this.state.Items[2].StartY = rect.top;
            this.state.Items[2].EndX = rect.right;
            this.state.Items[2].EndY = rect.top;
            points.Add(new D2DPoint(rect.left, rect.top));
            points.Add(new D2DPoint(rect.right, rect.top));

            // While the tool is hidden or being moved, vertical guides are drawn at both edges of
            // rect, from the scale's LowerBound plus Offset to its Height.
            if (this.IsHidden || this.state.Options == ArcsDragState.Move)
            {
                float top = (float)(this.Scale.LowerBound + this.Scale.Offset);
                float bottom = (float)this.Scale.Height;
                ChartUtilities.DrawStyledLine(g, rect.left, top, rect.left, bottom, this.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 1004, 896);
                g.DrawLine(rect.right, top, rect.right, bottom, this.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            }
            // Markers are drawn only while the tool is selected.
            if (this.HasChanged)
            {
                this.Chart.DrawPointMarkers(g, points, this.Color, this.LineWidth);
            }
        }
    }
}
