// The payoff settings panels' interface stands three times in the tree under three names, the same two members each:
// Support.IPayoffSettingsView (built, the one most panels implement), ColorSettingsPanels.IPortfolioViewSettings and
// PayoffSettingsUI.IPayoffSettingsView (both left out as other versions of it); frmPayoffTemplateSettings names it IFrm.
// Those names are pointed at the built one here, so every panel implements one type and the dialog lists them together.
global using IFrm = Support.IPayoffSettingsView;
global using IPortfolioViewSettings = Support.IPayoffSettingsView;
global using IPayoffSettingsView = Support.IPayoffSettingsView;

// Three of the dialog's five panels, named by frmPayoffTemplateSettings.Designer.cs and in no file under those names, are
// the tree's panels below: each edits the template values the chart its name gives reads.
// ctlXHistoryRiskRewardSettings: PayoffSettingsControl2 (its sections edit the overlays, standard deviations, trigger levels
// and underlying excursion ctlXHistoryRiskReward draws); ctlComparisonPayoffSettings: PayoffColorSettingsPanel (its file is
// Payoff.Controls.ctlComparisonPayoffSettings.cs; it edits the grid, crosshair, greek and info bar settings
// ctlComparisonPayoff reads); ctlPayoffDetailsSettings: PayoffSettingsControl (the payoff chart's series colours
// ctlSimplePayoff reads). The primary and secondary line panels are not pinned (candidates: ColorSettingsControl and
// ColorSettingsPanels.ColorSettingsPanel, the two four-colour overlay panels).
global using ctlXHistoryRiskRewardSettings = Support.PayoffSettingsControl2;
global using ctlComparisonPayoffSettings = Support.PayoffColorSettingsPanel;
global using ctlPayoffDetailsSettings = Support.PayoffSettingsControl;
