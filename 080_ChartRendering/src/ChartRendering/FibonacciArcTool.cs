/*
 * Draws and edits a Fibonacci arc study on a chart pane: eight circles centered on the second
 * control point, each with a radius equal to a fixed ratio of the distance between the two control
 * points, clipped to one side of that center and labelled with the ratio as a percentage. Editing
 * runs through HandleMouseDown, which picks a handle and captures the pointer, then HandleDrag,
 * which moves that handle and turns its pixels into an index and price anchor, then HandleMouseUp,
 * which reports a handle change and releases capture when the tool is active. m_parameters.Target
 * gates dragging: HandleDrag acts only after a press has set it to DrawingObject, and mouse up
 * sets it back to Chart.
 */
namespace ChartRendering
{
    using System;
    using System.Globalization;
    using StockChartDX;
    using unvell.D2DLib;
    using unvell.D2DLib.WinForm;

    internal sealed class FibonacciArcTool : DrawingObject3
    {
        /// <summary>
        /// Radius multipliers, each applied to the distance between the control points, used
        /// identically by HitTest and DrawObject so the clickable rings match the drawn ones; the
        /// 0.5 and 1.0 entries are drawn in the emphasized color.
        /// </summary>
        private static readonly float[] s_Ratios = new float[] { 0.236F, 0.382F, 0.5F, 0.618F, 0.786F, 1.0F, 1.382F, 1.618F };
        /// <summary>
        /// Which control point the current drag moves; None means a press landed on the arcs but
        /// not near either point, so dragging changes nothing.
        /// </summary>
        private DrawingStage m_editHandleType;
        /// <summary>
        /// Last pointer position that moved a handle, compared in HandleDrag to skip events with no
        /// movement.
        /// </summary>
        private D2DPoint m_currentPos;
        private StockChartDX.KagiParameters.FibonacciParameters m_parameters = new StockChartDX.KagiParameters.FibonacciParameters();

        /// <summary>
        /// The drawingObject string is kept in BezierObject and passed along with every moving and
        /// modified notification sent to the chart control.
        /// </summary>
        public FibonacciArcTool(D2DColor color, string drawingObject, ChartBackgroundRenderer pane) : base(color, pane)
        {
            m_parameters.Target = DragTarget.Chart;
            InitializeDefaults();
            m_Type = ObjectType.otFibonacciArcs;
            m_Pane = pane;
            m_control = (pane != null ? pane.Chart : null);
            m_Brush = color;
            m_bControlPoint2Locked = false;
            m_editHandleType = DrawingStage.None;
            m_parameters.Target = DragTarget.Chart;
            BezierObject = drawingObject;
        }

        protected override void OnActivated(bool attached)
        {
            base.OnActivated(attached);
        }

        /// <summary>
        /// Returns the tool to an idle state: releases the chart's pointer capture, ends any
        /// editing session, requests a repaint and re-attaches the object.
        /// </summary>
        public override void ResetDrawing()
        {
            m_currentPos = new D2DPoint(0f, 0f);
            if (m_control != null)
            {
                m_control.DrawingObjectCaptured = false;
                m_control.EndObjectEditing();
                m_control.NeedsRepaint = true;
            }
            bActive = false;
            Attach();
            m_bControlPoint2Locked = false;
        }

        /// <summary>
        /// Only tells the control that the object is moving; the control points themselves are
        /// changed in HandleDrag.
        /// </summary>
        public override void UpdateDrag(D2DPoint m)
        {
            if (!bActive)
                return;

            StockChartControl control = m_control;
            if (control == null) return;

            control.NotifyDrawingObjectMoving(m_Type, BezierObject);
        }

        public override void HandleMouseDown(D2DPoint m)
        {
            if (m_control == null)
            {
                return;
            }
            if (m_bControlPoint2Locked)
                return;
            if (!m_bSelected)
                return;

            DrawingStage editHandleType = DrawingStage.None;
            // A press near the first point takes priority, so when both points overlap the first
            // one is the handle dragged.
            if (CandlesParameters.IsNear(ref m_FirstControlPoint, m, 8, 720, 692))
            {
                editHandleType = DrawingStage.FirstPoint;
            }
            else if (CandlesParameters.IsNear(ref m_SecondControlPoint, m, 8, 712, 684))
            {
                editHandleType = DrawingStage.SecondPoint;
            }

            if (HitTest(m))
            {
                m_editHandleType = editHandleType;
                m_control.ClearObjectSelection();
                // Capture is taken only when no other object is being edited, unless this tool is
                // already active, so two objects never drag at once.
                if (m_control.GetEditingObjectCount() == 0 || bActive)
                {
                    m_control.DrawingObjectCaptured = true;
                    // The start position is recorded only on a fresh press; when the target is
                    // already DrawingObject the last drag position is kept.
                    if (m_parameters.Target != DragTarget.DrawingObject)
                        m_currentPos = m;
                    m_control.ClearObjectSelection();
                    bActive = true;
                    m_parameters.Target = DragTarget.DrawingObject;
                    m_control.Redraw(RedrawMode.DrawingObjects, true);
                    return;
                }
            }

            // A click away from the tool deactivates it; EndObjectEditing runs only when it was
            // active.
            bool wasActive = bActive;
            bActive = false;
            m_Pane.MarkDirty();
            if (wasActive)
                m_control.EndObjectEditing();
            m_parameters.Target = DragTarget.DrawingObject;
            m_control.Redraw(RedrawMode.DrawingObjects, true);
        }

