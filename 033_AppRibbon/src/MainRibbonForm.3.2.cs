/*
 * Builds one ribbon tab and attaches it to the form's ribbon control. A single tab item is
 * created, stored in HomeTab.DataTab, and given a panel that fills the tab and holds one ribbon
 * bar. The bar holds two item containers of buttons with images on top: a container of three
 * buttons, then a container with one button. Every button image is loaded from files under a base
 * directory that is fetched once at the start. Click handlers go to this form's methods and to a
 * delegate cached on DelegateCache, and the finished panel and tab are registered with
 * ribbonControl.RibbonControl last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Preconditions: HomeTab and ribbonControl.RibbonControl must be non-null, or the DataTab
    /// assignment or the final registration throws NullReferenceException. Every image file named
    /// below must exist, because a missing one throws from Image.FromFile and leaves the tab
    /// half-built and unregistered.
    /// </summary>
    private void BuildRibbon13()
    {
      // basePath is typed IEnumerable<char> but is cast to string for every image path below. The
      // object returned here must therefore really be a string, or the first image load throws
      // InvalidCastException.
      IEnumerable<char> basePath = global::App.Ribbon.WatchlistSettingsPanel.GetBaseDirectory<System.AppDomain>(global::App.Ribbon.TextBuilder.GetCurrentDomain('͂', 846), 'ǔ', 446);
      DevComponents.DotNetBar.RibbonTabItem ribbonTabItem1 = new DevComponents.DotNetBar.RibbonTabItem();
      brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>((BaseItem) ribbonTabItem1, brameDor.Resources.Forms.Ribbon.RibbonBroker.GetCaption(), 495, 'ƫ');
      brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.SetItemStyle<BaseItem>((BaseItem) ribbonTabItem1, eDotNetBarStyle.OfficeMobile2014, '̴', 892);
      // ribbonTabItem1, ribbonTabItem2 and parentItem1 all refer to one object. The DataTab
      // assigned next is therefore the same tab that is filled and added to the ribbon at the end.
      DevComponents.DotNetBar.RibbonTabItem ribbonTabItem2 = ribbonTabItem1;
      this.HomeTab.DataTab = ribbonTabItem2;
      DevComponents.DotNetBar.RibbonTabItem parentItem1 = ribbonTabItem2;
      RibbonPanel ribbonPanel = new RibbonPanel();
      brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<System.Windows.Forms.Control>((System.Windows.Forms.Control) ribbonPanel, System.Windows.Forms.DockStyle.Fill, 162, 158);
      // Later steps reach this panel only through parentItem1.Panel, not through the local
      // variable.
      global::App.Ribbon.DashboardControl.SetPanel<DevComponents.DotNetBar.RibbonTabItem, RibbonPanel>(parentItem1, ribbonPanel, 237, 228);
      DevComponents.DotNetBar.RibbonBar ribbonBar = new DevComponents.DotNetBar.RibbonBar();
      global::App.Ribbon.IcebergSettingsPanel2.SetLicenseKey<string, DevComponents.DotNetBar.RibbonBar>(ribbonBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(27, 5, 182111299, (string) null), 399, 'Ƨ');
      brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<System.Windows.Forms.Control, string>((System.Windows.Forms.Control) ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonBroker.GetCaption(), 'ɫ', 601);
      brameDor.Resources.Forms.Common.SetItemSpacing<DevComponents.DotNetBar.RibbonBar>(ribbonBar, 4, 797, 797);
      ItemContainer itemContainer = new ItemContainer();
      brameDor.Resources.Forms.Aphorisms.SetItemSpacing<ItemContainer>(itemContainer, 4, 'Ȩ', 525);
      ButtonItem buttonItem1 = new ButtonItem();
      brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>((BaseItem) buttonItem1, brameDor.Resources.Forms.Ribbon.RibbonFile.GetWatchlistsText(), 263, 'Ń');
      global::App.Ribbon.PowerSavingsPanel.SetImagePosition<ButtonItem>(buttonItem1, eImagePosition.Top, 804, '̇');
      // buttonItem2 aliases buttonItem1, and buttonItem4 aliases buttonItem3; the later calls use
      // the aliases.
      ButtonItem buttonItem2 = buttonItem1;
      ButtonItem buttonItem3 = new ButtonItem();
      brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>((BaseItem) buttonItem3, brameDor.Resources.Forms.Ribbon.RibbonTools.GetAccountsText(), 685, '˩');
      global::App.Ribbon.PowerSavingsPanel.SetImagePosition<ButtonItem>(buttonItem3, eImagePosition.Top, 827, '̘');
      ButtonItem buttonItem4 = buttonItem3;
      ButtonItem buttonItem5 = new ButtonItem();
      brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>((BaseItem) buttonItem5, brameDor.Resources.Forms.Ribbon.RibbonFile.GetStrategiesText(), 306, 'Ŷ');
      global::App.Ribbon.PowerSavingsPanel.SetImagePosition<ButtonItem>(buttonItem5, eImagePosition.Top, 452, 'ǧ');
      brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(buttonItem2, new EventHandler(this.OnWatchlistSelectionClick), 'ȥ', 'ȶ');
      // The handler is created on first use and stored in ActionHandler03. Later builds reuse that
      // same delegate instance instead of allocating a new one per call.
      brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(buttonItem4, (EventHandler) (global::App.Ribbon.MainRibbonForm.DelegateCache.ActionHandler03 ?? (global::App.Ribbon.MainRibbonForm.DelegateCache.ActionHandler03 = new EventHandler(global::App.Ribbon.MainRibbonForm.DelegateCache.Instance.OpenAccountsDetails))), 'Θ', '\u038B');
      brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(buttonItem5, new EventHandler(this.OnStrategyMenuClick), '¾', '\u00AD');
      // The three buttons go into itemContainer's sub-items in the order watchlists, accounts,
      // strategies. The container then goes into the ribbon bar's collection.
      brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(itemContainer, '˳', 709), (BaseItem) buttonItem2, 443, 480);
      brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>((ItemContainer) itemContainer, '%', 19), buttonItem4, 499, 424);
      brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>((ItemContainer) itemContainer, 'Ι', 943), buttonItem5, 51, 104);
      brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(global::App.Ribbon.Program.GetSubItems<DevComponents.DotNetBar.RibbonBar>(ribbonBar, 'π', 909), (BaseItem) itemContainer, 257, 346);
      // Each button takes a normal image and a hover image, and both are built from basePath plus
      // two more path parts.
      global::App.Ribbon.OrderConfirmationPanel.SetButtonImage<System.Drawing.Image, DevComponents.DotNetBar.ButtonItem>(buttonItem2, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, (string) null, 826341461, 12L), global::App.Ribbon.ResourceLookup.GetString('¡', 144712786, (string) null, 6), 672, 750), true, 401, 436), 857, '̇');
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetHoverImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(buttonItem2, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(1, (string) null, 826341458, 0L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(8, 14, 2046529138, 10), 724, 666), true, 261, 288), 968, 'ώ');
      global::App.Ribbon.OrderConfirmationPanel.SetButtonImage<System.Drawing.Image, DevComponents.DotNetBar.ButtonItem>(buttonItem4, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, (string) null, 826341459, 7L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113238, 13, 2), 236, 162), true, 847, 874), 666, '˄');
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetHoverImage<DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(buttonItem4, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(8, (string) null, 826341467, 10L), brameDor.Resources.Forms.frmUIPreview.DecodeString(0, (string) null, 1354105938), 915, 989), true, 594, 631), 183, '±');
      // Image.FromFile passes true for embedded color management. It keeps the source file locked
      // until the returned image is disposed.
      buttonItem5.Image = System.Drawing.Image.FromFile(Path.Combine((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(7, (string) null, 826341460, 13L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(5, (string) null, 826342294, 1L)), true);
      buttonItem5.HoverImage = System.Drawing.Image.FromFile(Path.Combine((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(3, (string) null, 826341456, 2L), global::App.Ribbon.ResourceLookup.GetString('\u009A', 144713136, (string) null, 7)), true);
      // This second container is added to the bar after itemContainer, so its button appears after
      // the three buttons above.
      ItemContainer itemContainer2 = new ItemContainer() { ItemSpacing = 4 };
      ButtonItem buttonItem6 = new ButtonItem();
      buttonItem6.Text = brameDor.Resources.Forms.frmMain.GetBackgroundText();
      buttonItem6.ImagePosition = eImagePosition.Top;
      // Clicking this button calls RunInBackground on this form.
      buttonItem6.Click += new EventHandler(this.RunInBackground);
      itemContainer2.SubItems.Add((BaseItem) buttonItem6);
      // itemContainer2 enters the bar before its button images load, so the bar already holds the
      // button while the images are still unset.
      ribbonBar.Items.Add((BaseItem) itemContainer2);
      buttonItem6.Image = System.Drawing.Image.FromFile(Path.Combine((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, (string) null, 826341459, 4L), global::App.Ribbon.FeedConnection.DecodeString(307720045, null, 5)), true);
      buttonItem6.HoverImage = System.Drawing.Image.FromFile(Path.Combine((string) basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, (string) null, 826341461, 12L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(15, 0, 182110412, (string) null)), true);
      // The panel holding the bar is added to the ribbon control's Controls so that it is hosted.
      // The tab item is then added to Items so that the tab shows, and both steps are needed for
      // the tab and its contents to appear.
      parentItem1.Panel.Controls.Add((System.Windows.Forms.Control) ribbonBar);
      this.ribbonControl.RibbonControl.Controls.Add((System.Windows.Forms.Control) parentItem1.Panel);
      this.ribbonControl.RibbonControl.Items.Add((BaseItem) parentItem1);
    }
  }
}
