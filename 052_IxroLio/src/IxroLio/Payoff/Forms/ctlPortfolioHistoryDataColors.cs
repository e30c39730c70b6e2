/*
 * Lets a user view and edit the colors stored in a PortfolioViewHistoryDataSettings object through
 * color picker buttons. Some of the pickers belong to this control and some are reached through
 * riskRewardPanel. DisplaySettings copies the stored colors into the pickers and ApplySettings
 * copies the picker choices back, with each picker in the same position in both methods. The
 * strategy and template arguments fit the IPayoffSettingsView signature but are not read here. A
 * null history is skipped silently on display and rejected with a log entry on apply.
 */
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;

namespace IxroLio.Payoff.Forms;

public partial class ctlPortfolioHistoryDataColors : UserControl, Support.IPayoffSettingsView
{
    private Label captionLabel;
    private Label colorsLabelTwo;
    private Label noteLabel;
    private Label hintLabel;
    private Label colorsLabelThree;
    private Label detailLabel;
    private Label legendLabel;
    private Label footnoteLabel;
    private ColorPickerButton chartColorPicker;
    private ColorPickerButton gridColorPicker;
    private ColorPickerButton lineColorPicker;
    private ColorPickerButton fillColorPicker;
    private ColorPickerButton borderColorPicker;
    private ColorPickerButton accentColorPicker;
    private ColorPickerButton atNowColorPicker;
    private ColorPickerButton realizedColorPicker;
    private ColorPickerButton markToMarketColorPicker;
    private ColorPickerButton deltaColorPicker;
    private ColorPickerButton thetaColorPicker;
    private ColorPickerButton vegaColorPicker;
    /// <summary>
    /// Created by the field initializer, so the panel and its buttons already exist when the
    /// constructor body calls InitializeLayout. Six of the color settings are shown on this panel's
    /// buttons rather than on this control's own pickers.
    /// </summary>
    private Controls.ctlXHistoryRiskReward.DesignerParts riskRewardPanel = new Controls.ctlXHistoryRiskReward.DesignerParts();

    public ctlPortfolioHistoryDataColors()
    {
        InitializeLayout();
    }

    public void DisplaySettings(StrategyContext strategy, PayoffChartTemplate template, PortfolioViewHistoryDataSettings history)
    {
        // With no settings there is nothing to show, so every picker keeps whatever color it held
        // before.
        if (history == null)
        {
            return;
        }
        // The first nine pickers are filled through static helpers that take the settings object
        // plus extra arguments passed as given. The remaining pickers are read straight from named
        // properties.
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(chartColorPicker, global::Support.PayoffSettingsControl2.GetBackgroundColor(history, 352, 'Ų'), 89, 79);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(gridColorPicker, global::Support.OpenInterestPayoffPanel.GetPortfolioColor(history, 383, 'ą'), 536, 526);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(lineColorPicker, global::Support.OpenInterestPayoffPanel.GetPortfolioColor(history, 822, '͍'), 650, 668);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(fillColorPicker, global::Support.PayoffSettingsControl2.GetBackgroundColor(history, 315, 'Ĩ'), 664, 654);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(borderColorPicker, global::Support.PayoffTemplateSettings.GetColor(history, 'ɳ', 'ɋ'), 372, 354);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(riskRewardPanel.ProfitColorButton, global::Support.PayoffSettingsControl2.GetBackgroundColor(history, 628, 'ɠ'), 50, 36);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(riskRewardPanel.LossColorButton, global::Support.OpenInterestPayoffPanel.GetPortfolioColor(history, 913, 'ϭ'), 668, 650);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(accentColorPicker, global::Support.OpenInterestPayoffPanel.GetPortfolioColor(history, 566, 'ɋ'), 654, 664);
        IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.SetSelectedColor(atNowColorPicker, global::Support.PayoffTemplateSettings.GetColor(history, 'ź', 'Ń'), 264, 286);
        // The panel button names do not match the properties they show: Breakeven holds
        // UnRealized, Risk holds Commitment, Reward holds GammaColor and Background holds
        // RhoColor. ApplySettings uses the same pairing, so a change to one method must be made in
        // the other too.
        riskRewardPanel.BreakevenColorButton.SelectedColor = history.UnRealized;
        realizedColorPicker.SelectedColor = history.Realized;
        riskRewardPanel.RiskColorButton.SelectedColor = history.Commitment;
        markToMarketColorPicker.SelectedColor = history.MarkToMarket;
        deltaColorPicker.SelectedColor = history.DeltaColor;
        riskRewardPanel.RewardColorButton.SelectedColor = history.GammaColor;
        thetaColorPicker.SelectedColor = history.ThetaColor;
        vegaColorPicker.SelectedColor = history.VegaColor;
        riskRewardPanel.BackgroundColorButton.SelectedColor = history.RhoColor;
    }

