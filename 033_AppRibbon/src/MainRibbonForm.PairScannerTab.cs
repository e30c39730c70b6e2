/*
 * Builds one ribbon tab at runtime and registers it with the form's ribbon control. The tab holds
 * four ribbon bars, each filled with item containers of buttons, some of which open drop-down
 * menus. Each button gets a localized caption, a click handler on the form or on a helper object,
 * and a normal and hover image loaded from files under the application base directory. The tab and
 * two of its buttons are also handed to the Chart object, which keeps references to them. The
 * tab's panel is added to the ribbon control's Controls before the tab itself is added to its
 * Items.
 */
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates every control for the tab in one pass, with no early exits. Each bar is fully
        /// populated, wired and given images before it is added to the tab panel, and the panel and
        /// tab are attached to ribbonControl only in the last two statements.
        /// </summary>
        private void BuildRibbonTabs8()
        {
            // The application base directory is the root of every image path below. Icons
            // therefore resolve relative to the executable's folder rather than the process's
            // current working directory.
            string settingsDirectory = AppDomain.CurrentDomain.BaseDirectory;
            RibbonTabItem ribbonTabItem = new RibbonTabItem();
            ribbonTabItem.Text = RibbonOverSpreadScanner.LocalizedText25();
            ribbonTabItem.Style = eDotNetBarStyle.OfficeMobile2014;
            // Each control is configured through a temporary and then re-bound to a descriptive
            // name. The two names refer to the same instance, so later calls through either name
            // act on the same object.
            RibbonTabItem tab = ribbonTabItem;
            RibbonPanel ribbonPanel = new RibbonPanel();
            ribbonPanel.Dock = DockStyle.Fill;
            // Dock Fill makes the panel fill the ribbon's content area. Assigning it to tab.Panel
            // links the panel's contents to this tab.
            tab.Panel = ribbonPanel;
            // Chart keeps a reference to this tab item, so code that works through Chart reaches
            // the same instance that is added to ribbonControl at the end.
            this.Chart.TabItem = tab;

            RibbonBar ribbonBar = new RibbonBar();
            // Each of the four bars sets LicenseKey from a DecodeString call with its own
            // arguments. The result is passed through unchanged.
            ribbonBar.LicenseKey = RibbonNew.DecodeString(8, null, 6, 1391152095);
            ribbonBar.Text = RibbonOverSpreadScanner.LocalizedText28();
            ribbonBar.ItemSpacing = 4;
            RibbonBar viewsRibbonBar = ribbonBar;
            ItemContainer itemContainer = new ItemContainer();
            itemContainer.ItemSpacing = 4;
            ItemContainer viewsItemContainer = itemContainer;
            ButtonItem buttonItem = new ButtonItem();
            buttonItem.Text = RibbonOverSpreadScanner.LocalizedText01();
            buttonItem.ImagePosition = eImagePosition.Top;
            ButtonItem btVolatilityIndex = buttonItem;
            ButtonItem buttonItem2 = new ButtonItem();
            buttonItem2.Text = RibbonOverSpreadScanner.LocalizedText28();
            buttonItem2.ImagePosition = eImagePosition.Top;
            // No Click handler is attached to btViews. With AutoExpandOnClick set, clicking it
            // opens its submenu of view buttons.
            buttonItem2.AutoExpandOnClick = true;
            ButtonItem btViews = buttonItem2;
            ButtonItem buttonItem3 = new ButtonItem();
            buttonItem3.Text = RibbonOverSpreadScanner.LocalizedText30();
            ButtonItem btView0 = buttonItem3;
            ButtonItem buttonItem4 = new ButtonItem();
            buttonItem4.Text = RibbonOverSpreadScanner.LocalizedText29();
            ButtonItem btView1 = buttonItem4;
            ButtonItem buttonItem5 = new ButtonItem();
            buttonItem5.Text = RibbonOverSpreadScanner.LocalizedText26();
            ButtonItem btView4 = buttonItem5;
            ButtonItem buttonItem6 = new ButtonItem();
            buttonItem6.Text = RibbonOverSpreadScanner.LocalizedText31();
            ButtonItem btView3 = buttonItem6;
            ButtonItem buttonItem7 = new ButtonItem();
            buttonItem7.Text = RibbonOverSpreadScanner.LocalizedText27();
            ButtonItem btView2 = buttonItem7;
            // The order of these Add calls sets the menu order, which runs view 0, 1, 4, 3, 2.
            // Handlers are bound by variable rather than by position, so reordering these lines
            // changes only the menu layout, not which handler each entry runs.
            SubItemsCollection subItems = btViews.SubItems;
            subItems.Add(btView0);
            subItems.Add(btView1);
            subItems.Add(btView4);
            subItems.Add(btView3);
            subItems.Add(btView2);
            // The volatility index button and the Views drop-down share one container inside the
            // first bar.
            viewsItemContainer.SubItems.Add(btVolatilityIndex);
            viewsItemContainer.SubItems.Add(btViews);
            viewsRibbonBar.Items.Add(viewsItemContainer);
            // Handlers are attached after the items are placed. Each button maps one-to-one to a
            // form method, and subitems of btViews get their own handlers.
            btVolatilityIndex.Click += this.OnApplyVolatilityIndexClick;
            btView0.Click += this.OnShowView0Click;
            btView1.Click += this.OnShowView1Click;
            btView4.Click += this.OnShowView4Click;
            btView3.Click += this.OnShowView3Click;
            btView2.Click += this.OnShowView2Click;
            // Every image in this method is loaded the same way. The path is built with
            // Path.Combine as base directory, then a folder part, then a file name, and both parts
            // are returned by decode calls. The trailing arguments true, 'g' and 0 are identical
            // for all loads. The result is assigned directly to Image or HoverImage.
            btVolatilityIndex.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(22, 5, 1925662530, 6)), true, 'g', 0);
            btVolatilityIndex.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96013503, 5, null)), true, 'g', 0);
            btViews.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(21, 6, 1925662642, 5)), true, 'g', 0);
            btViews.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonOverSpreadWatchlist.DecodeString(96013679, 8, null)), true, 'g', 0);

            ItemContainer itemContainer2 = new ItemContainer();
            itemContainer2.ItemSpacing = 4;
            // This second container goes into the same views bar rather than into a new bar, so
            // that bar shows two groups side by side.
            ItemContainer pairsItemContainer = itemContainer2;
            ButtonItem buttonItem8 = new ButtonItem();
            buttonItem8.Text = RibbonOverSpreadScanner.LocalizedText05();
            buttonItem8.ImagePosition = eImagePosition.Top;
            ButtonItem btPairAction = buttonItem8;
            ButtonItem buttonItem9 = new ButtonItem();
            buttonItem9.Text = RibbonOverSpreadScanner.LocalizedText16();
            buttonItem9.ImagePosition = eImagePosition.Top;
            ButtonItem btTpoImages = buttonItem9;
            ButtonItem buttonItem10 = new ButtonItem();
            buttonItem10.Text = RibbonOverSpreadScanner.LocalizedText21();
            buttonItem10.ImagePosition = eImagePosition.Top;
            ButtonItem btExportPairs = buttonItem10;
            SubItemsCollection subItems2 = pairsItemContainer.SubItems;
            subItems2.Add(btPairAction);
            subItems2.Add(btTpoImages);
            subItems2.Add(btExportPairs);
            // This is the second container added to viewsRibbonBar, after viewsItemContainer.
            viewsRibbonBar.Items.Add(pairsItemContainer);
            btPairAction.Click += this.OnPairActionClick;
            btTpoImages.Click += this.OnTpoImagesClick;
            btExportPairs.Click += this.OnExportPairsClick;
            // The folder and file name arguments come from several different decode helpers. The
            // call pattern is otherwise the same as in the first group.
            btPairAction.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214042096, '5', typeof(MainRibbonForm.PeriodicityHolder), 8)), true, 'g', 0);
            btPairAction.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), frmUIPreview.DecodeString(12, 15, 2, 1081818524)), true, 'g', 0);
            btTpoImages.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96013567, 8, null)), true, 'g', 0);
            btTpoImages.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), DataFeedGridForm.DecryptString(1, 470644934, 6, '?')), true, 'g', 0);
            btExportPairs.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonOverSpreadWatchlist.DecodeString(96014164, 7, null)), true, 'g', 0);
            btExportPairs.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), DataFeedGridForm.DecryptString(25, 470645362, 4, '\t')), true, 'g', 0);
            // The views bar joins the panel only after both of its containers are complete and all
            // their images are set.
            tab.Panel.Controls.Add(viewsRibbonBar);

            RibbonBar ribbonBar2 = new RibbonBar();
            // This bar follows the same build pattern as the views bar: one container with three
            // top-image buttons and a handler for each.
            ribbonBar2.LicenseKey = RibbonNew.DecodeString(7, null, 0, 1391152089);
            ribbonBar2.Text = RibbonOverSpreadScanner.LocalizedText15();
            ribbonBar2.ItemSpacing = 4;
            RibbonBar resultsRibbonBar = ribbonBar2;
            ItemContainer itemContainer3 = new ItemContainer();
            itemContainer3.ItemSpacing = 4;
            ItemContainer resultsItemContainer = itemContainer3;
            ButtonItem buttonItem11 = new ButtonItem();
            buttonItem11.Text = RibbonOverSpreadScanner.LocalizedText03();
            buttonItem11.ImagePosition = eImagePosition.Top;
            ButtonItem btResultsAction = buttonItem11;
            ButtonItem buttonItem12 = new ButtonItem();
            buttonItem12.Text = RibbonOverSpreadScanner.LocalizedText10();
            buttonItem12.ImagePosition = eImagePosition.Top;
            ButtonItem btLoadColumnLayout = buttonItem12;
            ButtonItem buttonItem13 = new ButtonItem();
            buttonItem13.Text = RibbonOverSpreadScanner.LocalizedText18();
            buttonItem13.ImagePosition = eImagePosition.Top;
            ButtonItem btSaveColumnLayout = buttonItem13;
            SubItemsCollection subItems3 = resultsItemContainer.SubItems;
            subItems3.Add(btResultsAction);
            subItems3.Add(btLoadColumnLayout);
            subItems3.Add(btSaveColumnLayout);
            // resultsItemContainer is the only container in this bar.
            resultsRibbonBar.Items.Add(resultsItemContainer);
            btResultsAction.Click += this.OnResultsActionClick;
            btLoadColumnLayout.Click += this.OnLoadColumnLayoutClick;
            btSaveColumnLayout.Click += this.OnSaveColumnLayoutClick;
            btResultsAction.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(20, 9, 1925662460, 4)), true, 'g', 0);
            btResultsAction.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96014190, 7, null)), true, 'g', 0);
            btLoadColumnLayout.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(11, 10, 1925662360, 5)), true, 'g', 0);
            btLoadColumnLayout.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonOverSpreadWatchlist.DecodeString(96014200, 7, null)), true, 'g', 0);
            btSaveColumnLayout.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), DataFeedGridForm.DecryptString(25, 470645409, 8, '¦')), true, 'g', 0);
            btSaveColumnLayout.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.frmCalcoliRapidi.DecodeString(4, 1569611602, 31)), true, 'g', 0);
            // Bars are added to the panel's Controls in the order views, results, filters,
            // portfolio.
            tab.Panel.Controls.Add(resultsRibbonBar);

            RibbonBar ribbonBar3 = new RibbonBar();
            ribbonBar3.LicenseKey = RibbonNew.DecodeString(9, null, 6, 1391152095);
            ribbonBar3.Text = RibbonOverSpreadScanner.LocalizedText07();
            ribbonBar3.ItemSpacing = 4;
            // This bar ends up with two containers: filtersItemContainer and
            // missingDataItemContainer, added further below.
            RibbonBar filtersRibbonBar = ribbonBar3;
            ItemContainer itemContainer4 = new ItemContainer();
            itemContainer4.ItemSpacing = 4;
            ItemContainer filtersItemContainer = itemContainer4;
            ButtonItem buttonItem14 = new ButtonItem();
            buttonItem14.Text = RibbonOverSpreadScanner.LocalizedText22();
            buttonItem14.ImagePosition = eImagePosition.Top;
            ButtonItem btMainImages = buttonItem14;
            ButtonItem buttonItem15 = new ButtonItem();
            buttonItem15.Text = RibbonOverSpreadScanner.LocalizedText09();
            buttonItem15.ImagePosition = eImagePosition.Top;
            ButtonItem btLoadFilters = buttonItem15;
            ButtonItem buttonItem16 = new ButtonItem();
            buttonItem16.Text = RibbonOverSpreadScanner.LocalizedText17();
            buttonItem16.ImagePosition = eImagePosition.Top;
            ButtonItem btCompareResults = buttonItem16;
            SubItemsCollection subItems4 = filtersItemContainer.SubItems;
            subItems4.Add(btMainImages);
            subItems4.Add(btLoadFilters);
            subItems4.Add(btCompareResults);
            filtersRibbonBar.Items.Add(filtersItemContainer);
            // Chart keeps a reference to btMainImages, the same instance whose Click runs
            // OnMainImagesClick.
            this.Chart.MainImagesButton = btMainImages;
            btMainImages.Click += this.OnMainImagesClick;
            btLoadFilters.Click += this.OnLoadFiltersClick;
            btCompareResults.Click += this.OnCompareResultsClick;
            btMainImages.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(31, 4, 1925662067, 1)), true, 'g', 0);
            btMainImages.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonOverSpreadWatchlist.DecodeString(96014133, 2, null)), true, 'g', 0);
            btLoadFilters.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ThemeSelectorControl.ResolveText('\u001E', 13, 387664175, 3)), true, 'g', 0);
            btLoadFilters.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 11, 1925662573, 8)), true, 'g', 0);
            btCompareResults.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonOverSpreadWatchlist.DecodeString(96013533, 5, null)), true, 'g', 0);
            btCompareResults.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), DataFeedGridForm.DecryptString(16, 470644945, 7, '<')), true, 'g', 0);

            // The filter-missing-data button is handled by a separate object instead of a form
            // method. Owner points back to this form, and the handler's button property stores the
            // button. The click subscription holds a delegate to this object, which keeps it
            // reachable after this method returns even though no field on the form references it.
            var filterMissingDataHandler = new MainRibbonForm.FilterMissingDataHandler();
            filterMissingDataHandler.Owner = this;
            ItemContainer itemContainer5 = new ItemContainer();
            itemContainer5.ItemSpacing = 4;
            ItemContainer missingDataItemContainer = itemContainer5;
            ButtonItem buttonItem17 = new ButtonItem();
            buttonItem17.Text = RibbonOverSpreadScanner.LocalizedText06();
            buttonItem17.ImagePosition = eImagePosition.Top;
            // The button is stored on the handler first and then always read back through
            // FilterCheckbox. Chart.FilterMissingDataButton and the handler therefore refer to the
            // same instance.
            filterMissingDataHandler.FilterCheckbox = buttonItem17;
            missingDataItemContainer.SubItems.Add(filterMissingDataHandler.FilterCheckbox);
            // This second container goes into filtersRibbonBar, after filtersItemContainer.
            filtersRibbonBar.Items.Add(missingDataItemContainer);
            this.Chart.FilterMissingDataButton = filterMissingDataHandler.FilterCheckbox;
            // The click is routed to the handler object's method rather than to the form, so
            // toggling logic reaches the form only through Owner.
            filterMissingDataHandler.FilterCheckbox.Click += filterMissingDataHandler.OnFilterMissingDataToggled;
            filterMissingDataHandler.FilterCheckbox.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(7, 4, 1925662338, 4)), true, 'g', 0);
            filterMissingDataHandler.FilterCheckbox.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonOverSpreadWatchlist.DecodeString(96013967, 6, null)), true, 'g', 0);
            // The filters bar is added to the panel after both of its containers have been added.
            tab.Panel.Controls.Add(filtersRibbonBar);

            RibbonBar ribbonBar4 = new RibbonBar();
            ribbonBar4.LicenseKey = RibbonNew.DecodeString(0, null, 3, 1391152090);
            ribbonBar4.Text = RibbonOverSpreadScanner.LocalizedText02();
            ribbonBar4.ItemSpacing = 4;
            // The last bar holds a single drop-down button whose three menu entries each have
            // their own handler.
            RibbonBar portfolioRibbonBar = ribbonBar4;
            ItemContainer itemContainer6 = new ItemContainer();
            itemContainer6.ItemSpacing = 4;
            ItemContainer portfolioItemContainer = itemContainer6;
            ButtonItem buttonItem18 = new ButtonItem();
            buttonItem18.Text = RibbonOverSpreadScanner.LocalizedText11();
            buttonItem18.ImagePosition = eImagePosition.Top;
            // Like btViews, btPortfolioMenu gets no Click handler and relies on AutoExpandOnClick
            // to show its submenu.
            buttonItem18.AutoExpandOnClick = true;
            ButtonItem btPortfolioMenu = buttonItem18;
            ButtonItem buttonItem19 = new ButtonItem();
            buttonItem19.Text = RibbonOverSpreadScanner.LocalizedText12();
            ButtonItem btPortfolio = buttonItem19;
            ButtonItem buttonItem20 = new ButtonItem();
            buttonItem20.Text = RibbonOverSpreadScanner.LocalizedText14();
            ButtonItem btOpenPair = buttonItem20;
            ButtonItem buttonItem21 = new ButtonItem();
            buttonItem21.Text = RibbonOverSpreadScanner.LocalizedText13();
            ButtonItem btPairChart = buttonItem21;
            // The menu order is portfolio, open pair, pair chart, matching the Add calls.
            btPortfolioMenu.SubItems.Add(btPortfolio);
            btPortfolioMenu.SubItems.Add(btOpenPair);
            btPortfolioMenu.SubItems.Add(btPairChart);
            portfolioItemContainer.SubItems.Add(btPortfolioMenu);
            portfolioRibbonBar.Items.Add(portfolioItemContainer);
            // Only the submenu entries are wired. The parent button only opens the menu.
            btPortfolio.Click += this.OnPortfolioClick;
            btOpenPair.Click += this.OnOpenPairClick;
            btPairChart.Click += this.OnPairChartClick;
            // Only the parent drop-down gets Image and HoverImage. The three submenu entries are
            // given no images here.
            btPortfolioMenu.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(8, 1, 1925662195, 7)), true, 'g', 0);
            btPortfolioMenu.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(settingsDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96014267, 8, null)), true, 'g', 0);
            tab.Panel.Controls.Add(portfolioRibbonBar);
            // The panel is added to the ribbon control's Controls, and the tab to its Items. The
            // panel is reachable both as tab.Panel and as a child control of ribbonControl.
            this.ribbonControl.Controls.Add(tab.Panel);
            // Adding the tab is the final step, after the panel has been attached and all four
            // bars are in place.
            this.ribbonControl.Items.Add(tab);
        }
    }
}