        /// <summary>
        /// Moves only the handle chosen at mouse down, then converts the new pixel position to a
        /// bar index and price so the anchor follows the data rather than the screen.
        /// </summary>
        public override void HandleDrag(D2DPoint m)
        {
            if (m_control == null)
                return;
            if (m_Pane == null)
                return;
            if (!bActive)
                return;
            if (m_parameters.Target != DragTarget.DrawingObject)
                return;

            float dx = m.x - m_currentPos.x;
            float dy = m.y - m_currentPos.y;
            // Both offsets at or below float.Epsilon mean the pointer has not moved, so no anchor
            // is recomputed and no update is forced.
            if (!(Math.Abs(dx) > float.Epsilon) && !(Math.Abs(dy) > float.Epsilon))
                return;

            bool moved = false;
            DrawingStage editHandleType = m_editHandleType;
            if (editHandleType == DrawingStage.FirstPoint)
            {
                m_FirstControlPoint = m;
                m_FirstAnchor.X = m_control.PixelToIndex(m_FirstControlPoint.x);
                m_FirstAnchor.Y = m_Pane.PixelToPrice(m_FirstControlPoint.y);
                UpdateAnchor(ref m_FirstAnchor);
                moved = true;
            }
            else if (editHandleType == DrawingStage.SecondPoint)
            {
                m_SecondControlPoint = m;
                m_SecondAnchor.X = m_control.PixelToIndex(m_SecondControlPoint.x);
                m_SecondAnchor.Y = m_Pane.PixelToPrice(m_SecondControlPoint.y);
                UpdateAnchor(ref m_SecondAnchor);
                moved = true;
            }

            if (moved)
            {
                m_currentPos = m;
                m_control.Update();
            }
        }

        public override void HandleMouseUp(D2DPoint m)
        {
            if (m_control == null)
                return;
            if (m_bControlPoint2Locked)
                return;

            DrawingStage editHandleType = m_editHandleType;
            m_editHandleType = DrawingStage.None;
            // The tool stays active after release if the pointer is still over it or the control
            // still reports capture at this moment.
            bool active = HitTest(m) ? true : m_control.DrawingObjectCaptured;
            if (bActive)
            {
                // A modification is reported only when a control point was being dragged, not for
                // a press on the arcs alone.
                if (editHandleType != DrawingStage.None)
                    m_control.NotifyDrawingObjectModified(BezierObject, m_Type);
                m_control.DrawingObjectCaptured = false;
                m_editHandleType = DrawingStage.None;
                Attach();
                // Refresh runs only when the anchors differ, avoiding a recompute after a click
                // that moved nothing.
                if (AnchorsChanged(ref m_FirstAnchor, ref m_SecondAnchor))
                    Refresh();
                bActive = active;
                m_control.ClearObjectSelection();
                bActive = active;
                m_control.NeedsRepaint = true;
                m_control.EndObjectEditing();
            }
            m_parameters.Target = DragTarget.Chart;
            m_control.Redraw(RedrawMode.DrawingObjects, false);
        }

