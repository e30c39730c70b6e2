/*
 * Builds one ribbon tab with a fill-docked panel, registers it as AccountBar's tab, and fills it
 * with command bars around a hand-built bar. That bar's item container receives menu items from
 * BuildMenuItems. The caption read first is shared by both CreateRibbonBar calls and the menu
 * builder, and ribbonControl receives the panel and tab only at the end.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calneVo;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{

  internal sealed partial class MainRibbonForm
    : RibbonForm
  {

    #region fields

    #endregion fields

    #region references

    #endregion references

    #region init

    private void BuildRibbonTabs10()
    {
      // The program folder is passed to both command bars and to the menu items, which load their
      // icons under it.
      var caption = (string)brameDor.frmAbout.GetDomainValue<AppDomain>(frmDataLogin.GetCurrentAppDomain(987, 994), 525, 'ɦ');

      var tab = new RibbonTabItem();
      RibbonIcebergPortfolio.SetItemText<string, BaseItem>(tab, RibbonIcebergStrategyVolatilitySmile.GetLocalizedMessage(), 557, 614);
      ctlWeb.SetItemStyle<BaseItem>(tab, eDotNetBarStyle.StyleManagerControlled, 297, 256);
      AccountBar.RibbonTab = tab;

      var panel = new RibbonPanel();
      ThemeSelectorControl.SetDock<Control>(panel, DockStyle.Fill, 472, 'ƣ');
      frmCalcoliRapidi.AttachPanel<RibbonPanel, RibbonTabItem>(tab, panel, 'É', 130);

      CreateRibbonBar(this, tab, caption, true, false, false);

      var bar = new RibbonBar();
      RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(bar, RibbonNew.DecodeString(0, null, 6, 1391152095), 'ʭ', 'ʄ');
      brameDor.frmAbout.SetControlText<Control, string>(bar, RibbonIcebergStrategyVolatilitySmile.GetLocalizedString(), 790, '͑');
      RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(bar, 4, 'Ⱦ', 583);

      var container = new ItemContainer();
      // The container is configured before it joins the bar's items and is filled with menu items.
      MainForm2.ConfigureContainer<ItemContainer>(container, 4, 'Ņ', 'Ă');
      RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(bar, 292, 366), container, 'Ɣ', 439);
      BuildMenuItems(this, container, caption);

      tab.Panel.Controls.Add(bar);
      // This overload's two out results are discarded, and only its first flag differs from the
      // earlier call.
      CreateRibbonBar(this, tab, caption, false, false, false, out _, false, out _);

      // The panel goes into ribbonControl's Controls and the tab into its Items.
      ribbonControl.Controls.Add(tab.Panel);
      ribbonControl.Items.Add(tab);
    }
    #endregion init

  }

} // App.Ribbon
