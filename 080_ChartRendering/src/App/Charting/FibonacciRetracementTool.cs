/*
 * Draws and edits a Fibonacci retracement on a chart panel: two anchor points span a rectangle,
 * and ten fixed ratios become horizontal level lines, labelled with price and percentage when no
 * drag is active. The mouse handlers form a drag cycle: OnMouseDown picks a drag mode from where
 * the press landed, OnMouseMove shifts one anchor or both and converts pixels to chart values, and
 * OnMouseUp commits the change, normalizes the points and ends the editing state. OnPaint
 * recomputes pixel points and bounds on every frame and calls DrawLevels, which also records each
 * drawn line in priceLines so HitTest can detect clicks on levels. lastMouseX and dragState.Offset
 * hold the previous pointer position that all the handlers share.
 */
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using StockChartDX.Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    /// <summary>
    /// Represents a Fibonacci Retracement object.
    /// </summary>
    internal sealed class FibonacciRetracementTool : ChartObjectBase
    {
        /// <summary>
        /// Represents the list of Fibonacci ratios.
        /// </summary>
        private readonly List<double> levels;

        /// <summary>
        /// Represents the list of level line segments.
        /// </summary>
        private readonly List<LineSegment> priceLines;

        /// <summary>
        /// Drag flag: OnMouseDown and ResetPoints set it to Dragging, OnMouseMove applies movement
        /// only while it is Dragging, and OnMouseUp returns it to Idle.
        /// </summary>
        private ChannelState channelState;

        /// <summary>
        /// Represents a dragged XCoordinate of FibonacciRetracements.
        /// </summary>
        private float lastMouseX;
        /// <summary>
        /// Mode records what is being dragged: the start anchor, the end anchor, the whole tool, or
        /// nothing. Offset is reused as the last pointer Y and pairs with lastMouseX.
        /// </summary>
        private RaffRegressionDrawing.RegressionState dragState;

        /// <summary>
        /// Initializes a new instance of the FibonacciRetracements class with specified color, custom info and parent panel.
        /// </summary>
        public FibonacciRetracementTool(D2DColor color, string lineCustomInfo, ChartCache control)
            : base(color, control)
        {
            dragState = new RaffRegressionDrawing.RegressionState();
            levels = new List<double>();
            priceLines = new List<LineSegment>();
            channelState = ChannelState.Idle;
            InitializeDefaults();
            // The 10-point label font is used both to draw the level labels and to measure the
            // reserved label width in DrawLevels.
            LabelFont = new Font(FootprintDrawingStyleExtensions.DecodeString(11L, 7, 1347870586), 10f);
            ObjectType = StockChartDX.ObjectType.otFibonacciRetracements;
            // Twelve segments are preallocated so DrawLevels can write priceLines[i] for each
            // level index without growing the list, which requires at least as many segments as
            // levels.
            for (int i = 0; i < 12; i++)
            {
                priceLines.Add(new LineSegment(0d, 0d, 0d, 0d));
            }

            // Ratios are fractions of the anchor height. DrawLevels places ratio r at top + height
            // * (1 - r), so 1 lies on the top edge, 1.272 and 1.618 fall above the rectangle, and
            // the negative ratios fall below it.
            levels.Add(0.236);
            levels.Add(0.382);
            levels.Add(0.5);
            levels.Add(0.618);
            levels.Add(0.7684);
            levels.Add(1);
            levels.Add(1.272);
            levels.Add(1.618);
            levels.Add(-0.272);
            levels.Add(-0.618);

            Panel = control;
            Chart = control?.Chart;
            LineColor = color;
            IsHidden = false;
            dragState.Mode = ToolState.None;
            channelState = ChannelState.None;
            lastMouseX = 0;
            dragState.Offset = 0;
            CustomInfo = lineCustomInfo;

            // Adding initiate coordinates.
            Coordinates.Add(0d);
            // Two entries are kept because DrawLevels compares Coordinates[0] with Coordinates[1]
            // to choose the percentage direction, and it does so only when Count > 1.
            Coordinates.Add(0d);
        }

        protected override void OnSelectedChanged(bool value)
        {
            base.OnSelectedChanged(value);
        }

        /// <summary>
        /// Clears the stored pointer position, ends any object drag on the chart, deselects the
        /// tool and rebuilds its pixel points from its values, leaving it visible.
        /// </summary>
        public override void ResetEditing()
        {
            lastMouseX = 0;
            dragState.Offset = 0;

            if (Chart != null)
            {
                Chart.IsObjectDragging = false;
                Chart.RefreshObjects();
                Chart.NeedsRedraw = true;
            }

            IsSelected = false;
            RecalculatePoints();
            IsHidden = false;
        }

        public override void OnMouseLeave(D2DPoint location)
        {
            // Only a selected tool reports the pointer leaving to the chart, tagged with its type
            // and custom info.
            if (IsSelected)
            {
                if (Chart == null)
                {
                    return;
                }

                Chart.RaiseObjectMouseLeave(ObjectType, CustomInfo);
            }
        }

        public override void OnMouseDown(D2DPoint location)
        {
            if (Chart == null)
            {
                return;
            }

            if (IsHidden)
            {
                return;
            }

            if (HitTest(location))
            {
                bool beginDrag;
                // A new tool first clears every other selection and may drag if nothing stays
                // selected or it is itself selected. An existing tool drags only when already
                // selected, so a first press on it falls through to deselection, and OnMouseUp
                // selects it on release.
                if (IsNew)
                {
                    Chart.DeselectAll();
                    beginDrag = Chart.GetSelectedCount() == 0 || IsSelected;
                }
                else
                {
                    beginDrag = IsSelected;
                }

                if (beginDrag)
                {
                    Chart.IsObjectDragging = true;
                    Chart.RefreshObjects();

                    // An ongoing drag, such as one seeded by ResetPoints, keeps its stored
                    // position, so the first move delta is measured from there.
                    if (channelState != ChannelState.Dragging)
                    {
                        lastMouseX = location.x;
                        dragState.Offset = location.y;
                    }

                    // Anchors use a 15 px grab radius, wider than HitTest's 8 px. The start anchor
                    // is checked first, so when both anchors are within range it wins; a press on
                    // a level line away from both anchors moves the whole tool.
                    if (IsNearPoint(ref StartPoint, location.x, location.y, 15))
                    {
                        dragState.Mode = ToolState.StartPoint;
                    }
                    else if (IsNearPoint(ref EndPoint, location.x, location.y, 15))
                    {
                        dragState.Mode = ToolState.EndPoint;
                    }
                    else
                    {
                        dragState.Mode = ToolState.Move;
                    }

                    Chart.DeselectAll();
                    IsSelected = true;
                    channelState = ChannelState.Dragging;
                    Chart.SetEventState(ChartEvent.ObjectEditing, true);
                    return;
                }
            }

            // Unselecting object.
            bool oldSelected = IsSelected;
            // A press that misses, or may not start a drag, deselects the tool and repaints the
            // panel; the chart's object list is refreshed only if the tool had been selected.
            IsSelected = false;
            Panel.InvalidateRender();

            if (oldSelected)
            {
                Chart.RefreshObjects();
            }

            channelState = ChannelState.Dragging;
            Chart.SetEventState(ChartEvent.ObjectEditing, true);
        }

        public override void OnMouseMove(D2DPoint location)
        {
            if (Chart == null)
            {
                return;
            }

            if (Panel == null)
            {
                return;
            }

            if (!IsSelected)
            {
                return;
            }

            if (channelState == ChannelState.Dragging)
            {
                // Deltas are measured from the last recorded pointer. For example, a move from
                // (100,50) to (110,45) gives (10,-5), and Move shifts both anchors by that amount.
                float deltaX = location.x - lastMouseX;
                float deltaY = location.y - dragState.Offset;

                // A zero-length move skips all recomputation.
                if (Math.Abs(deltaX) > float.Epsilon || Math.Abs(deltaY) > float.Epsilon)
                {
                    switch (dragState.Mode)
                    {
                        case ToolState.Move:
                            StartPoint.Offset(deltaX, deltaY);
                            EndPoint.Offset(deltaX, deltaY);
                            StartValue.X = Chart.XToValue(StartPoint.x);
                            EndValue.X = Chart.XToValue(EndPoint.x);

                            // When the start Y is valid, the end Y shifts by the same value change
                            // that the start received after AdjustValuePoint, so the value gap
                            // between anchors stays fixed. For example, if start goes from 100.0
                            // to 101.5, end goes from 95.0 to 96.5.
                            if (NumberChecks.IsValid(StartValue.Y))
                            {
                                double previousY = StartValue.Y;
                                StartValue.Y = Panel.PixelToValue(StartPoint.y);
                                AdjustValuePoint(ref StartValue);
                                double offsetY = StartValue.Y - previousY;
                                EndValue.Y = EndValue.Y + offsetY;
                            }
                            else
                            {
                                // Without a valid start Y, both Y values are converted directly
                                // from pixels.
                                StartValue.Y = Panel.PixelToValue(StartPoint.y);
                                EndValue.Y = Panel.PixelToValue(EndPoint.y);
                                AdjustValuePoint(ref StartValue);
                            }

                            break;

                        case ToolState.StartPoint:
                            // An anchor drag snaps the anchor to the pointer itself rather than
                            // applying a delta, and it repaints only when the anchor actually
                            // moved.
                            if (!StartPoint.Equals(location))
                            {
                                StartPoint = location;
                                StartValue.X = Chart.XToValue(StartPoint.x);
                                StartValue.Y = Panel.PixelToValue(StartPoint.y);
                                AdjustValuePoint(ref StartValue);
                                Chart.Update();
                            }

                            break;

                        case ToolState.EndPoint:
                            if (!EndPoint.Equals(location))
                            {
                                EndPoint = location;
                                EndValue.X = Chart.XToValue(EndPoint.x);
                                EndValue.Y = Panel.PixelToValue(EndPoint.y);
                                AdjustValuePoint(ref EndValue);
                                Chart.Update();
                            }

                            break;

                        default:
                            break;
                    }
                }
            }

            // The pointer is recorded on every move, even with no drag, so the next delta starts
            // from here.
            lastMouseX = location.x;
            dragState.Offset = location.y;
            Chart.Update();
        }

        public override void OnMouseUp(D2DPoint location)
        {
            if (Chart == null)
            {
                return;
            }

            if (IsHidden)
            {
                return;
            }

            // The mode is captured before it is cleared, so ObjectChanged is raised only when a
            // drag mode was actually active.
            ToolState previousMode = dragState.Mode;
            dragState.Mode = ToolState.None;

            // The tool stays selected if the release hits it or if the chart still flags an object
            // drag.
            bool selected = HitTest(location) || Chart.IsObjectDragging;

            if (IsSelected)
            {
                if (previousMode != ToolState.None)
                {
                    Chart.RaiseObjectChanged(CustomInfo, ObjectType);
                }

                Chart.IsObjectDragging = false;
                dragState.Mode = ToolState.None;

                // Pixel points are rebuilt from the values, and again if NormalizePoints reports
                // that it changed the values.
                RecalculatePoints();
                if (NormalizePoints(ref StartValue, ref EndValue))
                {
                    UpdatePixelPoints();
                }

                IsSelected = selected;
                Chart.DeselectAll();
            }

            // Assigned outside the branch so an unselected tool released over itself becomes
            // selected.
            IsSelected = selected;
            Chart.NeedsRedraw = true;
            Chart.RefreshObjects();

            channelState = ChannelState.Idle;
            Chart.SetEventState(ChartEvent.ObjectEditing, false);
        }

        /// <summary>
        /// Prepares a tool for placement: it starts a drag in EndPoint mode so the following moves
        /// carry the end anchor, seeding the previous position from the chart's current mouse
        /// position rounded to whole pixels.
        /// </summary>
        public override void ResetPoints()
        {
            IsSelected = IsNew;
            dragState.Mode = ToolState.EndPoint;

            channelState = ChannelState.Dragging;
            // Get the values for delta coordinates.
            lastMouseX = (int)Math.Round(Chart.GetMouseX());
            dragState.Offset = (int)Math.Round(Chart.GetMouseY());

            AdjustValuePoint(ref StartValue);
        }

        protected override void OnPaint(D2DGraphics graphics)
        {
            if (graphics == null)
            {
                return;
            }

            if (Panel == null)
            {
                return;
            }

            if (IsHidden)
            {
                return;
            }

            // When SwapIfReversed exchanges the anchors, the mode flips too, so the handle under
            // the pointer keeps following it.
            if (SwapIfReversed(ref StartPoint, ref EndPoint))
            {
                ToolState mode = dragState.Mode;
                if (mode == ToolState.StartPoint)
                {
                    dragState.Mode = ToolState.EndPoint;
                }
                else if (mode == ToolState.EndPoint)
                {
                    dragState.Mode = ToolState.StartPoint;
                }
            }

            UpdatePixelPoints();

            float actualWidth = GetWidth();
            float actualHeight = GetHeight();
            // Bounds start at the start anchor; InnerBounds is inset 5 px on each side, which
            // removes 10 px from its width and height.
            Bounds = new D2DRect(StartPoint.x, StartPoint.y, actualWidth, actualHeight);
            InnerBounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, actualWidth - 10f, actualHeight - 10f);

            DrawLevels(graphics, Bounds);

            // The anchor line and the selection handles appear only while the tool is selected.
            if (!IsSelected)
            {
                return;
            }

            graphics.DrawLine(StartPoint, EndPoint, LineColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            D2DPoint[] handles = new D2DPoint[] { StartPoint, EndPoint };
            Chart.DrawSelectionHandles(graphics, handles, LineColor, LineWidth);
        }

        public override bool HitTest(D2DPoint location)
        {
            // Anything more than 8 px left of the start anchor is rejected at once, since the
            // level lines begin at the start anchor's x.
            if (location.x < StartPoint.x - 8)
            {
                return false;
            }

            if (IsNearPoint(ref StartPoint, location, 8))
            {
                return true;
            }

            if (IsNearPoint(ref EndPoint, location, 8))
            {
                return true;
            }
            // The level segments as recorded by the last DrawLevels call are tested, and a hit on
            // any of them counts.
            foreach (object item in priceLines)
            {
                D2DPoint point1 = new D2DPoint((float)(item as LineSegment).StartX, (float)((LineSegment)item).StartY);
                D2DPoint point2 = new D2DPoint((float)((LineSegment)item).EndX, (float)(item as LineSegment).EndY);
                if (ChartObjectBase.IsNearLine(ref point1, ref point2, location))
                {
                    return true;
                }
            }

            return false;
        }

        private void DrawLevels(D2DGraphics graphics, D2DRect rect)
        {
            if (graphics == null)
            {
                return;
            }

            if (Panel == null)
            {
                return;
            }

            if (Chart == null)
            {
                return;
            }

            // Level lines run to a fixed right margin, the plot width less the right axis width
            // less 35 px, regardless of the end anchor's x.
            rect.right = Chart.PlotWidth - Chart.RightAxisWidth - 35;

            // A rectangle entirely outside the panel horizontally draws nothing; otherwise its
            // edges are clipped to the panel.
            if (rect.right < Panel.Bounds.left)
            {
                return;
            }

            if (rect.left > Panel.Bounds.right)
            {
                return;
            }

            if (rect.left < Panel.Bounds.left)
            {
                rect.left = Panel.Bounds.left;
            }

            if (rect.right > Panel.Bounds.right)
            {
                rect.right = Panel.Bounds.right;
            }

            // Label width is measured on sample text built from the top price and -127.2, widened
            // by 20%, and then removed from the line length so the labels fit between the line
            // ends and the margin.
            double topValue = Panel.PixelToValue(rect.top);
            string sampleText = string.Format(IntrabarsVolumeParameters.DecodeString(1846968470, 0L, null, 4), topValue.ToString(PriceAggregator.ResolveEncodedString(1481494001, null, 0)), -127.2);
            int labelWidth = (int)Math.Round(Chart.MeasureText(graphics, sampleText, LabelFont).width * 1.2);

            rect.right -= labelWidth;

            bool reversed = false;
            // The order of the two coordinates sets the percentage direction used in the labels.
            if (Coordinates.Count > 1)
            {
                reversed = (double)Coordinates[0] < (double)Coordinates[1];
            }

            D2DColor labelColor = GetLabelColor(LineColor);
            D2DRect labelRect = new D2DRect(0f, 0f, 0f, 0f);

            for (int i = 0; i < levels.Count; i++)
            {
                double level = levels[i];
                // For example, with top 100, height 200 and level 0.618, y = 100 + 200 * 0.382 =
                // 176.4, which rounds to 176.
                int y = (int)Math.Round(rect.top + rect.Height * (1d - level));

                // Levels that land outside the panel vertically are neither drawn nor recorded in
                // priceLines.
                if (y > Panel.Bounds.bottom || y < Panel.Bounds.top)
                {
                    continue;
                }

                // Levels 0.5 and 1 are emphasized in the label colour.
                bool highlighted = Math.Abs(level - 0.5) < float.Epsilon || Math.Abs(level - 1d) < float.Epsilon;
                D2DColor levelColor = highlighted ? labelColor : LineColor;

                graphics.DrawLine(rect.left, y, rect.right, y, levelColor, LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

                // The drawn segment is stored for HitTest.
                priceLines[i].StartX = rect.left;
                priceLines[i].StartY = y;
                priceLines[i].EndX = rect.right;
                priceLines[i].EndY = y;

                // Labels are skipped while any drag mode is active.
                if (dragState.Mode != ToolState.None)
                {
                    continue;
                }

                if (IsHidden)
                {
                    continue;
                }

                // Level 0.618 gives 38.2 normally and 61.8 when reversed.
                double percent = reversed ? level * 100d : (1d - level) * 100d;
                string percentText = percent.ToString(Images.DecodeString(typeof(SpeedLinesTool), 3, 1336555960, 'z'), (IFormatProvider)PanelHost.GetCulture('\u030E', 800));

                // The label box is 20 px tall, starts 6 px above the line and sits right of the
                // line end. Its price is read at the line's y, which is labelRect.top + 6.
                labelRect.top = y - 6;
                labelRect.bottom = labelRect.top + 20f;
                labelRect.left = rect.right + 5f;
                labelRect.right = rect.right + labelWidth;

                double value = Panel.PixelToValue(labelRect.top + 6d);
                string valueText = Panel.FormatLabel(value);
                string labelText = string.Format(IntrabarsVolumeParameters.DecodeString(1846968471, 6L, null, 5), valueText, percentText);

                D2DWinFormExtensions.DrawText(graphics, labelText, levelColor, LabelFont, labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, LabelFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, LabelFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.WholeWord, DWriteTextOptions.Clip);
            }

            // The bottom edge gets its own price label, with a suffix chosen by direction.
            if (dragState.Mode == ToolState.None && !IsHidden)
            {
                labelRect.top = rect.bottom - 6f;
                labelRect.bottom = labelRect.top + 20f;
                labelRect.left = rect.right + 5f;
                labelRect.right = rect.right + labelWidth;

                double bottomValue = Panel.PixelToValue(labelRect.top + 6d);
                string bottomText = Panel.FormatLabel(bottomValue);

                if (reversed)
                {
                    bottomText = string.Concat(bottomText, StringDecoder.DecodeString(309606471, 0, null, 18));
                }
                else
                {
                    bottomText = string.Concat(bottomText, SupportResistanceZonesLengthExtensions.DecodeString(0, 8, null, 871199730));
                }

                D2DWinFormExtensions.DrawText(graphics, bottomText, labelColor, LabelFont, labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, LabelFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, LabelFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.WholeWord, DWriteTextOptions.Clip);
            }

            // The bottom edge line is always drawn in the label colour, even during a drag.
            graphics.DrawLine(rect.left, rect.bottom, rect.right, rect.bottom, labelColor, (float)LineWidth, NumberChecks.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
        }
    }
}
