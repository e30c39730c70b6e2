using System.Collections.Generic;
using System.Threading;
using unvell.D2DLib;
using StockChartDX;
using DataFeed;

namespace App.Charting
{
    /// <summary>
    /// A chart object that splits the high to low range of the bars under its horizontal span into
    /// quarters with five horizontal lines.
    /// </summary>
    internal sealed class QuadrantLinesDrawing : ChartObjectBase
    {
        #region Private Fields

        private ShapeStyle.ItemGroup PriVars;
        #endregion

        #region Constructors

        public QuadrantLinesDrawing(D2DColor color, string contextMenuName, ChartCache parent)
            : base(color, parent)
        {
            this.PriVars = new ShapeStyle.ItemGroup();

            PriVars.Entries = new List<LineSegment>();
            PriVars.Provider = ChannelState.Normal;
            ReInit();
            base.objType = ObjectType.otQuadrantLines;

            // Five placeholder segments so that DrawLines and the handle lookups can index 0 to 4
            // before the first paint.
            for (int index = 0; index != 5; index++)
                PriVars.Entries.Add(new LineSegment(0d, 0d, 0d, 0d));

            this.parent = parent;
            panel = parent != null ? parent.Chart : null;
            this.color = color;

            bDefaultState = false;
            PriVars.Descriptor = ToolState.None;
            PriVars.Provider = ChannelState.Normal;
            PriVars.LeftPadding = 0;
            PriVars.RightPadding = 0;
            name = contextMenuName;
        }

        static QuadrantLinesDrawing()
        {
            TpoProfile.RegisterResourceResolver();
        }

        #endregion

        #region Public/Protected methods

        protected override void OnDisposeChanged(bool value)
        {
            base.OnDisposeChanged(value);
        }

        /// <summary>
        /// Init initial state of object
        /// </summary>
        public override void ResetState()
        {
            // The padding fields hold the last mouse position during a drag, not layout padding.
            PriVars.LeftPadding = 0;
            PriVars.RightPadding = 0;

            if (panel != null)
            {
                panel.InvertedCrossHair = false;
                panel.Repaint();
                panel.m_bDrawCrossHair = true;
            }

            StartInteractMode = false;
            UpdateHandles();
            bDefaultState = false;
        }

        public override void OnMouseClick(D2DPoint point)
        {
            if (StartInteractMode == false)
            {
                return;
            }

            StockChartControl chart = panel;

            if (chart == null)
            {
                return;
            }

            chart.SelectObject(objType, name);
        }

        /// <summary>
        /// Handles mouse down event of object.
        /// </summary>
        /// <param name="point"></param>
        public override void OnMouseDown(D2DPoint point)
        {
            if (panel == null || parent == null || bDefaultState == true)
            {
                return;
            }

            if (HitTest(point) && isSelectable)
            {
                panel.UpdateObjectsState();

                if (panel.GetActiveObjectCount() == 0 || StartInteractMode)
                {
                    panel.InvertedCrossHair = true;
                    panel.Repaint();

                    // The drag reference point is set only when not already editing, so a
                    // mouse-down during an ongoing edit does not reset the delta origin.
                    if (PriVars.Provider != ChannelState.Editing)
                    {
                        PriVars.LeftPadding = point.x;
                        PriVars.RightPadding = point.y;
                    }

                    // The corner checks run in order, so if handles overlap, for example on a very
                    // small object, the last match wins, with bottom-right taking priority.
                    int lastIndex = PriVars.Entries.Count - 1;

                    D2DPoint handle = PriVars.Entries[0].GetStartPoint();
                    if (OnHLineDeletedEventArgs.IsNearPoint(ref handle, point, 8, '@', 70))
                        PriVars.Descriptor = ToolState.TopLeft;

                    handle = PriVars.Entries[0].GetEndPoint();
                    if (OnHLineDeletedEventArgs.IsNearPoint(ref handle, point, 8, 'ˎ', 712))
                        PriVars.Descriptor = ToolState.TopRight;

                    handle = PriVars.Entries[lastIndex].GetStartPoint();
                    if (OnHLineDeletedEventArgs.IsNearPoint(ref handle, point, 8, 'ͣ', 869))
                        PriVars.Descriptor = ToolState.BottomLeft;

                    handle = PriVars.Entries[lastIndex].GetEndPoint();
                    if (OnHLineDeletedEventArgs.IsNearPoint(ref handle, point, 8, 'χ', 961))
                        PriVars.Descriptor = ToolState.BottomRight;

                    panel.UpdateObjectsState();
                    StartInteractMode = true;
                    PriVars.Provider = ChannelState.Editing;
                    panel.SetChartEvent(ChartEvent.ObjectEditing, true);
                    return;
                }
            }

            // A click off the object ends interaction and repaints only if it was active.
            bool revertValue = StartInteractMode;
            StartInteractMode = false;
            parent.InvalidateRender();
            if (revertValue)
            {
                panel.Repaint();
            }

            PriVars.Provider = ChannelState.Editing;
            panel.SetChartEvent(ChartEvent.ObjectEditing, true);
        }

