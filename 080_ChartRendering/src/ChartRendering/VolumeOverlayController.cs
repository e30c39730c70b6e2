/*
 * Draws a navigator strip along the bottom of the chart and turns mouse input on it into changes
 * of the chart's visible bar range. Draw lays out a left and a right scroll button, a track with a
 * date label wherever the chosen renderer reports a new period, two handles at the bar indices ႤႰႰ
 * and ႤႤႣ, and a fill between them. Draw stores the button, handle and track rectangles and the
 * pixel width per bar in fields, and the mouse handlers read them. Hit tests and drags therefore
 * reflect the most recent Draw. HandleMouseDown starts a drag, HandleMouseMove applies whole-bar
 * moves to ႤႰႰ and ႤႤႣ, and HandleMouseUp ends the drag.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Drawing;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed partial class VolumeOverlayController
    {
        /// <summary>
        /// Which part is being dragged, or None when idle. StartDrag sets it, HandleMouseUp clears
        /// it, and HandleMouseMove branches on it.
        /// </summary>
        private VolumeOverlayController.DragHandle activeHandle;

        /// <summary>
        /// Every Draw rebuilds this rectangle and the other hit rectangles. Until the first Draw
        /// they hold default values.
        /// </summary>
        private D2DRect scrollLeftRect;

        private D2DRect trackRect;

        private D2DRect scrollRightRect;

        private D2DRect endHandleRect;

        /// <summary>
        /// X position from which the next move is measured. It moves only after a move that changes
        /// the range, so small moves add up until they reach a whole bar.
        /// </summary>
        private float dragStartX;

        /// <summary>
        /// Kept apart from activeHandle so that HandleMouseUp can report whether a drag actually
        /// ended.
        /// </summary>
        private bool isDragging;

        private StockChartDX.StockChartControl chart;

        /// <summary>
        /// Pixel width of one bar, taken from the last Draw. While it is zero, HandleMouseMove will
        /// not drag.
        /// </summary>
        private float barWidth;

        private D2DRect startHandleRect;

        /// <summary>
        /// The chart may be null. Each public method checks for that before using it.
        /// </summary>
        public VolumeOverlayController(StockChartDX.StockChartControl a)
        {
            this.chart = a;
        }

        public bool HasActiveHandle()
        {
            return this.activeHandle != VolumeOverlayController.DragHandle.None;
        }

        /// <summary>
        /// Returns without drawing when the graphics, the chart, the ႤႨႷ collection, the count from
        /// ႠႤႤ() or FindRenderer's result is missing or empty. In that case the stored rectangles
        /// keep their previous values.
        /// </summary>
        public void Draw(D2DGraphics a)
        {
            if (a != null && this.chart != null)
            {
                if (this.chart.ႤႨႷ != null && this.chart.ႤႨႷ.Count >= 1)
                {
                    int barCount = this.chart.ႠႤႤ();
                    if (barCount >= 1)
                    {
                        ChartPanelRenderer renderer = this.FindRenderer();
                        if (renderer != null)
                        {
                            // The strip runs from x 0 across width ႤႰႷ, starts at ႤႭႭ + ႤႭႥ and is
                            // ႤႭႳ tall. It is then narrowed step by step into the track.
                            D2DRect rect_ = new D2DRect(0f, (float)this.chart.ႤႭႭ + (float)this.chart.ႤႭႥ, (float)this.chart.ႤႰႷ, (float)this.chart.ႤႭႳ);
                            a.FillRectangle(rect_, this.chart.BackGradientTop);
                            SpeedLinesOverlay.DrawRectangleWithStyle<D2DGraphics>(a, rect_, this.chart.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 746, 707);
                            // Both scroll buttons are squares of this size.
                            float buttonSize = OverlayInteraction.ScaleRect(ref rect_, 2, 'c') - 5f;
                            this.scrollLeftRect = new D2DRect(2f, rect_.top + 3f, buttonSize, buttonSize);
                            // The track's left edge moves just past the left button, so the date
                            // labels and handles never sit under the button.
                            rect_.left = this.scrollLeftRect.right + 1f;
                            D2DPoint center = new D2DPoint(this.scrollLeftRect.left + this.scrollLeftRect.Width / 2f, this.scrollLeftRect.top + this.scrollLeftRect.Height / 2f);
                            float arrowInset = buttonSize * 0.33f;
                            // This is a triangle pointing left. Repeating the first point closes
                            // the outline. With a buttonSize of 12, the tip sits 3.96 px in from
                            // the left edge.
                            D2DPoint[] points = new D2DPoint[]
                            {
                                new D2DPoint(this.scrollLeftRect.left + arrowInset, center.y),
                                new D2DPoint(this.scrollLeftRect.right - arrowInset, this.scrollLeftRect.top + 2f),
                                new D2DPoint(this.scrollLeftRect.right - arrowInset, this.scrollLeftRect.bottom - 2f),
                                new D2DPoint(this.scrollLeftRect.left + arrowInset, center.y)
                            };

                            StockChartDX.HeikinAshiParameters.Ⴜ<D2DGraphics>(a, points, this.chart.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 828, 787);
                            this.scrollRightRect = new D2DRect(rect_.right - 2f - buttonSize, rect_.top + 3f, buttonSize, buttonSize);
                            // The right button mirrors the left one, and the track's right edge is
                            // pulled in to 1 px before it.
                            rect_.right = this.scrollRightRect.left - 1f;
                            center = new D2DPoint(this.scrollRightRect.left + this.scrollRightRect.Width / 2f, this.scrollRightRect.top + this.scrollRightRect.Height / 2f);
                            // This triangle points right, with its tip at the button's right side
                            // minus the inset.
                            points = new D2DPoint[]
                            {
                                new D2DPoint(this.scrollRightRect.right - arrowInset, center.y),
                                new D2DPoint(this.scrollRightRect.left + arrowInset, this.scrollLeftRect.top + 2f),
                                new D2DPoint(this.scrollRightRect.left + arrowInset, this.scrollLeftRect.bottom - 2f),
                                new D2DPoint(this.scrollRightRect.right - arrowInset, center.y)
                            };

                            StockChartDX.HeikinAshiParameters.Ⴜ<D2DGraphics>(a, points, this.chart.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 191, 144);
                            // The renderer's value serves as the date format string, both to
                            // measure a label and to format it. If the value is not a string, `as
                            // string` passes null.
                            object dateFormat = renderer.GetFillColor();
                            // Each label box is 1.5 times the measured text width, which leaves a
                            // margin around the text.
                            float labelWidth = this.chart.ႷႰႨ(a, dateFormat as string, this.chart.Font).width * 1.5f;
                            // The track is captured after both buttons are removed from it, so a
                            // drag that starts on a button never begins a range drag.
                            this.trackRect = rect_;
                            // Starting from MinValue lets the first bar that the renderer counts
                            // as a new period get a label.
                            DateTime lastDate = DateTime.MinValue;
                            // A label may begin only past this x. It starts just after the left
                            // button and advances after each label, which stops labels from
                            // overlapping.
                            float labelLimit = this.scrollLeftRect.right + 3f;
                            float position = rect_.left;
                            // barCount is at least 1 here, so the division is safe. For example, a
                            // 600 px track with 200 bars gives 3 px per bar.
                            float step = rect_.Width / barCount;
                            // A negative width means the two buttons overlap. The method then
                            // returns before barWidth and the handles are updated.
                            if (step < 0f)
                            {
                                return;
                            }
                            this.barWidth = step;
                            // position walks the left edge of each bar in turn.
                            for (int i = 0; i < barCount; i++)
                            {
                                if (position > labelLimit)
                                {
                                    // The label box starts 3 px right of the bar edge.
                                    D2DRect labelRect = new D2DRect(position + 3f, rect_.top, labelWidth, OverlayInteraction.ScaleRect(ref rect_, 73, '('));
                                    // A label that would run past the track's right edge is
                                    // skipped. Later bars may still get a label if it fits.
                                    if (labelRect.right < rect_.right)
                                    {
                                        DateTime date = StockChartDX.CJulian.ToDateTime(this.chart.GetJDate(i));
                                        // A tick line and a label are drawn only at a period
                                        // change. The tick sits at the bar edge.
                                        if (renderer.IsDifferentPeriod(lastDate, date))
                                        {
                                            object label = ChartStateSerializer.FormatDate<string>(ref date, dateFormat as string, 858, 867);
                                            ChartStateSerializer.DrawStyledLine<D2DGraphics>(a, position, rect_.top, position, rect_.bottom, this.chart.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 764, 'ʼ');
                                            StringFormatter.Ⴃ<Font, D2DGraphics, string>(a, label as string, this.chart.ႤႭႨ, this.chart.Font, labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, this.chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, this.chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 789, 798);
                                            // For example, a label box ending at x 180 means the
                                            // next label needs a bar edge beyond 183.
                                            labelLimit = labelRect.right + 3f;
                                            lastDate = date;
                                        }
                                    }
                                }
                                position += step;
                            }

                            D2DColor handleColor = new D2DColor(0.6f, this.chart.ႤႭႨ);
                            // The start index is clamped to 0..barCount-1 so the handle stays
                            // inside the track even when the chart holds an out-of-range index.
                            int startIndex = this.chart.ႤႰႰ;
                            if (startIndex < 0)
                            {
                                startIndex = 0;
                            }
                            if (startIndex >= barCount)
                            {
                                startIndex = barCount - 1;
                            }
                            // The handle is 5 px wide and sits 2 px right of its bar's edge. For
                            // example, a track left of 20, index 10 and a 3 px step put it at x
                            // 52.
                            this.startHandleRect = new D2DRect(rect_.left + startIndex * step + 2f, rect_.top + 1f, 5f, OverlayInteraction.ScaleRect(ref rect_, 618, 'ȋ') - 2f);
                            a.FillRectangle(this.startHandleRect, handleColor);
                            // The end index is clamped in the same way as the start index.
                            int endIndex = this.chart.ႤႤႣ;
                            if (endIndex < 0)
                            {
                                endIndex = 0;
                            }
                            if (endIndex >= barCount)
                            {
                                endIndex = barCount - 1;
                            }
                            this.endHandleRect = new D2DRect(rect_.left + endIndex * step + 2f, rect_.top + 1f, 5f, rect_.Height - 2f);
                            a.FillRectangle(this.endHandleRect, handleColor);
                            D2DColor selectionColor = new D2DColor(0.6f, this.chart.SelectionColor);
                            // The selection fill covers the horizontal gap from the start handle's
                            // right side to the end handle's left side.
                            a.FillRectangle(this.startHandleRect.right, rect_.top + 1f, this.endHandleRect.left - this.startHandleRect.right, rect_.Height - 2f, selectionColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the press is consumed. The order of tests matters: buttons come first,
        /// then the handles, then the track. The handles lie inside the track, so a press on a
        /// handle moves only that edge instead of the whole range.
        /// </summary>
        public bool HandleMouseDown(D2DPoint a)
        {
            if (this.chart != null)
            {
                if (DoubleRange.IsPointInRect(ref this.scrollLeftRect, a, 8f, 519, 598))
                {
                    this.chart.ScrollLeft(1);
                    return true;
                }
                if (DoubleRange.IsPointInRect(ref this.scrollRightRect, a, 8f, 282, 331))
                {
                    this.chart.ScrollRight(1);
                    return true;
                }
                if (DoubleRange.IsPointInRect(ref this.startHandleRect, a, 8f, 867, 818))
                {
                    this.StartDrag(VolumeOverlayController.DragHandle.Start, a.x);
                    return true;
                }
                if (DoubleRange.IsPointInRect(ref this.endHandleRect, a, 8f, 876, 829))
                {
                    this.StartDrag(VolumeOverlayController.DragHandle.End, a.x);
                    return true;
                }
                // A press anywhere else in the track drags the whole range.
                if (this.trackRect.Contains(a))
                {
                    this.StartDrag(VolumeOverlayController.DragHandle.Range, a.x);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The drag state is cleared on every release. The cursor is reset only when a drag was in
        /// progress, and the return value says whether a drag ended.
        /// </summary>
        public bool HandleMouseUp(D2DPoint a)
        {
            bool result = this.isDragging;
            this.isDragging = false;
            this.activeHandle = VolumeOverlayController.DragHandle.None;
            if (result && this.chart != null)
            {
                this.chart.ႤႨႼ.ႰႭ(StockChartDX.MouseCursorEnum.MOUSE_DEFAULT);
            }
            return result;
        }

        public bool HandleMouseMove(D2DPoint a)
        {
            if (this.chart == null)
            {
                return false;
            }
            // When no drag is active, hovering over either handle shows the split cursor and
            // reports the event as handled. Anywhere else the cursor is left unchanged.
            if (this.activeHandle == VolumeOverlayController.DragHandle.None)
            {
                if (DoubleRange.IsPointInRect(ref this.startHandleRect, a, 8f, 852, 773) || DoubleRange.IsPointInRect(ref this.endHandleRect, a, 8f, 441, 488))
                {
                    this.chart.ႤႨႼ.ႰႭ(StockChartDX.MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    return true;
                }
                return false;
            }
            if (Math.Abs(this.barWidth) < float.Epsilon)
            {
                return false;
            }
            int barCount = this.chart.ႠႤႤ();
            if (barCount < 1)
            {
                return false;
            }
            // The pixel movement becomes a whole number of bars. For example, a start x of 100, a
            // current x of 107 and a bar width of 3 give 2.33, which rounds to 2. Math.Round
            // rounds halves to even, so 2.5 becomes 2.
            int delta = (int)Math.Round((a.x - this.dragStartX) / this.barWidth);
            // dragStartX stays as it is here, so movement below one bar is kept for the next call.
            if (delta == 0)
            {
                return false;
            }
            switch (this.activeHandle)
            {
                case VolumeOverlayController.DragHandle.Start:
                    this.chart.ႤႨႼ.ႰႭ(StockChartDX.MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    // The start stays at or above 0 and below the end. For example, start 5, end 8
                    // and delta 4 give 9, which is set back to 7.
                    this.chart.ႤႰႰ = Math.Max(this.chart.ႤႰႰ + delta, 0);
                    if (this.chart.ႤႰႰ >= this.chart.ႤႤႣ)
                    {
                        this.chart.ႤႰႰ = this.chart.ႤႤႣ - 1;
                    }
                    break;

                case VolumeOverlayController.DragHandle.End:
                    this.chart.ႤႨႼ.ႰႭ(StockChartDX.MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    // The end stays at or below barCount-1 and above the start.
                    this.chart.ႤႤႣ = Math.Min(this.chart.ႤႤႣ + delta, barCount - 1);
                    if (this.chart.ႤႤႣ <= this.chart.ႤႰႰ)
                    {
                        this.chart.ႤႤႣ = this.chart.ႤႰႰ + 1;
                    }
                    break;

                case VolumeOverlayController.DragHandle.Range:
                    // A range drag toward an edge the range already touches does nothing.
                    if (delta < 0 && this.chart.ႤႰႰ <= 0)
                    {
                        return false;
                    }
                    if (delta > 0 && this.chart.ႤႤႣ >= barCount - 1)
                    {
                        return false;
                    }
                    this.chart.ႤႨႼ.ႰႭ(StockChartDX.MouseCursorEnum.MOUSE_HORIZONTAL_SPLIT);
                    // Delta is clamped so that both edges move by the same amount, which keeps the
                    // range width. For example, with start 3 and delta -5, delta becomes -3, so
                    // the start lands at 0 and the end also moves 3 bars left.
                    delta = delta < 0 ? Math.Max(delta, -this.chart.ႤႰႰ) : Math.Min(delta, barCount - 1 - this.chart.ႤႤႣ);
                    this.chart.ႤႰႰ = Math.Max(this.chart.ႤႰႰ + delta, 0);
                    this.chart.ႤႤႣ = Math.Min(this.chart.ႤႤႣ + delta, barCount - 1);
                    break;

                default:
                    return false;
            }
            // Each enabled panel is flagged for rebuild after the range changes.
            foreach (AxisScaleCalculator panel in this.chart.ႤႨႤ)
            {
                if (panel != null && panel.IsEnabled)
                {
                    panel.IsRebuilding = true;
                }
            }
            // The base resets to the current x. Any rounding remainder is dropped: after the 7 px
            // move above, 1 px is lost.
            this.dragStartX = a.x;
            this.chart.ႷႠႤ(true);
            this.chart.ႠႨႥ();
            return true;
        }

        /// <summary>
        /// Searches every enabled panel's entries for ChartPanelRenderer instances whose selection
        /// AreSelectionsEqual does not match with null. The first such renderer is taken. A later
        /// one replaces it when IndicatorLayer.Ⴜ returns true for its periodicity pair against the
        /// current best. Returns null if no renderer qualifies, and Draw then stops.
        /// </summary>
        private ChartPanelRenderer FindRenderer()
        {
            ChartPanelRenderer result = null;
            PeriodicityPair best = null;
            foreach (AxisScaleCalculator panel in this.chart.ႤႨႤ)
            {
                if (panel == null || !panel.IsEnabled)
                {
                    continue;
                }
                foreach (KeyValuePair<string, DrawingObject2> entry in panel.Panels)
                {
                    ChartPanelRenderer renderer = entry.Value as ChartPanelRenderer;
                    if (renderer == null)
                    {
                        continue;
                    }
                    if (ChartHelpers.AreSelectionsEqual<ChartSelection, ChartSelection>(renderer.Selection(), null, 9, 44))
                    {
                        continue;
                    }
                    PeriodicityPair periodicity = new PeriodicityPair(renderer.Selection().Periodicity, renderer.Selection().Interval);
                    // This is null until a renderer has been chosen, so the first qualifying
                    // renderer is always accepted.
                    ChartSelection currentSelection = result != null ? result.Selection() : null;
                    if (ChartHelpers.AreSelectionsEqual<ChartSelection, ChartSelection>(currentSelection, null, 1009, 980))
                    {
                        result = renderer;
                        best = periodicity;
                    }
                    else if (IndicatorLayer.Ⴜ<PeriodicityPair, PeriodicityPair>(periodicity, best, 'Ϙ', 949))
                    {
                        result = renderer;
                        best = periodicity;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Records the handle and the x where the press happened. HandleMouseMove measures its bar
        /// deltas from this x.
        /// </summary>
        private void StartDrag(VolumeOverlayController.DragHandle handle, float x)
        {
            this.activeHandle = handle;
            this.dragStartX = x;
            this.isDragging = true;
        }

        internal sealed class ComputedSeries
        {
            internal object Source;

            internal ChartIndicator Parameters;

            internal IList<double> UpperBand;

            internal IList<double> LowerBand;

            internal ComputedSeries()
            {
            }
        }
    }
}
