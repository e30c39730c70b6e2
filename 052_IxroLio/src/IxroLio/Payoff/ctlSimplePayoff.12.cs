/*
 * Copies values from a data object into this payoff control's labels, colours and tooltips, and
 * drives a one-shot crosshair timer. ShowDataSource picks between two label layouts by comparing
 * the info-bar data with its default. It starts a timer only when a crosshair is active and no
 * timer exists yet. The timer's callback posts message 1028 to the window handle.
 * StopCrosshairTimer disposes that timer, clears the field and copies an offset that it reads
 * under a lock.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        private void ShowDataSource(ႨႤႤ e)
        {
            // A NaN value leaves the label with its previous text instead of showing "NaN"; the
            // same check guards each numeric field below.
            if (!double.IsNaN(e.Ⴓ))
            {
                ႤႠ.Text = e.Ⴓ.ToString((IFormatProvider)global::ႳႨ.ႭႼ.ႳႤ(238, 'Ü'));
            }

            if (!double.IsNaN(e.Ⴅ))
            {
                bc.ႭႠ.Text = string.Concat(
                    e.Ⴅ.ToString(Resources.ctlXHistoryRiskReward.Ⴈ(1268125840, null, 1, 2L), (IFormatProvider)global::ႳႨ.ႭႼ.ႳႤ(371, 'Ł')),
                    global::IxroLio.Payoff.Controls.ctlChartsCompound.ႣႭ(633276291, '|', 5));
                bc.ႭႠ.ForeColor = e.Ⴈ;
            }

            // Default info-bar data selects the first layout; any other value selects the
            // invariant-culture layout in the else branch.
            if (e.bu == default(PayoffChartTemplate.InfoBarData))
            {
                bc.ႭႤ.Text = e.bs ? Resources.ctlSimplePayoff.ႨႥ() : Resources.ctlSimplePayoff.ႷႨ();
                string tip = bc.ႭႳ.GetToolTip(bc.ႭႤ);
                string pr = e.bs
                    ? StrategyContext.PropertiesTooltips[StrategyContext.Properties.Breakevens]
                    : StrategyContext.PropertiesTooltips[StrategyContext.Properties.IsUpfrontAdded];

                // Tooltips are set only when the text changes, and both labels always get the same
                // text.
                if (!string.Equals(tip, pr))
                {
                    bc.ႭႳ.SetToolTip(bc.ႭႤ, pr);
                    bc.ႭႳ.SetToolTip(ႤႤ, pr);
                }

                if (!double.IsNaN(e.Ⴐ))
                {
                    ႤႷ.Text = global::ႳႨ.ႼႰ.ႤႳ<StrategyContext>(strategy, e.Ⴐ, 416, 'ƙ');
                    ႤႷ.ForeColor = e.br;
                }

                if (!double.IsNaN(e.Ⴗ))
                {
                    ႤႤ.Text = global::ႳႨ.ႼႰ.ႤႳ<StrategyContext>(strategy, e.Ⴗ, 822, '̏');
                    ႤႤ.ForeColor = e.bq;
                }
            }
            else
            {
                // A sign of zero or more picks the first prefix string and a negative sign picks
                // the second.
                int sign = Resources.ctlXHistoryRiskReward.ႤႰ(e.Ⴅ, '\u0088', 213);
                ႤႷ.Text = string.Format(
                    Resources.ctlXHistoryRiskReward.Ⴈ(1268126339, null, 3, 11L),
                    sign >= 0 ? global::ႳႨ.ႭႼ.Ⴐ(4, 895129141, 1, '\u001B') : global::ႳႨ.ႭႼ.Ⴐ(8, 895129150, 29, '\u0006'),
                    e.Ⴄ.ToString(global::ႳႨ.ႭႼ.Ⴐ(0, 895127601, 22, 'ÿ'), CultureInfo.InvariantCulture));
                ႤႤ.Text = e.Ⴃ.ToString(global::ႳႨ.ႭႼ.Ⴐ(5, 895129486, 5, 'Ý'), CultureInfo.InvariantCulture);
                ႤႷ.ForeColor = Ⴃ;
                // The colour comes from the displayed value itself rather than from the data
                // object.
                ႤႤ.ForeColor = ႼႥ(e.Ⴃ);
            }

            if (HasCrosshair && bc.ႣႨ == null)
            {
                // The period Timeout.Infinite makes this fire once after 100 ms. The null check
                // keeps one timer at a time until StopCrosshairTimer clears the field.
                bc.ႣႨ = new System.Threading.Timer(OnCrosshairTimer, null, 100, Timeout.Infinite);
            }
        }

        private void OnCrosshairTimer(object e)
        {
            // Nothing is posted when either check on this control returns true.
            if (global::ႳႨ.ႼႰ.ႳႳ<Control>(this, 'ϗ', 928) || frmPayoffTemplateSettings.ႥႰ<Control>(this, 773, 785))
            {
                return;
            }
            // The callback runs on a thread-pool thread, so it posts a message to the window
            // instead of touching controls directly.
            UIExtensions.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
        }

        private void StopCrosshairTimer()
        {
            try
            {
                if (bc.ႣႨ != null)
                {
                    bc.ႣႨ.Dispose();
                    // Clearing the field lets the next ShowDataSource call create a new timer.
                    bc.ႣႨ = null;
                }

                double offset;
                // The value is read while holding the lock on Ⴅ, and the property is assigned
                // after the lock is released.
                lock (Ⴅ)
                {
                    offset = ႥႰ;
                }
                ႨႨ.IntervalOffset = offset;
            }
            catch (Exception ex)
            {
                // Any exception, including one from Dispose, is logged here and not rethrown.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
