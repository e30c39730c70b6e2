/*
 * Draws and edits a speed-lines chart object. Two pixel anchors define a frame, and three lines
 * run from the first anchor to the right edge of the plot area at the frame's full, two-thirds and
 * one-third slope. Mouse input flows BeginDrag, then DragPoints, then EndDrag. These share
 * dragInfo (active handle, last mouse position) and mouseState, so DragPoints acts only after a
 * press. Moves rewrite the value coordinates (bar index, price) from pixels, while DrawObject
 * rebuilds the pixel anchors through UpdatePoints. InitializeDrawing starts creation already
 * pressed on the second-anchor handle.
 */
using System.Data.SQLite;
using System.Drawing;
using unvell.D2DLib;

using StockChartDX;

namespace App.Charting
{
    internal sealed class SpeedLinesTool : ChartObjectBase
    {
        /// <summary>
        /// Holds the handle being dragged and the last mouse position that DragPoints measures its
        /// deltas from.
        /// </summary>
        private OnTextMessageEventArgs.DragInfo dragInfo;
        /// <summary>
        /// Becomes Pressed in BeginDrag or InitializeDrawing and Released in EndDrag; DragPoints
        /// ignores moves unless it is Pressed.
        /// </summary>
        private ChannelState mouseState = ChannelState.Released;

        public SpeedLinesTool(D2DColor color, string priceId, ChartCache chart)
            : base(color, chart)
        {
            InitDefaultSettings();

            objectPriceStyle = ObjectType.otSpeedLines;
            this.chart = chart;
            // The controller is null when no chart is given, and most methods return early in that
            // case.
            this.controller = chart != null ? chart.Chart : null;

            this.lineColor = color;
            this.isCreation = false;

            // With no handle set, a drag moves nothing until BeginDrag or InitializeDrawing picks
            // one.
            dragInfo.Handle = ToolState.None;
            mouseState = ChannelState.Released;
            dragInfo.LastX = 0f;
            dragInfo.LastY = 0f;

            this.priceId = priceId;
        }

        protected override void OnActivationChanged(bool value)
        {
            base.OnActivationChanged(value);
        }

        /// <summary>
        /// Clears the drag position and selection, marks the chart dirty and leaves creation mode.
        /// </summary>
        public override void ResetState()
        {
            dragInfo.LastX = 0f;
            dragInfo.LastY = 0f;

            if (controller != null)
            {
                controller.IsObjectMoving = false;
                controller.Redraw();
                controller.IsDirty = true;
            }
            isSelected = false;

            UpdateValues();
            isCreation = false;
        }

        /// <summary>
        /// Reports the selection to the controller only when the object is already selected.
        /// </summary>
        public override void SelectObject(D2DPoint p)
        {
            if (!isSelected)
            {
                return;
            }

            if (controller == null)
            {
                return;
            }

            controller.NotifyObjectSelected(objectPriceStyle, priceId);
        }

        public override void BeginDrag(D2DPoint p)
        {
            if (controller == null || chart == null)
            {
                return;
            }

            if (isCreation)
            {
                return;
            }

            // A press off the lines, or on an object that is not selectable, deselects it and
            // redraws only if it had been selected. It still records the press and starts the drag
            // interaction, so the matching EndDrag is handled the same way.
            if (!HitTest(p) || !isSelectable)
            {
                bool wasSelected = isSelected;
                isSelected = false;
                chart.InvalidateRender();
                if (wasSelected)
                {
                    controller.Redraw();
                }
                mouseState = ChannelState.Pressed;
                controller.SetInteraction(ChartEvent.ObjectDrag, true);
                return;
            }

            // On a hit the chart's selection is released first. If objects are still selected
            // afterwards, no handle is chosen and this object only becomes selected.
            controller.ReleaseSelection();
            if (controller.GetSelectedCount() != 0)
            {
                if (isSelected)
                {
                    controller.ReleaseSelection();
                }
            }
            else
            {
                controller.IsObjectMoving = true;
                controller.Redraw();

                // The start position is kept when a press is already active, for example after
                // InitializeDrawing, so the first delta stays relative to where creation began.
                if (mouseState != ChannelState.Pressed)
                {
                    dragInfo.LastX = p.x;
                    dragInfo.LastY = p.y;
                }

                // A press near the first anchor moves the whole object, and a press near the
                // second anchor drags only that anchor. Otherwise the handle keeps its previous
                // value.
                if (OnHLineDeletedEventArgs.IsNearPoint(ref firstPoint, p, 8, '\u02C4', 706))
                {
                    dragInfo.Handle = ToolState.Move;
                }
                else if (OnHLineDeletedEventArgs.IsNearPoint(ref secondPoint, p, 8, '\u015D', 347))
                {
                    dragInfo.Handle = ToolState.SecondPoint;
                }
            }

            // Every hit path ends here selected and pressed, with the drag interaction on.
            isSelected = true;
            mouseState = ChannelState.Pressed;
            controller.SetInteraction(ChartEvent.ObjectDrag, true);
        }

