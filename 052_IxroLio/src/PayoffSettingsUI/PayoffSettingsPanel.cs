/*
 * A Windows Forms panel that edits the payoff chart options held in a PayoffChartTemplate for one
 * StrategyContext. DisplaySettings copies template values into the controls, building the expiry
 * list from the strategy and syncing which inputs are enabled. ApplySettings writes the controls
 * back into the template and sets strategy.RequiresRecalculation when calendar volatility or the
 * standard-deviation day count changes. The checkbox handlers keep each numeric input enabled only
 * while its feature is on, and the value-changed handlers relayout the integer inputs as they are
 * typed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PayoffSettingsUI
{
    using DevComponents.DotNetBar.Controls;
    using galdaLio;
    using galdaLio.Strategies;
    using galdaLio.Portfolio;
    using beeUI;
    using IxroLio.Tools;

    internal sealed partial class PayoffSettingsPanel : UserControl, IPayoffSettingsView
    {
        internal CheckBoxX BreakevenCheckBox;
        internal Label StandardDeviationsLabel;
        internal beeDoubleInput StandardDeviationsInput;
        internal CheckBoxX StandardDeviationsCheckBox;
        internal CheckBoxX ShowVolumeCheckBox;
        internal CheckBoxX ShowOpenInterestCheckBox;
        internal CheckBoxX ShowDeltaCheckBox;
        internal ComboBoxEx ExpiryComboBox;
        private DevComponents.Editors.IntegerInput StdDevDaysInput;
        private DevComponents.Editors.IntegerInput UnderlyingExcursionInput;
        private CheckBoxX TheoreticalExcursionCheckBox;
        private CheckBoxX TriggerLevelsCheckBox;
        private ComboBoxEx TriggerLevelPointComboBox;
        private Label TriggerLevelRoundingLabel;
        private beeDoubleInput TriggerLevelRoundingInput;

        /// <summary>
        /// The panel takes its title and hint labels, calendar-volatility flag,
        /// underlying-excursion toggle and theoretical-period count from this group; its Components
        /// are disposed along with the panel.
        /// </summary>
        private readonly PayoffTemplateSettingsControl.SettingsControls elem = new PayoffTemplateSettingsControl.SettingsControls();

        public PayoffSettingsPanel()
        {
            InitializeComponent();

            Color canvasColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;

            // A light canvas gets blue text and a dark one gets pale yellow, e.g. white gives
            // luminance 255 (blue), while black gives 0 and pure red gives 76 (both pale yellow).
            elem.TitleLabel.ForeColor = GetColorLuminance(canvasColor) > 127 ? Color.Blue : Color.FromArgb(255, 255, 192);
            elem.HintLabel.ForeColor = elem.TitleLabel.ForeColor;

            // Immediate triggering makes ValueChanged fire on each keystroke, so the matching
            // handler can relayout the input while the user types.
            StdDevDaysInput.ValueUpdateTrigger = DevComponents.Editors.eTriggerType.Immediate;
            StdDevDaysInput.ValueChanged += OnStdDevDaysValueChanged;
            UnderlyingExcursionInput.ValueUpdateTrigger = DevComponents.Editors.eTriggerType.Immediate;
            UnderlyingExcursionInput.ValueChanged += OnUnderlyingExcursionValueChanged;
            elem.CountInput.ValueUpdateTrigger = DevComponents.Editors.eTriggerType.Immediate;
            elem.CountInput.ValueChanged += OnTheoreticalPeriodsValueChanged;
            TriggerLevelsCheckBox.CheckedChanged += OnTriggerLevelsCheckedChanged;

            // Item order carries meaning: index 0 stores TriggerLevelsUseVWAP as false and index 1
            // stores it as true, in both DisplaySettings and ApplySettings.
            TriggerLevelPointComboBox.Items.Clear();
            TriggerLevelPointComboBox.Items.Add(PayoffSettingsControl.ResolveStringTable(5, 194455300, typeof(PayoffSettingsPanel)));
            TriggerLevelPointComboBox.Items.Add(PayoffSettingsControl.ResolveStringTable(0, 848152263, typeof(PayoffLabelControl)));
            TriggerLevelPointComboBox.SelectedIndex = 0;

            TriggerLevelRoundingInput.Value = 1.0;
            // double.Epsilon is the smallest positive double, so this minimum rejects zero and
            // negative rounding steps.
            TriggerLevelRoundingInput.MinValue = double.Epsilon;
            TriggerLevelRoundingInput.AutoSetIncrement = true;
        }

        void IPayoffSettingsView.DisplaySettings(StrategyContext strategy, PayoffChartTemplate template, PortfolioViewHistoryDataSettings settings)
        {
            // With a null strategy or template the controls keep whatever they showed before and
            // nothing is reported.
            if (strategy == null || template == null)
                return;

            var dates = default(List<DateTime>);

            ExpiryComboBox.Items.Clear();
            // The first entry carries DateTime.MinValue; SelectDate falls back to index 0, so an
            // unmatched analysis date shows this entry.
            ExpiryComboBox.Items.Add(new ComboItem(PayoffSettingsControl.ResolveStringTable(1, 194455321, typeof(PayoffSettingsPanel)), DateTime.MinValue));

            if (strategy.Expiries != null && strategy.Expiries.Count > 0)
            {
                // Several legs can share an expiry, so dates are de-duplicated and sorted
                // ascending before becoming combo items.
                dates = strategy.Expiries
                    .Select(e => e.Expiry)
                    .Distinct()
                    .OrderBy(e => e)
                    .ToList();
            }
            else
            {
                dates = new List<DateTime>();
            }

            if ((dates is List<DateTime>) && (dates.Count > 0))
            {
                foreach (var date in dates)
                {
                    ExpiryComboBox.Items.Add(new ComboItem(date.ToString(PayoffSettingsControl.ResolveStringTable(0, 194454989, typeof(PayoffTemplateSettingsControl))), date));
                }
            }

            // Runs only after every item has been added, because SelectDate searches the list for
            // a Value equal to the template's FixedAnalysisDate.
            SelectDate(ExpiryComboBox, template.FixedAnalysisDate);

            ShowDeltaCheckBox.Checked = template.ShowDelta;
            ShowOpenInterestCheckBox.Checked = template.ShowOpenInterest;
            elem.FlagCheckBox.Checked = template.UseCalendarVolatility;
            elem.FlagCheckBox.Enabled = strategy.IsCalendar;
            ShowVolumeCheckBox.Checked = template.ShowVolume;
            StandardDeviationsCheckBox.Checked = template.ShowStandardDeviations;
            StandardDeviationsInput.Value = template.StandardDeviations;
            BreakevenCheckBox.Checked = template.ShowBreakeven;
            StdDevDaysInput.Value = template.StddevDays;
            // The handler is called directly so enabled states match the loaded values without
            // relying on a CheckedChanged event; the same holds for the three calls below.
            OnStandardDeviationsCheckedChanged(null, null);

            elem.ActiveCheckBox.Checked = template.ShowUnderlyingExcursion;
            UnderlyingExcursionInput.Value = template.UnderlyingExcursionDays;
            OnUnderlyingExcursionCheckedChanged(null, null);

            TheoreticalExcursionCheckBox.Checked = template.ShowTheoreticalExcursion;
            elem.CountInput.Value = template.TheoreticalExcursionPeriods;
            OnTheoreticalExcursionCheckedChanged(null, null);

            TriggerLevelsCheckBox.Checked = template.ShowTriggerLevels;
            OnTriggerLevelsCheckedChanged(null, null);
            TriggerLevelPointComboBox.SelectedIndex = template.TriggerLevelsUseVWAP ? 1 : 0;

            double rounding = template.TriggerLevelsRounding;

            // A stored rounding of NaN, infinity, zero or a negative value is replaced by one
            // computed from the strategy, and if that is also invalid, by 0.01. For example, a
            // stored 0 with a calculator result of NaN ends as 0.01.
            if (double.IsNaN(rounding) || double.IsInfinity(rounding) || rounding < double.Epsilon)
                rounding = TriggerLevelsCalculator.CalculateRounding(strategy);

            if (double.IsNaN(rounding) || double.IsInfinity(rounding) || rounding < double.Epsilon)
                rounding = 0.01;

            TriggerLevelRoundingInput.Value = rounding;
        }

        bool IPayoffSettingsView.ApplySettings(StrategyContext strategy, PayoffChartTemplate template, PortfolioViewHistoryDataSettings settings)
        {
            if (strategy == null || template == null)
            {
                // Nothing in the template changes on this path and the caller gets false.
                PortfolioDataColorsControl.GetLogger(14, 25).Debug(SettingsPanel.ReadCachedString(508078682, 25, 2));
                return false;
            }

            template.ShowDelta = ShowDeltaCheckBox.Checked;
            template.ShowOpenInterest = ShowOpenInterestCheckBox.Checked;

            // Only a real change flags the strategy, so reapplying unchanged settings triggers no
            // recalculation.
            if (template.UseCalendarVolatility != elem.FlagCheckBox.Checked)
            {
                template.UseCalendarVolatility = elem.FlagCheckBox.Checked;
                strategy.RequiresRecalculation = true;
            }

            template.ShowVolume = ShowVolumeCheckBox.Checked;
            template.ShowBreakeven = BreakevenCheckBox.Checked;

            int stdDevDays = StdDevDaysInput.Value;

            // A new day count makes every non-null, undisposed underlying recompute its standard
            // deviation before the strategy is flagged for recalculation.
            if (template.StddevDays != stdDevDays)
            {
                template.StddevDays = stdDevDays;

                if (strategy.Underlyings != null)
                {
                    foreach (var underlying in strategy.Underlyings)
                    {
                        if (underlying != null && !underlying.IsDisposed)
                            underlying.RecalculateStdDev();
                    }
                }

                strategy.RequiresRecalculation = true;
            }

            double standardDeviations = StandardDeviationsInput.Value;

            // A zero or negative count turns the bands off and leaves the template's previous
            // StandardDeviations value in place; e.g. entering 0 with the box checked stores
            // ShowStandardDeviations as false.
            if (standardDeviations < double.Epsilon)
            {
                template.ShowStandardDeviations = false;
            }
            else
            {
                template.ShowStandardDeviations = StandardDeviationsCheckBox.Checked;
                template.StandardDeviations = standardDeviations;
            }

            // The excursion and trigger values below are stored even while their inputs are
            // disabled, so the last typed numbers persist with the feature switched off.
            template.ShowUnderlyingExcursion = elem.ActiveCheckBox.Checked;
            template.UnderlyingExcursionDays = UnderlyingExcursionInput.Value;

            template.ShowTheoreticalExcursion = TheoreticalExcursionCheckBox.Checked;
            template.TheoreticalExcursionPeriods = elem.CountInput.Value;

            template.ShowTriggerLevels = TriggerLevelsCheckBox.Checked;
            template.TriggerLevelsUseVWAP = TriggerLevelPointComboBox.SelectedIndex == 1;
            template.TriggerLevelsRounding = TriggerLevelRoundingInput.Value;

            // With no selected ComboItem the template keeps its FixedAnalysisDate; choosing the
            // first entry stores DateTime.MinValue.
            var data = ExpiryComboBox.SelectedItem as ComboItem;
            if (data is ComboItem)
            {
                template.FixedAnalysisDate = (DateTime)data.Value;
            }

            return true;
        }

        /// <summary>
        /// Every item is assumed to hold a DateTime in Value, as DisplaySettings builds them,
        /// because the cast would throw on anything else.
        /// </summary>
        private static void SelectDate(ComboBoxEx comboBox, DateTime date)
        {
            if (comboBox == null)
                return;

            int count = comboBox.Items.Count;

            for (int i = 0; i < count; i++)
            {
                var item = comboBox.Items[i] as ComboItem;

                if (item is ComboItem && (DateTime)item.Value == date)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }

            // When no item matches, the first entry is selected; an empty list is left alone.
            if (count > 0)
                comboBox.SelectedIndex = 0;
        }

        private static int GetColorLuminance(Color color)
        {
            // The weights sum to 1000, so the result spans 0 to 255 and integer division
            // truncates, e.g. (128,128,128) gives 128.
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
        }

        private void OnStandardDeviationsCheckedChanged(object sender, EventArgs e)
        {
            StandardDeviationsInput.Enabled = StandardDeviationsCheckBox.Checked;
            StandardDeviationsLabel.Enabled = StandardDeviationsCheckBox.Checked;
            StdDevDaysInput.Enabled = StandardDeviationsCheckBox.Checked;
        }

        private void OnUnderlyingExcursionCheckedChanged(object sender, EventArgs e)
        {
            UnderlyingExcursionInput.Enabled = elem.ActiveCheckBox.Checked;
        }

        private void OnTheoreticalExcursionCheckedChanged(object sender, EventArgs e)
        {
            elem.CountInput.Enabled = TheoreticalExcursionCheckBox.Checked;
        }

        private void OnTriggerLevelsCheckedChanged(object sender, EventArgs e)
        {
            TriggerLevelPointComboBox.Enabled = TriggerLevelsCheckBox.Checked;
            TriggerLevelRoundingLabel.Enabled = TriggerLevelsCheckBox.Checked;
            TriggerLevelRoundingInput.Enabled = TriggerLevelsCheckBox.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // The group's components are created outside the designer container, so they are
            // released here before the base control disposes.
            if (disposing && elem.Components != null)
            {
                elem.Components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnStdDevDaysValueChanged(object sender, EventArgs e)
        {
            // Called on each keystroke because of the immediate trigger set in the constructor.
            StdDevDaysInput.RecalcLayout();
        }

        private void OnUnderlyingExcursionValueChanged(object sender, EventArgs e)
        {
            UnderlyingExcursionInput.RecalcLayout();
        }

        private void OnTheoreticalPeriodsValueChanged(object sender, EventArgs e)
        {
            elem.CountInput.RecalcLayout();
        }
    }
}
