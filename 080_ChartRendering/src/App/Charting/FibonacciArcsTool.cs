/*
 * Draws and edits a Fibonacci-arcs chart object: circles centred on the end point, with radii that
 * are fixed fractions of the distance from the start point to the end point. Mouse down picks an
 * anchor handle and captures the object. Mouse move converts the pointer to a bar index and value
 * and snaps that anchor. Mouse up commits the change and normalizes the points. HitTest serves
 * both mouse down and mouse up, and Draw rebuilds pixel points from the stored values before
 * painting clipped arcs, percent labels and, while selected, the anchor line.
 */
namespace App.Charting
{
    using System;
    using unvell.D2DLib;
    using unvell.D2DLib.WinForm;
    using StockChartDX;
    using StockChartDX.Resources;

    internal sealed class FibonacciArcsTool : ChartObjectBase
    {
        /// <summary>
        /// HitTest and RenderText both use these ratios, so the clickable bands match the drawn
        /// arcs; the 0.5 and 1 arcs are drawn in the highlight colour.
        /// </summary>
        static readonly float[] MCustomValues = new float[] { 0.236f, 0.382f, 0.5f, 0.618f, 0.786f, 1f, 1.382f, 1.618f };

        #region Fields

        /// <summary>
        /// Last pointer position applied during a drag; OnMouseMove skips events that match it and
        /// updates it after each applied move.
        /// </summary>
        private D2DPoint posStart;
        /// <summary>
        /// Handle records which anchor is being dragged, and Mode records whether the object is
        /// captured.
        /// </summary>
        private OnOrderPriceChangedEventArgs.DragState eMove;

        #endregion

        /// <summary>
        /// The chart is taken from the panel, or is null without one; objectInfo is handed back to
        /// the chart when editing or updating the object.
        /// </summary>
        public FibonacciArcsTool(D2DColor color, string objectInfo, ChartCache inSubpanel)
            : base(color, inSubpanel)
        {
            this.eMove.Mode = ChannelState.Released;
            this.InitializeObject();

            this.MObjectType = ObjectType.otFibonacciArcs;
            this.fInPanel = inSubpanel;
            this.fInChart = inSubpanel != null ? inSubpanel.Chart : null;
            this.MColor = color;
            this.IsHidden = false;
            this.eMove.Handle = ToolState.None;
            this.eMove.Mode = ChannelState.Released;
            this.MObjectInfo = objectInfo;
        }

        protected override void OnSelectedChanged(bool value)
        {
            base.OnSelectedChanged(value);
        }

        public override void ResetState()
        {
            // Clears the drag origin, releases the chart's capture flag and restores the
            // last-value display.
            this.posStart = new D2DPoint(0.0f, 0.0f);

            if (this.fInChart != null)
            {
                this.fInChart.IsObjectCaptured = false;
                this.fInChart.ResetCursor();
                this.fInChart.MShowLastValue = true;
            }

            this.IsSelected = false;
            this.EndEdit();
            this.IsHidden = false;
        }

        public override void OnMouseClick(D2DPoint e)
        {
            // A click only opens the chart's editor for an object that is already selected.
            if (!this.IsSelected)
                return;

            var cc = this.fInChart;

            if (cc == null)
                return;

            cc.EditDrawingObject(this.MObjectType, this.MObjectInfo);
        }

        public override void OnMouseDown(D2DPoint e)
        {
            var cc = this.fInChart;

            if (cc == null)
                return;

            if (this.IsHidden || !this.IsEditable)
                return;

            var handle = ToolState.None;

            // The handle is chosen before HitTest because anchors within 8 px also count as hits;
            // if both anchors are that close, the start point wins.
            if (this.MStartPoint.IsNear(e, 8))
                handle = ToolState.StartPoint;
            else if (this.MEndPoint.IsNear(e, 8))
                handle = ToolState.EndPoint;

            if (!this.HitTest(e))
                return;

            this.eMove.Handle = handle;
            cc.DrawAddedObjects();

            // The object is captured when nothing else is selected or this object already is;
            // posStart resets only when not yet captured, so a drag in progress keeps its origin.
            if (cc.GetSelectedObjectsCount() == 0 || this.IsSelected)
            {
                cc.IsObjectCaptured = true;

                if (this.eMove.Mode != ChannelState.Captured)
                    this.posStart = e;

                cc.DrawAddedObjects();
                this.IsSelected = true;
                this.eMove.Mode = ChannelState.Captured;
                cc.SetInteraction(ChartEvent.ObjectEditing, true);

                return;
            }

            // Reached when another object is selected: this one is deselected and re-rendered, and
            // OnMouseMove then ignores it because IsSelected is false.
            var wasSelected = this.IsSelected;
            this.IsSelected = false;
            this.fInPanel.InvalidateRender();

            if (wasSelected)
                cc.ResetCursor();

            this.eMove.Mode = ChannelState.Captured;
            cc.SetInteraction(ChartEvent.ObjectEditing, true);
        }

