/*
 * Runs the periodic refresh for ctlXHistoryRiskReward. ႭႭႷ disables ႣႠ, runs DoTimerWork when ႭႷ
 * is set, then widens ႣႠ.Interval from the measured run time and re-enables ႣႠ in a finally block.
 * DoTimerWork does its work only on the thread whose ID is m_guiThreadID; from any other thread it
 * posts a window message and returns. On that thread it moves queued points into the chart, tints
 * a chart area by profit or loss and repaints when signalled, using the pass counter ႭႣ to space
 * these tasks. ႭႭႤ fits the Y axis to the points inside an X range and picks a label format from
 * the underlying's currency, and ႭႭႥ copies ႼႭ.Value into Ⴅ.StrikeStep.
 */
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {

        /// <summary>
        /// DoTimerWork uses PostMessage to hand work back to the window when it is called off the
        /// GUI thread; the returned bool is ignored.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private void ႭႭႷ(object e, EventArgs m)
        {
            // ႣႠ is re-enabled in finally, so it is switched back on even if DoTimerWork throws.
            this.ႣႠ.Enabled = false;
            try
            {
                if (this.ႭႷ)
                {
                    Stopwatch stopwatch = new Stopwatch();
                    stopwatch.Start();
                    this.DoTimerWork();
                    stopwatch.Stop();

                    // compute new interval
                    long x = stopwatch.ElapsedMilliseconds + this.cp.ႳႤ;

                    // The interval is twice the work time plus cp.ႳႤ, rounded up to the next
                    // multiple of 50. For example, 30 ms elapsed and a ႳႤ of 12 give 42, which
                    // doubles to 84; the remainder is 34, so 84 - 34 + 50 = 100. An exact multiple
                    // such as 100 stays 100.
                    x *= 2;
                    long y = x % 50;
                    if (y != 0)
                    {
                        x = x - y + 50;
                    }
                    // Because of Math.Max the interval only grows; a faster pass never shortens
                    // it.
                    int z = Math.Max((int)x, this.ႣႠ.Interval);
                    if (z != this.ႣႠ.Interval)
                    {
                        Logger.Iceberg.Debug($"Timer interval changed from {this.ႣႠ.Interval} to {z} ");
                    }
                    this.ႣႠ.Interval = z;
                }
            }
            finally
            {
                this.ႣႠ.Enabled = true;
            }
        }

        public void DoTimerWork()
        {
            if (IsDisposed) return;
            if (Disposing) return;
            if (System.Threading.Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            try
            {
                // The owning form is looked up once and cached in cp.ႳႷ. While that form is
                // minimized, the pass returns before ႭႣ is incremented.
                if (this.cp.ႳႷ == null)
                {
                    this.cp.ႳႷ = FindForm() as Form;
                }
                if (this.cp.ႳႷ != null && this.cp.ႳႷ.WindowState == FormWindowState.Minimized) return;

                // flag stays true until the first queued item is plotted. As a result,
                // SuspendUpdates is called once per drain, and ResumeUpdates is called only when
                // something was added.
                bool flag = true;
                if (this.cp.ႳႥ)
                {
                    // Draining happens when ႭႣ is a multiple of 20. A failed dequeue or a null
                    // item ends the drain, and any remaining items stay queued.
                    if (this.ႭႣ % 20 == 0)
                    {
                        while (this.ႰႳ.Count > 0)
                        {
                            ႨႠႤ quotesInfo;
                            if (!this.ႰႳ.TryDequeue(out quotesInfo)) break;
                            if (quotesInfo == null) break;
                            if (flag)
                            {
                                this.Ⴐ.cv.Points.SuspendUpdates();
                            }
                            this.ႭႠႭ(quotesInfo.Ⴗ, quotesInfo.Ⴅ);
                            flag = false;
                        }
                    }
                    // When ႭႣ is a multiple of 200, the second chart area is tinted green for a
                    // profit and red for a loss. The tint is pale when the canvas red channel is
                    // above 127 and dark otherwise. A ProfitLoss of exactly zero keeps the
                    // previous color.
                    if (this.ႭႣ % 200 == 0)
                    {
                        if (strategy.ProfitLoss > 0d)
                        {
                            Color color = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127
                                ? Color.FromArgb(207, 255, 207)
                                : Color.FromArgb(0, 48, 0);
                            this.ႥႳ.ChartAreas[1].BackColor = color;
                            this.ႥႳ.ChartAreas[1].BackSecondaryColor = color;
                        }
                        if (strategy.ProfitLoss < 0d)
                        {
                            Color color = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127
                                ? Color.FromArgb(255, 207, 207)
                                : Color.FromArgb(48, 0, 0);
                            this.ႥႳ.ChartAreas[1].BackColor = color;
                            this.ႥႳ.ChartAreas[1].BackSecondaryColor = color;
                        }
                    }
                }
                if (!flag)
                {
                    this.Ⴐ.cv.Points.ResumeUpdates();
                }
                else if (this.cp.Ⴜ.WaitOne(1))
                {
                    this.cp.Ⴜ.Reset();
                    this.ႥႳ.Invalidate();
                }
                this.ႭႣ++;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and ႭႣ is not incremented for that pass.
                Logger.Iceberg.Error(ex);
            }
        }

        private void ႭႭႤ(double e, double m)
        {
            try
            {
                // Nothing changes for NaN bounds or for a range where m is not above e.
                if (double.IsNaN(e)) return;
                if (double.IsNaN(m)) return;
                if (m <= e) return;
                IEnumerable<double> x = from y in Ⴍ.di.Points.Where(p => p.XValue >= e && p.XValue <= m)
                                        select y.YValues[0];
                if (x == null) return;
                if (!x.Any()) return;

                double MinX = x.Min();
                double num = x.Max();
                // The spread of Y values in [e, m] is padded by 5% on each side, so values from 90
                // to 110 get a pad of 1 and limits of 89 and 111. If all values are equal, the pad
                // is zero and MinX equals num, so both limits are set to NaN.
                double num2 = ((num - MinX) * 0.05);
                MinX -= num2;
                num += num2;
                Axis axisY = Ⴍ.Ⴃ.AxisY;
                if (double.IsNaN(MinX) || double.IsNaN(num) || MinX >= num)
                {
                    axisY.Minimum = double.NaN;
                    axisY.Maximum = double.NaN;
                }
                else
                {
                    axisY.Minimum = MinX;
                    axisY.Maximum = num;
                }
                // scale is the larger absolute padded limit; ScaleString combines it with the
                // chosen format to set the X label format.
                double scale = Math.Max(Math.Abs(MinX), Math.Abs(num));
                if (double.IsNaN(scale)) return;

                string underlyingFormat = global::ႳႨ.ႭႼ.Ⴐ(2, 895129548, 0, '\u008A');
                Underlying underlying = this.strategy?.Underlying;
                // The default format is replaced only when the underlying's currency ID is found.
                // It then uses the currency Format with a substring removed, or else a prefix plus
                // one '#' per digit, or else a fixed format.
                if (underlying != null && underlying.Symbol != null)
                {
                    SymbolManagerConnector.CurrencyDescription currencyDescription;
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(underlying.Symbol.CurrencyID, out currencyDescription))
                    {
                        currencyDescription = null;
                    }
                    if (currencyDescription != null)
                    {
                        if (!string.IsNullOrEmpty(currencyDescription.Format))
                        {
                            underlyingFormat = currencyDescription.Format.Replace(global::ႳႨ.ႭႼ.Ⴐ(8, 895127883, 26, 'S'), string.Empty);
                        }
                        else if (currencyDescription.Digits > 0)
                        {
                            underlyingFormat = global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125834, null, 2, 11L) + new string('#', currencyDescription.Digits);
                        }
                        else
                        {
                            underlyingFormat = global::IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276303, '$', 0);
                        }
                    }
                }
                Ⴍ.Ⴃ.AxisX.LabelStyle.Format = calneVo.Extensions.ScaleString(scale, underlyingFormat);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void ႭႭႥ(object e, EventArgs m)
        {
            if (!this.cp.ႳႭ) return;
            if (this.Ⴅ == null) return;
            double value = ႼႭ.Value;
            // StrikeStep is assigned only when the new value differs from it by at least
            // double.Epsilon, so an unchanged value causes no assignment.
            if (Math.Abs(value - Ⴅ.StrikeStep) < double.Epsilon) return;
            Ⴅ.StrikeStep = value;
        }
    }
}