        public override void OnMouseUp(D2DPoint point)
        {
            if (panel == null || parent == null || bDefaultState == true)
            {
                return;
            }

            // The grabbed handle is read before being cleared so a finished drag can be reported
            // to the panel through EndMove.
            ToolState draggedHandle = PriVars.Descriptor;
            PriVars.Descriptor = ToolState.None;

            // Interaction stays on after release if the pointer is still over the object or the
            // inverted crosshair was showing.
            bool keepInteracting = HitTest(point) || panel.InvertedCrossHair;

            if (StartInteractMode)
            {
                if (draggedHandle != ToolState.None)
                {
                    panel.EndMove(name, objType);
                }

                panel.InvertedCrossHair = false;
                PriVars.Descriptor = ToolState.None;

                UpdateHandles();
                panel.UpdateObjectsState();
                StartInteractMode = keepInteracting;
                panel.m_bDrawCrossHair = true;
                panel.Repaint();
            }

            PriVars.Provider = ChannelState.Normal;
            panel.SetChartEvent(ChartEvent.ObjectEditing, false);
        }

        /// <summary>
        /// Handles mouse move event of object.
        /// </summary>
        public override void OnMouseMove(D2DPoint point)
        {
            if (panel == null || parent == null)
            {
                return;
            }

            if (StartInteractMode == false)
            {
                return;
            }

            // While editing, if a drag crossed start and end so they were swapped, the grabbed
            // corner is mirrored so the same physical corner keeps following the mouse.
            if (PriVars.Provider == ChannelState.Editing && ChartObjectBase.SwapIfReversed(ref startPoint, ref endPoint))
            {
                MirrorHandle();
            }

            float xMoveAmount = point.x - PriVars.LeftPadding;
            float yMoveAmount = point.y - PriVars.RightPadding;

            // Skips the update when the mouse has not really moved, so zero-size moves do not
            // retouch the values.
            if (StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.AbsValue(xMoveAmount, '̘', '̟') > float.Epsilon
                || StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.AbsValue(yMoveAmount, '\u0089', '\u008E') > float.Epsilon)
            {
                switch (PriVars.Descriptor)
                {
                    case ToolState.Move:
                        DrawingObjectSerializationSupport.OffsetPoint(ref startPoint, xMoveAmount, yMoveAmount, 'Ƣ', 'ƙ');
                        DrawingObjectSerializationSupport.OffsetPoint(ref endPoint, xMoveAmount, yMoveAmount, 'γ', 'Έ');
                        startValue.X = panel.XFromPixel(startPoint.x);
                        endValue.X = panel.XFromPixel(endPoint.x);
                        UpdateVerticalValues();
                        break;

                    case ToolState.TopLeft:
                    case ToolState.BottomLeft:
                        // Whichever point is currently leftmost is the left edge, so this moves
                        // that point's x and its bar value.
                        if (startPoint.x < endPoint.x)
                        {
                            startPoint.x = startPoint.x + xMoveAmount;
                            startValue.X = panel.XFromPixel(startPoint.x);
                        }
                        else
                        {
                            endPoint.x = endPoint.x + xMoveAmount;
                            endValue.X = panel.XFromPixel(endPoint.x);
                        }
                        // Vertical dragging from any corner shifts both points together; the price
                        // levels come from the bars, not the drag height.
                        startPoint.y = startPoint.y + yMoveAmount;
                        endPoint.y = endPoint.y + yMoveAmount;
                        UpdateVerticalValues();
                        break;

                    case ToolState.TopRight:
                    case ToolState.BottomRight:
                        if (startPoint.x > endPoint.x)
                        {
                            startPoint.x = startPoint.x + xMoveAmount;
                            startValue.X = panel.XFromPixel(startPoint.x);
                        }
                        else
                        {
                            endPoint.x = endPoint.x + xMoveAmount;
                            endValue.X = panel.XFromPixel(endPoint.x);
                        }
                        startPoint.y = startPoint.y + yMoveAmount;
                        endPoint.y = endPoint.y + yMoveAmount;
                        UpdateVerticalValues();
                        break;
                }
            }

            // The last mouse position is kept in the padding fields, which hold the reference
            // point for the next move delta.
            PriVars.LeftPadding = point.x;
            PriVars.RightPadding = point.y;
            panel.Update();
        }