        public override void OnMouseMove(D2DPoint e)
        {
            var cc = this.fInChart;

            if (cc == null || this.fInPanel == null)
                return;

            if (!this.IsSelected || this.eMove.Mode != ChannelState.Captured)
                return;

            var dx = e.x - this.posStart.x;
            var dy = e.y - this.posStart.y;

            // No pointer movement since the last applied position means nothing to update.
            if (Math.Abs(dx) <= float.Epsilon && Math.Abs(dy) <= float.Epsilon)
                return;

            var moved = false;
            var handle = this.eMove.Handle;

            // Only anchor drags change the object; a press on an arc body leaves its position as
            // it is.
            if (handle == ToolState.StartPoint)
            {
                this.MStartPoint = e;
                // The raw pixel is stored, but the value pair is snapped, and Draw later rebuilds
                // the pixel point from the snapped value through UpdatePixelPoints.
                this.MStartValue.X = cc.PixelToIndex(this.MStartPoint.x);
                this.MStartValue.Y = this.fInPanel.PixelToValue(this.MStartPoint.y);
                this.SnapToBar(ref this.MStartValue);
                moved = true;
            }
            else if (handle == ToolState.EndPoint)
            {
                this.MEndPoint = e;
                this.MEndValue.X = cc.PixelToIndex(this.MEndPoint.x);
                this.MEndValue.Y = this.fInPanel.PixelToValue(this.MEndPoint.y);
                this.SnapToBar(ref this.MEndValue);
                moved = true;
            }

            if (moved)
            {
                this.posStart = e;
                cc.Update();
            }
        }

        public override void OnMouseUp(D2DPoint e)
        {
            var cc = this.fInChart;

            if (cc == null)
                return;

            if (this.IsHidden)
                return;

            var handle = this.eMove.Handle;
            this.eMove.Handle = ToolState.None;

            // Computed before capture is released: true if the pointer is still over the object or
            // the chart still reports a captured object.
            var selected = this.HitTest(e) || cc.IsObjectCaptured;

            if (this.IsSelected)
            {
                // The change is reported to the chart only when an anchor was actually dragged.
                if (handle != ToolState.None)
                    cc.UpdateDrawingObject(this.MObjectInfo, this.MObjectType);

                cc.IsObjectCaptured = false;
                this.eMove.Handle = ToolState.None;
                this.EndEdit();

                // When NormalizePoints returns true, the pixel points are recomputed from the
                // adjusted values.
                if (this.NormalizePoints(ref this.MStartValue, ref this.MEndValue))
                    this.UpdatePixelPoints();

                this.IsSelected = selected;
                cc.DrawAddedObjects();
                this.IsSelected = selected;
                cc.MShowLastValue = true;
                cc.ResetCursor();
            }

            // Capture and the editing interaction are released on every mouse up that reaches
            // here, selected or not.
            this.eMove.Mode = ChannelState.Released;
            cc.SetInteraction(ChartEvent.ObjectEditing, false);
        }

