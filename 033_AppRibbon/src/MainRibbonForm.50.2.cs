namespace App.Ribbon
{
    using DevComponents.DotNetBar;
    using brameDor;
    using brameDor.Resources;
    using brameDor.Resources.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls.Sidebar;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Rendering;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the spread monitor tab and attaches it to the ribbon host. It runs once per tab;
        /// a second call adds a second tab and panel. Every icon is read from disk here, so a
        /// missing or unreadable image file aborts the rest of the build.
        /// </summary>
        private void InitializeRibbon4()
        {
            // Icons are resolved against the application base directory rather than the current
            // working directory, so they load regardless of how the process was started.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            RibbonTabItem monitorTab = new RibbonTabItem
            {
                Text = RibbonOverSpreadWatchlist.MonitorText(),
                Style = eDotNetBarStyle.StyleManagerControlled
            };
            // The panel fills the ribbon's content area and hosts every bar added below; it
            // becomes visible only once the tab is selected.
            monitorTab.Panel = new RibbonPanel { Dock = DockStyle.Fill };
            // Hands the tab to the watchlist panel before the tab is populated, so that panel
            // holds the same instance that ends up in the ribbon.
            this.WatchlistPanel.MonitorTab = monitorTab;

            RibbonBar monitorBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(1, 7, 182111297, null),
                Text = RibbonOverSpreadWatchlist.MonitorText(),
                ItemSpacing = 4
            };
            ItemContainer monitorContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            // AutoExpandOnClick makes a click open the sub-item list instead of raising Click,
            // which is why this button has no handler of its own.
            ButtonItem monitorButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.MonitorText(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            ButtonItem refreshDataButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.RefreshDataText()
            };
            ButtonItem openMonitorButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.OpenMonitorText()
            };
            // Sub-items appear in the drop-down in the order they are added.
            monitorButton.SubItems.Add(refreshDataButton);
            monitorButton.SubItems.Add(openMonitorButton);
            monitorContainer.SubItems.Add(monitorButton);
            monitorBar.Items.Add(monitorContainer);
            // Handlers are attached after the items are placed in their containers; the order does
            // not matter to the ribbon, but every item that should act must get one here.
            refreshDataButton.Click += new EventHandler(OnRefreshDataClick);
            openMonitorButton.Click += new EventHandler(OnOpenMonitorClick);
            // Image.FromFile throws FileNotFoundException for a missing file and
            // OutOfMemoryException for a file that is not a valid image. The file stays locked
            // while the Image is alive. The second argument applies colour correction embedded in
            // the file.
            monitorButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 7L), RibbonIcebergIVCompare.DecodeString(0, 2, 2046525973, 4)), true);
            // The hover image replaces the normal image while the pointer is over the button; both
            // files must exist.
            monitorButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 0L), frmMain_it.DecodeString(1083112667, 4, 6)), true);
            // Bars are added to the panel in the same order as the groups are listed on the tab.
            monitorTab.Panel.Controls.Add(monitorBar);

            RibbonBar helpBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(31, 4, 182111298, null),
                Text = RibbonOverSpreadWatchlist.HelpGroupText(),
                ItemSpacing = 4
            };
            ItemContainer helpContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            ButtonItem helpButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.HelpText(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem helpTopicButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.HelpTopicText(),
                ImagePosition = eImagePosition.Top
            };
            // The info button starts disabled and gets no Click handler here, so it only shows its
            // icon and text until something else enables it.
            ButtonItem infoButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.InfoText(),
                ImagePosition = eImagePosition.Top,
                Enabled = false
            };
            helpContainer.SubItems.Add(helpButton);
            helpContainer.SubItems.Add(helpTopicButton);
            helpContainer.SubItems.Add(infoButton);
            helpBar.Items.Add(helpContainer);
            helpButton.Click += new EventHandler(OnHelpClick2);
            helpTopicButton.Click += new EventHandler(OnHelpTopicClick);
            helpButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(8, null, 826341467, 11L), OrderConfirmationPanel.DecodeString(1955390322, 8, 11L, 6)), true);
            helpButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(7, null, 826341460, 10L), FeedConnection.DecodeString(307718510, null, 8)), true);
            helpTopicButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(4, null, 826341463, 6L), frmStrategySettings.DecodeString(9, 7, 182110635, null)), true);
            helpTopicButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 1L), RibbonIcebergPortfolio.DecodeString(45598626, null, 3)), true);
            infoButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(1, null, 826341458, 7L), FeedConnection.DecodeString(307718214, null, 6)), true);
            infoButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 3L), frmStrategySettings.DecodeString(21, 6, 182110478, null)), true);
            // The watchlist panel keeps references to these two buttons, so renaming or replacing
            // them here changes what that panel controls.
            this.WatchlistPanel.AlertsButton = helpButton;
            this.WatchlistPanel.ScanMonitorButton = helpTopicButton;
            monitorTab.Panel.Controls.Add(helpBar);

            RibbonBar viewsBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(28, 4, 182111298, null),
                Text = RibbonOverSpreadScanner.ViewsText(),
                ItemSpacing = 4
            };
            ItemContainer viewsContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            ButtonItem statisticsButton = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.StatisticsText(),
                ImagePosition = eImagePosition.Top
            };
            // This is a drop-down like the monitor button, so its own Click is not wired; the view
            // items below carry the handlers.
            ButtonItem viewsButton = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.ViewsText(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            ButtonItem view0Button = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.View0Text()
            };
            ButtonItem view1Button = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.View1Text()
            };
            ButtonItem view4Button = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.View4Text()
            };
            ButtonItem view3Button = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.View3Text()
            };
            ButtonItem view2Button = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.View2Text()
            };
            ButtonItem pairActionButton = new ButtonItem
            {
                Text = RibbonOverSpreadScanner.PairActionText(),
                ImagePosition = eImagePosition.Top
            };
            // The drop-down lists views in this order (0, 1, 4, 3, 2), not in numeric order; each
            // item is wired to the handler with its matching number.
            viewsButton.SubItems.Add(view0Button);
            viewsButton.SubItems.Add(view1Button);
            viewsButton.SubItems.Add(view4Button);
            viewsButton.SubItems.Add(view3Button);
            viewsButton.SubItems.Add(view2Button);
            // Statistics, views and pair action sit side by side in one container, in this order.
            viewsContainer.SubItems.Add(statisticsButton);
            viewsContainer.SubItems.Add(viewsButton);
            viewsContainer.SubItems.Add(pairActionButton);
            viewsBar.Items.Add(viewsContainer);
            // Each view item has its own handler, so adding a view means adding both an item and a
            // handler.
            statisticsButton.Click += new EventHandler(OnMonitorStatisticsClick);
            view0Button.Click += new EventHandler(OnMonitorView0Click);
            view1Button.Click += new EventHandler(OnMonitorView1Click);
            view4Button.Click += new EventHandler(OnMonitorView4Click);
            view3Button.Click += new EventHandler(OnMonitorView3Click);
            view2Button.Click += new EventHandler(OnMonitorView2Click);
            pairActionButton.Click += new EventHandler(OnMonitorPairActionClick);
            statisticsButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 1L), frmStrategySettings.DecodeString(9, 5, 182111014, null)), true);
            statisticsButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(1, null, 826341458, 12L), RibbonIcebergPortfolio.DecodeString(45598163, null, 1)), true);
            viewsButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(1, null, 826341458, 8L), frmStrategySettings.DecodeString(12, 5, 182111095, null)), true);
            viewsButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(8, null, 826341467, 6L), RibbonIcebergPortfolio.DecodeString(45598261, null, 2)), true);
            pairActionButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(6, null, 826341461, 14L), RibbonIcebergIVCompare.DecodeString(1, 10, 2046525985, 6)), true);
            pairActionButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 7L), frmMain_it.DecodeString(1083112494, 0, 1)), true);
            monitorTab.Panel.Controls.Add(viewsBar);

            RibbonBar resultsBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(26, 0, 182111302, null),
                Text = RibbonOverSpreadWatchlist.ResultsText(),
                ItemSpacing = 4
            };
            ItemContainer resultsContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            // The config, load-layout and save-layout buttons act on the results area, not on the
            // monitor itself.
            ButtonItem configButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.ConfigText(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem loadLayoutButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.LoadLayoutText(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem saveLayoutButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.SaveLayoutText(),
                ImagePosition = eImagePosition.Top
            };
            resultsContainer.SubItems.Add(configButton);
            resultsContainer.SubItems.Add(loadLayoutButton);
            resultsContainer.SubItems.Add(saveLayoutButton);
            resultsBar.Items.Add(resultsContainer);
            configButton.Click += new EventHandler(OnMonitorConfigClick);
            loadLayoutButton.Click += new EventHandler(OnResultLoadLayoutClick);
            saveLayoutButton.Click += new EventHandler(OnResultSaveLayoutClick);
            configButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(7, null, 826341460, 8L), frmUIPreview.DecodeString(0, null, 1354106019)), true);
            configButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 4L), frmOptimizeParameter.DecodeString(2, null, 826342458, 3L)), true);
            loadLayoutButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 0L), frmUIPreview.DecodeString(0, null, 1354106696)), true);
            loadLayoutButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 2L), frmOptimizeParameter.DecodeString(3, null, 826342441, 12L)), true);
            saveLayoutButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(6, null, 826341461, 2L), ResourceLookup.DecodeString('¸', 144713400, null, 5)), true);
            saveLayoutButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(4, null, 826341463, 11L), RibbonIcebergIVCompare.DecodeString(4, 12, 2046529471, 4)), true);
            monitorTab.Panel.Controls.Add(resultsBar);

            RibbonBar toolsBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(9, 0, 182111302, null),
                Text = RibbonOverSpreadWatchlist.ToolsText(),
                ItemSpacing = 4
            };
            ItemContainer toolsContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            ButtonItem resultHelpButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.ResultHelpText(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem loadFiltersButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.LoadFiltersText(),
                ImagePosition = eImagePosition.Top
            };
            ButtonItem compareButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.CompareText(),
                ImagePosition = eImagePosition.Top
            };
            toolsContainer.SubItems.Add(resultHelpButton);
            toolsContainer.SubItems.Add(loadFiltersButton);
            toolsContainer.SubItems.Add(compareButton);
            toolsBar.Items.Add(toolsContainer);
            // The watchlist panel gets this button as its details button, so its state can be
            // changed from outside this method.
            this.WatchlistPanel.MonitorDetailsButton = resultHelpButton;
            resultHelpButton.Click += new EventHandler(OnResultHelpClick);
            loadFiltersButton.Click += new EventHandler(OnLoadFiltersClick);
            compareButton.Click += new EventHandler(OnCompareClick);
            resultHelpButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(0, null, 826341459, 1L), frmUIPreview.DecodeString(2, null, 1354106075)), true);
            resultHelpButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(7, null, 826341460, 6L), frmOptimizeParameter.DecodeString(3, null, 826342385, 1L)), true);
            loadFiltersButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(5, null, 826341462, 7L), FeedConnection.DecodeString(307719162, null, 3)), true);
            loadFiltersButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 2L), frmStrategySettings.DecodeString(8, 0, 182111168, null)), true);
            compareButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(2, null, 826341457, 2L), RibbonIcebergPortfolio.DecodeString(45598138, null, 6)), true);
            compareButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(3, null, 826341456, 1L), RibbonChart.DecodeString(5, 1596270007, 12)), true);
            monitorTab.Panel.Controls.Add(toolsBar);

            RibbonBar pairsBar = new RibbonBar
            {
                LicenseKey = frmStrategySettings.DecodeString(27, 6, 182111296, null),
                Text = RibbonOverSpreadWatchlist.PairsText(),
                ItemSpacing = 4
            };
            ItemContainer pairsContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            // This is a drop-down; only its three sub-items are wired to handlers.
            ButtonItem pairButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.PairText(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };
            ButtonItem openPairButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.OpenPairText()
            };
            ButtonItem chartSelectionButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.ChartSelectionText()
            };
            ButtonItem pairStateButton = new ButtonItem
            {
                Text = RibbonOverSpreadWatchlist.PairStateText()
            };
            pairButton.SubItems.Add(openPairButton);
            pairButton.SubItems.Add(chartSelectionButton);
            pairButton.SubItems.Add(pairStateButton);
            pairsContainer.SubItems.Add(pairButton);
            pairsBar.Items.Add(pairsContainer);
            openPairButton.Click += new EventHandler(OnOpenPairClick);
            chartSelectionButton.Click += new EventHandler(OnChartSelectionClick);
            pairStateButton.Click += new EventHandler(OnPairStateClick);
            pairButton.Image = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(6, null, 826341461, 7L), frmUIPreview.DecodeString(7, null, 1354105935)), true);
            pairButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, frmOptimizeParameter.DecodeString(4, null, 826341463, 8L), frmOptimizeParameter.DecodeString(2, null, 826342275, 5L)), true);
            monitorTab.Panel.Controls.Add(pairsBar);

            // The panel is added to the ribbon's controls before the tab is added to its items, so
            // the panel already exists in the ribbon when the tab that refers to it appears.
            RibbonHost.Ribbon.Controls.Add(monitorTab.Panel);
            // Adding the tab last puts it after any tabs added earlier.
            RibbonHost.Ribbon.Items.Add(monitorTab);
        }
    }
}
