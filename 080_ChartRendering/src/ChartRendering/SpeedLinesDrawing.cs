/*
 * Draws speed lines: three straight lines from the point ay out to the column bj.ႣႰႷ minus bj.ႣႥႠ,
 * their slopes being the full, two-thirds and one-third slope of a rectangle anchored at ay. The
 * rectangle's width comes from ႣႰ() and its height from ႣႤ(). OnMouseMove hit-tests the shape and
 * picks a drag stage from the handle under the cursor. OnMouseDown then moves ay, Ⴀ and their
 * chart coordinates bk and bl by that stage, and OnMouseUp ends the drag. The stage field,
 * dragStartX and dragOrigin (Anchor as a flag, Offset as the last y) carry the drag between these
 * calls.
 */
namespace ChartRendering
{
    internal sealed class SpeedLinesDrawing : DrawingObject3
    {
        /// <summary>
        /// Stage 0 means idle; 1 moves the whole shape, 2 moves ay alone, and 3 or 5 move Ⴀ alone.
        /// </summary>
        private DrawingStage stage;
        private float dragStartX;
        /// <summary>
        /// Anchor is -1 while a drag is in progress and 1 otherwise; Offset holds the y that pairs
        /// with dragStartX.
        /// </summary>
        private PlotSeries.ScaledValue dragOrigin;

        public SpeedLinesDrawing(unvell.D2DLib.D2DColor color, string name, ChartBackgroundRenderer renderer)
            : base(color, renderer)
        {
            dragOrigin.Anchor = (DragTarget)1;

            ႣႥ();

            bh = StockChartDX.ObjectType.otSpeedLines;
            bi = renderer;
            // bj stays null when no renderer is given, and the mouse and draw methods then return
            // at once.
            bj = renderer != null ? renderer.Chart : null;

            bc = color;

            az = false;

            stage = (DrawingStage)0;
            dragOrigin.Anchor = (DragTarget)1;

            dragStartX = 0f;
            dragOrigin.Offset = 0f;

            bb = name;
        }

        protected override void OnSelectionChanged(bool selected)
        {
            base.OnSelectionChanged(selected);
        }

        public override void ResetDrawing()
        {
            dragStartX = 0f;
            dragOrigin.Offset = 0f;

            // The chart-side flags are cleared before bn so the chart stops treating this drawing
            // as the active one.
            if (bj != null)
            {
                bj.ႣႰႠ = false;
                bj.ႷႷႠ();
                bj.ႣႣႤ = true;
            }

            bn = false;

            ႭႷ();
            az = false;
        }

        public override void ApplyChanges(unvell.D2DLib.D2DPoint point)
        {
            // Nothing is reported unless bn is set, so an idle drawing pushes no change to the
            // chart.
            if (!bn)
                return;

            if (bj == null)
                return;

            bj.ႭႰႥ(bh, bb);
        }

        public override void OnMouseMove(unvell.D2DLib.D2DPoint point)
        {
            if (bj == null || bi == null)
                return;

            if (az)
                return;

            // A drag can start only when the shape is under the cursor, bm is set, and either
            // bj.ႷႷႷ() is zero or this drawing already has bn set.
            if (HitTest(point) && bm)
            {
                bj.ႷႷႭ();

                if (bj.ႷႷႷ() == 0 || bn)
                {
                    bj.ႣႰႠ = true;
                    bj.ႷႷႠ();

                    // The start is recorded only on the first move of a gesture; once Anchor is -1
                    // the stored position is kept.
                    if (dragOrigin.Anchor != (DragTarget)(-1))
                    {
                        dragStartX = point.x;
                        dragOrigin.Offset = point.y;
                    }

                    // The ay handle is tested first, so when both handles overlap the whole-shape
                    // stage 1 wins over stage 5.
                    if (StockChartDX.CandlesParameters.Ⴜ(ref ay, point, 8, 195, 167))
                        stage = (DrawingStage)1;
                    else if (StockChartDX.CandlesParameters.Ⴜ(ref Ⴀ, point, 8, 390, 482))
                        stage = (DrawingStage)5;

                    bj.ႷႷႭ();
                    bn = true;
                    dragOrigin.Anchor = (DragTarget)(-1);

                    bj.ႷႭႼ((RedrawMode)2, true);
                    return;
                }
            }

            // Missing the shape clears bn and, if it had been set, tells the chart through ႷႷႠ.
            bool wasSelected = bn;
            bn = false;
            bi.MarkDirty();

            if (wasSelected)
                bj.ႷႷႠ();

            dragOrigin.Anchor = (DragTarget)(-1);
            bj.ႷႭႼ((RedrawMode)2, true);
        }