    public bool ApplySettings(StrategyContext strategy, PayoffChartTemplate template, PortfolioViewHistoryDataSettings history)
    {
        // Unlike DisplaySettings, a missing settings object is reported: a message is logged, and
        // false tells the caller that nothing was applied.
        if (history == null)
        {
            Resources.ctlXHistoryRiskReward.LogMessage<object, zalneBex.Logger>(IxroLio.Payoff.Controls.ctlChartsCompound.GetLogger(999, 'Έ'), IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 5, 8L, 925476782), 'Ģ', 323);
            return false;
        }
        // Each of the nine pickers filled through helpers in DisplaySettings is written back here,
        // in the same order, through helpers that take the settings object and that picker's
        // selected color.
        global::Support.PayoffSettingsControl.ApplyColorSettings(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(chartColorPicker, '\u000F', 1), '\u038B', 'ί');
        IxroLio.Payoff.Controls.ctlComparisonPayoff.SetHistoryColors(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(gridColorPicker, 'ʛ', 661), 596, 596);
        global::Support.PayoffTemplateControl.SetSeriesColors(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(lineColorPicker, 'ʩ', 679), 971, 959);
        IxroLio.Payoff.Controls.ctlComparisonPayoff.SetHistoryColors(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(fillColorPicker, 'T', 90), 289, 288);
        global::Support.PayoffTemplateControl.SetSeriesColors(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(borderColorPicker, 'ϻ', 1013), 631, 514);
        global::Support.PayoffSettingsControl.ApplyColorSettings(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(riskRewardPanel.ProfitColorButton, 'ʂ', 652), 'Ġ', 'ą');
        global::Support.PayoffTemplateControl.SetSeriesColors(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(riskRewardPanel.LossColorButton, 'Ť', 362), 121, 15);
        IxroLio.Payoff.Controls.ctlComparisonPayoff.SetHistoryColors(history, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(accentColorPicker, 'î', 224), 852, 854);
        // AtNow is assigned directly from the picker here, although DisplaySettings filled
        // atNowColorPicker through a helper.
        history.AtNow = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.GetSelectedColor(atNowColorPicker, '˯', 737);
        // The direct assignments mirror DisplaySettings one to one, so a display followed by an
        // apply with no user change writes back the same property values.
        history.UnRealized = riskRewardPanel.BreakevenColorButton.SelectedColor;
        history.Realized = realizedColorPicker.SelectedColor;
        history.Commitment = riskRewardPanel.RiskColorButton.SelectedColor;
        history.MarkToMarket = markToMarketColorPicker.SelectedColor;
        history.DeltaColor = deltaColorPicker.SelectedColor;
        history.GammaColor = riskRewardPanel.RewardColorButton.SelectedColor;
        history.ThetaColor = thetaColorPicker.SelectedColor;
        history.VegaColor = vegaColorPicker.SelectedColor;
        history.RhoColor = riskRewardPanel.BackgroundColorButton.SelectedColor;
        // Reached only after every picker's color has been written to the settings object.
        return true;
    }

    protected override void Dispose(bool disposing)
    {
        // The panel's Components container is disposed only on an explicit dispose, and only when
        // it exists. This happens before the base control releases its own resources.
        if (disposing && riskRewardPanel.Components != null)
        {
            riskRewardPanel.Components.Dispose();
        }
        base.Dispose(disposing);
    }
}
