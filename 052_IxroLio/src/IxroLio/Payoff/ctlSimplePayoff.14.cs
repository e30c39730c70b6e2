/*
 * Works out the x-axis range of a payoff chart and handles mouse input on its host panel.
 * GetXAxisExtent reads the range held in bc.Ⴅ and bc.Ⴃ and falls back to the strategy's payoff
 * range, and both the wheel and mouse-down handlers need it to succeed. A wheel turn writes a
 * narrowed or widened range back at once and starts a one-shot 100 ms timer. Each new turn
 * replaces that timer, so only the last turn's range reaches the chart axis. Off the GUI thread,
 * the tick passes its state to Ⴍ and posts a window message.
 */
using calneVo;
using zalneBex;
using IxroLio.Tools;
using System;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff
    {
        /// <summary>
        /// Sets the x-axis extent from the payoff data of the current strategy, or to a default range when there is none.
        /// </summary>
        /// <param name="xmin">Receives range min.</param>
        /// <param name="xmax">Receives range max.</param>
        protected void CalcAutoSizeXAxis(ref double xmin, ref double xmax)
        {
            // Without a strategy or payoff, the range is fixed at 0.05 to 1.0.
            if (this.strategy == null || this.strategy.Payoff == null)
            {
                xmin = 0.05;
                xmax = 1.0;
                return;
            }
            xmin = this.strategy.Payoff.XMin;
            xmax = this.strategy.Payoff.XMax;
        }

        /// <summary>
        /// Determines the extent of the payoff-function from the chart's current range; falls back to
        /// <see cref="CalcAutoSizeXAxis" /> when that range is not set.
        /// </summary>
        /// <param name="xmin">Determines range min.</param>
        /// <param name="xmax">Determines range max.</param>
        /// <returns><see langword="true" /> if a usable range was found.</returns>
        protected bool GetXAxisExtent(ref double xmin, ref double xmax, bool logError = false)
        {
            // If either bound is NaN, both are replaced by the auto-size values, not just the
            // missing one.
            xmin = this.bc.Ⴅ;
            xmax = this.bc.Ⴃ;
            if (double.IsNaN(xmin) || double.IsNaN(xmax))
                this.CalcAutoSizeXAxis(ref xmin, ref xmax);
            if (double.IsNaN(xmin) || double.IsNaN(xmax))
            {
                if (logError)
                    Logger.Iceberg.Error((object)"NIST_GetData: Either tradelist, payoff function or market data is not available. - GetXAxisExtent");
                return false;
            }
            // A bound within double.Epsilon of zero counts as unset, so a range such as 0 to 5 is
            // rejected.
            if (Math.Abs(xmin) < double.Epsilon || Math.Abs(xmax) < double.Epsilon)
            {
                if (logError)
                    Logger.Iceberg.Error((object)"NIST_GetData: Either tradelist, payoff function or market data is not available. - GetXAxisExtent");
                return false;
            }
            // The range must be strictly increasing, so equal bounds also fail.
            if (xmax <= xmin)
            {
                if (logError)
                    Logger.Iceberg.Error((object)"NIST_GetData: Either tradelist, payoff function or market data is not available. - GetXAxisExtent");
                return false;
            }
            return true;
        }

        private void hostPanel_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so that MouseLeave refocuses nothing when the form is not active
                // or no handle is found.
                this.bc.Ⴍ = null;
                if (Form.ActiveForm != this.FindForm())
                    return;
                IntPtr focused = ctlSimplePayoff.ႰႨ();
                if (focused == IntPtr.Zero)
                    return;
                // Remembers the control owning the handle from ႰႨ so MouseLeave can give focus
                // back to it, then gives focus to bc.ႭႨ.
                this.bc.Ⴍ = Control.FromChildHandle(focused);
                ((Control)this.bc.ႭႨ).Focus();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void HostPanel_MouseLeave(object sender, EventArgs m)
        {
            try
            {
                this.ႨႥႤ();
                // Clears the left-button flag set in HostPanel_MouseDown.
                this.ႭႰ = false;
                if (this.bc.Ⴍ != null)
                    this.bc.Ⴍ.Focus();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void HostPanel_MouseWheel(object sender, MouseEventArgs m)
        {
            // A Delta of 120 is one wheel notch, so x counts notches and is negative when the
            // wheel turns toward the user.
            double x = (double)m.Delta / 120.0;
            double xmin = this.bc.Ⴅ;
            double xmax = this.bc.Ⴃ;
            if (!this.GetXAxisExtent(ref xmin, ref xmax, true))
                return;
            // Each notch moves both bounds inward by 1/70 of the width. For 10 to 80, one notch
            // forward gives num 1 and a range of 11 to 79, while one notch back gives 9 to 81.
            double num = (xmax - xmin) * x / 35.0 / 2.0;
            xmin += num;
            // Keeps the lower bound positive when zooming out; the upper bound is not clamped.
            if (xmin < 1E-10)
                xmin = 1E-10;
            xmax -= num;
            this.bc.Ⴅ = xmin;
            this.bc.Ⴃ = xmax;
            Tuple<MouseEventArgs, double, double> state = new Tuple<MouseEventArgs, double, double>(m, xmin, xmax);
            // Disposing the pending timer means that rapid wheel turns apply only the last range.
            if (this.ႭႥ != null)
                this.ႭႥ.Dispose();
            // A due time of 100 ms with a period of -1 makes the timer fire once.
            this.ႭႥ = new System.Threading.Timer(new TimerCallback(this.MouseWheelTimer_Tick), (object)state, 100, -1);
        }

        private void MouseWheelTimer_Tick(object e)
        {
            if (this.IsDisposed || this.Disposing)
                return;
            Tuple<MouseEventArgs, double, double> m = e as Tuple<MouseEventArgs, double, double>;
            if (m == null || m.Item1 == null)
                return;
            // Timer callbacks run on thread-pool threads, so off the GUI thread the tuple goes to
            // Ⴍ and message 1029 is posted to HWND instead of touching the chart.
            if (this.m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
            {
                this.Ⴍ.Set(m);
                Win32Api.PostMessage(this.HWND, 1029U, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            if (this.ႭႥ != null)
            {
                this.ႭႥ.Dispose();
                this.ႭႥ = null;
            }
            // If zooming in has collapsed or inverted the range, the axis is left as it is and
            // only redrawn. Otherwise the axis is set, and zooming out also forces a full redraw.
            if (m.Item3 - m.Item2 > 1E-10)
            {
                this.bc.ႭႨ.ChartAreas[0].AxisX.Minimum = m.Item2;
                this.bc.ႭႨ.ChartAreas[0].AxisX.Maximum = m.Item3;
                if (m.Item1.Delta < 0)
                    this.INT_FullRedraw();
            }
            else
            {
                this.INT_FullRedraw();
            }
            this.ႠႥ.Set();
            // Counts ticks per control, starting at 1 on first entry and incrementing after that.
            ctlSimplePayoff.ႥႥ.AddOrUpdate(this, 1, (control, count) => count + 1);
            this.m_fullRedrawRequired = true;
        }

        private void HostPanel_MouseDown(object sender, MouseEventArgs m)
        {
            // Only the left button sets ႭႰ; any other button clears it and stops here.
            this.ႭႰ = m.Button == MouseButtons.Left;
            if (!this.ႭႰ)
                return;
            this.ႭႭ = m.X;
            this.ႭႨ = this.ႠႼ.ႷႷ();
            this.ႭႣ = this.ႠႼ.ႷႰ();
            // Reset to NaN so they stay NaN when no valid range exists; otherwise they receive the
            // range at the moment of the press.
            this.bc.Ⴄ = double.NaN;
            this.bc.Ⴀ = double.NaN;
            double xmin = this.bc.Ⴅ;
            double xmax = this.bc.Ⴃ;
            if (!this.GetXAxisExtent(ref xmin, ref xmax, false))
                return;
            this.bc.Ⴄ = xmin;
            this.bc.Ⴀ = xmax;
        }
    }
}
