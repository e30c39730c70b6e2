/*
 * Mouse handlers for the comparison payoff chart, covering focus on enter and leave, wheel zoom
 * and the start of a left-button drag. A wheel turn narrows or widens the visible X range at once,
 * then a one-shot timer applies that range to the first chart area about 100 ms later. When the
 * timer fires off the thread stored in m_guiThreadID, the zoom goes out through HWND instead.
 * TryGetZoomRange falls back to ComputeDefaultZoomRange when the stored range is unusable, and
 * both the wheel handler and mouse-down rely on it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using galdaLio;
using System.Collections.Generic;
using calneVo;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Resources;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff
    {
        /// <summary>
        /// Gathers strategy and any contexts in j.Ⴀ, then widens min and max over every context
        /// whose lookup is non-null. If none contributes, the bounds stay at the infinities.
        /// </summary>
        private void ComputeDefaultZoomRange(ref double min, ref double max)
        {
            List<StrategyContext> strategies = new List<StrategyContext>();
            strategies.Add(strategy);

            if (j.Ⴀ != null)
                strategies.AddRange(j.Ⴀ);

            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (var item in strategies)
                if (item is StrategyContext context)
                {
                    if (ctlPayoffTemplateOpenInterest.ႳႤ<StrategyContext>(context, 'Ɓ', 471) != null)
                    {
                        min = global::ႳႨ.ႼႤ.ႠႼ(min, ႭႭႣ<PayoffData>(ctlPayoffTemplateOpenInterest.ႳႤ<StrategyContext>(context, 't', 34), 479, 'Ǟ'), 158, 243);
                        max = global::ႳႨ.ႼႤ.ႣႭ(max, ႭႭႣ<PayoffData>(ctlPayoffTemplateOpenInterest.ႳႤ<StrategyContext>(context, 'ʼ', 746), 903, '΅'), '˯', 'ʭ');
                    }
                }

            // Falls back to 0.05 to 1 when either bound fails IsValidPrice or the range is empty
            // or reversed.
            if (!min.IsValidPrice() || !max.IsValidPrice() || max <= min)
            {
                min = 0.05;
                max = 1;
            }
        }

        /// <summary>
        /// The incoming ref values are overwritten at once, so the result always starts from ႰႣ and
        /// ႰႳ.
        /// </summary>
        private bool TryGetZoomRange(ref double min, ref double max)
        {
            min = ႰႣ;
            max = ႰႳ;

            if (global::ႳႨ.ႼႥ.Ⴀ(min, 383, 'Ņ') || global::ႳႨ.ႼႥ.Ⴀ(max, 838, 'ͼ'))
                ComputeDefaultZoomRange(ref min, ref max);

            if (global::ႳႨ.ႼႥ.Ⴀ(min, 532, 'Ȯ') || global::ႳႨ.ႼႥ.Ⴀ(max, 260, 'ľ'))
                return false;

            if (global::ႳႨ.ႼႥ.Ⴀ(min, 593, 'ɨ') || global::ႳႨ.ႼႥ.Ⴀ(max, 411, 'Ƣ'))
                return false;

            // Rejects zero or negative bounds; equal bounds still pass, since only max < min fails
            // below.
            if (min < double.Epsilon || max < double.Epsilon)
                return false;

            if (max < min)
                return false;

            return true;
        }

        /// <summary>
        /// Only acts when the active form matches the one returned for this control. It records the
        /// previously focused control in ႳႼ, then focuses the chart so WinForms delivers wheel
        /// events to it.
        /// </summary>
        private void OnChartMouseEnter(object sender, EventArgs e)
        {
            ႳႼ = null;

            Form activeForm = global::ႳႨ.ႭႷ.ႷႣ(918, 1021);
            if (activeForm != ctlPayoffTemplateOpenInterest.ႠႳ<Control>(this, 26, '\u0004'))
                return;

            IntPtr focusedHandle = ႣႠ();

            if (ctlPortfolioHistoryDataColors.ႳႠ(focusedHandle, IntPtr.Zero, 475, 'Ɣ'))
                ႳႼ = Control.FromHandle(focusedHandle);

            ((Control)j.ႷႼ).Focus();
        }

        private void OnChartMouseLeave(object sender, EventArgs e)
        {
            ႷႥႨ();

            // Ends any left-button drag begun in OnChartMouseDown once the pointer leaves the
            // chart.
            j.Ⴍ = false;

            if (ႳႼ != null)
                global::ႳႨ.ႭႠ.ႥႭ<Control>(ႳႼ, 'ŭ', 260);
        }

        private void OnChartMouseWheel(object sender, MouseEventArgs e)
        {
            double steps = global::ႳႨ.ႭႤ.ႠႠ<MouseEventArgs>(e, 65, '0') / 120d;
            double min = ႰႣ;
            double max = ႰႳ;

            if (!TryGetZoomRange(ref min, ref max))
                return;

            // Each bound moves inward by range * steps / 70. For example, min 1, max 2 and steps 1
            // give a shift of about 0.0143, so the range becomes 1.0143 to 1.9857. A negative
            // steps value widens the range instead.
            double shift = (max - min) * steps / 35d / 2d;
            min += shift;
            // Keeps the lower bound strictly positive, which TryGetZoomRange requires.
            if (min < 1e-10)
                min = 1e-10;
            max -= shift;

            ႰႣ = min;
            ႰႳ = max;

            var zoom = new Tuple<MouseEventArgs, double, double>(e, min, max);

            if (ႰႠ != null)
                ctlCombinedPayoff.ႠႣ<System.Threading.Timer>(ႰႠ, 482, 490);

            // A period of -1 makes the timer fire once, passing the event and the new range as
            // state.
            ႰႠ = new System.Threading.Timer(new TimerCallback(OnZoomTimerElapsed), zoom, 100, -1);
        }

        private void OnZoomTimerElapsed(object state)
        {
            if (frmPayoffTemplateSettings.ႥႰ<Control>(this, 646, 658))
                return;

            if (global::ႳႨ.ႼႰ.ႳႳ<Control>(this, '¾', 201))
                return;

            if (!(state is Tuple<MouseEventArgs, double, double> zoom) || zoom.Item1 == null)
                return;

            // Threading.Timer callbacks run on pool threads, and WinForms controls must only be
            // touched from their own thread.
            if (m_guiThreadID != global::ႳႨ.ႼႥ.ႣႤ<Thread>(ctlChartsCompound.ႼႭ('Ϻ', 919), 94, 102))
            {
                Ⴐ.Set(zoom);
                global::ႳႨ.ႼႤ.ႭႥ(HWND, 1029u, IntPtr.Zero, IntPtr.Zero, 160, 181);
                return;
            }

            if (ႰႠ != null)
            {
                ctlCombinedPayoff.ႠႣ<System.Threading.Timer>(ႰႠ, 363, 355);
                ႰႠ = null;
            }

            double min = zoom.Item2;
            double max = zoom.Item3;

            if (!global::ႳႨ.ႼႥ.Ⴀ(min, 94, 'd') && !global::ႳႨ.ႼႥ.Ⴀ(max, 133, '¿'))
            {
                if (min > max)
                {
                    double swap = min;
                    min = max;
                    max = swap;
                }

                if (IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႰႰ(min - max, 55, '\u0011') < double.Epsilon)
                    return;
            }

            global::ႳႨ.ႼႥ.Ⴄ<Chart>(j.ႷႼ, '8', 23)[0].AxisX.Minimum = min;
            j.ႷႼ.ChartAreas[0].AxisX.Maximum = max;

            // Only a negative wheel delta forces INT_FullRedraw here. m_fullRedrawRequired is set
            // on every path that reaches the end.
            if (zoom.Item1.Delta < 0)
                INT_FullRedraw();

            j.ႷႠ.Set();
            m_fullRedrawRequired = true;
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            j.Ⴍ = ctlXHistoryRiskReward.InfoBarData.Ⴜ<MouseEventArgs>(e, 254, 181) == MouseButtons.Left;

            if (!j.Ⴍ)
                return;

            ႰႥ = global::ႳႨ.ႼႤ.ႣႥ<MouseEventArgs>(e, 565, 'ȋ');
            ႰႷ = ႷႠ.ႨႥ();
            ႰႤ = ႷႠ.ႨႣ();

            // If TryGetZoomRange fails, both stay NaN, marking that the drag has no valid starting
            // range.
            ႰႭ = double.NaN;
            ႰႨ = double.NaN;

            double min = ႰႣ;
            double max = ႰႳ;

            if (!TryGetZoomRange(ref min, ref max))
                return;

            ႰႭ = min;
            ႰႨ = max;
        }
    }
}
