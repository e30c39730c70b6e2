/*
 * Draws a regression channel over the bars between two chart points and lets the user edit it with
 * the pointer, using HasChanged as the selected flag. DrawChannel fits a least-squares line to the
 * closes in the bar range, offsets it up and down by maxDeviation, draws the three lines and
 * stores their end pixels in lines. HitTest and the handle search read those stored pixels, so
 * they follow the last draw. OnMouseMove picks the held handle and sets selectionState to
 * Dragging. OnMouseDown then moves the points by the pointer delta, and OnMouseUp ends the drag
 * and converts pixels back to values.
 */
using System.Collections.Generic;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
    /// <summary>
    /// Raff regression channel drawing tool.
    /// </summary>
    internal sealed class RegressionChannelTool : DrawingObjectBase
    {
        /// <summary>
        /// Element names the part being dragged. Minimum and Maximum are not a range: they hold the
        /// last pointer x and y, the anchor that the next drag delta is measured from.
        /// </summary>
        private PriceChartRenderer.Extent dragInfo;
        /// <summary>
        /// Index 0 is the lower band (fit minus maxDeviation), 1 the fitted line and 2 the upper
        /// band. DrawChannel writes their pixel coordinates, and the handles, hit testing and
        /// ConvertPixelsToValues read them.
        /// </summary>
        private readonly List<LineSegment> lines = new List<LineSegment>();
        /// <summary>
        /// Dragging from the handle pick in OnMouseMove until OnMouseUp. OnMouseDown moves nothing
        /// in any other state.
        /// </summary>
        private ChartItemBase selectionState = ChartItemBase.Idle;

        public RegressionChannelTool(D2DColor color, string key, ChartObjectStore store)
              : base(color, store)
        {
            ResetDefaults();
            ObjectKind = ObjectType.otRaffRegression;
            // Exactly three zeroed segments are created, so indexes 0 to 2 are always valid. Until
            // the first draw, every coordinate is 0.
            for (int i = 0; i != 3; i++)
            {
                lines.Add(new LineSegment(0d, 0d, 0d, 0d));
            }
            Scale = store;
            Chart = store.Chart;
            Color = color;
            IsHidden = false;
            // Start with nothing held and the drag anchor at the origin.
            dragInfo.Element = ChartElement.None;
            selectionState = ChartItemBase.Idle;
            dragInfo.Minimum = 0f;
            dragInfo.Maximum = 0f;
            Key = key;
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        protected override void ClearState(bool value)
        {
            base.ClearState(value);
        }

        /// <summary>
        /// Puts the channel into a fresh, unselected state. It zeroes the drag anchor, clears the
        /// chart's dragging flag, asks for a redraw and re-derives values from the current pixels.
        /// </summary>
        public override void OnLoad()
        {
            dragInfo.Minimum = 0f;
            dragInfo.Maximum = 0f;
            if (Chart != null)
            {
                Chart.isDragging = false;
                Chart.InvalidateIfSet();
                Chart.needsRedraw = true;
            }
            HasChanged = false;
            ConvertPixelsToValues();
            IsHidden = false;
        }

        /// <summary>
        /// The selection event is raised only for a channel that is already selected.
        /// </summary>
        public override void OnStart(D2DPoint point)
        {
            if (!HasChanged)
            {
                return;
            }
            StockChartControl chart = Chart;
            if (chart == null)
            {
                return;
            }
            chart.RaiseItemSelected(ObjectKind, Key);
        }

        /// <summary>
        /// Does the press work of the drag. A miss deselects the channel and leaves edit mode. A
        /// hit on a selectable channel records the anchor, picks the handle under the pointer,
        /// selects the channel and enters edit mode.
        /// </summary>
        public override void OnMouseMove(D2DPoint point)
        {
            if (Chart == null || Scale == null)
            {
                return;
            }
            if (IsHidden)
            {
                return;
            }
            if (!HitTest(point))
            {
                // Keep the old selection so the chart is invalidated only when something was
                // actually deselected.
                bool wasSelected = HasChanged;
                HasChanged = false;
                Scale.Invalidate();
                if (wasSelected)
                {
                    Chart.InvalidateIfSet();
                }
                selectionState = ChartItemBase.Idle;
                Chart.ApplyToggle(ChartMode.EditObject, false);
                return;
            }
            if (!Selectable)
            {
                return;
            }
            Chart.ResetDirtyFlags();
            // While CountIndicatorEntries is nonzero, only a channel that is already selected goes
            // on to start a drag.
            if (Chart.CountIndicatorEntries() != 0 && !HasChanged)
            {
                return;
            }
            Chart.isDragging = true;
            // The anchor is taken only when a drag begins. Repeated calls during a drag keep the
            // delta measured from the last applied position.
            if (selectionState != ChartItemBase.Dragging)
            {
                dragInfo.Minimum = point.x;
                dragInfo.Maximum = point.y;
            }
            // Handles are the two ends of the upper (2) and lower (0) segments as last drawn, hit
            // within 8 pixels. The fitted line has no handle.
            D2DPoint handle = lines[2].StartPoint();
            // Handles are tested in order: upper start, upper end, lower start, lower end. If none
            // is hit, the whole channel is moved.
            if (PriceStyleParameters.IsPointClicked(ref handle, point, 8, 339, 'ŉ'))
            {
                dragInfo.Element = ChartElement.UpperStart;
            }
            else
            {
                handle = lines[2].EndPoint();
                if (PriceStyleParameters.IsPointClicked(ref handle, point, 8, 125, 'g'))
                {
                    dragInfo.Element = ChartElement.UpperEnd;
                }
                else
                {
                    handle = lines[0].StartPoint();
                    if (PriceStyleParameters.IsPointClicked(ref handle, point, 8, 181, '¯'))
                    {
                        dragInfo.Element = ChartElement.LowerStart;
                    }
                    else
                    {
                        handle = lines[0].EndPoint();
                        if (PriceStyleParameters.IsPointClicked(ref handle, point, 8, 511, 'ǥ'))
                        {
                            dragInfo.Element = ChartElement.LowerEnd;
                        }
                        else
                        {
                            dragInfo.Element = ChartElement.Moving;
                        }
                    }
                }
            }
            // Clears the dirty flags a second time, after the handle has been chosen.
            Chart.ResetDirtyFlags();
            HasChanged = true;
            selectionState = ChartItemBase.Dragging;
            Chart.ApplyToggle(ChartMode.EditObject, true);
        }

        /// <summary>
        /// Applies one drag step. It does so only when the channel is selected and in the Dragging
        /// state.
        /// </summary>
        public override void OnMouseDown(D2DPoint point)
        {
            if (Chart == null || Scale == null)
            {
                return;
            }
            if (!HasChanged)
            {
                return;
            }
            if (selectionState != ChartItemBase.Dragging)
            {
                return;
            }
            // When NormalizePoints swaps the two points, the held handle is swapped to the
            // opposite end. This keeps the same visible corner under the pointer.
            if (DrawingObjectBase.NormalizePoints(ref StartPoint, ref EndPoint))
            {
                switch (dragInfo.Element)
                {
                    case ChartElement.UpperStart:
                        dragInfo.Element = ChartElement.UpperEnd;
                        break;
                    case ChartElement.UpperEnd:
                        dragInfo.Element = ChartElement.UpperStart;
                        break;
                    case ChartElement.LowerStart:
                        dragInfo.Element = ChartElement.LowerEnd;
                        break;
                    case ChartElement.LowerEnd:
                        dragInfo.Element = ChartElement.LowerStart;
                        break;
                }
            }
            // Delta from the last applied pointer position. With anchor (100, 50) and pointer
            // (106, 47), dx is 6 and dy is -3.
            float dx = point.x - dragInfo.Minimum;
            float dy = point.y - dragInfo.Maximum;
            // A zero delta returns before the anchor is rewritten, and the anchor is unchanged
            // anyway.
            if (dx == 0f && dy == 0f)
            {
                return;
            }
            switch (dragInfo.Element)
            {
                case ChartElement.Moving:
                    // The body drag shifts both pixel points. It then recomputes both periods from
                    // the new x.
                    OnPanelsIndexesChangedArgs.OffsetPoint(ref StartPoint, dx, dy, 370, 'Ą');
                    OnPanelsIndexesChangedArgs.OffsetPoint(ref EndPoint, dx, dy, 448, 'ƶ');
                    StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                    EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                    // When the start price is near zero, both prices are read back from pixels.
                    // Otherwise only the start price is reconverted, and the end price shifts by
                    // the same amount, so the price gap between the ends is kept.
                    if (DateTimeConversions.IsNearZero(StartValue.Y))
                    {
                        StartValue.Y = Scale.YToPrice(StartPoint.y);
                        EndValue.Y = Scale.YToPrice(EndPoint.y);
                    }
                    else
                    {
                        double previousY = StartValue.Y;
                        StartValue.Y = Scale.YToPrice(StartPoint.y);
                        double shift = StartValue.Y - previousY;
                        EndValue.Y = EndValue.Y + shift;
                    }
                    break;
                // Start and end act as corners of a box. UpperStart moves the x of whichever point
                // is further left and the y of whichever is smaller. On equal values, EndPoint
                // moves.
                case ChartElement.UpperStart:
                    if (StartPoint.x < EndPoint.x)
                    {
                        StartPoint.x = StartPoint.x + dx;
                        StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                    }
                    else
                    {
                        EndPoint.x = EndPoint.x + dx;
                        EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                    }
                    if (StartPoint.y < EndPoint.y)
                    {
                        StartPoint.y = StartPoint.y + dy;
                        StartValue.Y = Scale.YToPrice(StartPoint.y);
                    }
                    else
                    {
                        EndPoint.y = EndPoint.y + dy;
                        EndValue.Y = Scale.YToPrice(EndPoint.y);
                    }
                    break;
                // UpperEnd moves the rightmost x and the smaller y.
                case ChartElement.UpperEnd:
                    if (StartPoint.x > EndPoint.x)
                    {
                        StartPoint.x = StartPoint.x + dx;
                        StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                    }
                    else
                    {
                        EndPoint.x = EndPoint.x + dx;
                        EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                    }
                    if (StartPoint.y < EndPoint.y)
                    {
                        StartPoint.y = StartPoint.y + dy;
                        StartValue.Y = Scale.YToPrice(StartPoint.y);
                    }
                    else
                    {
                        EndPoint.y = EndPoint.y + dy;
                        EndValue.Y = Scale.YToPrice(EndPoint.y);
                    }
                    break;
                // LowerStart moves the leftmost x and the larger y.
                case ChartElement.LowerStart:
                    if (StartPoint.x < EndPoint.x)
                    {
                        StartPoint.x = StartPoint.x + dx;
                        StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                    }
                    else
                    {
                        EndPoint.x = EndPoint.x + dx;
                        EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                    }
                    if (StartPoint.y > EndPoint.y)
                    {
                        StartPoint.y = StartPoint.y + dy;
                        StartValue.Y = Scale.YToPrice(StartPoint.y);
                    }
                    else
                    {
                        EndPoint.y = EndPoint.y + dy;
                        EndValue.Y = Scale.YToPrice(EndPoint.y);
                    }
                    break;
                // LowerEnd moves the rightmost x and the larger y.
                case ChartElement.LowerEnd:
                    if (StartPoint.x > EndPoint.x)
                    {
                        StartPoint.x = StartPoint.x + dx;
                        StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
                    }
                    else
                    {
                        EndPoint.x = EndPoint.x + dx;
                        EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
                    }
                    if (StartPoint.y > EndPoint.y)
                    {
                        StartPoint.y = StartPoint.y + dy;
                        StartValue.Y = Scale.YToPrice(StartPoint.y);
                    }
                    else
                    {
                        EndPoint.y = EndPoint.y + dy;
                        EndValue.Y = Scale.YToPrice(EndPoint.y);
                    }
                    break;
            }
            // The current pointer becomes the anchor for the next step.
            dragInfo.Minimum = point.x;
            dragInfo.Maximum = point.y;
            Chart.Update();
        }

        /// <summary>
        /// Ends a drag. If the channel was selected and a part was held, completion is reported.
        /// The pixels are then converted back to values. The channel stays selected only if the
        /// pointer is still over it or the chart still reports dragging. Edit mode is always left.
        /// </summary>
        public override void OnMouseUp(D2DPoint point)
        {
            if (Chart == null || Scale == null)
            {
                return;
            }
            if (IsHidden)
            {
                return;
            }
            ChartElement element = dragInfo.Element;
            dragInfo.Element = ChartElement.None;
            bool selected = HitTest(point) ? true : Chart.isDragging;
            if (HasChanged)
            {
                if (element != ChartElement.None)
                {
                    Chart.RaiseUserDrawingComplete(Key, ObjectKind);
                }
                Chart.isDragging = false;
                dragInfo.Element = ChartElement.None;
                ConvertPixelsToValues();
                Chart.ResetDirtyFlags();
                // Selection after release: a release away from the channel deselects it unless the
                // chart is dragging.
                HasChanged = selected;
                Chart.needsRedraw = true;
                Chart.InvalidateIfSet();
            }
            selectionState = ChartItemBase.Idle;
            Chart.ApplyToggle(ChartMode.EditObject, false);
        }

        /// <summary>
        /// The base conversion runs first. Then the vertical extent of StartPoint and EndPoint is
        /// replaced by the band edges from the last draw.
        /// </summary>
        public override void ConvertPixelsToValues()
        {
            base.ConvertPixelsToValues();
            // Whichever band starts higher in pixels supplies StartPoint.y, and the other band's
            // end supplies EndPoint.y. On equal values, the upper band supplies the start.
            if (lines[0].StartY < lines[2].StartY)
            {
                StartPoint.y = (int)OhlcSeriesPainter.RoundValue(lines[0].StartY, '˫', 700);
                EndPoint.y = (int)OhlcSeriesPainter.RoundValue(lines[2].EndY, 'Ǡ', 439);
                return;
            }
            StartPoint.y = (int)OhlcSeriesPainter.RoundValue(lines[2].StartY, 'Y', 14);
            EndPoint.y = (int)System.Math.Round(lines[0].EndY);
        }

        /// <summary>
        /// Arms a drag of the lower-end handle, anchored at the chart's current pointer position. A
        /// following OnMouseDown then moves that corner. The channel counts as selected only if it
        /// is selectable.
        /// </summary>
        public override void Refresh()
        {
            HasChanged = Selectable;
            dragInfo.Element = ChartElement.LowerEnd;
            selectionState = ChartItemBase.Dragging;
            dragInfo.Minimum = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointX(), '#', 116);
            dragInfo.Maximum = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointY(), '͒', 773);
        }

        /// <summary>
        /// Draws the channel when the chart, its scale and the graphics are present and the channel
        /// is not hidden.
        /// </summary>
        protected override void OnDraw(D2DGraphics graphics)
        {
            if (graphics == null || Chart == null || Scale == null)
            {
                return;
            }
            if (IsHidden)
            {
                return;
            }
            // Same handle swap as in OnMouseDown, so a drag keeps its corner after normalization.
            if (DrawingObjectBase.NormalizePoints(ref StartPoint, ref EndPoint))
            {
                switch (dragInfo.Element)
                {
                    case ChartElement.UpperStart:
                        dragInfo.Element = ChartElement.UpperEnd;
                        break;
                    case ChartElement.UpperEnd:
                        dragInfo.Element = ChartElement.UpperStart;
                        break;
                    case ChartElement.LowerStart:
                        dragInfo.Element = ChartElement.LowerEnd;
                        break;
                    case ChartElement.LowerEnd:
                        dragInfo.Element = ChartElement.LowerStart;
                        break;
                }
            }
            // Values are turned into pixels before the rectangles are built, so the rectangles
            // match the current scroll and scale.
            ConvertValuesToPixels();
            float width = GetWidth();
            float height = GetHeight();
            ClipRect = new D2DRect(StartPoint.x, StartPoint.y, width, height);
            // Bounds is ClipRect inset 5 pixels on each side. A 200-pixel-wide clip gives bounds
            // 190 wide, starting 5 pixels in.
            Bounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);
            DrawChannel(graphics, ClipRect);
        }

        /// <summary>
        /// True near the diagonal between the two points or near any of the three drawn segments.
        /// </summary>
        public override bool HitTest(D2DPoint point)
        {
            // The 8-pixel margin on both sides takes StartPoint as the left point, which
            // NormalizePoints is used for.
            if (point.x < StartPoint.x - 8f)
            {
                return false;
            }
            if (point.x > EndPoint.x + 8f)
            {
                return false;
            }
            if (DrawingObjectBase.IsNearLine(ref StartPoint, ref EndPoint, point))
            {
                return true;
            }
            // The segments hold the positions from the last draw, so hits follow what was last
            // painted.
            foreach (LineSegment line in lines)
            {
                D2DPoint lineStart = new D2DPoint((float)line.StartX, (float)line.StartY);
                D2DPoint lineEnd = new D2DPoint((float)line.EndX, (float)line.EndY);
                if (DrawingObjectBase.IsNearLine(ref lineStart, ref lineEnd, point))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fits the closes of the bar range and draws the channel segment by segment. It then
        /// records the band ends in lines and draws the guides and handle markers.
        /// </summary>
        private void DrawChannel(D2DGraphics graphics, D2DRect rect)
        {
            int firstBar = (int)OhlcSeriesPainter.RoundValue(StartValue.X, 'Î', 153);
            int lastBar = (int)OhlcSeriesPainter.RoundValue(EndValue.X, 'Ƿ', 416);
            // The bar range is clamped to the series: below 0 it is raised to 0, and past the last
            // bar it is lowered to the last index.
            if (firstBar < 0)
            {
                firstBar = 0;
            }
            if (lastBar < 0)
            {
                lastBar = 0;
            }
            // Only a DataFeed.BarSerie is drawn. Any other series draws nothing.
            DataFeed.BarSerieInterface series = AverageTrueRangeIndicator.GetBarSeriesForControl(Chart);
            if (!(series is DataFeed.BarSerie))
            {
                return;
            }
            double[] dates = null;
            double[] opens = null;
            double[] highs = null;
            double[] lows = null;
            double[] closes = null;
            double[] volumes = null;
            IntrabarsVolumeParameters.LoadBarArrays<DataFeed.BarSerieInterface>((DataFeed.BarSerie)(object)series, -1, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes, '\u000F', 22);
            // Without closes, highs and lows nothing is drawn, and lines keeps its earlier pixels.
            if (closes == null || highs == null || lows == null)
            {
                return;
            }
            if (firstBar > OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>((object)series as DataFeed.BarSerie, 'ʨ', 673) - 1)
            {
                firstBar = OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>((object)series as DataFeed.BarSerie, 'ǯ', 486) - 1;
            }
            if (lastBar > OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>((DataFeed.BarSerie)(object)series, '̖', 799) - 1)
            {
                lastBar = OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>((object)series as DataFeed.BarSerie, 'Ę', 273) - 1;
            }

            double sumX = 0d;
            double sumY = 0d;
            double sumXX = 0d;
            double sumXY = 0d;
            // A reversed range collapses to a single bar.
            if (firstBar > lastBar)
            {
                lastBar = firstBar;
            }
            // Count is the number of bars in the range, the same bars the deviation search uses.
            // For bars 10 to 14, count is 5 and the fit uses the closes of bars 10 to 14 at x = 1
            // to 5.
            int count = lastBar - firstBar + 1;
            // Bars are numbered from 1 here, not from the bar index. For count 5 this gives sumX =
            // 15 and sumXX = 55.
            for (int i = 1; i != count + 1; i++)
            {
                int index = firstBar + i - 1;
                sumX += i;
                double close = closes[index];
                sumY += close;
                sumXX += i * i;
                sumXY += close * i;
            }
            // These are the least-squares sums with the means folded in. Slope = covariance /
            // variance. For count 5 the variance term is 55 - 225 / 5 = 10. A single bar has
            // slope 0.
            double covariance = sumXY - sumX * sumY / count;
            double variance = sumXX - sumX * sumX / count;
            double slope = count > 1 ? covariance / variance : 0d;
            // The fitted value at the first bar: the mean close minus (count - 1) / 2 * slope.
            double intercept = 1d / count * sumY - (count - 1) / 2d * slope;
            // The per-bar step is the fitted slope.
            double step = slope;

            // previous starts at 0, so the first bar is skipped. Only bars after it are compared
            // with their fitted value.
            double previous = 0d;
            int position = 0;
            // Each bar's high above the fit and low below it are folded into maxDeviation, which
            // starts at negative infinity.
            double maxDeviation = double.NegativeInfinity;
            for (int bar = firstBar; bar != lastBar + 1; bar++)
            {
                position++;
                double value = intercept + step * (position - 1);
                // Nonzero previous is used as the "not the first bar" test.
                if (MathHelpers.Abs(previous, 928, 954) > double.Epsilon)
                {
                    double above = highs[bar] - value;
                    double below = value - lows[bar];
                    maxDeviation = RectangleTool.ClampMax(RectangleTool.ClampMax(maxDeviation, above, 85, 'I'), below, 398, 'ƒ');
                }
                previous = value;
            }

            position = 0;
            previous = 0d;
            for (int bar = firstBar; bar != lastBar + 1; bar++)
            {
                position++;
                double value = intercept + step * (position - 1);
                // Each step spans from the pixel of the previous bar to the pixel of this bar,
                // joining the fitted value before it to the one at it.
                float x1 = (float)Chart.XPixelFromPeriod(bar - 1, false);
                float x2 = (float)Chart.XPixelFromPeriod(bar, false);

                double y1 = Scale.PriceToY(previous + maxDeviation);
                double y2 = Scale.PriceToY(value + maxDeviation);
                // Only the fitted values at the first and last bar are recorded as band ends. The
                // first bar draws nothing, because previous is still 0.
                if (bar == firstBar)
                {
                    lines[2].StartY = y2;
                }
                if (bar == lastBar)
                {
                    lines[2].EndY = y2;
                }
                // Upper band: fit plus maxDeviation. The lower and middle passes below repeat this
                // with minus the deviation and with the fit itself.
                if (MathHelpers.Abs(previous, 143, 149) > double.Epsilon)
                {
                    ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, x1, (float)y1, x2, (float)y2, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 620, 512);
                }

                y1 = Scale.PriceToY(previous - maxDeviation);
                y2 = Scale.PriceToY(value - maxDeviation);
                if (bar == firstBar)
                {
                    lines[0].StartY = y2;
                }
                if (bar == lastBar)
                {
                    lines[0].EndY = y2;
                }
                if (MathHelpers.Abs(previous, 763, 737) > double.Epsilon)
                {
                    ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, x1, (float)y1, x2, (float)y2, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 256, 364);
                }

                y1 = Scale.PriceToY(previous);
                y2 = Scale.PriceToY(value);
                if (bar == firstBar)
                {
                    lines[1].StartY = y2;
                }
                if (bar == lastBar)
                {
                    lines[1].EndY = y2;
                }
                if (MathHelpers.Abs(previous, 920, 898) > double.Epsilon)
                {
                    ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, x1, (float)y1, x2, (float)y2, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 688, 732);
                }
                previous = value;
            }

            // Segment x is set to the clip rectangle's edges rather than to bar pixels, so handles
            // sit at the box edges.
            lines[0].StartX = rect.left;
            lines[0].EndX = rect.right;
            lines[1].StartX = rect.left;
            lines[1].EndX = rect.right;
            lines[2].StartX = rect.left;
            lines[2].EndX = rect.right;

            // During a body drag, vertical guides mark both edges of the range, from
            // Scale.LowerBound plus Scale.Offset to Scale.Height.
            if (!IsHidden && dragInfo.Element == ChartElement.Moving)
            {
                ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, rect.left, (float)(Scale.LowerBound + Scale.Offset), rect.left, (float)Scale.Height, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 338, 318);
                ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, rect.right, (float)(Scale.LowerBound + Scale.Offset), rect.right, (float)Scale.Height, Color, LineWidth, DateTimeConversions.ToDashStyle(Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 637, 529);
            }

            // Markers are drawn only for a selected channel.
            if (!HasChanged)
            {
                return;
            }
            List<D2DPoint> markers = new List<D2DPoint>();
            // Only the upper and lower bands get markers. This gives four points, matching the
            // four handles tested in OnMouseMove.
            for (int i = 0; i < lines.Count; i++)
            {
                if (i != 0 && i != 2)
                {
                    continue;
                }
                LineSegment line = lines[i];
                markers.Add(new D2DPoint((float)line.StartX, (float)line.StartY));
                markers.Add(new D2DPoint((float)line.EndX, (float)line.EndY));
            }
            Chart.DrawPointMarkers(graphics, markers, Color, LineWidth);
        }

        /// <summary>
        /// Returns the symbol's GetMinTick result for the price. The price itself is not rounded
        /// here.
        /// </summary>
        internal static double RoundPriceToTick<T0>(T0 symbol, double price, char key1, char key2)
          where T0 : DataFeed.SymbolSelection
        {
            return symbol.GetMinTick(price);
        }

        /// <summary>
        /// Compares the points with D2DPoint's inequality operator.
        /// </summary>
        internal static bool PointsAreDifferent(D2DPoint first, D2DPoint second, short key1, int key2)
        {
            return first != second;
        }
    }
}
