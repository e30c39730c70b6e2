/*
 * These handlers zoom the chart's X axis and track drag and focus state. A move event shrinks or
 * widens the range held in lastPrice and exposure.CursorValue, stores the new bounds and schedules
 * a one-shot timer carrying the event and bounds. When the timer fires off the GUI thread, it
 * hands the tuple to exposure.MouseState and sends a window message. On the GUI thread it applies
 * the bounds to the first chart area and signals a redraw. IsWithinBounds validates the stored
 * range before any of this runs.
 */
using IxroLio.UI;
using System;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Ends dragging and gives focus back to the control that HandleFocusChange saved, if there
        /// was one.
        /// </summary>
        private void ResetHoverState(object sender, EventArgs e)
        {
                 ResetStripOffset();
                 exposure.IsDragging = false;
                 if (activeControl != null)
				    activeControl.Focus();
        }

        private void HandleFocusChange(object sender, EventArgs e)
        {
                  activeControl = null;
                  // A focused control is remembered only while this control's parent form is the
                  // active form; otherwise activeControl stays null.
                  if (Form.ActiveForm != FindParentForm<Control>(this, 'ʅ', '˧'))
                      return;
                  IntPtr focused = GetFocus();
                  if (focused != IntPtr.Zero)
                      activeControl = FromHandle(focused);
				  payoffChart.Focus();
		}

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
                // One wheel notch (120) gives a factor of 1, so each notch moves both bounds
                // inward by 1/70 of the span. For example, 100..200 with Delta 120 gives delta ≈
                // 1.43 and a new range of ≈101.43..198.57. A negative Delta widens the range
                // instead.
                double x0 = e.Delta / 120d;
                double x1 = lastPrice;
                double y1 = exposure.CursorValue;
                if (!IsWithinBounds(ref x1, ref y1))
                    return;
                double zoomSpeed = (y1 - x1) * x0 / 35d;
                double delta = zoomSpeed / 2;
                // The lower bound is clamped to a positive value so that IsWithinBounds accepts
                // the range on the next event.
                x1 += delta; if (x1 < 1e-10) x1 = 1e-10;
                y1 -= delta; 
                lastPrice = x1;
                exposure.CursorValue = y1;
				object eventdata = new Tuple<MouseEventArgs, double, double>(e, x1, y1);
                if (exposure.RefreshTimer != null)
                    exposure.RefreshTimer.Dispose();
                // The previous timer is disposed, so a burst of events leaves only the last one
                // pending, and it fires once after 100 ms because the period is Infinite.
                exposure.RefreshTimer = new System.Threading.Timer(OnDragTimerTick, eventdata, 100, Timeout.Infinite);
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            exposure.IsDragging = e.Button == MouseButtons.Left;

            if (!exposure.IsDragging)
                return;

            dragIndex = e.X;
            exposure.ReferencePrice = calculator.Evaluate();
            anchorValue = calculator.Threshold;
            // NaN marks that no valid start range was captured; both values are set only after the
            // bounds check passes.
            lastCursorY = double.NaN;
            endPrice = double.NaN;

            double x = lastPrice;
            double y = exposure.CursorValue;
            if (!IsWithinBounds(ref x, ref y))
                return;

            lastCursorY = x;
            endPrice = y;
        }

        private void OnDragTimerTick(object state)
        {
                if (IsDisposed)
                    return;
                var args = state as Tuple<MouseEventArgs, double, double>;
                if (args == null || args.Item1 == null)
                    return;
                // Timer callbacks run on a pool thread, so the work is passed on and the axis is
                // left untouched here.
                if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
                {
                    exposure.MouseState.Set(args);
                    SendWindowMessage(HWND, 1029u, IntPtr.Zero, IntPtr.Zero, 511, 'ǣ');
                    return;
                }
                if (exposure.RefreshTimer != null)
                {
                    exposure.RefreshTimer.Dispose();
                    exposure.RefreshTimer = null;
                }
                double minimum = args.Item2;
                double maximum = args.Item3;
                if (!double.IsNaN(minimum) && !double.IsNaN(maximum))
                {
                    if (minimum > maximum)
                    {
                        double swap = minimum;
                        minimum = maximum;
                        maximum = swap;
                    }
                    // A range of zero width is not applied to the axis.
                    if (Math.Abs(minimum - maximum) < double.Epsilon)
                        return;
                }
                payoffChart.ChartAreas[0].AxisX.Minimum = minimum;
                payoffChart.ChartAreas[0].AxisX.Maximum = maximum;
                // When the range widens, a full redraw runs at once.
                if (args.Item1.Delta < 0)
                    INT_FullRedraw();
                redrawSignal.Set();
                m_fullRedrawRequired = true;
        }

        /// <summary>
        /// The inputs are always overwritten with the stored range, and ComputeXRange is used when
        /// either value is NaN. The result is true only for finite, positive bounds with m ≥ e.
        /// </summary>
        private bool IsWithinBounds(ref double e, ref double m)
        {
            e = lastPrice;
            m = exposure.CursorValue;
            if (double.IsNaN(e) || double.IsNaN(m))
                ComputeXRange(ref e, ref m);
            if (double.IsNaN(e) || double.IsNaN(m))
                return false;
            if (double.IsInfinity(e) || double.IsInfinity(m))
                return false;
            if (e < double.Epsilon || m < double.Epsilon)
                return false;
            return m >= e;
        }
    }
}
