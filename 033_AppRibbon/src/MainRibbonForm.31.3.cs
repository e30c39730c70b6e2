/*
 * Builds one ribbon tab with two bars and hands it to RibbonHost.RibbonControl2. The filter bar
 * holds three top buttons, with filterMenuButton paired with five numbered filter buttons. The
 * search bar holds a text box beside a search button. NewsFilterHandler and SearchBoxHandler each
 * keep a reference to the form and to the items they serve, and their methods are bound as event
 * handlers. AlertsTab receives the tab, the five filter buttons and the search box, so other code
 * can reach these same instances.
 */
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Work runs top-down: items are created and configured, handlers and images are attached,
        /// the bars go into newsTab.Panel, and only then are the panel and tab added to the host.
        /// </summary>
        private void InitializeRibbon2()
        {
            // The result is read with "as string", so a non-string value yields null. Every
            // Path.Combine below would then throw ArgumentNullException, so all image loading
            // depends on this being a real path.
            var applicationPath = OrderConfirmationOptions.Ⴗ<System.AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(509, 'ǰ'), 562, 552) as string;

            var newsTab = new RibbonTabItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(newsTab, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႼႤ(), 209, 190);
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႨႷ<BaseItem>(newsTab, (eDotNetBarStyle)9, 41, 'p');
            // AlertsTab.ChartTab keeps this tab instance, so later code reaches the tab through
            // that property name.
            AlertsTab.ChartTab = newsTab;

            var newsPanel = new RibbonPanel();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴄ<System.Windows.Forms.Control>(newsPanel, System.Windows.Forms.DockStyle.Fill, 'Ř', 258);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႳႠ<RibbonPanel, RibbonTabItem>(newsTab, newsPanel, 676, 'ʨ');

            var filterBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(filterBar, ResourceLookup.Ⴐ(6, typeof(brameDor.Resources.Forms.Ribbon.RibbonChart), 1, 1178898573), 568, 602);
            brameDor.MainWindowWorkspace.Ⴅ<System.Windows.Forms.Control, string>(filterBar, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႼႣ(), 'Έ', 'ϔ');
            // Passes 4, the same number that searchBar and its containers get as ItemSpacing
            // further down.
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(filterBar, 4, '"', 120);

            // filterHandler is given the form now and each filter button below. Those fields are
            // read back for AlertsTab and for event binding, so the assignments must come before
            // those reads or null would be passed instead.
            var filterHandler = new NewsFilterHandler();
            filterHandler.Form = this;
            var buttonContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(buttonContainer, 4, 855, 891);

            var openReaderButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(openReaderButton, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႰ(), 492, 387);
            // Each of the three top buttons is passed eImagePosition.Top, the value searchButton
            // sets directly through ImagePosition.
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(openReaderButton, eImagePosition.Top, 205, 253);

            var filterMenuButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(filterMenuButton, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႨႼ(), 164, 203);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(filterMenuButton, eImagePosition.Top, 878, 862);
            // filterMenuButton is the one top button passed to SetAutoExpand with true, and the
            // five filter buttons are later paired with it.
            WelcomeForm.SetAutoExpand<ButtonItem>(filterMenuButton, true, 253, 'à');

            var openChartButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(openChartButton, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႷ(), 488, 391);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(openChartButton, eImagePosition.Top, 154, 170);

            // EventHandler delegates bound to this form's OpenNewsReader and OpenNewsReaderChart
            // are passed with their buttons. filterMenuButton gets no such delegate here.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<System.EventHandler, BaseItem>(openReaderButton, new System.EventHandler(OpenNewsReader), 876, '̽');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<System.EventHandler, BaseItem>(openChartButton, new System.EventHandler(OpenNewsReaderChart), 871, '̶');

            var filterButtonThree = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(filterButtonThree, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႤ(), 812, 835);
            // Each filter button is paired with the FilterType value equal to the number in its
            // name: Three→3, Zero→0, One→1, Two→2, Four→4. A new filter needs a matching value,
            // handler field and ApplyFilter method.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴜ<BaseItem, object>(filterButtonThree, (object)(garraTra.NewsReader.FilterType)3, 969, 944);
            filterHandler.FilterButtonThree = filterButtonThree;

            var filterButtonZero = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(filterButtonZero, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႣ(), 119, 24);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴜ<BaseItem, object>(filterButtonZero, (object)(garraTra.NewsReader.FilterType)0, 451, 442);
            filterHandler.FilterButtonZero = filterButtonZero;

            var filterButtonOne = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(filterButtonOne, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႭ(), 29, 114);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴜ<BaseItem, object>(filterButtonOne, (object)(garraTra.NewsReader.FilterType)1, 850, 811);
            filterHandler.FilterButtonOne = filterButtonOne;

            var filterButtonTwo = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(filterButtonTwo, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႰႼ(), 1022, 913);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴜ<BaseItem, object>(filterButtonTwo, (object)(garraTra.NewsReader.FilterType)2, 71, 62);
            filterHandler.FilterButtonTwo = filterButtonTwo;

            var filterButtonFour = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(filterButtonFour, brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႰႣ(), 563, 604);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴜ<BaseItem, object>(filterButtonFour, (object)(garraTra.NewsReader.FilterType)4, 597, 556);
            filterHandler.FilterButtonFour = filterButtonFour;

            // The same five instances are stored under AlertsTab's own names:
            // Three→ShowGridButton, Zero→ShowVolumeButton, One→ShowLegendButton,
            // Two→MonthFilterItem, Four→ArchiveFilterItem.
            AlertsTab.ShowGridButton = filterHandler.FilterButtonThree;
            AlertsTab.ShowVolumeButton = filterHandler.FilterButtonZero;
            AlertsTab.ShowLegendButton = filterHandler.FilterButtonOne;
            AlertsTab.MonthFilterItem = filterHandler.FilterButtonTwo;
            AlertsTab.ArchiveFilterItem = filterHandler.FilterButtonFour;

            // The five filter buttons go through the same call with a value taken from
            // filterMenuButton. The order is Three, Zero, One, Two, Four, which differs from
            // FilterType order 0 to 4.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(filterMenuButton, 412, 416), filterHandler.FilterButtonThree, '˵', 652);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(filterMenuButton, 7, 59), filterHandler.FilterButtonZero, '6', 79);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(filterMenuButton, 853, 873), filterHandler.FilterButtonOne, 'ǒ', 427);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(filterMenuButton, 778, 822), filterHandler.FilterButtonTwo, '½', 196);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(filterMenuButton, 753, 717), filterHandler.FilterButtonFour, 'ʜ', 741);

            // Each filter button gets a delegate for the ApplyFilter method carrying its own
            // number. All five share one filterHandler instance and, through it, one Form
            // reference.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<System.EventHandler, BaseItem>(filterHandler.FilterButtonThree, new System.EventHandler(filterHandler.ApplyFilterThree), 54, 'g');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<System.EventHandler, BaseItem>(filterHandler.FilterButtonZero, new System.EventHandler(filterHandler.ApplyFilterZero), 868, '̵');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<System.EventHandler, BaseItem>(filterHandler.FilterButtonOne, new System.EventHandler(filterHandler.ApplyFilterOne), 805, 'ʹ');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<System.EventHandler, BaseItem>(filterHandler.FilterButtonTwo, new System.EventHandler(filterHandler.ApplyFilterTwo), 244, '¥');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<System.EventHandler, BaseItem>(filterHandler.FilterButtonFour, new System.EventHandler(filterHandler.ApplyFilterFour), 174, 'ÿ');

            // The three top buttons are passed with buttonContainer in the order reader, filter
            // menu, chart. buttonContainer is then passed with a value taken from filterBar.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(buttonContainer, 511, 451), openReaderButton, 'Ì', 181);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(buttonContainer, 24, 36), filterMenuButton, 'H', 49);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(buttonContainer, 406, 426), openChartButton, 'ϟ', 934);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႭ<RibbonBar>(filterBar, 225, '´'), buttonContainer, 'ū', 274);

            // Each image path is Path.Combine of applicationPath, a folder value and a file-name
            // value. openReaderButton and filterMenuButton each receive two image values, and
            // openChartButton gets Image and HoverImage.
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, Image>(openReaderButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('þ', 869900182, 6), PowerSavingsPanel.DecodeString(25444341, 0, 11, 7), 442, 'ƥ'), true, 'Ǵ', 415), 938, 'Ρ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, Image>(openReaderButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('Y', 869900184, 8), brameDor.Resources.Forms.frmMainImages.Ⴍ(0, 8, 323202587, 14), 377, 'Ŧ'), true, '\u000E', 101), 195, 180);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, Image>(filterMenuButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0001', 869900180, 4), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(Program.ClosureCache), 2043845438, 0), 286, 'ā'), true, 'Ĳ', 345), 608, 'ɫ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, Image>(filterMenuButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u009D', 869900183, 7), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964492, 1, '\u009B'), 5, '\u001A'), true, 'ř', 306), 672, 727);
            openChartButton.Image = brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('±', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(11, 6, 1871524551), 133, '\u009A'), true, 'Ǜ', 432);
            // Image.FromFile with true uses the file's embedded color management. It throws if the
            // file is missing or not a valid image, and the exception leaves this method before
            // the tab reaches the host. GDI+ also keeps the file open until the Image is disposed.
            openChartButton.HoverImage = Image.FromFile(Path.Combine(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u009A', 869900178, 2), PowerSavingsPanel.DecodeString(25443332, 14, 15, 0)), true);

            // newsTab.Panel is dereferenced here, so it must already be non-null or this throws
            // NullReferenceException.
            newsTab.Panel.Controls.Add(filterBar);
            // The bar's Text and searchButton's Text come from the same RibbonNewsReader.ႷႨ()
            // call.
            var searchBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(7, typeof(SnapshotCache), 3, 1178898575),
                Text = brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႨ(),
                ItemSpacing = 4,
            };

            var searchHandler = new SearchBoxHandler();
            searchHandler.Form = this;
            var searchContainer = new ItemContainer
            {
                ItemSpacing = 4,
            };
            // verticalContainer stacks topRow above bottomRow. searchContainer then places that
            // stack to the left of searchButton.
            var verticalContainer = new ItemContainer
            {
                ItemSpacing = 4,
                LayoutOrientation = eOrientation.Vertical,
            };
            var searchButton = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ႷႨ(),
                ImagePosition = eImagePosition.Top,
            };
            // Nothing is added to topRow in this method, so it only fills a 22-high slot above the
            // search box. Both rows give a height of 22 and a width of 0.
            var topRow = new ItemContainer
            {
                ItemSpacing = 4,
                FixedSize = new Size(0, 22),
            };
            var bottomRow = new ItemContainer
            {
                ItemSpacing = 4,
                FixedSize = new Size(0, 22),
            };
            // The text box is created 150 wide and emptied. The one instance is then shared by
            // searchHandler and AlertsTab, so text set through either is the same.
            searchHandler.SearchBox = new TextBoxItem() { TextBoxWidth = 150 };
            searchHandler.SearchBox.Text = string.Empty;
            searchButton.Click += new System.EventHandler(searchHandler.RunSearch);
            // KeyUp, not KeyDown, is routed to HandleSearchKeyDown, so that handler runs on key
            // release. Button clicks and key releases both go to the same searchHandler.
            searchHandler.SearchBox.KeyUp += new System.Windows.Forms.KeyEventHandler(searchHandler.HandleSearchKeyDown);
            AlertsTab.SearchBox = searchHandler.SearchBox;
            bottomRow.SubItems.Add(searchHandler.SearchBox);
            verticalContainer.SubItems.Add(topRow);
            verticalContainer.SubItems.Add(bottomRow);
            searchContainer.SubItems.Add(verticalContainer);
            searchContainer.SubItems.Add(searchButton);
            searchBar.Items.Add(searchContainer);
            searchButton.Image = Image.FromFile(Path.Combine(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('À', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ('÷', 869898889, 2)), true);
            searchButton.HoverImage = Image.FromFile(Path.Combine(applicationPath, brameDor.Resources.Forms.frmMain.Ⴍ('º', 869900181, 5), brameDor.Resources.Forms.frmMainImages.Ⴍ(1, 9, 323202500, 21)), true);

            // searchBar is added to the panel after filterBar, giving the two bars that order in
            // newsTab.Panel.Controls.
            newsTab.Panel.Controls.Add(searchBar);
            // The panel joins RibbonControl2.Controls and the tab joins its Items. Both additions
            // come last, so an exception in any earlier step leaves the host without this tab.
            RibbonHost.RibbonControl2.Controls.Add(newsTab.Panel);
            RibbonHost.RibbonControl2.Items.Add(newsTab);
        }
    }
}
