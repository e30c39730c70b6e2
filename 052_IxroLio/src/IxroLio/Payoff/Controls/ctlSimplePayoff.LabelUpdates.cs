/*
 * Refreshes the payoff chart's labels from a PayoffState2 and manages a one-shot hover timer.
 * UpdateLabels fills the spacing and opacity labels, then picks one of two layouts for the date
 * and footer labels by info bar mode. It starts the timer when a crosshair is shown and none is
 * running. OnTimerTick posts a message to the control's window unless the control is disposed, and
 * ResetOffset stops and clears the timer, so a later UpdateLabels can start a new one, then
 * applies the stored offset to the cursor strip line.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using IxroLio.Payoff.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        /// <summary>
        /// Shared by the methods here: holds the spacing and opacity labels, the hover timer, the
        /// stored offset value and the cursor strip line.
        /// </summary>
        private global::Support.PayoffSettingsControl.ChartState chartView;

        private void UpdateLabels(PayoffState2 e)
        {
            // Each value is written only when not empty, so an empty field leaves the label's
            // previous text in place.
            if (!global::Support.ColorSettingsPanel.IsEmptyValue(e.Spacing, 'ě', 371))
            {
                ctlXHistoryRiskReward.SetControlText(chartView.SpacingLabel, e.Spacing.ToString(global::Support.PayoffSettingsControl2.GetCulture('ˌ', 748)), 449, 405);
            }

            if (!global::Support.ColorSettingsPanel.IsEmptyValue(e.Opacity, '\u0355', 829))
            {
                ctlXHistoryRiskReward.SetControlText(chartView.OpacityLabel, ctlChartsCompound.ConcatToString(e.Opacity.ToString(frmComparisonPayoffSettings.DecodeString(null, 1854201367, 7), global::Support.PayoffSettingsControl2.GetCulture('j', 74)), ctlXHistoryRiskReward.DecodeString(4, 5, 1851094370), '\u0362', 876), 858, 782);
                chartView.OpacityLabel.ForeColor = e.TextColor;
            }

            // Credit box mode shows credit or debit depending on IsVisible, with the low value in
            // the line colour and the high value in the fill colour; any other mode shows a signed
            // change and a value.
            // CreditBox is 027's AtExpiry_AtNow: the same header texts as ctlSimplePayoff.Template's default branch
            if (e.InfoBar == PayoffChartTemplate.InfoBarData.AtExpiry_AtNow)
            {
                ctlXHistoryRiskReward.SetControlText(greekLabel, e.IsVisible ? IxroLio.Payoff.Resources.ctlSimplePayoff.GetSubtitleText() : IxroLio.Payoff.Resources.ctlSimplePayoff.GetHeaderText(), 86, 2);
                string cText = global::Support.ColorSettingsPanel.GetControlToolTip(toolTip, greekLabel, 'ʆ', 661);
                string cTooltip = e.IsVisible ? StrategyContext.PropertiesTooltips[StrategyContext.Properties.Credit] : StrategyContext.PropertiesTooltips[StrategyContext.Properties.Debit];

                // The greek label's tooltip is replaced only when its current text differs, while
                // the footer label's tooltip is set on every call.
                if (global::Support.ColorSettingsControl.IsDifferentString(cText, cTooltip, '©', 'ô'))
                {
                    ctlXHistoryRiskReward.SetTooltipText(toolTip, greekLabel, cTooltip, 85, 12);
                }

                ctlXHistoryRiskReward.SetTooltipText(toolTip, footerLabel, cTooltip, 500, 429);

                if (!global::Support.ColorSettingsPanel.IsEmptyValue(e.MinValue, 'Ĕ', 380))
                {
                    ctlXHistoryRiskReward.SetControlText(dateLabel, global::Support.PayoffColorSettingsPanel.GetCurrencyString<StrategyContext>(strategy, e.MinValue, 768, '\u036C'), 519, 595);
                    dateLabel.ForeColor = e.LineColor;
                }

                if (!global::Support.ColorSettingsPanel.IsEmptyValue(e.MaxValue, 'ε', 989))
                {
                    ctlXHistoryRiskReward.SetControlText(footerLabel, global::Support.PayoffColorSettingsPanel.GetCurrencyString<StrategyContext>(strategy, e.MaxValue, 373, 'ę'), 31, 75);
                    footerLabel.ForeColor = e.FillColor;
                }
            }
            else
            {
                // A zero sign counts as non-negative and picks the same prefix as a positive one.
                int sign = ctlXHistoryRiskReward.GetSign(e.Opacity, 'Ɯ', 385);
                dateLabel.Text = string.Format(frmComparisonPayoffSettings.DecodeString(null, 1854201047, 2), sign >= 0 ? ctlChartsCompound.DecodeStringTable(null, 6, 10L, 925478614) : ctlXHistoryRiskReward.DecodeString(0, 5, 1851094962), e.Width.ToString(ctlXHistoryRiskReward.DecodeString(14, 3, 1851094973), CultureInfo.InvariantCulture));
                footerLabel.Text = e.Offset.ToString(ctlChartsCompound.DecodeStringTable(null, 3, 15L, 925478678), CultureInfo.InvariantCulture);
                dateLabel.ForeColor = profitColor;
                footerLabel.ForeColor = ColorForValue(e.Offset);
            }

            if (HasCrosshair && chartView.HoverTimer == null)
            {
                // Due time 100 ms with period -1 makes the timer fire once; the null check stops
                // repeated updates from stacking timers until ResetOffset clears it.
                chartView.HoverTimer = new System.Threading.Timer(OnTimerTick, null, 100, -1);
            }
        }

        private void OnTimerTick(object e)
        {
            if (ctlPayoffTemplateOpenInterest.IsControlDisposed(this, 470, 'ǧ') || ctlPayoffTemplateOpenInterest.IsControlDisposed(this, 655, 'ʿ'))
                return;

            // The callback runs on a thread-pool thread, so instead of touching controls it posts
            // a message for the window's own thread to handle.
            UIExtensions.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
        }

        private void ResetOffset()
        {
            // Any failure in disposing the timer or setting the strip line is logged and
            // swallowed, so callers never see an exception.
            try
            {
                if (chartView.HoverTimer != null)
                {
                    global::Support.ColorSettingsPanel.DisposeTimer(chartView.HoverTimer, 77, 62);
                    chartView.HoverTimer = null;
                }

                double offset = 0d;
                // Only the copy happens under syncRoot; the strip line is set after the lock is
                // released, so no UI work runs while holding it.
                lock (syncRoot)
                {
                    offset = chartView.OffsetValue;
                }
                chartView.CursorStripLine.IntervalOffset = offset;
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }
    }
}