        public override void OnMouseDown(unvell.D2DLib.D2DPoint point)
        {
            if (bj == null || bi == null)
                return;

            if (!bn)
                return;

            float dx = 0f;
            float dy = 0f;

            // Within a drag, the offsets are taken from the last stored position, and tiny moves
            // are dropped. If neither Ⴍ(dx) nor Ⴍ(dy) exceeds float.Epsilon, nothing changes.
            // Outside a drag, dx and dy stay 0.
            if (dragOrigin.Anchor == (DragTarget)(-1))
            {
                dx = point.x - dragStartX;
                dy = point.y - dragOrigin.Offset;

                if (!(StockChartDX.TradesAndVolumesDisplayItemExtensions.Ⴍ(dx, 475, 471) > float.Epsilon)
                    && !(StockChartDX.TradesAndVolumesDisplayItemExtensions.Ⴍ(dy, 423, 427) > float.Epsilon))
                    return;
            }

            switch (stage)
            {
                case (DrawingStage)1:
                    ay = point;
                    // Ⴀ is passed by ref with the same dx and dy, so the second point follows ay.
                    VerticalLineDrawing.Ⴓ(ref Ⴀ, dx, dy, 289, '\u0163');

                    bk.X = bj.ႷႨႷ(ay.x);
                    bl.X = bj.ႷႨႷ(Ⴀ.x);

                    if (DoubleUtil.ႳႠ(bk.Y))
                    {
                        bk.Y = bi.PixelToPrice(ay.y);
                        bl.Y = bi.PixelToPrice(Ⴀ.y);
                        ႳႠ(ref bk);
                    }
                    else
                    {
                        // The second Y is shifted by however much bk.Y changed after ႳႠ adjusted
                        // it, which keeps the price gap. For example, bk.Y going from 100 to 105
                        // raises bl.Y by 5.
                        double previousY = bk.Y;
                        bk.Y = bi.PixelToPrice(ay.y);
                        ႳႠ(ref bk);
                        bl.Y = bl.Y + (bk.Y - previousY);
                        ႳႠ(ref bl);
                        bj.Update();
                    }
                    break;

                case (DrawingStage)2:
                    if (PlotSeries.ArePointsEqual(ay, point, '\u02D2', 742))
                    {
                        ay = point;
                        bk.X = bj.ႷႨႷ(ay.x);
                        bk.Y = bi.PixelToPrice(ay.y);
                        ႳႠ(ref bk);
                        bj.Update();
                    }
                    break;

                case (DrawingStage)3:
                case (DrawingStage)5:
                    if (stage == (DrawingStage)5)
                    {
                        StockChartDX.OnPaintEventArgs.Ⴐ(point.x, 484, 461);
                        StockChartDX.OnPaintEventArgs.Ⴐ(point.y, 393, 416);
                    }

                    if (PlotSeries.ArePointsEqual(Ⴀ, point, '\u0207', 563))
                    {
                        Ⴀ = point;
                        bl.X = bj.ႷႨႷ(Ⴀ.x);
                        bl.Y = bi.PixelToPrice(Ⴀ.y);
                        ႳႠ(ref bl);
                        bj.Update();
                    }
                    break;
            }

            // Storing the current point makes the next dx and dy the step since this event rather
            // than since the drag began.
            dragStartX = point.x;
            dragOrigin.Offset = point.y;

            bj.Update();
        }

        public override void OnMouseUp(unvell.D2DLib.D2DPoint point)
        {
            if (bj == null || bi == null)
                return;

            if (az)
                return;

            // A finished drag is reported to the chart by bj.ႭႤႥ before the stage goes back to
            // idle.
            if ((int)stage != 0)
            {
                bj.ႭႤႥ(bb, bh);
                stage = (DrawingStage)0;
            }

            // A release away from the shape keeps the drawing selected only if bj.ႣႰႠ is still
            // set.
            bool keepSelected = HitTest(point) ? true : bj.ႣႰႠ;

            if (bn)
            {
                bj.ႣႰႠ = false;
                stage = (DrawingStage)0;
                ႭႷ();

                // ႭႭ() runs again only when this.Ⴅ accepts bk and bl.
                if (this.Ⴅ(ref bk, ref bl))
                    ႭႭ();

                bj.ႷႷႭ();
                bn = keepSelected;
                bj.ႣႣႤ = true;
                bj.ႷႷႠ();
            }

            // Resetting Anchor to 1 lets the next OnMouseMove record a fresh drag start.
            dragOrigin.Anchor = (DragTarget)1;
            bj.ႷႭႼ((RedrawMode)2, false);
        }

        public override void BeginPlacement()
        {
            bn = bm;
            // Placement starts in stage 5, so the following mouse-downs move Ⴀ while ay stays put.
            // The drag start is taken from bj.ႷႣႭ() and bj.ႷႣႷ(), truncated to whole pixels.
            stage = (DrawingStage)5;

            dragOrigin.Anchor = (DragTarget)(-1);

            dragStartX = (int)StockChartDX.OnPaintEventArgs.Ⴐ(bj.ႷႣႭ(), 343, 382);
            dragOrigin.Offset = (int)StockChartDX.OnPaintEventArgs.Ⴐ(bj.ႷႣႷ(), 415, 438);
        }

