/*
 * Builds one ribbon tab for the main form in code and attaches it to RibbonHost.RibbonControl2.
 * BuildRibbon creates the tab and its docked panel, then fills the panel with six ribbon bars in
 * turn. Each bar holds one ItemContainer of buttons, whose Click events go to handler methods of
 * this form and whose normal and hover icons are read from disk under one image folder. The tab
 * and three of the buttons are also written into static fields of RibbonState, where other code
 * can reach them. The tab is joined to the ribbon control only at the very end, after every bar
 * and image has been set up.
 */
namespace App.Ribbon
{
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Takes no input and returns nothing; its results are the objects left in RibbonState and
        /// RibbonHost.RibbonControl2. It makes 28 Image.FromFile calls, and each is a file read. A
        /// missing or unreadable file throws out of the method partway. In that case the tab is
        /// already in RibbonState.Ⴍ and some bars are already on its panel, but the tab is never
        /// added to the ribbon control. Each call builds a fresh set of objects, so calling it
        /// twice adds a second tab and overwrites the RibbonState fields.
        /// </summary>
        private void BuildRibbon()
        {
            // The as string cast yields null rather than throwing when the returned object is not
            // a string. A null folder then makes the first Path.Combine below throw
            // ArgumentNullException. Every icon path has three parts: this folder, a part from
            // brameDor.Resources.Forms.frmMain.Ⴍ, and a part from one of several resource classes.
            string imageFolder = OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(267, 'Ć'), 454, 476) as string;