        public override void DragPoints(D2DPoint p)
        {
            if (controller == null || chart == null)
            {
                return;
            }

            if (!isSelected)
            {
                return;
            }

            if (mouseState != ChannelState.Pressed)
            {
                return;
            }

            float dx = p.x - dragInfo.LastX;
            float dy = p.y - dragInfo.LastY;

            // When neither delta passes this check, the method returns before LastX and LastY are
            // updated, so small moves add up into the next delta.
            if (!(StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(dx, '\u039D', '\u039A') > float.Epsilon)
                && !(StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(dy, '\u0275', '\u0272') > float.Epsilon))
            {
                return;
            }

            switch (dragInfo.Handle)
            {
                // Both anchors shift by the same pixel delta, and both bar indexes are recomputed
                // from the new pixels.
                case ToolState.Move:
                    // When moving, the first anchor moves by the mouse delta.
                    firstPoint = new D2DPoint(firstPoint.x + dx, firstPoint.y + dy);
                    DrawingObjectSerializationSupport.OffsetPoint(ref secondPoint, dx, dy, '\u0165', '\u015E');
                    firstValue.X = controller.PixelToIndex(firstPoint.x);
                    secondValue.X = controller.PixelToIndex(secondPoint.x);

                    // The second price moves by the same shift as the coerced first price, which
                    // keeps the gap between them. Example: first 100 coerced to 102 shifts the
                    // second from 110 to 112. Without a valid first price, both prices are read
                    // from the pixels instead.
                    if (NumberChecks.IsValid(firstValue.Y))
                    {
                        double oldY = firstValue.Y;
                        firstValue.Y = chart.PixelToValue(firstPoint.y);
                        CoerceValue(ref firstValue);
                        double shift = firstValue.Y - oldY;
                        secondValue.Y = secondValue.Y + shift;
                    }
                    else
                    {
                        firstValue.Y = chart.PixelToValue(firstPoint.y);
                        secondValue.Y = chart.PixelToValue(secondPoint.y);
                        CoerceValue(ref firstValue);
                    }
                    break;

                // The anchor jumps to the mouse only when the points differ, and its value is
                // recomputed and coerced.
                case ToolState.FirstPoint:
                    if (SeriesInfo.PointsDiffer(firstPoint, p, 994, '\u0380'))
                    {
                        firstPoint = p;
                        firstValue.X = controller.PixelToIndex(firstPoint.x);
                        firstValue.Y = chart.PixelToValue(firstPoint.y);
                        CoerceValue(ref firstValue);
                        controller.Update();
                    }
                    break;

                case ToolState.SecondPoint:
                    if (SeriesInfo.PointsDiffer(secondPoint, p, 979, '\u03B1'))
                    {
                        secondPoint = p;
                        secondValue.X = controller.PixelToIndex(secondPoint.x);
                        secondValue.Y = chart.PixelToValue(secondPoint.y);
                        CoerceValue(ref secondValue);
                        controller.Update();
                    }
                    break;

                default:
                    break;
            }

            // The position is recorded after handling, so the next delta is relative to this move.
            dragInfo.LastX = p.x;
            dragInfo.LastY = p.y;

            controller.Update();
        }

        public override void EndDrag(D2DPoint p)
        {
            if (controller == null || chart == null)
            {
                return;
            }

            if (isCreation)
            {
                return;
            }

            // The moved notification is sent only when a handle was active during the drag.
            if (dragInfo.Handle != ToolState.None)
            {
                controller.NotifyObjectMoved(priceId, objectPriceStyle);
            }

            dragInfo.Handle = ToolState.None;
            // This must be read before IsObjectMoving is cleared below, because a drag in progress
            // keeps the object selected even if the release point misses the lines.
            bool keepSelected = HitTest(p) || controller.IsObjectMoving;

            if (isSelected)
            {
                controller.IsObjectMoving = false;
                dragInfo.Handle = ToolState.None;

                UpdateValues();
                // The pixel anchors are rebuilt only when coercion reports a change to the values.
                if (CoerceValues(ref firstValue, ref secondValue))
                {
                    UpdatePoints();
                }

                controller.ReleaseSelection();
                isSelected = keepSelected;
                controller.IsDirty = true;
                controller.Redraw();
            }

            // The release always ends the drag interaction, which pairs with the press in
            // BeginDrag.
            mouseState = ChannelState.Released;
            controller.SetInteraction(ChartEvent.ObjectDrag, false);
        }

        /// <summary>
        /// Begins interactive creation. The object is selected if selectable, and the second anchor
        /// is made the active handle in the pressed state, so following moves drag it. The start
        /// position is the rounded mouse position.
        /// </summary>
        public override void InitializeDrawing()
        {
            isSelected = isSelectable;
            dragInfo.Handle = ToolState.SecondPoint;

            mouseState = ChannelState.Pressed;
            dragInfo.LastX = (int)KagiSeriesRenderer.RoundPrice(controller.GetMouseX(), '\u0334', 803);
            dragInfo.LastY = (int)KagiSeriesRenderer.RoundPrice(controller.GetMouseY(), '\u0382', 917);
        }