        protected override void Draw(unvell.D2DLib.D2DGraphics gr)
        {
            if (gr == null || bj == null || bi == null)
                return;

            // DrawingObject3.Ⴐ is applied to the two points only when az is false.
            if (!az)
                DrawingObject3.Ⴐ(ref ay, ref Ⴀ);

            ႭႭ();

            float width = ႣႰ();
            float height = this.ႣႤ();

            bf = new unvell.D2DLib.D2DRect(ay.x, ay.y, width, height);
            // bg is bf shrunk by 5 pixels on every side, hence the 10 taken from the width and
            // from the height.
            bg = new unvell.D2DLib.D2DRect(ay.x + 5f, ay.y + 5f, width - 10f, height - 10f);

            DrawSpeedLines(gr, bf);

            if (bn)
            {
                // Handles are drawn at both points only while bn is set.
                unvell.D2DLib.D2DPoint[] handles = new unvell.D2DLib.D2DPoint[] { ay, Ⴀ };

                bj.ႷႤႣ(gr, handles, bc, be);
            }
        }

        public override bool HitTest(unvell.D2DLib.D2DPoint cPoint)
        {
            DrawingObject3.Ⴐ(ref ay, ref Ⴀ);

            float w = ႣႰ();
            float h = this.ႣႤ();

            unvell.D2DLib.D2DRect rect = new unvell.D2DLib.D2DRect(ay.x, ay.y, w, h);

            // Points more than 8 pixels left of ay are rejected before any slope is computed.
            if (cPoint.x < ay.x - 8f)
                return false;

            int span = bj.ႣႰႷ - bj.ႣႥႠ;

            // The three end points match DrawSpeedLines. For ay=(100,50), w=200, h=60 and
            // span=400, n is 0.3 and the ends sit at y 140, 110 and 80.
            double n = (double)(rect.bottom - rect.top) / (double)(rect.right - rect.left);
            float d = (float)(n * (span - rect.left) + rect.top);
            float d1 = (float)(n * 2d / 3d * (span - rect.left) + rect.top);
            float d2 = (float)(n / 3d * (span - rect.left) + rect.top);

            unvell.D2DLib.D2DPoint[] ends = new unvell.D2DLib.D2DPoint[] { new unvell.D2DLib.D2DPoint(span, d), new unvell.D2DLib.D2DPoint(span, d1), new unvell.D2DLib.D2DPoint(span, d2) };

            for (int i = 0; i < ends.Length; i++)
            {
                unvell.D2DLib.D2DPoint cp = ends[i];
                // Each line runs from ay to one end, and the first one that DrawingObject3.Ⴍ
                // accepts counts as a hit.
                if (DrawingObject3.Ⴍ(ref ay, ref cp, cPoint))
                    return true;
            }

            return false;
        }

        private void DrawSpeedLines(unvell.D2DLib.D2DGraphics gr, unvell.D2DLib.D2DRect sR)
        {
            if (gr == null || bi == null || bj == null)
                return;

            if (StockChartDX.OnEndPanelResizeEventArgs.Ⴃ(ref sR, 144, '\u0096'))
                return;

            // A zero-width rectangle would make the slope divide by zero, so nothing is drawn.
            if (sR.right == sR.left)
                return;

            int c = bj.ႣႰႷ - bj.ႣႥႠ;
            double d = (double)(sR.bottom - sR.top) / (double)(sR.right - sR.left);

            // Each y is the rectangle's top plus a slope times the horizontal distance to column
            // c. The slopes are d, two-thirds of d and one-third of d.
            float x1 = (float)(d * (c - sR.left) + sR.top);
            float x2 = (float)(d * 2d / 3d * (c - sR.left) + sR.top);
            float x3 = (float)(d / 3d * (c - sR.left) + sR.top);

            // All three lines start at the rectangle's top-left corner and share colour bc, stroke
            // weight be and the dash style from DoubleUtil.ႳႭ(bd).
            LineDrawer.Ⴈ<unvell.D2DLib.D2DGraphics>(gr, sR.left, sR.top, c, x1, bc, be, DoubleUtil.ႳႭ(bd), unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null, 711, 759);
            LineDrawer.Ⴈ<unvell.D2DLib.D2DGraphics>(gr, sR.left, sR.top, c, x2, bc, be, DoubleUtil.ႳႭ(bd), unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null, 53, 5);

            gr.DrawLine(sR.left, sR.top, c, x3, bc, (float)be, DoubleUtil.ႳႭ(bd), unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null);
        }
    }
}