            // The same RibbonOverSpreadWatchlist.ႷႭႨ() text is also used for the first bar and its
            // drop-down button, so changing that resource renames all three.
            RibbonTabItem tab = new RibbonTabItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႨ(),
                Style = eDotNetBarStyle.OfficeMobile2014
            };
            // Fill docking lets the panel take the whole content area under the tab header.
            RibbonPanel tabPanel = new RibbonPanel {
                Dock = DockStyle.Fill
            };
            // Every later step reaches the panel only through tab.Panel, so this assignment has to
            // come before the first tab.Panel.Controls.Add.
            tab.Panel = tabPanel;
            // The tab is stored before any bar is built, so this field is set even when a later
            // image load throws.
            RibbonState.Ⴍ = tab;

            // Each of the six bars takes its LicenseKey from ResourceLookup.Ⴐ with different
            // arguments. Each bar and each container uses an ItemSpacing of 4.
            RibbonBar viewsBar = new RibbonBar {
                LicenseKey = ResourceLookup.Ⴐ(8, typeof(MainRibbonForm.ImageAssetType), 1, 1178898573),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႨ(),
                ItemSpacing = 4
            };
            // One container per bar; the buttons appear in the order they are added to it.
            ItemContainer viewsContainer = new ItemContainer { ItemSpacing = 4 };
            // AutoExpandOnClick makes a click open the sub-item popup. No Click handler is
            // attached to this button itself, so it only acts as a menu.
            ButtonItem viewsButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႨ(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            ButtonItem volatilityViewItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႼႤ() };
            ButtonItem monitorItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႠ() };
            // The popup lists its entries in the order they are added: the volatility view first,
            // then the monitor.
            viewsButton.SubItems.Add(volatilityViewItem);
            viewsButton.SubItems.Add(monitorItem);
            viewsContainer.SubItems.Add(viewsButton);
            viewsBar.Items.Add(viewsContainer);
            // Attaching handlers after the items are added works, because Click is raised only
            // when the user clicks, which cannot happen before the tab is shown.
            volatilityViewItem.Click += new EventHandler(this.ReopenVolatilityView);
            monitorItem.Click += new EventHandler(this.OpenCointegrationMonitor);
            // The second argument true turns on the color management embedded in the file. GDI+
            // keeps the file open while the Image lives, so the icon files stay locked as long as
            // the ribbon holds these images.
            viewsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('é', 869900180, 4), brameDor.Resources.Forms.frmMainImages.Ⴍ(5, 10, 323202936, 28)), true);
            // HoverImage replaces Image while the pointer is over the button. It is loaded the
            // same way, from a different path.
            viewsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0082', 869900184, 8), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.SettingsGroup), 2043845524, 1)), true);
            tab.Panel.Controls.Add(viewsBar);

            // The second bar has three top-image buttons placed directly in its container, with no
            // drop-down.
            RibbonBar monitorBar = new RibbonBar {
                LicenseKey = ResourceLookup.Ⴐ(8, typeof(MainForm.ExecutionState), 8, 1178898564),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႰ(),
                ItemSpacing = 4
            };
            ItemContainer monitorContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem refreshMonitorButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႥ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem reloadMonitorButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႤ(),
                ImagePosition = eImagePosition.Top
            };
            // This button starts disabled, and no Click handler is attached to it in this method.
            // Its two icons are still loaded below.
            ButtonItem inactiveButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႳ(),
                ImagePosition = eImagePosition.Top,
                Enabled = false
            };
            // The container order, refresh, reload and then the disabled button, is the
            // left-to-right order inside the bar.
            monitorContainer.SubItems.Add(refreshMonitorButton);
            monitorContainer.SubItems.Add(reloadMonitorButton);
            monitorContainer.SubItems.Add(inactiveButton);
            monitorBar.Items.Add(monitorContainer);
            refreshMonitorButton.Click += new EventHandler(this.RefreshCointegrationMonitor);
            reloadMonitorButton.Click += new EventHandler(this.ReloadCointegrationMonitor);
            refreshMonitorButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('r', 869900183, 7), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965148, 6, '\u008F')), true);
            refreshMonitorButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('3', 869900183, 7), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(25, 4, 1871523882)), true);
            reloadMonitorButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('v', 869900176, 0), PowerSavingsPanel.DecodeString(25443953, 13, 15, 5)), true);
            reloadMonitorButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('º', 869900180, 4), brameDor.Resources.Forms.frmMainImages.Ⴍ(3, 7, 323202385, 20)), true);
            inactiveButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0013', 869900180, 4), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965235, 8, 'R')), true);
            inactiveButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('g', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(12, 2, 1871524839)), true);
            // The refresh and reload buttons are kept in RibbonState.Ⴅ and RibbonState.Ⴄ. Other
            // code reaches these same objects there, not copies.
            RibbonState.Ⴅ = refreshMonitorButton;
            RibbonState.Ⴄ = reloadMonitorButton;
            tab.Panel.Controls.Add(monitorBar);

            // The scanner bar's caption comes from RibbonOverSpreadScanner.ႭႭႰ(), which is also
            // the text of the drop-down button below.
            RibbonBar scannerBar = new RibbonBar {
                LicenseKey = ResourceLookup.Ⴐ(15, typeof(MainRibbonForm.PortfolioViewContext), 8, 1178898564),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႰ(),
                ItemSpacing = 4
            };
            ItemContainer scannerContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem resultsButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႷႷ(),
                ImagePosition = eImagePosition.Top
            };
            // This is the second drop-down in the tab. Its five entries each open a different
            // view, and the button has no Click handler of its own.
            ButtonItem resultViewsButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႰ(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            ButtonItem gridItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႼ() };
            ButtonItem listItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႤ() };
            ButtonItem tableItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႷ() };
            ButtonItem treeItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႳႨ() };
            ButtonItem summaryItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႠ() };
            // A plain button whose click goes straight to ProcessCointegrationPairActions.
            ButtonItem pairActionsButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႰႼ(),
                ImagePosition = eImagePosition.Top
            };
            // The popup order is grid, list, table, tree, then summary, following these Add calls.
            resultViewsButton.SubItems.Add(gridItem);
            resultViewsButton.SubItems.Add(listItem);
            resultViewsButton.SubItems.Add(tableItem);
            resultViewsButton.SubItems.Add(treeItem);
            resultViewsButton.SubItems.Add(summaryItem);
            // The bar shows results, the view drop-down and pair actions, in that order.
            scannerContainer.SubItems.Add(resultsButton);
            scannerContainer.SubItems.Add(resultViewsButton);
            scannerContainer.SubItems.Add(pairActionsButton);
            scannerBar.Items.Add(scannerContainer);
            // Each clickable item gets its own handler. resultViewsButton gets none, because
            // AutoExpandOnClick already opens its popup.
            resultsButton.Click += new EventHandler(this.ShowCointegrationResults);
            gridItem.Click += new EventHandler(this.OpenCointegrationGrid);
            listItem.Click += new EventHandler(this.OpenCointegrationList);
            tableItem.Click += new EventHandler(this.OpenCointegrationTable);
            treeItem.Click += new EventHandler(this.OpenCointegrationTree);
            summaryItem.Click += new EventHandler(this.OpenCointegrationSummaryView);
            pairActionsButton.Click += new EventHandler(this.ProcessCointegrationPairActions);
            // The third path parts in this bar come from ctlWelcome.Ⴗ and frmOptimizeParameter.Ⴓ,
            // but the paths are built exactly as in the bars above.
            resultsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('±', 869900181, 5), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014842, null, 0, 13)), true);
            resultsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ(',', 869900184, 8), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563927, null, 7)), true);
            resultViewsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0084', 869900180, 4), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014853, null, 8, 1)), true);
            resultViewsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('´', 869900182, 6), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564023, null, 4)), true);
            pairActionsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('T', 869900176, 0), brameDor.Resources.Forms.frmMainImages.Ⴍ(7, 11, 323202991, 14)), true);
            pairActionsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0016', 869900177, 1), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.DockItemState), 2043845473, 6)), true);
            tab.Panel.Controls.Add(scannerBar);

            // The fourth bar holds three plain buttons: show results again, load layout and save
            // layout.
            RibbonBar layoutBar = new RibbonBar {
                LicenseKey = ResourceLookup.Ⴐ(7, typeof(ColumnLayoutForm.CellColumn), 3, 1178898575),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႼႼ(),
                ItemSpacing = 4
            };
            ItemContainer layoutContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem resultsAgainButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႰ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem loadLayoutButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႨႼ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem saveLayoutButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႷ(),
                ImagePosition = eImagePosition.Top
            };
            // The container order here sets the button order in the bar.
            layoutContainer.SubItems.Add(resultsAgainButton);
            layoutContainer.SubItems.Add(loadLayoutButton);
            layoutContainer.SubItems.Add(saveLayoutButton);
            layoutBar.Items.Add(layoutContainer);
            resultsAgainButton.Click += new EventHandler(this.ShowCointegrationResultsAgain);
            loadLayoutButton.Click += new EventHandler(this.LoadCointegrationLayout);
            // Saving is handled by OnSaveMonitorLayoutClick, while loading goes to
            // LoadCointegrationLayout.
            saveLayoutButton.Click += new EventHandler(this.OnSaveMonitorLayoutClick);
            resultsAgainButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0019', 869900180, 4), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560780, null, 2)), true);
            resultsAgainButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('|', 869900178, 2), brameDor.Resources.Forms.frmMain.Ⴍ('~', 869898564, 2)), true);
            loadLayoutButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('j', 869900177, 1), brameDor.Resources.Forms.frmMain.Ⴍ('}', 869898662, 6)), true);
            loadLayoutButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('ù', 869900176, 0), brameDor.Resources.Forms.frmMainImages.ႰႰ(2, 1137878569, null)), true);
            // This file name part comes from ResourceLookup.Ⴐ, the same lookup that supplies the
            // bars' LicenseKey values.
            saveLayoutButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('à', 869900183, 7), ResourceLookup.Ⴐ(11, typeof(MainRibbonForm.ChartSelectionWorker), 8, 1178899990)), true);
            saveLayoutButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('=', 869900179, 3), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015434, null, 7, 4)), true);
            tab.Panel.Controls.Add(layoutBar);

            // The fifth bar holds reset, load filter and compare buttons.
            RibbonBar filterBar = new RibbonBar {
                LicenseKey = ResourceLookup.Ⴐ(7, typeof(CharResourceSource.WatchlistKey), 0, 1178898572),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႨႰ(),
                ItemSpacing = 4
            };
            // The same container pattern as the other bars, with spacing 4.
            ItemContainer filterContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem resetMonitorButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႣ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem loadFilterButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႨႥ(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem compareResultsButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႭႭ(),
                ImagePosition = eImagePosition.Top
            };
            // The Add order here fixes the button order: reset, load filter, compare.
            filterContainer.SubItems.Add(resetMonitorButton);
            filterContainer.SubItems.Add(loadFilterButton);
            filterContainer.SubItems.Add(compareResultsButton);
            filterBar.Items.Add(filterContainer);
            // The field holds a reference to the same object. The handler and images assigned to
            // this button after this line are therefore also seen through RibbonState.Ⴈ.
            RibbonState.Ⴈ = resetMonitorButton;
            resetMonitorButton.Click += new EventHandler(this.OnResetMonitorClick);
            loadFilterButton.Click += new EventHandler(this.OnLoadFilterClick);
            compareResultsButton.Click += new EventHandler(this.OnCompareResultsClick);
            // A failure loading any of these six files stops the method before the filter bar is
            // added to the panel.
            resetMonitorButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Å', 869900180, 4), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560598, null, 4)), true);
            resetMonitorButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('1', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ('a', 869898899, 6)), true);
            loadFilterButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('¨', 869900184, 8), ResourceLookup.Ⴐ(4, typeof(MainRibbonForm.AlertPanel2), 6, 1178900497)), true);
            loadFilterButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Ë', 869900179, 3), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014810, null, 1, 8)), true);
            compareResultsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('F', 869900176, 0), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564145, null, 7)), true);
            compareResultsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('¶', 869900182, 6), brameDor.Resources.Forms.frmMain.Ⴍ('R', 869898004, 1)), true);
            tab.Panel.Controls.Add(filterBar);

            // The last bar holds a single drop-down button. Its LicenseKey lookup is passed the
            // RibbonChart type.
            RibbonBar pairsBar = new RibbonBar {
                LicenseKey = ResourceLookup.Ⴐ(11, typeof(brameDor.Resources.Forms.Ribbon.RibbonChart), 1, 1178898573),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႷႨ(),
                ItemSpacing = 4
            };
            ItemContainer pairsContainer = new ItemContainer { ItemSpacing = 4 };
            // This third drop-down has three entries, and like the other two it has no Click
            // handler of its own.
            ButtonItem pairsButton = new ButtonItem {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႰႼ(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            // The three entries appear in the popup in the order they are added below, and each is
            // bound to its own handler.
            ButtonItem pairActionItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႼႷ() };
            ButtonItem openPairItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႼႰ() };
            ButtonItem pairStaticItem = new ButtonItem { Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ႼႣ() };
            pairsButton.SubItems.Add(pairActionItem);
            pairsButton.SubItems.Add(openPairItem);
            pairsButton.SubItems.Add(pairStaticItem);
            // The container holds only the drop-down button, so the bar shows a single large item.
            pairsContainer.SubItems.Add(pairsButton);
            pairsBar.Items.Add(pairsContainer);
            pairActionItem.Click += new EventHandler(this.OnPairActionClick);
            openPairItem.Click += new EventHandler(this.OnOpenPairClick);
            pairStaticItem.Click += new EventHandler(this.OnPairStaticClick);
            // Only the drop-down button gets icons; its three popup entries are text only, as in
            // the other two drop-downs.
            pairsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\r', 869900184, 8), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560966, null, 7)), true);
            pairsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Í', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('Ø', 869898849, 1)), true);
            // The pairs bar is the sixth and last bar placed on the panel.
            tab.Panel.Controls.Add(pairsBar);

            // Two steps join the tab to the ribbon. The panel goes into the control's Controls as
            // a child control, and the tab goes into Items, where it is tied to that panel through
            // tab.Panel. Both happen only after every bar has been built, so an exception earlier
            // leaves RibbonControl2 unchanged.
            RibbonHost.RibbonControl2.Controls.Add(tab.Panel);
            RibbonHost.RibbonControl2.Items.Add(tab);
        }
    }
}