        /// <summary>
        /// A click hits when it is near either control point, or within 8 pixels of any ring on the
        /// drawn half; for example, points (100,100) and (130,140) give a radius of 50, so a click
        /// 48 pixels from the center matches the 1.0 ring because |50 − 48| = 2 is under 8.
        /// </summary>
        public override bool HitTest(D2DPoint m)
        {
            if (!m_bVisible)
                return false;
            if (CandlesParameters.IsNear(ref m_FirstControlPoint, m, 8, 744, 652))
                return true;
            if (CandlesParameters.IsNear(ref m_SecondControlPoint, m, 8, 875, 783))
                return true;

            float width = m_SecondControlPoint.x - m_FirstControlPoint.x;
            float height = m_SecondControlPoint.y - m_FirstControlPoint.y;
            // With zero height the arcs are not drawn, so only the control points stay clickable.
            if (Math.Abs(height) < float.Epsilon)
                return false;
            // These two checks reject clicks on the far side of the center from the first point,
            // the half that DrawObject clips away.
            if (m_SecondControlPoint.y > m_FirstControlPoint.y && m.y > m_SecondControlPoint.y)
                return false;
            if (m_SecondControlPoint.y < m_FirstControlPoint.y && m.y < m_SecondControlPoint.y)
                return false;

            float radius = (float)Math.Sqrt(width * width + height * height);
            float distanceX = m_SecondControlPoint.x - m.x;
            float distanceY = m_SecondControlPoint.y - m.y;
            float distance = (float)Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
            foreach (float ratio in s_Ratios)
            {
                if (Math.Abs(radius * ratio - distance) < 8f)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Resumes editing with the second point as the dragged handle, starting from the current
        /// mouse position, so the next drag moves that point.
        /// </summary>
        public override void RestoreState()
        {
            bActive = m_bSelected;
            m_editHandleType = DrawingStage.SecondPoint;
            m_parameters.Target = DragTarget.DrawingObject;
            m_currentPos.x = m_control.GetMouseX();
            m_currentPos.y = m_control.GetMouseY();
            UpdateAnchor(ref m_FirstAnchor);
        }

        private void DrawObject(D2DGraphics g)
        {
            if (g == null)
                return;

            float width = m_SecondControlPoint.x - m_FirstControlPoint.x;
            float height = m_SecondControlPoint.y - m_FirstControlPoint.y;
            if (Math.Abs(height) < float.Epsilon)
                return;

            D2DRect clipRect = D2DRect.NaN;
            float direction = 1f;
            // When the second point lies below the first on screen, the clip runs from a top
            // derived from the pane's MinValue plus PriceStep down to the center; otherwise it
            // runs from the center down to the pane's BaseLine and labels flip to the lower side.
            if (m_SecondControlPoint.y > m_FirstControlPoint.y)
            {
                float top = (float)(m_Pane.MinValue + m_Pane.PriceStep);
                float clipHeight = m_SecondControlPoint.y - top;
                // The clip width stops short of the Y scale strip, so arcs never paint over the
                // price axis.
                clipRect = new D2DRect(0f, top, (float)(m_control.WindowWidth - m_control.YScalerWidth), clipHeight);
            }
            else
            {
                float top = m_SecondControlPoint.y;
                float clipHeight = (float)(m_Pane.BaseLine - top);
                clipRect = new D2DRect(0f, top, (float)(m_control.WindowWidth - m_control.YScalerWidth), clipHeight);
                direction = -1f;
            }

            float radius = (float)Math.Sqrt(width * width + height * height);
            try
            {
                g.PushClip(clipRect);
                foreach (float ratio in s_Ratios)
                {
                    float arcRadius = radius * ratio;
                    // Exact 0.5 and 1.0 ratios are matched with an epsilon test because the values
                    // are floats.
                    D2DColor color = (Math.Abs(ratio - 0.5f) < float.Epsilon || Math.Abs(ratio - 1f) < float.Epsilon)
                        ? OnChangeTooltipArgs.GetEmphasizedColor(ref m_Brush, '\u0124', 256)
                        : m_Brush;
                    g.DrawEllipse(m_SecondControlPoint, arcRadius, arcRadius, color, m_LineWidth, DoubleUtil.ToDashStyle(m_LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                    string text = (100f * ratio).ToString(CandlesPainter.DecodeString(9, null, 1539749233, 7), CultureInfo.InvariantCulture)
                        + TpoProfile.ResolveString(775986088, typeof(SeriesRenderer.RenderItem), 3, null);
                    D2DSize size = m_control.MeasureString(g, text, m_control.Font);
                    float x = m_SecondControlPoint.x - size.width * 0.5f;
                    // Each label is centered horizontally on the circle; with direction 1 it sits
                    // just above the ring's top (its height is subtracted), with direction -1 its
                    // top edge rests on the ring's bottom at center.y + arcRadius.
                    float y = m_SecondControlPoint.y - arcRadius * direction;
                    if (direction > 0f)
                        y -= size.height * direction;

                    D2DRect textRect = new D2DRect(x, y, size.width, size.height);
                    g.DrawText(text, color, m_control.Font, textRect, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, m_control.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, m_control.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.WholeWord, DWriteTextOptions.Clip);
                }
            }
            finally
            {
                // PopClip runs in finally so a failed draw or measure cannot leave the clip pushed
                // on the graphics target.
                g.PopClip();
            }
        }

        protected override void OnDraw(D2DGraphics g)
        {
            if (g == null)
                return;

            if (m_Pane == null)
                return;

            if (m_control == null)
            {
                return;
            }
            if (m_bControlPoint2Locked)
                return;

            // Refresh runs before every draw, so the circles are laid out from the current control
            // points each frame.
            Refresh();
            DrawObject(g);
            // The line between the control points is shown only while the tool is active, as an
            // editing guide.
            if (bActive)
            {
                DrawConnectingLines(g);
            }
        }

        private void DrawConnectingLines(D2DGraphics g)
        {
            if (g == null)
                return;

            if (m_control == null) return;
            g.DrawLine(m_FirstControlPoint, m_SecondControlPoint, m_Brush, m_LineWidth, DoubleUtil.ToDashStyle(m_LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
            D2DPoint[] points = new[] { m_FirstControlPoint, m_SecondControlPoint };
            m_control.DrawLines(g, points, m_Brush, m_LineWidth);
        }
    }
}
