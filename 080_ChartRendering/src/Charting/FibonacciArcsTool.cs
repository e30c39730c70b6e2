/*
 * Draws a set of concentric arcs centred on the second anchor point, each with a radius equal to a
 * fixed ratio times the distance between the two anchors, and labels each arc with its percentage.
 * Anchor positions are kept both as pixels (StartPoint/EndPoint) and as period/price values
 * (StartValue/EndValue). OnDraw rebuilds the pixels from the values before painting, while the
 * pointer handlers write pixels and convert them back to values. Pointer handling runs in stages:
 * OnMouseMove hit-tests, activates the object and records the grabbed anchor in dragState;
 * OnMouseDown moves that anchor; OnMouseUp snaps the anchors to data and returns the chart to
 * normal mode.
 */
namespace Charting
{
    internal sealed class FibonacciArcsTool : DrawingObjectBase
    {
        public FibonacciArcsTool(unvell.D2DLib.D2DColor oc, string fns, ChartObjectStore c)
            : base(oc, c)
        {
            this.stateHolder = new OrderLine.StateHolder();
            this.stateHolder.State = ChartItemBase.Normal;
            this.ResetDefaults();
            base.ObjectKind = StockChartDX.ObjectType.otFibonacciArcs;
            base.Scale = c;
            // The chart reference is null when no store is passed, and most handlers return early
            // on a null Chart.
            base.Chart = ((c != null) ? c.Chart : null);
            base.Color = oc;
            base.IsHidden = false;
            this.dragState = ChartElement.None;
            this.stateHolder.State = ChartItemBase.Normal;
            base.Key = fns;
        }

        protected override void ClearState(bool ed)
        {
            base.ClearState(ed);
        }

        public override void OnLoad()
        {
            // Places the last pointer position at 0,0, so no stale position from an earlier
            // session is reused.
            StockChartDX.OnMouseMoveEventArgs.SetPointPosition(ref this.lastMousePoint, 0f, 0f, 515, 607);
            bool flag = this.Chart != null;
            if (flag)
            {
                this.Chart.isDragging = false;
                this.Chart.InvalidateIfSet();
                this.Chart.needsRedraw = true;
            }
            base.HasChanged = false;
            // Turns the loaded pixel anchors into period/price values, because OnDraw later
            // rebuilds the pixels from those values.
            this.ConvertPixelsToValues();
            base.IsHidden = false;
        }

        public override void OnStart(unvell.D2DLib.D2DPoint point)
        {
            // The selection event is raised only when HasChanged is already set; a fresh object
            // raises nothing.
            bool flag = !base.HasChanged;
            if (!flag)
            {
                StockChartDX.StockChartControl fr = this.Chart;
                bool flag2 = fr != null;
                if (flag2)
                {
                    fr.RaiseItemSelected(base.ObjectKind, base.Key);
                }
            }
        }

        public override void OnMouseMove(unvell.D2DLib.D2DPoint point)
        {
            bool flag = this.Chart == null || base.IsHidden || !base.Selectable;
            if (flag)
            {
                return;
            }
            ChartElement element = ChartElement.None;
            // The start anchor is tested first, so a pointer near both anchors grabs the start
            // anchor.
            if (StockChartDX.PriceStyleParameters.IsPointClicked(ref this.StartPoint, point, 8, 978, 'ψ'))
            {
                element = ChartElement.StartPoint;
            }
            else if (StockChartDX.PriceStyleParameters.IsPointClicked(ref this.EndPoint, point, 8, 832, '͚'))
            {
                element = ChartElement.EndPoint;
            }
            // dragState is updated only on a hit, so a miss leaves the previously grabbed anchor
            // unchanged.
            if (!this.HitTest(point))
            {
                return;
            }
            this.dragState = element;
            this.Chart.ResetDirtyFlags();
            // With no indicator entries counted, a drag begins; otherwise the object is deselected
            // but still marked active.
            if (this.Chart.CountIndicatorEntries() == 0)
            {
                this.Chart.isDragging = true;
                // The pointer position is captured only on the move into the active state, so
                // later movement is measured from where the drag began.
                if (this.stateHolder.State != ChartItemBase.Active)
                {
                    this.lastMousePoint = point;
                }
                this.Chart.ResetDirtyFlags();
                base.HasChanged = true;
                this.stateHolder.State = ChartItemBase.Active;
                this.Chart.ApplyToggle(ChartMode.ObjectEdit, true);
                return;
            }
            // The chart is invalidated only when the object had been selected, which avoids a
            // redraw when nothing visible changed.
            bool wasSelected = base.HasChanged;
            base.HasChanged = false;
            base.Scale.Invalidate();
            if (wasSelected)
            {
                this.Chart.InvalidateIfSet();
            }
            this.stateHolder.State = ChartItemBase.Active;
            this.Chart.ApplyToggle(ChartMode.ObjectEdit, true);
        }