        protected override void DrawObject(D2DGraphics graphics)
        {
            if (graphics == null || controller == null || chart == null)
            {
                return;
            }

            // The anchors are sorted only outside creation.
            if (!isCreation)
            {
                SortPoints(ref firstPoint, ref secondPoint);
            }

            // The pixel anchors are recomputed from the values before the frame is built from
            // them.
            UpdatePoints();
            float width = GetFrameWidth();
            float height = GetFrameHeight();

            rcFrame = new D2DRect(firstPoint.x, firstPoint.y, width, height);
            // The inner rectangle is the frame inset by 5 pixels on every side.
            rcInner = new D2DRect(firstPoint.x + 5f, firstPoint.y + 5f, width - 10f, height - 10f);

            DrawSpeedLines(graphics, rcFrame);

            if (isSelected)
            {
                controller.DrawSelectionMarkers(graphics, new D2DPoint[] { firstPoint, secondPoint }, lineColor, lineWidth);
            }
        }

        /// <summary>
        /// Sorts the anchors in place, then rejects points more than 8 pixels left of the first
        /// anchor before testing each of the three lines.
        /// </summary>
        public override bool HitTest(D2DPoint p)
        {
            SortPoints(ref firstPoint, ref secondPoint);
            float width = GetFrameWidth();
            float height = GetFrameHeight();

            D2DRect rect = new D2DRect(firstPoint.x, firstPoint.y, width, height);

            if (p.x < firstPoint.x - 8f)
            {
                return false;
            }

            int right = controller.ChartWidth - controller.PriceAxisWidth;
            // The lines share one origin and are scaled fractions of the frame's slope. Example:
            // frame 100,50 to 200,150 gives slope 1. With the right edge at 400 the ends fall at y
            // 350, 250 and 150.
            double slope = (double)(rect.bottom - rect.top) / (double)(rect.right - rect.left);
            float fullY = (float)(slope * (right - rect.left) + rect.top);
            float twoThirdsY = (float)(slope * 2d / 3d * (right - rect.left) + rect.top);
            float oneThirdY = (float)(slope / 3d * (right - rect.left) + rect.top);

            D2DPoint[] ends = new D2DPoint[]
            {
                new D2DPoint((float)right, fullY),
                new D2DPoint((float)right, twoThirdsY),
                new D2DPoint((float)right, oneThirdY)
            };

            for (int i = 0; i < ends.Length; i++)
            {
                D2DPoint end = ends[i];
                if (IsNearLine(ref firstPoint, ref end, p))
                {
                    return true;
                }
            }

            return false;
        }

        private void DrawSpeedLines(D2DGraphics graphics, D2DRect rect)
        {
            if (graphics == null || chart == null || controller == null)
            {
                return;
            }

            // An empty frame, or one with zero width, draws nothing; the width check also keeps
            // the slope from dividing by zero.
            if (AreaSeriesIdentifier.IsEmpty(ref rect, '\u01A0', 405))
            {
                return;
            }

            if (rect.right == rect.left)
            {
                return;
            }

            // The lines extend to the chart width minus the price axis, so they end at the plot
            // edge rather than at the second anchor.
            int right = controller.ChartWidth - controller.PriceAxisWidth;
            double slope = (double)(rect.bottom - rect.top) / (double)(rect.right - rect.left);
            float fullY = (float)(slope * (right - rect.left) + rect.top);
            float twoThirdsY = (float)(slope * 2d / 3d * (right - rect.left) + rect.top);
            float oneThirdY = (float)(slope / 3d * (right - rect.left) + rect.top);

            ITextEditorControl.DrawLine<D2DGraphics>(graphics, rect.left, rect.top, right, fullY, lineColor, lineWidth,
                NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                D2DLineJoinStyle.Miter, null, '\u0110', '\u0173');

            ITextEditorControl.DrawLine<D2DGraphics>(graphics, rect.left, rect.top, right, twoThirdsY, lineColor, lineWidth,
                NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                D2DLineJoinStyle.Miter, null, '\u03AB', '\u03C8');

            // The third line goes straight to the graphics object with the same colour, width,
            // dash and caps as the other two.
            graphics.DrawLine(rect.left, rect.top, (float)right, oneThirdY, lineColor, (float)lineWidth,
                NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                D2DLineJoinStyle.Miter, null);
        }

        internal static Color ComputeColor(short seed, char check)
        {
            return Color.White;
        }

        /// <summary>
        /// The reader is cast to SQLiteDataReader, so a command that returns a different reader
        /// type throws InvalidCastException.
        /// </summary>
        internal static SQLiteDataReader ExecuteQuery<T0>(T0 command, int seed, short check) where T0 : System.Data.Common.DbCommand
        {
            return (SQLiteDataReader)command.ExecuteReader();
        }

        /// <summary>
        /// Forwards to D2DGraphics.DrawBitmap with the given rectangle, opacity and interpolation
        /// mode.
        /// </summary>
        internal static void DrawBitmapImage<T0, T1>(T0 graphics, T1 bitmap, D2DRect rect, float opacity,
            D2DBitmapInterpolationMode mode, int seed, char check)
            where T0 : D2DGraphics
            where T1 : D2DBitmap
        {
            graphics.DrawBitmap(bitmap, rect, opacity, mode);
        }
    }
}
