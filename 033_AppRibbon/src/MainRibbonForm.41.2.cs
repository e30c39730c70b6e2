/*
 * Builds one ribbon tab with a docked panel, fills it with ribbon bars and a menu container, then
 * adds the panel and tab to ribbonControl. The same tabName value is passed to every
 * BuildRibbonBar and BuildRibbonMenu call, and ActiveChart.StrategyTab keeps a reference to the
 * tab.
 */
using DevComponents.DotNetBar;

namespace App.Ribbon
{
internal sealed partial class MainRibbonForm : RibbonForm
{
private void BuildRibbonTabs2()
{
// The as cast gives null when the helper returns a non-string, and that null is still passed on to
// the builders.
string tabName = WatchlistSettingsPanel.ႰႼ<System.AppDomain>(TextBuilder.ႠႤ('\u001e', 18), 'ț', 625) as string;

RibbonTabItem tab = new RibbonTabItem();
brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(tab, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႭႤ(), 477, 'ƙ');
brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.Ⴜ<BaseItem>(tab, eDotNetBarStyle.OfficeMobile2014, 'ɯ', 551);
ActiveChart.StrategyTab = tab;

RibbonPanel panel = new RibbonPanel();
brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴍ<System.Windows.Forms.Control>(panel, System.Windows.Forms.DockStyle.Fill, 800, 796);
DashboardControl.ႳႷ<RibbonTabItem, RibbonPanel>(tab, panel, 872, 865);

BuildRibbonBar(this, tab, tabName, true, false, false);

RibbonBar ribbonBar = new RibbonBar();
IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(ribbonBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(21, 5, 182111299, null), 926, 'ζ');
brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<System.Windows.Forms.Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႭႰ(), 'Δ', 934);
brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(ribbonBar, 4, 15, 15);

ItemContainer container = new ItemContainer();
brameDor.Resources.Forms.Aphorisms.ႠႳ<ItemContainer>(container, 4, 'ɔ', 625);
brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(Program.GetSubItems<RibbonBar>(ribbonBar, '\u0383', 974), container, 408, 451);

BuildRibbonMenu(this, container, tabName);
// Reads tab.Panel, so this depends on the panel having been attached to the tab by the earlier
// call that takes both objects.
tab.Panel.Controls.Add(ribbonBar);

// Both ButtonItem outputs of this overload are discarded.
BuildRibbonBar(this, tab, tabName, false, false, false, out ButtonItem _, false, out ButtonItem _);

ribbonControl.ႷႥ.Controls.Add(tab.Panel);
ribbonControl.ႷႥ.Items.Add(tab);
}
}
}