        public override void OnMouseDown(unvell.D2DLib.D2DPoint point)
        {
            bool flag = this.Chart == null || base.Scale == null;
            if (flag)
            {
                return;
            }
            // Both flags are set by the drag branch of OnMouseMove; without them this handler does
            // nothing.
            if (!base.HasChanged || this.stateHolder.State != ChartItemBase.Active)
            {
                return;
            }
            float dx = point.x - this.lastMousePoint.x;
            float dy = point.y - this.lastMousePoint.y;
            // Any nonzero movement on either axis counts as moved.
            bool moved = ChartStateRecord.ComputeMagnitude(dx, 'ý', '·') > float.Epsilon
                || ChartStateRecord.ComputeMagnitude(dy, 'ĭ', 'ŧ') > float.Epsilon;
            if (!moved)
            {
                return;
            }
            bool changed = false;
            // Only the anchor recorded in dragState moves; with None nothing changes and
            // lastMousePoint keeps its value.
            switch (this.dragState)
            {
                case ChartElement.StartPoint:
                    this.StartPoint = point;
                    // The pixel x becomes a period through the chart, and the pixel y becomes a
                    // price through the scale, before snapping.
                    this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
                    this.StartValue.Y = base.Scale.YToPrice(this.StartPoint.y);
                    this.SnapPoint(ref this.StartValue);
                    changed = true;
                    break;
                case ChartElement.EndPoint:
                    this.EndPoint = point;
                    this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
                    this.EndValue.Y = base.Scale.YToPrice(this.EndPoint.y);
                    this.SnapPoint(ref this.EndValue);
                    changed = true;
                    break;
            }
            if (changed)
            {
                // lastMousePoint advances only after a real move, so the next delta is measured
                // from the new anchor position.
                this.lastMousePoint = point;
                this.Chart.Update();
            }
        }

        public override void OnMouseUp(unvell.D2DLib.D2DPoint point)
        {
            bool flag = this.Chart == null || base.IsHidden;
            if (flag)
            {
                return;
            }
            // The grabbed anchor is saved before it is cleared, so the completion event fires only
            // when an anchor was being dragged.
            ChartElement previousState = this.dragState;
            this.dragState = ChartElement.None;
            // isDragging is read here, before it is reset below, so an object released mid-drag
            // stays selected even when the pointer is off it.
            bool selected = this.HitTest(point) || this.Chart.isDragging;
            if (base.HasChanged)
            {
                if (previousState != ChartElement.None)
                {
                    this.Chart.RaiseUserDrawingComplete(base.Key, base.ObjectKind);
                }
                this.Chart.isDragging = false;
                this.dragState = ChartElement.None;
                // Pixels are turned into values first; if SnapToData changes them, the pixels are
                // rebuilt so the drawn anchors match the snapped values.
                this.ConvertPixelsToValues();
                if (this.SnapToData(ref this.StartValue, ref this.EndValue))
                {
                    this.ConvertValuesToPixels();
                }
                base.HasChanged = selected;
                this.Chart.ResetDirtyFlags();
                base.HasChanged = selected;
                this.Chart.needsRedraw = true;
                this.Chart.InvalidateIfSet();
            }
            // Runs whether or not anything changed, so the chart always leaves object-edit mode on
            // release.
            this.stateHolder.State = ChartItemBase.Normal;
            this.Chart.ApplyToggle(ChartMode.ObjectEdit, false);
        }