        public override void UpdateHandles()
        {
            base.UpdateHandles();
            // Vertical handle positions come from the painted top and bottom lines, not from the
            // mouse, because the lines follow the bar range's high and low.
            startPoint.y = (int)KagiSeriesRenderer.RoundPrice(PriVars.Entries[0].StartY, 'Ų', 357);
            endPoint.y = (int)KagiSeriesRenderer.RoundPrice(PriVars.Entries[4].EndY, 'Θ', 911);
        }

        /// <summary>
        /// Starts the object as if its bottom-right corner were being dragged from the current
        /// mouse position, so the first move stretches it.
        /// </summary>
        public override void ApplyDefaults()
        {
            StartInteractMode = isSelectable;
            PriVars.Descriptor = ToolState.BottomRight;
            PriVars.Provider = ChannelState.Editing;
            PriVars.LeftPadding = (int)KagiSeriesRenderer.RoundPrice(panel.GetMouseX(), '9', 46);
            PriVars.RightPadding = (int)KagiSeriesRenderer.RoundPrice(panel.GetMouseY(), '͔', 835);
        }

        public override bool HitTest(D2DPoint point)
        {
            // Quick reject outside the horizontal span plus an 8-pixel tolerance; this assumes
            // start is left of end, which OnPaint restores by swapping.
            if (point.x < startPoint.x - 8f || point.x > endPoint.x + 8f)
            {
                return false;
            }

            if (ChartObjectBase.IsNearLine(ref startPoint, ref endPoint, point))
            {
                return true;
            }

            foreach (LineSegment segment in PriVars.Entries)
            {
                D2DPoint lineStart = new D2DPoint((float)segment.StartX, (float)segment.StartY);
                D2DPoint lineEnd = new D2DPoint((float)segment.EndX, (float)segment.EndY);

                if (ChartObjectBase.IsNearLine(ref lineStart, ref lineEnd, point))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Private methods

        protected override void OnPaint(D2DGraphics d2DGraphics)
        {
            if (d2DGraphics == null || parent == null || panel == null || bDefaultState == true)
            {
                return;
            }

            // Normalises the points before measuring, so that the bounds width is not negative.
            if (ChartObjectBase.SwapIfReversed(ref startPoint, ref endPoint))
            {
                MirrorHandle();
            }

            RecalculatePoints();

            float rectWidth = GetWidth();
            float rectHeight = GetHeight();
            bounds = new D2DRect(startPoint.x, startPoint.y, rectWidth, rectHeight);
            // Inner bounds are inset 5 pixels on every side; width and height less than 10 give a
            // negative size.
            innerBounds = new D2DRect(startPoint.x + 5f, startPoint.y + 5f, rectWidth - 10f, rectHeight - 10f);

            DrawLines(d2DGraphics, bounds);
        }

        /// <summary>
        /// Swaps left and right for the grabbed corner and leaves top/bottom and Move unchanged.
        /// </summary>
        private void MirrorHandle()
        {
            switch (PriVars.Descriptor)
            {
                case ToolState.TopLeft:
                    PriVars.Descriptor = ToolState.TopRight;
                    break;
                case ToolState.TopRight:
                    PriVars.Descriptor = ToolState.TopLeft;
                    break;
                case ToolState.BottomLeft:
                    PriVars.Descriptor = ToolState.BottomRight;
                    break;
                case ToolState.BottomRight:
                    PriVars.Descriptor = ToolState.BottomLeft;
                    break;
            }
        }

        /// <summary>
        /// On the first call, both prices come directly from the pixels; after that, the end price
        /// moves by the same amount as the start price, which keeps the vertical span the same.
        /// </summary>
        private void UpdateVerticalValues()
        {
            // An invalid start value means the prices have never been set.
            if (NumberChecks.IsInvalid(startValue.Y))
            {
                startValue.Y = parent.PixelToValue(startPoint.y);
                endValue.Y = parent.PixelToValue(endPoint.y);
            }
            else
            {
                double previousValue = startValue.Y;
                startValue.Y = parent.PixelToValue(startPoint.y);
                endValue.Y = endValue.Y + (startValue.Y - previousValue);
            }
        }

        private void DrawLines(D2DGraphics d2DGraphics, D2DRect rect)
        {
            // Converts the rectangle's left and right pixel edges into bar indices offset by the
            // first visible bar, then clamps them below to zero.
            int firstIndex = (int)KagiSeriesRenderer.RoundPrice(panel.XValueFromPixel(rect.left) + panel.StartIndex, '͆', 849);
            int lastIndex = (int)KagiSeriesRenderer.RoundPrice(panel.XValueFromPixel(rect.right) + panel.StartIndex, '͢', 885);

            if (firstIndex < 0)
                firstIndex = 0;

            if (lastIndex < 0)
                lastIndex = 0;

            List<D2DPoint> handlePoints = new List<D2DPoint>();
            BarSerie barSerie = CandleCursorHandler.GetBarSerie(panel) as BarSerie;

            if (barSerie == null)
            {
                return;
            }

            // Start at the opposite infinities so any bar in range replaces them.
            double high = double.NegativeInfinity;
            double low = double.PositiveInfinity;

            // Clamps both indices to the last bar of the series; if the series is empty, this sets
            // them to -1.
            if (firstIndex > CandlesFootprintParameters.GetCount<BarSerieInterface>(barSerie, 367, 'Ŵ') - 1)
                firstIndex = CandlesFootprintParameters.GetCount<BarSerieInterface>(barSerie, 345, 'ł') - 1;

            if (lastIndex > CandlesFootprintParameters.GetCount<BarSerieInterface>(barSerie, 59, ' ') - 1)
                lastIndex = CandlesFootprintParameters.GetCount<BarSerieInterface>(barSerie, 909, 'Ζ') - 1;

            // Keeps the range non-reversed, so a rectangle narrower than one bar still covers a
            // single bar.
            if (firstIndex > lastIndex)
                lastIndex = firstIndex;

            OnPaintEventArgs.GetHighLow<BarSerieInterface>(barSerie, firstIndex, lastIndex, ref high, ref low, 42, 15);

            // Starts one quarter above the high so the first subtraction in the loop lands exactly
            // on the high; e.g. high 110, low 90 gives step 5 and lines at 110, 105, 100, 95, 90.
            double value = high + (high - low) / 4d;

            // Always five lines; Entries must hold at least five segments, which the constructor
            // guarantees, and index 0 is the high line, index 4 the low line.
            for (int index = 0; index != 5; index++)
            {
                value -= (high - low) / 4d;
                rect.top = (float)parent.ValueToPixel(value);

                ITextEditorControl.DrawLine<D2DGraphics>(d2DGraphics, rect.left, rect.top, rect.right, rect.top, color, width, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 'ͬ', '̏');

                // The drawn pixel positions are stored back into the segments so hit testing and
                // corner handles follow what was last painted.
                PriVars.Entries[index].StartX = rect.left;
                PriVars.Entries[index].StartY = rect.top;
                PriVars.Entries[index].EndX = rect.right;
                PriVars.Entries[index].EndY = rect.top;

                // Only the top and bottom lines get corner handles, giving four handle points in
                // the order top-left, top-right, bottom-left, bottom-right.
                if (index == 0 || index == 4)
                {
                    handlePoints.Add(new D2DPoint(rect.left, rect.top));
                    handlePoints.Add(new D2DPoint(rect.right, rect.top));
                }
            }

            // The vertical edge lines are hidden while the whole object is being moved.
            if (bDefaultState || PriVars.Descriptor != ToolState.Move)
            {
                ITextEditorControl.DrawLine<D2DGraphics>(d2DGraphics, rect.left, (float)(parent.ChartTop + parent.Margin), rect.left, (float)parent.Bottom, color, width, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\t', 'j');
                d2DGraphics.DrawLine(rect.right, (float)(parent.ChartTop + parent.Margin), rect.right, (float)parent.Bottom, color, (float)width, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
            }

            if (StartInteractMode)
            {
                panel.DrawHandles(d2DGraphics, handlePoints, color, width);
            }
        }

        #endregion

        #region Helpers

        internal static void ConfigureBar<T0>(T0 bar, bool value, char key, short seed) where T0 : DevComponents.DotNetBar.Bar
        {
            switch ((seed ^ key) - 115)
            {
                case 0:
                    bar.CanCustomize = value;
                    break;
                case 1:
                    bar.CanUndock = value;
                    break;
            }
        }

        internal static byte GetGreenChannel(ref System.Drawing.Color color, short key, char seed)
        {
            if ((key ^ seed) == 0)
            {
                return color.G;
            }

            return 23;
        }

        internal static long ExchangeLong(ref long target, long value, char key, short seed)
        {
            if ((seed ^ key) - 106 == 0)
            {
                return Interlocked.Exchange(ref target, value);
            }

            return 14L;
        }

        internal static System.Drawing.Color GetDefaultColor(int key, int seed)
        {
            if ((seed ^ key) - 80 == 0)
            {
                return System.Drawing.Color.PaleTurquoise;
            }

            return default(System.Drawing.Color);
        }

        internal static void SetFlatStyle<T0>(T0 comboBox, System.Windows.Forms.FlatStyle style, char key, int seed) where T0 : System.Windows.Forms.ComboBox
        {
            if ((key ^ seed) - 4 == 0)
            {
                comboBox.FlatStyle = style;
            }
        }

        #endregion
    }
}
