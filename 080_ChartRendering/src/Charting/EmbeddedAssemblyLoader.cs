/*
 * Implements one movable text label on a chart pane, anchored by a period index and a price in
 * AnchorPoint and mirrored in pixels in AnchorPoint2. Draw converts the anchor to pixels, measures
 * the text and stores its rectangle in TextBounds, which HitTest then uses. CompleteEdit,
 * OnMouseMove and ReleaseMouse form the press, drag and release cycle, sharing the state, isMoving
 * and IsEditing flags and the drag reference point in host.Point. CreateDrawingObject exports the
 * label as a single-anchor DrawingObject, and Dispose releases the font and drops the pane and
 * control so every handler then returns early.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;
using StockChartDX;

namespace Charting
{
    internal sealed partial class EmbeddedAssemblyLoader : IDisposable
    {
        /// <summary>
        /// Pixel position of the anchor; Draw and SyncPixelPoint rebuild it from AnchorPoint, and
        /// dragging moves it directly.
        /// </summary>
        public D2DPoint AnchorPoint2;
        /// <summary>
        /// Data position of the anchor: X is a period index, Y is a price.
        /// </summary>
        public PointD AnchorPoint;
        /// <summary>
        /// Drawn text rectangle; stays D2DRect.NaN until the first Draw and is reset to it after
        /// moves and releases.
        /// </summary>
        public D2DRect TextBounds = D2DRect.NaN;
        public D2DColor TextColor;
        public string Key;
        private PriceRange.ControlAnchor host;
        private SelectionState state = SelectionState.None;
        private bool isMoving;

        public bool IsSelectable;
        public bool IsEditing;

        public string Text;

        private ChartObjectStore pane;
        public Font TextFont;

        public ZOrder DrawOrder = ZOrder.zOrderFront;
        private bool isDisposed;

        public bool IsDisposed
        {
            get { return isDisposed; }
            private set { isDisposed = value; }
        }

        /// <summary>
        /// The control comes from an as-cast, so it can be null, and then every handler returns at
        /// once; AnchorPoint2 stays at its default until the first Draw syncs it.
        /// </summary>
        public EmbeddedAssemblyLoader(double xValue, double yValue, ChartObjectStore pane, D2DColor color)
        {
            this.host.Point = D2DPoint.NaN;
            this.pane = pane;
            object chart = pane.Chart;
            host.Control = chart as StockChartControl;


            this.AnchorPoint = new PointD(xValue, yValue);
            this.Text = string.Empty;
            this.TextColor = color;
            this.IsSelectable = true;
            this.state = SelectionState.None;
            this.TextFont = new Font("Aerial", 11f);
        }

        /// <summary>
        /// The cast throws if the pane's chart is not a StockChartControl; the text color is taken
        /// from the control's GridColor2 and the pixel anchor is synced right away.
        /// </summary>
        public EmbeddedAssemblyLoader(string key, int x, double y, int yPixel, double yValue, bool selectable, string text, ChartObjectStore pane)
        {
            this.host.Point = D2DPoint.NaN;
            this.Key = key;
            this.DrawOrder = ZOrder.zOrderFront;
            this.pane = pane;
            object chart = pane.Chart;
            host.Control = (StockChartControl)chart;
            this.AnchorPoint = new PointD(x, y);
            this.Text = text;
            this.TextColor = host.Control.GridColor2;
            this.IsSelectable = selectable;
            this.state = SelectionState.None;
            SyncPixelPoint();
            this.TextFont = new Font("Aerial", 11f);
        }

        public void CommitTextArea(D2DPoint pt)
        {
            if (host.Control == null)
            {
                return;
            }
            // Only raises the hover event while the label is in editing mode and the point is
            // inside the last drawn rectangle.
            if (HitTest(pt) && IsEditing)
            {
                host.Control.RaiseItemHovered(ObjectType.otTextArea, Key);
            }
        }

        public void ReleaseMouse(D2DPoint pt)
        {
            if (host.Control == null)
            {
                return;
            }
            isMoving = false;
            // Editing survives the release only if the pointer is still over the text or a drag
            // was in progress.
            bool keepEditing = HitTest(pt) || host.Control.isDragging;
            if (IsEditing)
            {
                host.Control.cursorManager.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);
                host.Control.isDragging = false;
                IsEditing = keepEditing;
                host.Control.ResetDirtyFlags();
                IsEditing = keepEditing;
                host.Control.needsRedraw = true;
                // Clearing the bounds makes HitTest fail until the next Draw measures the text
                // again.
                TextBounds = D2DRect.NaN;
                host.Control.InvalidateIfSet();
            }
            state = SelectionState.MouseUp;
            host.Control.ApplyToggle(RefreshKind.Drawings, false);
        }

        public void CompleteEdit(D2DPoint pt)
        {
            if (host.Control == null)
            {
                return;
            }
            // A press on the text starts editing when the control has no indicator entries or the
            // label is already editing; any other press ends editing.
            if (HitTest(pt) && IsSelectable)
            {
                host.Control.ResetDirtyFlags();
                if (host.Control.CountIndicatorEntries() == 0 || IsEditing)
                {
                    host.Control.isDragging = true;
                    // The drag start is recorded only when the previous call already left the
                    // state at MouseDown, that is two presses with no ReleaseMouse in between.
                    if (state == SelectionState.MouseDown)
                    {
                        host.Point = pt;
                        isMoving = true;
                    }
                    host.Control.ResetDirtyFlags();
                    IsEditing = true;
                    state = SelectionState.MouseDown;
                    host.Control.ApplyToggle(RefreshKind.Drawings, true);
                    return;
                }
            }
            // Remembered so the control is only invalidated when the editing outline actually has
            // to disappear.
            bool wasEditing = IsEditing;
            IsEditing = false;
            pane.Invalidate();
            if (wasEditing)
            {
                host.Control.InvalidateIfSet();
            }
            state = SelectionState.MouseUp;
            host.Control.ApplyToggle(RefreshKind.Drawings, false);
        }

        public void DeleteTextArea(D2DPoint pt)
        {
            if (IsEditing && host.Control != null)
            {
                host.Control.RaiseItemSelected(ObjectType.otTextArea, Key);
            }
        }

        public void OnMouseMove(D2DPoint pt)
        {
            if (host.Control == null || pane == null)
            {
                return;
            }
            // Dragging needs all three: a recorded drag start, editing mode and the MouseDown
            // state.
            if (!isMoving || !IsEditing || state != SelectionState.MouseDown)
            {
                return;
            }
            // Deltas come from the last handled point, not the press point; with a reference of
            // (100,50) and pt at (110,45), dx is 10 and dy is -5.
            float dx = pt.x - host.Point.x;
            float dy = pt.y - host.Point.y;
            if (ChartStateRecord.ComputeMagnitude(dx, 'ƌ', 'ǆ') > float.Epsilon || ChartStateRecord.ComputeMagnitude(dy, 'ʍ', 'ˇ') > float.Epsilon)
            {
                // The pixel anchor moves first, then the period and price are derived back from it
                // so both forms stay in step.
                this.AnchorPoint2.x += dx;
                this.AnchorPoint2.y += dy;
                this.AnchorPoint.X = host.Control.PeriodAtPixel(AnchorPoint2.x);
                this.AnchorPoint.Y = pane.YToPrice(AnchorPoint2.y);
                // The current point becomes the reference, so the next move adds only the new
                // distance.
                this.host.Point = pt;
                this.TextBounds = D2DRect.NaN;
                this.host.Control.Update();
            }
        }

        public void SyncPixelPoint()
        {
            if (host.Control == null || pane == null)
            {
                return;
            }
            // The period index is rounded to a whole period before converting it to a pixel
            // column.
            this.AnchorPoint2.x = (float)host.Control.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(AnchorPoint.X, '°', 231), true);
            this.AnchorPoint2.y = (float)pane.PriceToY(AnchorPoint.Y);
        }

        public void Draw(D2DGraphics graphics)
        {
            if (pane == null || host.Control == null)
            {
                return;
            }
            // Labels anchored past the control's last index are not drawn, and their bounds stay
            // as they were.
            if (AnchorPoint.X > host.Control.LastIndex)
            {
                return;
            }
            // Resyncing each time keeps the label on its period and price after scrolling or
            // rescaling.
            SyncPixelPoint();

            D2DSize size = host.Control.MeasureText(graphics, Text, TextFont);
            // The anchor pixel is the top-left corner of the text box, sized by the measured text.
            TextBounds = new D2DRect(AnchorPoint2.x, AnchorPoint2.y, size.width, size.height);
            HeikinAshiSeriesRenderer.DrawText<D2DGraphics, string, Font>(
                graphics,
                Text,
                TextColor,
                TextFont,
                TextBounds,
                DWriteTextAlignment.Leading,
                DWriteParagraphAlignment.Near,
                ChartPageState.IsBold<Font>(TextFont, 573, 'ɤ') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                LocalizedStrings.IsItalic<Font>(TextFont, 143, 144) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                DWriteFontStretch.Normal,
                DWriteWordWrapping.NoWrap,
                DWriteTextOptions.Clip,
                857,
                '\u031D');

            // While editing, an outline and markers at the four corners of the box show the
            // selection.
            if (IsEditing)
            {
                AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(graphics, TextBounds, TextColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 987, 916);
                D2DPoint[] corners = new D2DPoint[] { new D2DPoint(TextBounds.left, TextBounds.top), new D2DPoint(TextBounds.left, TextBounds.bottom), new D2DPoint(TextBounds.right, TextBounds.top), new D2DPoint(TextBounds.right, TextBounds.bottom) };
                host.Control.DrawPointMarkers(graphics, corners, this.TextColor, 1f);
            }
        }

        private bool HitTest(D2DPoint pt)
        {
            // A press or move before the first Draw, or right after bounds are cleared, never
            // hits.
            if (AlertLineDirectionExtensions.HasInvalidRect(ref TextBounds, 177, 200))
            {
                return false;
            }
            return TextBounds.Contains(pt.x, pt.y);
        }

        public DrawingObject CreateDrawingObject()
        {
            // A text area has one anchor, so the second-point fields get int.MinValue and NaN.
            DrawingObject drawingObject = new DrawingObject
            {
                Key = Key,
                Color = SeriesBuffer.ColorToIndex(ref TextColor, '\u030C', 873),
                FillStyle = FillStyle.fsOpaque,
                LineStyle = 0,
                LineWidth = 1,
                ObjectType = ObjectType.otTextArea,
                Selectable = IsSelectable,
                Text = Text,
                X1 = (int)OhlcSeriesPainter.RoundValue(AnchorPoint.X, 'ʛ', 716),
                X2 = int.MinValue,
                Y1 = this.AnchorPoint.Y,
                Y2 = double.NaN,
                Y1Value = this.AnchorPoint.Y,
                Y2Value = double.NaN,
                ZOrder = DrawOrder,
                Font = ChartFont.FromFont(TextFont),
                Parameters = null
            };

            StockChartControl chart = host.Control;
            int count = chart?.Timestamps?.Count ?? 0;
            // Dates are filled only when the control has timestamps; an X1 at or past the count,
            // such as 100 with 100 timestamps, gets DateTime.MinValue.
            if (count > 0)
            {
                drawingObject.X1Date = drawingObject.X1 >= count ? DateTime.MinValue : host.Control.Timestamps[drawingObject.X1];
                drawingObject.X2Date = DateTime.MinValue;
            }
            return drawingObject;
        }

        public void Dispose()
        {
            ReleaseResources(true);
            
            TrendLineTool.DisposeQuietly<object>(this, '\u0089', 183);
        }

        /// <summary>
        /// The IsDisposed check makes repeated calls do nothing; nulling pane and control turns
        /// later handler calls into no-ops.
        /// </summary>
        protected void ReleaseResources(bool disposing)
        {
            if (IsDisposed)
                return;
            if (disposing)
            {
                if (TextFont != null)
                {
                    this.TextFont.Dispose();
                }
                this.TextFont = null;
                this.pane = null;
                this.host.Control = null;
            }
            IsDisposed = true;
        }
    }
}