        public override bool HitTest(unvell.D2DLib.D2DPoint point)
        {
            if (!base.IsAttached)
            {
                return false;
            }
            if (StockChartDX.PriceStyleParameters.IsPointClicked(ref this.StartPoint, point, 8, 82, 'H'))
            {
                return true;
            }
            if (StockChartDX.PriceStyleParameters.IsPointClicked(ref this.EndPoint, point, 8, 772, '̞'))
            {
                return true;
            }
            float dx = this.EndPoint.x - this.StartPoint.x;
            float dy = this.EndPoint.y - this.StartPoint.y;
            // With no vertical extent no arcs are drawn, so only the anchors can be hit.
            if (ChartStateRecord.ComputeMagnitude(dy, 'Ö', '\u009C') < float.Epsilon)
            {
                return false;
            }
            // These two checks keep hits on the start side of the end point's row, which is the
            // same half-plane DrawArcs clips to.
            if (this.EndPoint.y > this.StartPoint.y && point.y > this.EndPoint.y)
            {
                return false;
            }
            if (this.EndPoint.y < this.StartPoint.y && point.y < this.EndPoint.y)
            {
                return false;
            }
            float length = (float)StockChartDX.OnMouseMoveEventArgs.ComputeRoot(dx * dx + dy * dy, 'ǉ', 'Ɩ');
            float ex = this.EndPoint.x - point.x;
            float ey = this.EndPoint.y - point.y;
            float distance = (float)StockChartDX.OnMouseMoveEventArgs.ComputeRoot(ex * ex + ey * ey, '̱', 'ͮ');
            // A hit is any ratio whose radius is within 8 of the pointer's distance. For example,
            // with anchors at (100,100) and (100,300) the length is 200 and ratio 0.5 gives radius
            // 100; a pointer at (100,205) is 95 away, off by 5, so it hits.
            foreach (float num in FibonacciArcsTool.FibonacciRatios)
            {
                bool flag = ChartStateRecord.ComputeMagnitude(length * num - distance, '˦', 'ʬ') < 8f;
                if (flag)
                {
                    return true;
                }
            }
            return false;
        }

        public override void Refresh()
        {
            // Sets the object active with the end anchor grabbed, and starts the movement base
            // from the chart's fetched coordinates, so the following OnMouseDown calls move the
            // end anchor. Only selectable objects get HasChanged.
            base.HasChanged = base.Selectable;
            this.dragState = ChartElement.EndPoint;
            this.stateHolder.State = ChartItemBase.Active;
            this.lastMousePoint.x = this.Chart.FetchPointX();
            this.lastMousePoint.y = this.Chart.FetchPointY();
            this.SnapPoint(ref this.StartValue);
        }

        private void DrawArcs(unvell.D2DLib.D2DGraphics gf)
        {
            if (gf == null)
            {
                return;
            }
            float dx = this.EndPoint.x - this.StartPoint.x;
            float dy = this.EndPoint.y - this.StartPoint.y;
            if (ChartStateRecord.ComputeMagnitude(dy, 'Ħ', 'Ŭ') < float.Epsilon)
            {
                return;
            }
            unvell.D2DLib.D2DRect clip;
            float direction = 1f;
            // When the end anchor is below the start, the clip runs from the scale's top edge down
            // to the end row; otherwise it runs from the end row to the scale height, and
            // direction flips to -1 so labels go below.
            if (this.EndPoint.y > this.StartPoint.y)
            {
                float top = (float)(base.Scale.LowerBound + base.Scale.Offset);
                float height = this.EndPoint.y - top;
                clip = new unvell.D2DLib.D2DRect(0f, top, (float)(this.Chart.plotWidth - this.Chart.rightPadding), height);
            }
            else
            {
                float top = this.EndPoint.y;
                float height = (float)(base.Scale.Height - top);
                clip = new unvell.D2DLib.D2DRect(0f, top, (float)(this.Chart.plotWidth - this.Chart.rightPadding), height);
                direction = -1f;
            }
            float length = (float)StockChartDX.OnMouseMoveEventArgs.ComputeRoot(dx * dx + dy * dy, '£', 'ü');
            try
            {
                // PopClip in finally removes the clip even when drawing inside the loop throws.
                TradeRecord.ApplyClipRect(gf, clip, 554, 'ɡ');
                foreach (float num in FibonacciArcsTool.FibonacciRatios)
                {
                    float width = length * num;
                    // Ratios 0.5 and 1 use the object's own colour; every other ratio uses its
                    // inverse.
                    bool flag = ChartStateRecord.ComputeMagnitude(num - 0.5f, 'ϻ', 'α') < float.Epsilon
                        || ChartStateRecord.ComputeMagnitude(num - 1f, 'Ǽ', 'ƶ') < float.Epsilon;
                    unvell.D2DLib.D2DColor stroke_color;
                    if (flag)
                    {
                        stroke_color = base.Color;
                    }
                    else
                    {
                        stroke_color = RenderState.GetInverseColor(ref this.Color, 777, 848);
                    }

                    // Centred on EndPoint with both extents set to length times the ratio; the
                    // clip keeps only the half on the start side.
                    OrderLine.DrawDot(gf, this.EndPoint, width, width, stroke_color, base.LineWidth, DateTimeConversions.ToDashStyle(base.Stroke), unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null, 504, 'Ǹ');
                    // The caption is the ratio times 100, formatted with a looked-up format and
                    // culture, followed by a looked-up suffix.
                    string caption = (100f * num).ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(5, null, 371910489), DrawingTool.GetCulture(322, 313)) + AverageTrueRangeIndicator.DisplayItemState.LookupString(8, null, 371910478);
                    unvell.D2DLib.D2DSize size = this.Chart.MeasureText(gf, caption, AlertLine.GetControlFont(this.Chart, 564, 'Ⱥ'));
                    float leftx = this.EndPoint.x - size.width * 0.5f;
                    // The label sits at the arc's far edge. For example, with EndPoint.y 300,
                    // radius 100, direction 1 and text height 12, ty is 300 - 100 - 12 = 188, so
                    // the label ends at the arc top at 200. With direction -1 it starts at the arc
                    // bottom instead.
                    float ty = this.EndPoint.y - width * direction;
                    bool flag2 = direction > 0f;
                    if (flag2)
                    {
                        ty -= size.height * direction;
                    }
                    unvell.D2DLib.D2DRect rect = new unvell.D2DLib.D2DRect(leftx, ty, size.width, size.height);
                    unvell.D2DLib.WinForm.D2DWinFormExtensions.DrawText(gf, caption, stroke_color, AlertLine.GetControlFont(this.Chart, 56, '6'), rect, unvell.D2DLib.DWriteTextAlignment.Center, unvell.D2DLib.DWriteParagraphAlignment.Center, this.Chart.Font.Bold ? unvell.D2DLib.DWriteFontWeight.Bold : unvell.D2DLib.DWriteFontWeight.Normal, this.Chart.Font.Italic ? unvell.D2DLib.DWriteFontStyle.Italic : unvell.D2DLib.DWriteFontStyle.Normal, unvell.D2DLib.DWriteFontStretch.Normal, unvell.D2DLib.DWriteWordWrapping.WholeWord, unvell.D2DLib.DWriteTextOptions.Clip);
                }
            }
            finally
            {
                gf.PopClip();
            }
        }

