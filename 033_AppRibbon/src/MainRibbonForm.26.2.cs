/*
 * Builds one DotNetBar ribbon bar for a ribbon tab of the main form and places it on that tab's
 * panel. A main container holds two buttons. The first is a drop-down button whose menu has show
 * sidebar, hide sidebar, export strategy and save layout entries; the second is a run-analysis
 * button. An optional second container holds a layout menu and a chart refresh button. Every click
 * is routed to one RibbonEventHandlers instance whose Owner is the form passed in, and button
 * images come from paths built on the given image folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns the bar after it has been added to tab.Panel, or null when owner or tab is null.
        /// runAnalysisVisible only feeds the visibility call for the run-analysis button, which is
        /// still created and wired either way. showLayoutMenu and showRefreshButton decide whether
        /// a second container is built at all.
        /// </summary>
        private static RibbonBar BuildRibbonBar(MainRibbonForm owner, RibbonTabItem tab, string imageFolder, bool runAnalysisVisible, bool showLayoutMenu, bool showRefreshButton)
        {
            // The handlers object gets its owner before the null check, so the check reads the
            // same reference that every click delegate created below will use. On the null return
            // no ribbon controls have been created yet and the tab is left untouched.
            RibbonEventHandlers handlers = new RibbonEventHandlers();
            handlers.Owner = owner;
            if (handlers.Owner == null || tab == null)
            {
                return null;
            }

            // imageFolder is also an argument to the first setup call on the bar, not only to the
            // image paths further down.
            RibbonBar ribbonBar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(ribbonBar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(9, 4, 182111298, imageFolder), 987, 'ϳ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetGeneralText(), '\u0002', 48);
            brameDor.Resources.Forms.Common.SetRibbonBarLayout<RibbonBar>(ribbonBar, 4, 851, 851);

            // mainContainer receives sidebarButton and then runAnalysisButton, so they sit in that
            // order inside it.
            ItemContainer mainContainer = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetContainerLayout<ItemContainer>(mainContainer, 4, 'ƒ', 439);

            ButtonItem sidebarButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(sidebarButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetGeneralText(), 584, 'Ȍ');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(sidebarButton, eImagePosition.Top, 266, 'ĩ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetAutoExpandOnClick<ButtonItem>(sidebarButton, true, 490, 460);

            // The run-analysis button is always built, given images and given a click handler;
            // runAnalysisVisible is applied only to its visibility.
            ButtonItem runAnalysisButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(runAnalysisButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetRunAnalysisText(), 837, '́');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(runAnalysisButton, eImagePosition.Top, 983, 'ϴ');
            brameDor.Resources.Forms.frmUIPreview.SetItemVisible<BaseItem>(runAnalysisButton, runAnalysisVisible, 909, 'Γ');

            // Each of the two main buttons gets a normal image and a hover image, and each path is
            // combined from imageFolder and two further parts.
            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(sidebarButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, null, 826341461, 6L), FeedConnection.DecodeString(307718213, null, 5), 457, 391), true, 241, 212), 188, 'â');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetHoverImage<ButtonItem, Image>(sidebarButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, null, 826341461, 13L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(26, 7, 182110479, null), 741, 683), true, 543, 570), 207, 'É');
            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(runAnalysisButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(3, null, 826341456, 9L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113058, 6, 7), 739, 685), true, 87, 114), 659, 'ˍ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetHoverImage<ButtonItem, Image>(runAnalysisButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 15L), brameDor.Resources.Forms.frmUIPreview.DecodeString(1, null, 1354106006), 244, 186), true, 933, 896), 483, 'ǥ');

            // These four entries become the drop-down menu of sidebarButton.
            ButtonItem showSidebarItem = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(showSidebarItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetShowSidebarText(), 817, '͵');
            ButtonItem hideSidebarItem = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(hideSidebarItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetHideSidebarText(), 260, 'ŀ');
            ButtonItem exportStrategyItem = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(exportStrategyItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetExportStrategyText(), 740, 'ʠ');
            ButtonItem saveLayoutItem = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(saveLayoutItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetSaveLayoutText(), 663, '˓');
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.SetBeginGroup<BaseItem>(saveLayoutItem, true, 495, 500);

            // Entries are attached to sidebarButton in the order show, hide, export, save layout,
            // which is their menu order. sidebarButton is attached to mainContainer only after its
            // menu is filled, and mainContainer is passed along with the bar last.
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(sidebarButton, 'ţ', 341), showSidebarItem, 470, 397);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(sidebarButton, 'Ũ', 350), hideSidebarItem, 699, 736);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(sidebarButton, 'õ', 195), exportStrategyItem, 916, 975);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(sidebarButton, 'ɥ', 595), saveLayoutItem, 609, 570);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(mainContainer, 'ɚ', 620), sidebarButton, 866, 825);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(mainContainer, 'ĕ', 291), runAnalysisButton, 815, 884);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(Program.GetSubItems<RibbonBar>(ribbonBar, 'ʺ', 759), mainContainer, 58, 97);

            // Click handlers are bound once every item is attached. Each handler is a method on
            // the shared handlers instance, so it reaches the form through handlers.Owner rather
            // than through the clicked item.
            brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(showSidebarItem, new EventHandler(handlers.OnShowSidebar), '˓', 'ˀ');
            brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(hideSidebarItem, new EventHandler(handlers.OnHideSidebar), '̈', '̛');
            brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(exportStrategyItem, new EventHandler(handlers.OnExportStrategy), 'ȍ', 'Ȟ');
            brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(saveLayoutItem, new EventHandler(handlers.OnSaveLayout), 'ȃ', 'Ȑ');
            brameDor.frmConnectDataFeed.AddClickHandler<BaseItem, EventHandler>(runAnalysisButton, new EventHandler(handlers.OnRunAnalysis), 'Ρ', 'β');

            // With bool operands, | evaluates both sides and gives the same result as ||. For
            // example, showLayoutMenu false and showRefreshButton true yields a container holding
            // only the refresh button, while both false skips the container entirely.
            if (showLayoutMenu | showRefreshButton)
            {
                ItemContainer extraContainer = new ItemContainer();
                brameDor.Resources.Forms.Aphorisms.SetContainerLayout<ItemContainer>(extraContainer, 4, '̞', 827);

                if (showLayoutMenu)
                {
                    ButtonItem layoutButton = new ButtonItem();
                    brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<BaseItem, string>(layoutButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetLayoutMenuText(), 940, 'Ϩ');
                    PowerSavingsPanel.SetImagePosition<ButtonItem>(layoutButton, eImagePosition.Top, 766, '˝');
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetAutoExpandOnClick<ButtonItem>(layoutButton, true, 782, 808);
                    brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<BaseItem>(extraContainer, '˃', 757), layoutButton, 664, 707);
                    // The normal image goes through the same loading helper as the main buttons.
                    // The hover image on the next line uses Image.FromFile directly, which throws
                    // FileNotFoundException for a missing file and OutOfMemoryException for a file
                    // that is not a valid image. Path.Combine throws ArgumentNullException if
                    // imageFolder or any part is null.
                    layoutButton.Image = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.LoadImage<string>(brameDor.Properties.Resources.CombinePath<string, string, string>(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(0, null, 826341459, 1L), brameDor.Resources.Forms.frmUIPreview.DecodeString(0, null, 1354106019), 243, 189), true, 39, 2);
                    layoutButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(2, null, 826341457, 3L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, null, 826342462, 14L)), true);

                    // The four layout-menu entries set Text directly on ButtonItem instead of
                    // going through helper calls.
                    ButtonItem resetColorsItem = new ButtonItem();
                    resetColorsItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetResetColorsText();
                    ButtonItem notifyLevelsItem = new ButtonItem();
                    notifyLevelsItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetNotifyLevelsText();
                    ButtonItem notifyTriggersItem = new ButtonItem();
                    notifyTriggersItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetNotifyTriggersText();
                    // BeginGroup starts a new group in the drop-down, so a separator is drawn
                    // between the notify levels and notify triggers entries.
                    notifyTriggersItem.BeginGroup = true;
                    ButtonItem defaultLayoutItem = new ButtonItem();
                    defaultLayoutItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetDefaultLayoutText();

                    // The order of these Add calls is the order in which the entries appear in the
                    // layout menu.
                    layoutButton.SubItems.Add(resetColorsItem);
                    layoutButton.SubItems.Add(notifyLevelsItem);
                    layoutButton.SubItems.Add(notifyTriggersItem);
                    layoutButton.SubItems.Add(defaultLayoutItem);

                    // The layout menu's handlers are attached with += directly and go to the same
                    // shared handlers instance as the main items.
                    resetColorsItem.Click += new EventHandler(handlers.OnResetColors);
                    notifyLevelsItem.Click += new EventHandler(handlers.OnNotifyLevels);
                    notifyTriggersItem.Click += new EventHandler(handlers.OnNotifyTriggers);
                    defaultLayoutItem.Click += new EventHandler(handlers.OnApplyDefaultLayout);
                }

                if (showRefreshButton)
                {
                    ButtonItem refreshButton = new ButtonItem();
                    refreshButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetChartRefreshText();
                    refreshButton.ImagePosition = eImagePosition.Top;
                    // With AutoCheckOnClick false, a click does not toggle the button's Checked
                    // state, so it behaves as a plain command button.
                    refreshButton.AutoCheckOnClick = false;

                    // When both options are on, the refresh button is added after layoutButton and
                    // therefore follows it in the container. Its images are loaded with
                    // Image.FromFile and carry the same exceptions as the layout button's hover
                    // image.
                    extraContainer.SubItems.Add(refreshButton);
                    refreshButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(6, null, 826341461, 11L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(6, 0, 182110809, null)), true);
                    refreshButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(5, null, 826341462, 7L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DecodeString(45598591, null, 3)), true);
                    refreshButton.Click += new EventHandler(handlers.OnChartRefresh);

                    // The owner's ButtonRow is optional. When it exists, its RunButton refers to
                    // this same refresh ButtonItem instance. When it is null, the refresh command
                    // is reachable only from the ribbon.
                    if (handlers.Owner.ButtonRow != null)
                    {
                        handlers.Owner.ButtonRow.RunButton = refreshButton;
                    }
                }

                // The container joins the bar's items only after its own contents and handlers are
                // in place.
                ribbonBar.Items.Add(extraContainer);
            }

            // tab was checked for null but tab.Panel was not, so a null Panel would throw here
            // after all items have been built. Because the bar is added to the tab before it is
            // returned, callers need not add it again.
            tab.Panel.Controls.Add(ribbonBar);
            return ribbonBar;
        }
    }
}
