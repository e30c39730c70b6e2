/*
 * Builds a payoff chart settings panel that copies a PayoffChartTemplate's flags into check boxes
 * and combo boxes, and writes them back. DisplaySettings loads the controls and ApplySettings
 * stores them again, so one template can be shown, edited and saved. The info bar combo holds two
 * items whose values are InfoBarData members, so selections travel as enum values rather than list
 * positions. Check box handlers keep the Greek and probability map options from both being turned
 * on at once. They also enable the Greek and info bar combos only while their owning options are
 * checked.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;

using beeUI;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using calneVo;
using zalneBex;

using IxroLio.Payoff.Resources;

namespace Support
{
    internal sealed partial class PayoffSettingsPanel2 : UserControl, IPayoffSettingsView
    {
        public PayoffSettingsPanel2()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Each item's text joins two of ctlSimplePayoff's texts with " - ", for example "Title
            // - Header".
            string firstItemText = string.Format("{0} - {1}", ctlSimplePayoff.GetTitleText(), ctlSimplePayoff.GetHeaderText());
            string secondItemText = string.Format("{0} - {1}", ctlSimplePayoff.GetChartText(), ctlSimplePayoff.GetTooltipText());

            //creo dinamicamente solo le opzioni di scelta che mi interessano qui
            this.cbInfoBar.BeginUpdate();
            // BeginUpdate and EndUpdate stop the list repainting while it is cleared and refilled.
            this.cbInfoBar.Items.Clear();
            // PriceSlopeChange and GammaAndWidth are 027's AtExpiry_AtNow and Probability_Exercise: each item's texts are
            // those ctlSimplePayoff.Template shows for that selection
            this.cbInfoBar.Items.Add(new ComboItem(firstItemText, PayoffChartTemplate.InfoBarData.AtExpiry_AtNow));

            this.cbInfoBar.Items.Add(new ComboItem(secondItemText, PayoffChartTemplate.InfoBarData.Probability_Exercise));

            // Selecting index 0 means the combo starts on AtExpiry_AtNow until DisplaySettings
            // chooses from a template.
            this.cbInfoBar.SelectedIndex = 0;
            this.cbInfoBar.EndUpdate();

            // The advanced exposure option is shown only to users with the PayoffAdvancedOptions
            // permission, but its value is still loaded and saved when hidden.
            this.ckShowAdvExposure.Visible = UserInfo.HasPermission(UserPermissions.PayoffAdvancedOptions);

            this.CalendarCheckBox.CheckedChanged += new System.EventHandler(this.CalendarCheckBox_CheckedChanged);
        }
        /// <summary>
        /// Maps the combo position to a Greek. Any index other than 1 to 4 gives Delta, including
        /// -1 when nothing is selected.
        /// </summary>
        private StrategyContext.Properties GetSelectedGreek()
        {
            switch (GreekComboBox.SelectedIndex)
            {
                default: return StrategyContext.Properties.Delta;
                case 1: return StrategyContext.Properties.Gamma;
                case 2: return StrategyContext.Properties.Theta;
                case 3: return StrategyContext.Properties.Vega;
                case 4: return StrategyContext.Properties.Rho;
            }
        }

        /// <summary>
        /// This is the inverse of GetSelectedGreek, so the two must keep the same index order. Any
        /// value without a case selects Delta.
        /// </summary>
        private void SetSelectedGreek(StrategyContext.Properties value)
        {
            switch (value)
            {
                case StrategyContext.Properties.Delta: GreekComboBox.SelectedIndex = 0; break;
                case StrategyContext.Properties.Gamma: GreekComboBox.SelectedIndex = 1; break;
                case StrategyContext.Properties.Theta: GreekComboBox.SelectedIndex = 2; break;
                case StrategyContext.Properties.Vega: GreekComboBox.SelectedIndex = 3; break;
                case StrategyContext.Properties.Rho: GreekComboBox.SelectedIndex = 4; break;
                default: GreekComboBox.SelectedIndex = 0; break;
            }
        }

        public void DisplaySettings(StrategyContext context, PayoffChartTemplate payoffSettings, PortfolioViewHistoryDataSettings historyOptions)
        {
            DisplayCheckBox.Checked = payoffSettings.ShowAnalytics;
            CalendarCheckBox.Checked = payoffSettings.ShowCalendarSpeards;
            HistoryCheckBox.Checked = payoffSettings.ShowRiskRewardInformation;
            InfoBarCheckBox.Checked = payoffSettings.DisplayToolTipInfo;
            GreekCheckBox.Checked = payoffSettings.ShowGreek;
            ProbabilityMapCheckBox.Checked = payoffSettings.ShowProbabilityMap;
            CalendarVolatilityCheckBox.Checked = payoffSettings.ShowCalendarEntryVolatility;
            ckShowAdvExposure.Checked = payoffSettings.ShowInitialExposure;

            // The enum's integer value is passed, so the item is found by its InfoBarData value
            // and not by its position.
            ComboItem.SetComboItem(cbInfoBar, (int)payoffSettings.InfoBarDataSelection);

            // The handler is called directly so GreekComboBox's enabled state matches even when
            // setting Checked did not change the value. If the template has both ShowGreek and
            // ShowProbabilityMap set, this call clears the probability map box.
            GreekCheckBox_CheckedChanged(null, null);

            // The Greek is set last, after the Greek combo's enabled state has been brought up to
            // date.
            SetSelectedGreek(payoffSettings.SelectedGreek);
        }

        public bool ApplySettings(StrategyContext context, PayoffChartTemplate payoffSettings, PortfolioViewHistoryDataSettings historyOptions)
        {
            // A null context or template returns false before any property is written, so the
            // template is left untouched.
            if (context == null) return false;
            if (payoffSettings == null)
            {
                Logger.Debug("ApplySettings - Logic regosolve on apply logic for regoResolves");
                return false;
            }

            payoffSettings.ShowAnalytics = this.DisplayCheckBox.Checked;
            payoffSettings.ShowCalendarSpeards = this.CalendarCheckBox.Checked;
            payoffSettings.ShowRiskRewardInformation = this.HistoryCheckBox.Checked;
            payoffSettings.DisplayToolTipInfo = this.InfoBarCheckBox.Checked;
            payoffSettings.ShowGreek = this.GreekCheckBox.Checked;
            payoffSettings.ShowProbabilityMap = this.ProbabilityMapCheckBox.Checked;
            payoffSettings.ShowCalendarEntryVolatility = this.CalendarVolatilityCheckBox.Checked;
            payoffSettings.ShowInitialExposure = this.ckShowAdvExposure.Checked;

            payoffSettings.SelectedGreek = GetSelectedGreek();
            // The selected item's value is cast back to InfoBarData, mirroring the integer passed
            // in DisplaySettings.
            payoffSettings.InfoBarDataSelection = (PayoffChartTemplate.InfoBarData)ComboItem.GetComboValue(cbInfoBar, 0);

            return true;
        }

        /// <summary>
        /// Checking Greeks clears the probability map, and ProbabilityMapCheckBox_CheckedChanged
        /// does the reverse. Unchecking either one changes nothing else, so both may end up off.
        /// </summary>
        private void GreekCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            GreekComboBox.Enabled = this.GreekCheckBox.Checked;
            if (this.GreekCheckBox.Checked)
            {
                ProbabilityMapCheckBox.Checked = false;
            }
        }

        private void ProbabilityMapCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ProbabilityMapCheckBox.Checked)
            {
                GreekCheckBox.Checked = false;
            }
        }

        private void CalendarCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The info bar choice can only be edited while calendar spreads are shown.
            cbInfoBar.Enabled = this.CalendarCheckBox.Checked;
        }
    }
}