        protected override void OnDraw(unvell.D2DLib.D2DGraphics gf)
        {
            bool flag = gf != null && base.Scale != null && this.Chart != null && !base.IsHidden;
            if (flag)
            {
                // Pixels are rebuilt from values on every draw, so the arcs follow the current
                // period/price mapping.
                this.ConvertValuesToPixels();
                this.DrawArcs(gf);
                bool flag2 = base.HasChanged;
                if (flag2)
                {
                    this.DrawSelection(gf);
                }
            }
        }

        private void DrawSelection(unvell.D2DLib.D2DGraphics gf)
        {
            bool flag = gf != null && this.Chart != null;
            if (flag)
            {
                // Draws the line between the two anchors with markers on both; OnDraw shows it
                // only while HasChanged is set.
                StockChartDX.EquiVolumeParameters.DrawStyledLine(gf, this.StartPoint, this.EndPoint, base.Color, base.LineWidth, DateTimeConversions.ToDashStyle(base.Stroke), unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null, 910, 973);
                unvell.D2DLib.D2DPoint[] points = new unvell.D2DLib.D2DPoint[] { this.StartPoint, this.EndPoint };
                this.Chart.DrawPointMarkers(gf, points, base.Color, base.LineWidth);
            }
        }

        [global::System.Security.SecuritySafeCritical]
        static FibonacciArcsTool()
        {
            LineOnCloseRenderer.RegisterResourceResolver();
            // Ratios are listed in ascending order; the same table drives both hit testing and
            // drawing, so a visible arc is also clickable.
            FibonacciArcsTool.FibonacciRatios = new float[] { 0.236f, 0.382f, 0.5f, 0.618f, 0.786f, 1f, 1.382f, 1.618f };
        }

        private static readonly float[] FibonacciRatios;

        /// <summary>
        /// The anchor being dragged; it is set by OnMouseMove and Refresh, read by OnMouseDown, and
        /// cleared by OnMouseUp.
        /// </summary>
        private ChartElement dragState;

        /// <summary>
        /// The reference point for movement deltas in OnMouseDown.
        /// </summary>
        private unvell.D2DLib.D2DPoint lastMousePoint;

        private OrderLine.StateHolder stateHolder;
    }
}
