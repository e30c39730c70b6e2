/*
 * Moves a payoff comparison chart's settings between its PayoffChartTemplate, the payoff object
 * m_payoff and the dialog's infoBarData controls. ApplyChartColors(template) fills the colour
 * pickers from a template, and ResetOptions uses it with a fresh template to restore default
 * colours and clear several check boxes. ApplySettings does the reverse: it writes every picker
 * colour back into the strategy's template, copies the check boxes and inputs into m_payoff, calls
 * ApplyTemplate, and then sets the dialog result to OK. Nothing reaches the chart until
 * ApplySettings runs.
 */
using System;
using System.Windows.Forms;

using galdaLio.Strategies;
using Support;

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Fills the pickers from a template; ApplySettings writes the same pickers back, so the
        /// two must stay paired picker for picker. A null template returns early and leaves every
        /// picker as it was. Most colours come from helper lookups that take the template and two
        /// keys, and the last few are read straight from template properties.
        /// </summary>
        private void ApplyChartColors(PayoffChartTemplate template)
        {
            if (template == null) return;

            infoBarData.Layout.OpenInterestCallPicker.SelectedColor = ctlPortfolioHistoryDataColors.GetTemplateColor(template, 889, '\u031E');
            infoBarData.Layout.OpenInterestPutPicker.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u0156', '\u0172');
            infoBarData.Layout.GexCallPicker.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u0179', '\u0153');
            infoBarData.Layout.GexPutPicker.SelectedColor = ColorSettingsPanel.GetTemplateColor(template, 474, 457);
            infoBarData.Layout.CrossedUpBarPicker.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '4', '*');
            infoBarData.Layout.UnderlyingPicker.SelectedColor = ctlPortfolioHistoryDataColors.GetTemplateColor(template, 511, '\u019F');
            infoBarData.Layout.CursorLinesPicker.SelectedColor = IxroLio.Payoff.Resources.ctlSimplePayoff.GetPayoffChartColor(template, '\u02C9', '\u02EC');
            infoBarData.Layout.AreaBottomPicker.SelectedColor = ColorSettingsPanel.GetTemplateColor(template, 550, 566);
            infoBarData.Layout.ThetaPicker.SelectedColor = ctlPortfolioHistoryDataColors.GetTemplateColor(template, 317, '\u015B');
            infoBarData.Layout.AtExpiryPicker.SelectedColor = ColorSettingsPanel.GetTemplateColor(template, 976, 961);

            infoBarData.Layout.VegaPicker.SelectedColor = template.StddevColor;
            infoBarData.Layout.DeltaPicker.SelectedColor = template.MontecarloColor;

            infoBarData.Layout.GammaPicker.SelectedColor = template.UnderlyingExcursionColor;

            // The crosshair background is split into two controls: the picker gets the colour made
            // fully opaque, and the slider holds its alpha. For example, a background with alpha
            // 128 shows as an opaque colour with the slider at 128.
            infoBarData.Layout.PriceBandPicker.SelectedColor = System.Drawing.Color.FromArgb(255, template.CrosshairBackground);
            infoBarData.Layout.ValueSlider.Value = template.CrosshairBackground.A;

            infoBarData.Layout.BandPicker.SelectedColor = template.GreekColor;
        }

        /// <summary>
        /// Runs only when m_payoff, its Strategy and that strategy's PayoffTemplate all exist;
        /// otherwise it returns without changing anything and without setting a dialog result.
        /// </summary>
        private void ApplySettings(object sender, EventArgs e)
        {
            object preferred;

            if (m_payoff == null) return;
            if (m_payoff.Strategy == null) return;
            if (m_payoff.Strategy.PayoffTemplate == null) return;

            PayoffChartTemplate template = m_payoff.Strategy.PayoffTemplate;

            // Each picker colour is written back into the same template object the strategy holds,
            // so these changes take effect at once, not on a copy.
            PayoffColorSettingsPanel.ApplyChartColors(template, infoBarData.Layout.OpenInterestCallPicker.SelectedColor, '\u01E8', 398);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyChartColors(template, infoBarData.Layout.OpenInterestPutPicker.SelectedColor, '\u01BB', 493);
            ApplyChartColors(template, infoBarData.Layout.GexCallPicker.SelectedColor, 309, 280);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyChartColors(template, infoBarData.Layout.GexPutPicker.SelectedColor, '\u00D6', 129);
            ApplyChartColors(template, infoBarData.Layout.CrossedUpBarPicker.SelectedColor, 409, 431);
            ApplyChartColors(template, infoBarData.Layout.UnderlyingPicker.SelectedColor, 698, 653);
            IxroLio.Payoff.Controls.ctlXHistoryRiskReward.ApplyChartColors(template, infoBarData.Layout.CursorLinesPicker.SelectedColor, '\u00B1', 239);
            ApplyChartColors(template, infoBarData.Layout.AreaBottomPicker.SelectedColor, 58, 10);
            ApplyChartColors(template, infoBarData.Layout.ThetaPicker.SelectedColor, 921, 929);
            ApplyChartColors(template, infoBarData.Layout.AtExpiryPicker.SelectedColor, 833, 888);
            // Rebuilds the crosshair background from the slider's alpha and the picker's colour,
            // undoing the split made when the pickers were filled. For example, slider 128 with an
            // opaque picker colour gives that colour at alpha 128.
            PayoffColorSettingsPanel.ApplyChartColors(template, System.Drawing.Color.FromArgb(infoBarData.Layout.ValueSlider.Value, infoBarData.Layout.PriceBandPicker.SelectedColor), '\u03F0', 923);
            ApplyChartColors(template, infoBarData.Layout.BandPicker.SelectedColor, 531, 573);

            // At least one strategy curve must stay visible. If the main strategy and all four
            // comparison strategies are unchecked, the main strategy box is forced on before it is
            // copied below.
            if (!infoBarData.Resources.OptionCheckOne.Checked
                && !infoBarData.Resources.OptionCheckThree.Checked
                && !infoBarData.Resources.OptionCheckFive.Checked
                && !infoBarData.Resources.OptionCheckSeven.Checked
                && !infoBarData.Resources.OptionCheckNine.Checked)
            {
                infoBarData.Resources.OptionCheckOne.Checked = true;
            }

            // The odd-numbered boxes set the visibility of the main and comparison strategy
            // curves, and the even-numbered boxes set the visibility of their legs.
            m_payoff.MainStrategyVisible = infoBarData.Resources.OptionCheckOne.Checked;
            m_payoff.MainStrategyLegsVisible = infoBarData.Resources.OptionCheckTwo.Checked;

            m_payoff.Strategy1Visible = infoBarData.Resources.OptionCheckThree.Checked;
            m_payoff.Strategy2Visible = infoBarData.Resources.OptionCheckFive.Checked;
            m_payoff.Strategy3Visible = infoBarData.Resources.OptionCheckSeven.Checked;
            m_payoff.Strategy4Visible = infoBarData.Resources.OptionCheckNine.Checked;

            m_payoff.Strategy1LegsVisible = infoBarData.Resources.OptionCheckFour.Checked;
            m_payoff.Strategy2LegsVisible = infoBarData.Resources.OptionCheckSix.Checked;
            m_payoff.Strategy3LegsVisible = infoBarData.Resources.OptionCheckEight.Checked;
            m_payoff.Strategy4LegsVisible = infoBarData.Resources.OptionCheckTen.Checked;

            m_payoff.AtNowVisible = infoBarData.Resources.RangeCheck.Checked;
            m_payoff.HasInfoBar = infoBarData.Resources.EnableCheck.Checked;

            m_payoff.StdDevVisible = infoBarData.Resources.LimitCheck.Checked;
            m_payoff.StdDevDeviations = infoBarData.Resources.LevelInput.Value;
            m_payoff.StdDevColor = infoBarData.Layout.VegaPicker.SelectedColor;
            m_payoff.StdDevDays = infoBarData.Resources.MinInput.Value;

            m_payoff.MontecarloVisible = infoBarData.Resources.ExtraLimitCheck.Checked;
            m_payoff.MontecarloColor = infoBarData.Layout.DeltaPicker.SelectedColor;

            m_payoff.ExcursionVisible = infoBarData.Resources.ManualCheck.Checked;
            m_payoff.ExcursionDays = infoBarData.Resources.MaxInput.Value;
            m_payoff.ExcursionColor = infoBarData.Layout.GammaPicker.SelectedColor;
            m_payoff.OptionsPanelVisible = infoBarData.Resources.SettingsCheck.Checked;

            m_payoff.Strategy.PayoffTemplate.ShowGreek = infoBarData.Resources.FilterCheck.Checked;
            // SelectedItem must be a StrategyContext.Properties value; the direct cast throws for
            // anything else, including an empty selection.
            m_payoff.Strategy.PayoffTemplate.SelectedGreek = (StrategyContext.Properties)infoBarData.Resources.SourceCombo.SelectedItem;

            // DateTime.MinValue means no preferred expiry. Only a ComboItem whose Value holds a
            // DateTime later than MinValue replaces it, and the cast on that Value requires a
            // DateTime.
            DateTime preferredExpiryDate = DateTime.MinValue;
            preferred = infoBarData.Resources.PropertyCombo.SelectedItem as beeUI.ComboItem;
            if (preferred is beeUI.ComboItem)
            {
                DateTime date = (DateTime)((beeUI.ComboItem)preferred).Value;
                if (date > DateTime.MinValue) preferredExpiryDate = date;
            }

            m_payoff.PreferredExpiryDate = preferredExpiryDate;
            m_payoff.PreferredExpiryDate1 = preferredExpiryDate;
            m_payoff.PreferredExpiryDate2 = preferredExpiryDate;

            // Strategies 3 and 4 get the new preferred date only when the options panel is
            // visible; otherwise they keep whatever dates they already had.
            if (m_payoff.OptionsPanelVisible)
            {
                m_payoff.PreferredExpiryDate3 = preferredExpiryDate;
                m_payoff.PreferredExpiryDate4 = preferredExpiryDate;
            }

            // ApplyTemplate runs last so that it sees every property set above in one pass.
            m_payoff.ApplyTemplate();

            // On a form shown modally, setting DialogResult closes it and reports OK to the
            // caller.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shows the colours of a newly constructed template in the pickers and clears the leg and
        /// settings boxes. The strategy's template is not touched until ApplySettings runs, and the
        /// strategy visibility boxes are left as they are.
        /// </summary>
        private void ResetOptions(object sender, EventArgs e)
        {
            ApplyChartColors(new PayoffChartTemplate());

            infoBarData.Resources.OptionCheckFour.Checked = false;
            infoBarData.Resources.OptionCheckSix.Checked = false;
            infoBarData.Resources.OptionCheckEight.Checked = false;
            infoBarData.Resources.OptionCheckTen.Checked = false;

            infoBarData.Resources.OptionCheckTwo.Checked = false;
            infoBarData.Resources.SettingsCheck.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not from a finalizer, and
            // base.Dispose always runs after them.
            if (disposing)
            {
                if (infoBarData.Components != null) infoBarData.Components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
