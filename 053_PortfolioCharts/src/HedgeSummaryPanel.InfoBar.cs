/*
 * Fills a chart panel's info bar from the info bar of the history/risk-reward control that raised
 * the event, and paces the periodic chart redraw. RefreshInfoBar reads the control's cursor zone,
 * shows one of two 22-pixel rows and writes the matching labels. Each label's Tag keeps the raw
 * double behind its text, and ApplyForeColor reads that Tag to colour the label, so a Tag must be
 * set before its label is coloured. OnRefreshTimerTick redraws every history control and lengthens
 * the timer interval when the redraws take longer.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Analysis;

using DevComponents.DotNetBar.SuperGrid;

using beeUI;
using calneVo;
using zalneBex;
using IxroLio.UI;
using IxroLio.UI.Resources;
using IxroLio.Payoff;
using IxroLio.Payoff.Controls;

namespace PortfolioCharts
{
    internal sealed partial class HedgeSummaryPanel : AbstractPartControl
    {
        #region .   Methods   .

        /// <summary>
        /// Event handler for a control's info bar update; a sender of any other type, or one whose
        /// InfoBar is null, leaves the labels untouched.
        /// </summary>
        void RefreshInfoBar(object sender, EventArgs e)
        {
            ctlXHistoryRiskReward control = sender as ctlXHistoryRiskReward;
            if (control == null)
                return;

            if (control.InfoBar == null)
                return;

            switch (control.InfoBar.CursorZone)
            {
                // With no cursor zone, every history and payoff label is blanked and its Tag reset
                // to 0, but the row heights are left as they were.
                case ctlXHistoryRiskReward.InfoBarZone.ZONE_NONE:
                    {
                        this.valueLabel.Text = String.Empty;
                        this.chartBindings.valueLabel.Text = String.Empty;
                        this.chartBindings.minLabel.Text = String.Empty;
                        this.chartBindings.titleLabel.Text = String.Empty;
                        this.closeLabel.Text = String.Empty;

                        this.chartBindings.valueLabel.Tag = 0d;
                        this.chartBindings.minLabel.Tag = 0d;
                        this.chartBindings.titleLabel.Tag = 0d;
                        this.closeLabel.Tag = 0d;

                        this.breakevenLabel.Tag = 0d;
                        this.breakevenLabel.Text = String.Empty;
                        this.deltaLabel.Tag = 0d;
                        this.deltaLabel.Text = String.Empty;
                        this.chartBindings.statusLabel.Tag = 0d;
                        this.nowLabel.Tag = 0d;
                        this.chartBindings.statusLabel.Text = String.Empty;
                        this.nowLabel.Text = String.Empty;

                        break;
                    }
                case ctlXHistoryRiskReward.InfoBarZone.ZONE_HISTORY:
                    {
                        // Row 0 holds the history labels and row 1 the payoff labels; giving one
                        // 22 and the other 0 shows only the row for the current zone.
                        this.chartPanel.RowStyles[0].Height = 22f;
                        this.chartPanel.RowStyles[1].Height = .0f;

                        // A NaN open price clears the history labels only; the payoff labels keep
                        // their last values in the hidden row.
                        if (Double.IsNaN(control.InfoBar.HistoryOpen))
                        {
                            this.valueLabel.Text = String.Empty;
                            this.chartBindings.valueLabel.Text = String.Empty;
                            this.chartBindings.minLabel.Text = String.Empty;
                            this.chartBindings.titleLabel.Text = String.Empty;
                            this.closeLabel.Text = String.Empty;

                            this.chartBindings.valueLabel.Tag = 0d;
                            this.chartBindings.minLabel.Tag = 0d;
                            this.chartBindings.titleLabel.Tag = 0d;
                            this.closeLabel.Tag = 0d;

                            break;
                        }

                        this.valueLabel.Text = control.InfoBar.HistoryDateTime;

                        this.chartBindings.valueLabel.Text = control.InfoBar.HistoryOpen.ToString(this.FloatFormatProvider, CultureInfo.InvariantCulture);
                        this.chartBindings.minLabel.Text = control.InfoBar.HistoryHigh.ToString(this.FloatFormatProvider, CultureInfo.InvariantCulture);
                        this.chartBindings.titleLabel.Text = control.InfoBar.HistoryLow.ToString(this.FloatFormatProvider, CultureInfo.InvariantCulture);
                        this.closeLabel.Text = control.InfoBar.HistoryClose.ToString(this.FloatFormatProvider, CultureInfo.InvariantCulture);

                        // The close label is coloured by comparing close with open directly, not
                        // through ApplyForeColor; for example open 10.5 and close 10.7 gives
                        // firstColor, and close 10.3 gives accentColor.
                        if (Math.Abs(control.InfoBar.HistoryOpen - control.InfoBar.HistoryClose) < Double.Epsilon)
                            this.closeLabel.ForeColor = this.chartBindings.highlightColor;
                        else if (control.InfoBar.HistoryClose > control.InfoBar.HistoryOpen)
                            this.closeLabel.ForeColor = firstColor;
                        else
                            this.closeLabel.ForeColor = accentColor;

                        // Tags keep the unformatted prices, so the numbers remain available after
                        // the text has been rounded by FloatFormatProvider.
                        this.chartBindings.valueLabel.Tag = control.InfoBar.HistoryOpen;
                        this.chartBindings.minLabel.Tag = control.InfoBar.HistoryHigh;
                        this.chartBindings.titleLabel.Tag = control.InfoBar.HistoryLow;
                        this.closeLabel.Tag = control.InfoBar.HistoryClose;

                        break;
                    }
                case ctlXHistoryRiskReward.InfoBarZone.ZONE_PAYOFF:
                    {
                        this.chartPanel.RowStyles[0].Height = .0f;
                        this.chartPanel.RowStyles[1].Height = 22f;

                        // The breakeven text uses the format supplied by the info bar, and its
                        // label is not passed to ApplyForeColor.
                        this.breakevenLabel.Tag = control.InfoBar.PayoffThisPoint;
                        this.breakevenLabel.Text = control.InfoBar.PayoffThisPoint.ToString(control.InfoBar.PayoffFormat, CultureInfo.InvariantCulture);

                        this.deltaLabel.Tag = control.InfoBar.PayoffDistance;
                        this.deltaLabel.Text = control.InfoBar.PayoffDistance.ToString("f", CultureInfo.InvariantCulture).ToPercent(true);

                        // This call must follow the Tag assignment above, because ApplyForeColor
                        // colours the label from its Tag, not its text.
                        this.ApplyForeColor(this.deltaLabel);
                        // If either payoff value is NaN, both labels are cleared together, and
                        // their zero Tags make ApplyForeColor give both the highlight colour.
                        if (Double.IsNaN(control.InfoBar.PayoffAtNow) || Double.IsNaN(control.InfoBar.PayoffAtExpiry))
                        {
                            this.chartBindings.statusLabel.Tag = 0d;
                            this.nowLabel.Tag = 0d;
                            this.chartBindings.statusLabel.Text = String.Empty;
                            this.nowLabel.Text = String.Empty;
                        }
                        else
                        {
                            this.chartBindings.statusLabel.Tag = control.InfoBar.PayoffAtExpiry;
                            this.nowLabel.Tag = control.InfoBar.PayoffAtNow;
                            this.chartBindings.statusLabel.Text = control.InfoBar.PayoffAtExpiry.ToCurrencyString(control.InfoBar.PayoffCurrency);
                            this.nowLabel.Text = control.InfoBar.PayoffAtNow.ToCurrencyString(control.InfoBar.PayoffCurrency);
                        }
                        this.ApplyForeColor(this.chartBindings.statusLabel);
                        this.ApplyForeColor(this.nowLabel);

                        break;
                    }
                // Any other zone changes nothing.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Picks a label's colour from the sign of the double in its Tag: zero gives
        /// highlightColor, positive gives firstColor and negative gives accentColor. A null label,
        /// a null Tag or NaN leaves the current colour in place. Because Double.Epsilon is the
        /// smallest positive double, the first test holds in effect only for zero.
        /// </summary>
        private void ApplyForeColor(Label label)
        {
            if (label == null)
                return;

            object value = label.Tag;
            if (value == null)
                return;

            double d = Convert.ToDouble(value);
            if (Double.IsNaN(d))
                return;

            if (Math.Abs(d) < Double.Epsilon)
                label.ForeColor = this.chartBindings.highlightColor;
            else if (d > Double.Epsilon)
                label.ForeColor = firstColor;
            else
                label.ForeColor = accentColor;
        }

        /// <summary>
        /// Redraws all history controls and adjusts the refresh interval so that it only ever grows
        /// to keep up with redraw cost.
        /// </summary>
        void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped while the redraw runs so that ticks do not pile up, and the
            // finally block restarts it, also after an exception or the early return.
            this.chartBindings.refreshTimer.Enabled = false;
            try
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();
                long msec = 0;

                foreach (ctlXHistoryRiskReward control in this.HistoryControls)
                {
                    if (control == null)
                        continue;
                    control.FastRedraw();
                    msec += control.ChartPaintElapsedTime;
                }
                watch.Stop();
                msec += watch.ElapsedMilliseconds;
                // The sum of the reported paint times and the stopwatch time is doubled, then
                // rounded up to a multiple of 50 ms. For example, 30 + 42 = 72, doubled to 144,
                // remainder 44, giving 144 - 44 + 50 = 150.
                msec *= 2;
                long i = msec % 50;
                if (i != 0)
                    msec = msec - i + 50;
                // Math.Max keeps the current interval as a floor, so a fast redraw never shortens
                // it: with a current interval of 200 and a computed 150, it stays 200.
                int interval = Math.Max((int)msec, this.chartBindings.refreshTimer.Interval);

                // Nothing is logged or assigned when the interval is unchanged.
                if (this.chartBindings.refreshTimer.Interval == interval)
                    return;

                Logger.Iceberg.Debug(String.Format("Current timerReload: {0} msec, set timerReload to next: {1}",
                    this.chartBindings.refreshTimer.Interval, interval));

                this.chartBindings.refreshTimer.Interval = interval;
            }
            catch (Exception ex)
            {
                // An exception is logged rather than rethrown, so one failing redraw does not stop
                // the timer from running again.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.chartBindings.refreshTimer.Enabled = true;
            }
        }

        #endregion

    }    
}