        public override bool HitTest(D2DPoint e)
        {
            if (!this.IsVisible)
                return false;

            if (this.MStartPoint.IsNear(e, 8))
                return true;

            if (this.MEndPoint.IsNear(e, 8))
                return true;

            // These are the x and y offsets from start to end, and their length is the full
            // radius; with no vertical extent no arcs are drawn or hit. Example: start (100,200)
            // and end (130,240) give offsets of 30 and 40 and a radius of 50, so the arcs fall at
            // about 11.8, 19.1, 25, 30.9, 39.3, 50, 69.1 and 80.9 px. A point 26 px from the end
            // hits the 25 arc, since the gap of 1 is below 8.
            var MaxValue = this.MEndPoint.x - this.MStartPoint.x;
            var num = this.MEndPoint.y - this.MStartPoint.y;

            if (Math.Abs(num) < float.Epsilon)
                return false;

            // Only the half facing the start point is drawn (see the clip in RenderText), so
            // points past the end point on the far side are rejected to match.
            if (this.MEndPoint.y > this.MStartPoint.y && e.y > this.MEndPoint.y)
                return false;

            if (this.MEndPoint.y < this.MStartPoint.y && e.y < this.MEndPoint.y)
                return false;

            var radius = (float)Math.Sqrt((MaxValue * MaxValue) + (num * num));

            var distX = this.MEndPoint.x - e.x;
            var distY = this.MEndPoint.y - e.y;
            var distance = (float)Math.Sqrt((distX * distX) + (distY * distY));

            foreach (var customValue in MCustomValues)
            {
                if (Math.Abs((radius * customValue) - distance) < 8f)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Puts the object into a captured end-point drag that starts at the current mouse
        /// position, selected only if it is editable.
        /// </summary>
        public override void RefreshPosition()
        {
            this.IsSelected = this.IsEditable;
            this.eMove.Handle = ToolState.EndPoint;
            this.eMove.Mode = ChannelState.Captured;
            this.posStart.x = this.fInChart.GetMouseX();
            this.posStart.y = this.fInChart.GetMouseY();
            this.SnapToBar(ref this.MStartValue);
        }

        #region Drawing

        private void RenderText(D2DGraphics g)
        {
            if (g == null)
                return;

            var MaxValue = this.MEndPoint.x - this.MStartPoint.x;
            var num = this.MEndPoint.y - this.MStartPoint.y;

            if (Math.Abs(num) < float.Epsilon)
                return;

            // When the end point is below the start on screen, the clip runs from the panel top
            // plus its margin down to the end point, showing the upper half-arcs. Otherwise it
            // runs from the end point to the panel bottom, and num1 = -1 flips the label
            // placement.
            var destRect = D2DRect.NaN;
            var num1 = 1f;

            if (this.MEndPoint.y > this.MStartPoint.y)
            {
                float top = (float)(this.fInPanel.ChartTop + this.fInPanel.Margin);

                destRect = new D2DRect(
                    0f,
                    top,
                    (float)(this.fInChart.MSeriesPaintWidth - this.fInChart.MSeriesTop),
                    this.MEndPoint.y - top
                );
            }
            else
            {
                destRect = new D2DRect(
                    0f,
                    this.MEndPoint.y,
                    (float)(this.fInChart.MSeriesPaintWidth - this.fInChart.MSeriesTop),
                    (float)(this.fInPanel.Bottom - this.MEndPoint.y)
                );

                num1 = -1f;
            }

            var num2 = (float)Math.Sqrt((MaxValue * MaxValue) + (num * num));

            try
            {
                g.PushClip(destRect);

                foreach (var customValue in MCustomValues)
                {
                    var radius = num2 * customValue;

                    D2DColor d2DColor;

                    // Ratios are compared within float.Epsilon rather than by exact equality.
                    if (Math.Abs(customValue - 0.5f) < float.Epsilon ||
                        Math.Abs(customValue - 1f) < float.Epsilon)
                    {
                        d2DColor = this.MColor.GetHighlightColor();
                    }
                    else
                    {
                        d2DColor = this.MColor;
                    }

                    StringDecoder.DrawEllipseShape(
                        g,
                        this.MEndPoint,
                        radius,
                        radius,
                        d2DColor,
                        this.MLineWidth,
                        NumberChecks.ToDashStyle(this.MLineStyle),
                        D2DCapStyle.Flat,
                        D2DCapStyle.Flat,
                        D2DCapStyle.Round,
                        D2DLineJoinStyle.Miter,
                        null,
                        216, 216
                    );

                    // The label is the ratio times 100 (61.8 for 0.618), formatted and given a
                    // suffix from Images.DecodeText.
                    var percent = 100f * customValue;

                    var text = string.Concat(
                        percent.ToString(
                            Images.DecodeText(typeof(AreaOpacityEnumExtensions), 7, 1336555964, 'æ'),
                            PanelHost.GetCulture((char)801, 783)
                        ),
                        Images.DecodeText(typeof(StockChartControl.ResourceAnchor), 6, 1336555911, 'J')
                    );

                    var size = this.fInChart.MeasureText(g, text, this.fInChart.Font);

                    // The label is centred on the end point horizontally and placed at the arc's
                    // far edge: y = end.y - radius, raised by the text height when num1 is 1, or
                    // end.y + radius when num1 is -1. Example: end.y 240, radius 50 and a text
                    // height of 12 give a top of 178.
                    var x = this.MEndPoint.x - (size.width * 0.5f);
                    var num5 = this.MEndPoint.y - (radius * num1);

                    if (num1 > 0f)
                        num5 -= (size.height * num1);

                    var rect = new D2DRect(x, num5, size.width, size.height);

                    g.DrawText(
                        text,
                        d2DColor,
                        this.fInChart.Font,
                        rect,
                        DWriteTextAlignment.Center,
                        DWriteParagraphAlignment.Center,
                        this.fInChart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                        this.fInChart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                        DWriteFontStretch.Normal,
                        DWriteWordWrapping.WholeWord,
                        DWriteTextOptions.Clip
                    );
                }
            }
            finally
            {
                // Popping in finally keeps the clip stack balanced even if drawing throws.
                g.PopClip();
            }
        }

        protected override void Draw(D2DGraphics g)
        {
            if (g == null)
                return;

            if (this.fInPanel == null || this.fInChart == null)
                return;

            if (this.IsHidden)
                return;

            // Pixel points are rebuilt from the stored index and value pairs on each draw, so the
            // arcs reflect the panel's current mapping.
            this.UpdatePixelPoints();
            this.RenderText(g);

            if (this.IsSelected)
                this.PaintDottedLines(g);
        }

        private void PaintDottedLines(D2DGraphics g)
        {
            if (g == null || this.fInChart == null)
                return;

            // The line between the anchors and the selection markers appear only while the object
            // is selected.
            TPOOptionsReferenceLine.DrawLineShape(
                g,
                this.MStartPoint,
                this.MEndPoint,
                this.MColor,
                this.MLineWidth,
                NumberChecks.ToDashStyle(this.MLineStyle),
                D2DCapStyle.Flat,
                D2DCapStyle.Flat,
                D2DCapStyle.Round,
                D2DLineJoinStyle.Miter,
                null,
                874, 850
            );

            var points = new D2DPoint[] { this.MStartPoint, this.MEndPoint };

            this.fInChart.DrawSelectionMarkers(g, points, this.MColor, this.MLineWidth);
        }

        #endregion
    }
}
