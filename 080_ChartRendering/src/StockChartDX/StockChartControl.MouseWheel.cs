/*
 * Handles right-click, mouse-leave and wheel input for the chart control. A right-click while the
 * renderer is expanded clears the drag selection and leaves zoom-area mode. Otherwise it passes
 * the point to each crosshair-visible series whose vertical range holds it, then raises a click.
 * Leaving the control replays the held button's action at the stored origin, then resets the
 * cursor and buttons. The wheel rescales the value range of the series under the pointer; if no
 * series is there, it zooms the visible record range instead, and Ctrl anchors that zoom at the
 * record under the pointer.
 */
using System;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using calneVo;
using Charting;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        private void HandleRightClick(Keys keys, D2DPoint point)
        {
            try
            {
                // Right-clicks are ignored while a button is held down or the crosshair is hidden.
                if (isMouseDown || isCrossHairHidden) return;

                if (renderer.IsExpanded)
                {
                    // A drag end of zero or below means there is no selection to clear.
                    if (dragEndIndex <= 0) return;

                    // The selection index, drag end and rectangle are reset before zoom-area mode
                    // is turned off, so the Update that follows paints no selection.
                    chartState.SelectedIndex = -1;
                    dragEndIndex = -1;
                    chartState.SelectionRect.top = 0;
                    chartState.SelectionRect.left = 0; chartState.SelectionRect.right = 0; chartState.SelectionRect.bottom = 0;

                    ApplyToggle(ChartMode.ZoomArea, false);
                    cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
                    Update();
                    return;
                }

                foreach (var store in seriesList)
                {
                    if (!store.IsCrosshairVisible) continue;

                    // Only points strictly between the series' LowerBound and Height are passed
                    // on.
                    if (point.y <= store.LowerBound) continue;
                    if (point.y >= store.Height) continue;

                    store.HandleMouseMove2(point);
                }
                // The click is raised after the loop, even when no series took the point.
                RaiseMouseClick(point.x, point.y);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // EventArgs carries no position, so the stored origin stands in for the pointer.
            var point = new D2DPoint(origin.x, origin.y);
            // Left takes precedence when both buttons are reported as held.
            if (cursorManager.GetButtons().HasFlag(MouseButtons.Left))
            {
                HandleMouseAction(Keys.None, point);
            }
            else if (cursorManager.GetButtons().HasFlag(MouseButtons.Right))
            {
                HandleRightClick(Keys.None, point);
            }

            cursorManager.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
            cursorManager.ResetButtons();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Coordinates are scaled by dpiScale so they compare with the series bounds.
            D2DPoint point = new D2DPoint(e.X * dpiScale, e.Y * dpiScale);
            foreach (var store in seriesList)
            {
                if (store == null) continue;

                if (!store.IsCrosshairVisible) continue;

                // Only the first matching series is adjusted, because the loop returns after it;
                // ZoomByWheel runs only when no series matches.
                if (!Resources.Cursors.RectContainsPoint(ref store.Bounds, point.x, point.y, 892, '\u0301')) continue;

                // One wheel notch reports a Delta of 120, so steps counts whole notches; a Delta
                // of 60 gives 0 and leaves the range unchanged.
                int steps = e.Delta / 120;

                double factor = 0.05;
                double amount = steps;
                // Each notch moves both ends by 5% of the span. With BaseValue 110 and LinearMin
                // 90, one notch gives a change of 1 and a range of 89 to 111; a negative notch
                // narrows it.
                double change = factor * amount * (store.BaseValue - store.LinearMin);
                store.BaseValue = store.BaseValue + change;
                store.LinearMin = store.LinearMin - change;
                store.IsSuspended = true;
                RefreshSeries(true);
                return;
            }

            ZoomByWheel(e);
        }

        private void ZoomByWheel(MouseEventArgs e)
        {
            try
            {
                int steps = e.Delta / 120;

                // A partial notch does nothing.
                if (steps == 0) return;

                int count = CountSeriesItems();
                int first = GetRangeStart();

                int visible = GetVisibleCount();
                int last = GetSelectionStart();

                // The step is 10% of the visible count, made even and at least 2, so halfStep is
                // whole. For example, 55 visible gives 5, which becomes 6, with a halfStep of 3.
                int step = (int)(visible * 0.1);
                if (step % 2 != 0) step++;
                if (step < 2) step = 2;
                int halfStep = step / 2;

                // The condition holds only when Ctrl is the sole modifier.
                if (ModifierKeys == Keys.Control)
                {
                    int index = GetRecordIndexAtX(e.X * dpiScale);
                    int left = index - FirstVisibleIndex;
                    int right = LastIndex - index;

                    int newFirst = FirstVisibleIndex;
                    int newLast = LastIndex;

                    // With the pointer at the first visible record, only the last index moves, so
                    // the left edge stays fixed.
                    if (left < 1)
                    {
                        if (steps > 0)
                        {
                            int limit = DepthLevel.ClampValue(FirstVisibleIndex + 2, count, 671, 703);
                            newLast = DepthLevel.ClampValue(LastIndex - step, limit, 612, 635);
                        }
                        else
                        {
                            newLast = DepthLevel.ClampValue(count, LastIndex + step, 862, 894);
                        }
                    }
                    else if (right < 1)
                    {
                        // With the pointer at the last record, only the first index moves.
                        if (steps > 0)
                        {
                            int limit = DepthLevel.ClampValue(LastIndex - 2, 0, 593, 590);
                            newFirst = DepthLevel.ClampValue(FirstVisibleIndex + step, limit, 1009, 977);
                        }
                        else
                        {
                            newFirst = DepthLevel.ClampValue(0, FirstVisibleIndex - step, 173, 178);
                        }
                    }
                    else
                    {
                        // Ranges spanning fewer than three records are not zoomed.
                        if (LastIndex - FirstVisibleIndex < 3) return;

                        // The step is split by the pointer's distance from each edge, so the
                        // record under it stays put. For example, left 30, right 10 and step 4
                        // give ratio 0.75; ratio × step is 3, so leftShift is 3 and rightShift is
                        // 1.
                        double ratio = 1d * left / (1d * left + right);
                        int leftShift = (int)OhlcSeriesPainter.RoundValue(ratio * step, 'δ', 995);
                        int rightShift = step - leftShift;

                        if (steps > 0)
                        {
                            newFirst = FirstVisibleIndex + leftShift;
                            newLast = LastIndex - rightShift;
                            // An overshooting zoom-in collapses to three records around the
                            // midpoint.
                            if (newFirst + 2 >= newLast)
                            {
                                int middle = (int)OhlcSeriesPainter.RoundValue((newFirst + newLast) * 0.5, 'ȷ', 608);
                                newFirst = middle - 1; newLast = middle + 1;
                            }
                        }
                        else
                        {
                            newFirst = FirstVisibleIndex - leftShift;
                            newLast = LastIndex + rightShift;

                            // Zooming out is clamped to the record range 0 to count-1.
                            if (newFirst < 0) newFirst = 0;
                            if (newLast >= count) newLast = count - 1;
                        }
                    }

                    SetFirstLastVisibleRecord(newFirst, newLast, true);
                }
                else if (steps > 0)
                {
                    if (visible > step)
                    {
                        int newVisible = visible - step;
                        // The visible count never shrinks below halfStep.
                        if (newVisible < halfStep) newVisible = halfStep;

                        int shrink = visible - newVisible;
                        // The start gets the floor half of the shrink and the end gets the rest,
                        // so a shrink of 5 moves first by 2 and last by 3.
                        first += shrink / 2;
                        int newLast = last - (shrink - shrink / 2);

                        // When the range ends at the final record, the right edge is kept and the
                        // whole shrink is taken from the left.
                        if (last == count - 1)
                        {
                            newLast = last;
                            first += shrink - shrink / 2;
                        }

                        SetFirstLastVisibleRecord(first, newLast, true);
                    }
                }
                else
                {
                    ZoomOut(step);
                }

                // Runs after every zoom path except the early returns, marking each
                // crosshair-visible series as dragging before the layout change is raised.
                foreach (var store in seriesList)
                {
                    if (store == null) continue;
                    if (!store.IsCrosshairVisible) continue;
                    store.IsDragging = true;
                }
                RaiseLayoutChanged();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
    }

}
