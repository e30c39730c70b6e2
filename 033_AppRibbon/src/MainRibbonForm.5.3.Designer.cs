using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm
  {
    private void BuildOverviewTab()
    {
      object tabTitle = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(919, 979), 724, '˒');
      RibbonTabItem ribbonTabItem = new RibbonTabItem();
      brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(ribbonTabItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႥႭ(), 'ɩ', 'ɥ');
      brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႠ<BaseItem>(ribbonTabItem, (eDotNetBarStyle)9, 709, 755);

      AlertView.ContentTab = ribbonTabItem;
      RibbonPanel ribbonPanel = new RibbonPanel();
      brameDor.frmCalcoliRapidiCommissioni.Ⴗ<Control>(ribbonPanel, DockStyle.Fill, 'Ɏ', 636);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႥႳ<RibbonTabItem, RibbonPanel>(ribbonTabItem, ribbonPanel, 820, 783);

      CreateRibbonBar(this, ribbonTabItem, (string)tabTitle, true, false, false);

      RibbonBar ribbonBar = new RibbonBar();
      brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288595, 3, null), 747, 'ʄ');
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.Ⴃ<Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.ႥႥ(), 81, 78);
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႠ<RibbonBar>(ribbonBar, 4, 570, 595);

      ItemContainer itemContainer = new ItemContainer();
      brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(itemContainer, 4, 877, 814);
      ribbonBar.Items.Add(itemContainer);

      BuildPopupMenu(this, itemContainer, tabTitle as string);
      ((Control)ribbonTabItem.Panel).Controls.Add(ribbonBar);

      ((Control)ribbonControl).Controls.Add(ribbonTabItem.Panel);
      ribbonControl.Items.Add(ribbonTabItem);
    }

    private void BuildSettingsTab()
    {
      RibbonItemHolder holder = new RibbonItemHolder();
      holder.Owner = this;
      object folder = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(737, 677), 830, '̸');

      RibbonTabItem ribbonTabItem = new RibbonTabItem();
      brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(ribbonTabItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ႥႥ(), 'ŋ', 'Ň');
      brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႠ<BaseItem>(ribbonTabItem, (eDotNetBarStyle)9, 14, 56);

      AlertHost.Form = this;
      AlertHost.ContentTab = ribbonTabItem;
      RibbonPanel ribbonPanel = new RibbonPanel();
      brameDor.frmCalcoliRapidiCommissioni.Ⴗ<Control>(ribbonPanel, DockStyle.Fill, 'Λ', 937);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႥႳ<RibbonTabItem, RibbonPanel>(ribbonTabItem, ribbonPanel, 138, 177);

      CreateRibbonBar(this, ribbonTabItem, folder as string, true, false, false);

      RibbonBar ribbonBar = new RibbonBar();
      brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288598, 6, null), 859, '̴');
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.Ⴃ<Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ႥႰ(), 561, 558);
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႭႠ<RibbonBar>(ribbonBar, 4, 1018, 915);

      ItemContainer itemContainer = new ItemContainer();
      brameDor.Resources.Forms.Ribbon.RibbonTools.ႠႤ<ItemContainer>(itemContainer, 4, 561, 626);
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(ribbonBar, 592, 554), itemContainer, 'ϕ', 'ϐ');

      ButtonItem buttonItem = new ButtonItem();
      brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(buttonItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.ႥႣ(), 'g', 'k');
      brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႳႷ<ButtonItem>(buttonItem, eImagePosition.Top, 'Ż', 282);
      brameDor.GlobalWorkspace.Ⴗ<ButtonItem>(buttonItem, eButtonStyle.ImageAndText, 'c', 72);
      brameDor.GlobalWorkspace.Ⴅ<ButtonItem>(buttonItem, true, 'Ɂ', 536);
      holder.Item = buttonItem;

      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(itemContainer, 338, 'ĵ'), holder.Item, 'Ç', 'Â');

      PeriodicityPair[] timeFrames = galdaLio.MultiTimeframeHistoryConstants.AvailableTimeFrames;
      for (int i = 0; i < timeFrames.Length; i++)
      {
        StrategyCheckContext context = new StrategyCheckContext();
        context.LoadContext = holder;
        context.PeriodicityPair = timeFrames[i];
        if ((object)context.PeriodicityPair == null)
        {
          continue;
        }

        ButtonItem timeFrameItem = new ButtonItem();
        brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(timeFrameItem, BinaryStreamExtensions.ConvertToString<object>(context.PeriodicityPair, '̧', 860), '͠', 'ͬ');
        brameDor.GlobalWorkspace.Ⴗ<ButtonItem>(timeFrameItem, eButtonStyle.TextOnlyAlways, 'Ƿ', 476);
        brameDor.frmCalcoliRapidi.ႠႤ<BaseItem, object>(timeFrameItem, context.PeriodicityPair, 628, 562);

        brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(timeFrameItem, new EventHandler(context.CheckStrategy), 399, 412);
        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(context.LoadContext.Item, 1019, 'Μ'), timeFrameItem, 'S', 'V');
      }

      holder.Item.Image = Image.FromFile(Path.Combine((string)folder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(NewsSearchContext), 1626914459), SoundSettingsPanel.DecodeString(6, 683075580, 11L, '\u0005')), true);
      holder.Item.HoverImage = Image.FromFile(Path.Combine(folder as string, WatchlistSettingsPanel.GetCachedString(4, null, typeof(HoverIconResources), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 2076730870, null)), true);

      ((BaseItem)holder.Item).ExpandChange += new EventHandler(holder.OnRibbonLoad);
      ((Control)ribbonTabItem.Panel).Controls.Add(ribbonBar);

      ((Control)ribbonControl).Controls.Add(ribbonTabItem.Panel);
      ribbonControl.Items.Add(ribbonTabItem);
    }
  }
}
