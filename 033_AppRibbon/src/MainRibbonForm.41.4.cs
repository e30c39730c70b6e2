/*
 * Builds the main form's scanner ribbon tab in code: one RibbonTabItem whose panel holds six
 * RibbonBars, each made of ItemContainers of ButtonItems with the image above the text. Each
 * button's Click goes to one of three places: a method of this form, the shared
 * ClickHandlers.Instance, or a small handler object for each item of the two period drop-downs,
 * which carries this form and that item's value. Every normal and hover image is loaded from disk
 * under one folder that is resolved once at the start, so all image loads depend on that folder.
 * The tab is attached to ribbonControl only after every bar and image is in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DataFeed;

using DevComponents.DotNetBar;

using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the tab from top to bottom and attaches it at the very end. Image.FromFile throws
        /// when a file is missing or cannot be read as an image, so any such failure stops the
        /// method before ribbonControl ever receives the tab.
        /// </summary>
        private void BuildRibbonItems()
        {
            // appFolder is the root of every image path below. The as cast gives null when the
            // call returns something other than a string, and then Path.Combine throws
            // ArgumentNullException at the first image load.
            string appFolder = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(RibbonIcebergStrategyVegaInOut.Ⴍ(357, 289), 195, 'Å') as string;

            var scannerTab = new RibbonTabItem
            {
                Text = RibbonStockScanner.ႠႠႨ(),
                Style = eDotNetBarStyle.OfficeMobile2014,
            };
            // The panel fills the tab's area. Bars are added to its Controls in the order they are
            // built, and the panel itself reaches ribbonControl only at the end.
            scannerTab.Panel = new RibbonPanel { Dock = DockStyle.Fill };
            // The tab is handed to RecentFilesHost before it has any content, so anything that
            // reads RecentFilesHost.RibbonTab gets this same instance, which the rest of the
            // method fills.
            RecentFilesHost.RibbonTab = scannerTab;

            // First bar: two command buttons in one container. LicenseKey and Text are taken from
            // helper calls as they stand.
            var compareBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288598, 6, null),
                Text = RibbonStockScanner.ႠႠႷ(),
                ItemSpacing = 4,
            };

            var compareItems = new ItemContainer { ItemSpacing = 4 };

            var ivCompareButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႼႣ(),
                ImagePosition = eImagePosition.Top
            };

            var watchlistAddButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႰ(),
                ImagePosition = eImagePosition.Top
            };

            // Handlers are attached before the images load, so a failed image load leaves wired
            // buttons that were never added to the panel.
            ivCompareButton.Click += OnScannerIvCompare;
            watchlistAddButton.Click += OnScannerWatchlistAdd;
            compareItems.SubItems.Add(ivCompareButton);
            compareItems.SubItems.Add(watchlistAddButton);
            compareBar.Items.Add(compareItems);

            // Each path is appFolder joined with two further segments by Path.Combine. The true
            // argument tells Image.FromFile to use the file's embedded color management. Every
            // button gets a normal image and a hover image, so a two-button bar needs four loads.
            ivCompareButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(HistoricalComparisonContext), 1626914459), RibbonIcebergStrategyVolatilityCone.Ⴍ(7, 655007207, null, null)), true);
            ivCompareButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartMenuState), 1626914458), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826023, 2L, 6)), true);
            watchlistAddButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(StrategyChartPanel.DelegateCache), 1626914463), WatchlistSettingsPanel.GetCachedString(4, null, typeof(ChartMenuState), 1626913582)), true);
            watchlistAddButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(PortfolioEntryHolder), 1626914456), RibbonIcebergStrategyWhatIf.Ⴅ(8, 13L, 1538806485, 4)), true);

            // Added only after its images load, so a bar is never shown with missing images.
            scannerTab.Panel.Controls.Add(compareBar);

            // Second bar, built in the same order as the first: buttons, handlers, container,
            // images, then the panel.
            var chartBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288597, 5, null),
                Text = RibbonStockScanner.ႠႠႤ(),
                ItemSpacing = 4,
            };

            var chartItems = new ItemContainer { ItemSpacing = 4 };

            var gridAnalysisButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႣ(),
                ImagePosition = eImagePosition.Top
            };

            var newChartButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႠႠ(),
                ImagePosition = eImagePosition.Top
            };

            gridAnalysisButton.Click += OnScannerGridAnalysis;
            newChartButton.Click += OnScannerNewChart;
            chartItems.SubItems.Add(gridAnalysisButton);
            chartItems.SubItems.Add(newChartButton);
            chartBar.Items.Add(chartItems);

            gridAnalysisButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(RecentFilesList), 1626914459), RibbonOpen.Ⴐ(6, 1269779475, null)), true);
            gridAnalysisButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(RibbonIcebergStrategyGridAnalysis), 1626914458), SoundSettingsPanel.DecodeString(1, 683074963, 14L, 'Ç')), true);
            newChartButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(NewsSearchContext), 1626914459), RibbonChart.Ⴃ(2, 2076731333, null)), true);
            newChartButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(CommandKind), 1626914458), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(8, null, 352862854, null)), true);

            scannerTab.Panel.Controls.Add(chartBar);

            // Third bar, holding two drop-down buttons instead of direct commands.
            var periodBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288592, 0, null),
                Text = RibbonStockScanner.ႠႥႭ(),
                ItemSpacing = 4,
            };

            var periodItems = new ItemContainer { ItemSpacing = 4 };

            // Neither drop-down has a Click handler of its own; AutoExpandOnClick makes a click
            // open its sub-items.
            var timeframeButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႠႣ(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };

            var barCountButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႼႰ(),
                ImagePosition = eImagePosition.Top,
                AutoExpandOnClick = true
            };

            periodItems.SubItems.Add(timeframeButton);
            periodItems.SubItems.Add(barCountButton);

            // Ten periodicities in menu order, from one minute up to one week. Each becomes one
            // sub-item of timeframeButton.
            var periodicities = new List<PeriodicityPair>
            {
                new PeriodicityPair(Periodicity.Minute, 1),
                new PeriodicityPair(Periodicity.Minute, 5),
                new PeriodicityPair(Periodicity.Minute, 10),
                new PeriodicityPair(Periodicity.Minute, 15),
                new PeriodicityPair(Periodicity.Minute, 30),
                new PeriodicityPair(Periodicity.Hour, 1),
                new PeriodicityPair(Periodicity.Hour, 2),
                new PeriodicityPair(Periodicity.Hour, 4),
                new PeriodicityPair(Periodicity.Day, 1),
                new PeriodicityPair(Periodicity.Week, 1)
            };

            foreach (PeriodicityPair periodicity in periodicities)
            {
                // A new handler is made for each pass and keeps this form and the current pair.
                // The 5-minute item therefore raises OnTimeframeChanged with Periodicity set to
                // (Minute, 5), not the loop's last pair.
                var handler = new TimeframeHandler { Form = this, Periodicity = periodicity };

                // Tag stores the same pair on the button, and the label comes from
                // PeriodicityPair.ToString().
                var periodicityButton = new ButtonItem
                {
                    Text = periodicity.ToString(),
                    Tag = periodicity
                };

                periodicityButton.Click += handler.OnTimeframeChanged;
                timeframeButton.SubItems.Add(periodicityButton);
            }

            // Eleven bar counts from 50 to 5000. Each becomes one sub-item of barCountButton.
            var barCounts = new List<int> { 50, 100, 150, 200, 250, 500, 1000, 1500, 2000, 2500, 5000 };

            foreach (int barCount in barCounts)
            {
                // Same per-item pattern as above. Index holds the bar count, for example 500 for
                // the sixth entry, and OnScannerRequested handles that item's click.
                var handler = new ImagesMenuState { Form = this, Index = barCount };

                var countButton = new ButtonItem
                {
                    Text = string.Format(RibbonStockScanner.ႼႨ(), barCount),
                    Tag = barCount
                };

                countButton.Click += handler.OnScannerRequested;
                barCountButton.SubItems.Add(countButton);
            }

            // The container joins the bar only after both drop-downs are filled; images follow, as
            // in the other bars.
            periodBar.Items.Add(periodItems);

            timeframeButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(EvaluatorLimitsBinder), 1626914449), SoundSettingsPanel.DecodeString(1, 683075579, 9L, '*')), true);
            timeframeButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(ChartHoverPanel), 1626914459), RibbonChart.Ⴃ(7, 2076730868, null)), true);
            barCountButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ConeImageHolder), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824472, 13L, 6)), true);
            barCountButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ChainViewInvoker), 1626914460), WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonChartType), 1626913166)), true);

            scannerTab.Panel.Controls.Add(periodBar);

            // Fourth bar: three command buttons in a single container.
            var strategyBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288592, 0, null),
                Text = RibbonStockScanner.ႠႠႭ(),
                ItemSpacing = 4,
            };

            var strategyItems = new ItemContainer { ItemSpacing = 4 };

            var strategyChartButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႤ(),
                ImagePosition = eImagePosition.Top
            };

            var newStrategyButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႠႥ(),
                ImagePosition = eImagePosition.Top
            };

            var newPortfolioButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႼႼ(),
                ImagePosition = eImagePosition.Top
            };

            strategyChartButton.Click += OnScannerStrategyChart;
            newStrategyButton.Click += OnScannerNewStrategy;
            newPortfolioButton.Click += OnScannerNewPortfolio;
            strategyItems.SubItems.Add(strategyChartButton);
            strategyItems.SubItems.Add(newStrategyButton);
            strategyItems.SubItems.Add(newPortfolioButton);
            strategyBar.Items.Add(strategyItems);

            strategyChartButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(DocumentTabContext), 1626914460), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826408, 4L, 0)), true);
            strategyChartButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(ButtonHolder), 1626914462), WatchlistSettingsPanel.GetCachedString(4, null, typeof(ChartPanel4), 1626913001)), true);
            newStrategyButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ArgsForwarder), 1626914449), WatchlistSettingsPanel.GetCachedString(0, null, typeof(ComboSelectionContext), 1626913186)), true);
            newStrategyButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(ComboSelectionHolder), 1626914462), RibbonIcebergStrategyWhatIf.Ⴅ(7, 10L, 1538805807, 9)), true);
            newPortfolioButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(ComparisonTabState), 1626914459), RibbonWatchlist.Ⴗ(1162286584, 6, null)), true);
            newPortfolioButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ConfigLoader), 1626914456), RibbonIcebergStrategyVolatilityCone.Ⴍ(2, 655004489, null, null)), true);

            scannerTab.Panel.Controls.Add(strategyBar);

            // Fifth bar: two command buttons, built in the same order as the first two bars.
            var volatilityBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288598, 6, null),
                Text = RibbonStockScanner.ႠႥႠ(),
                ItemSpacing = 4
            };

            var volatilityItems = new ItemContainer { ItemSpacing = 4 };

            var compareVolatilityButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႷ(),
                ImagePosition = eImagePosition.Top
            };

            var gridSummaryButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႼ(),
                ImagePosition = eImagePosition.Top
            };

            compareVolatilityButton.Click += OnScannerCompareVolatility;
            gridSummaryButton.Click += OnScannerGridSummary;
            volatilityItems.SubItems.Add(compareVolatilityButton);
            volatilityItems.SubItems.Add(gridSummaryButton);
            volatilityBar.Items.Add(volatilityItems);

            compareVolatilityButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(SoundSettingsPanel), 1626914458), RibbonIcebergStrategyVolatilityCone.Ⴍ(8, 655004520, null, null)), true);
            compareVolatilityButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(ComboSelectionContext), 1626914457), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824823, 8L, 2)), true);
            gridSummaryButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(ScannerPanelState), 1626914461), WatchlistSettingsPanel.GetCachedString(2, null, typeof(RibbonIcebergIVCompare), 1626913093)), true);
            gridSummaryButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonIcebergStrategyVolatilityIndex), 1626914461), RibbonIcebergStrategyWhatIf.Ⴅ(7, 1L, 1538805835, 31)), true);

            scannerTab.Panel.Controls.Add(volatilityBar);

            // Sixth and last bar. It holds two ItemContainers: three command buttons first, then a
            // separate container with only the settings button, so settings forms its own group
            // inside the same bar.
            var toolsBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288598, 6, null),
                Text = RibbonStockScanner.ႠႠႳ(),
                ItemSpacing = 4
            };

            var toolsItems = new ItemContainer { ItemSpacing = 4 };

            var ordersButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႼႠ(),
                ImagePosition = eImagePosition.Top
            };

            var watchlistSyncButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႳ(),
                ImagePosition = eImagePosition.Top
            };

            var newReportButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႨ(),
                ImagePosition = eImagePosition.Top
            };

            ordersButton.Click += OnScannerOrders;
            watchlistSyncButton.Click += OnScannerWatchlistSync;
            newReportButton.Click += OnScannerNewReport;
            toolsItems.SubItems.Add(ordersButton);
            toolsItems.SubItems.Add(watchlistSyncButton);
            toolsItems.SubItems.Add(newReportButton);
            toolsBar.Items.Add(toolsItems);

            ordersButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(StrategyCallbackState), 1626914461), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824797, 7L, 6)), true);
            ordersButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(StrategyChartPanel.ExeLauncher), 1626914461), WatchlistSettingsPanel.GetCachedString(1, null, typeof(RibbonIcebergStrategyVolatilityCone), 1626913131)), true);
            watchlistSyncButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(RibbonItemHolder), 1626914456), RibbonIcebergStrategyWhatIf.Ⴅ(8, 9L, 1538805858, 7)), true);
            watchlistSyncButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(PortfolioViewBuilder), 1626914462), RibbonWatchlist.Ⴗ(1162286492, 2, null)), true);
            newReportButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(RibbonIcebergStrategyVegaInOut), 1626914459), RibbonIcebergStrategyVolatilityCone.Ⴍ(8, 655004437, null, null)), true);
            newReportButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(OrderStatusFilterMenu), 1626914458), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824892, 10L, 7)), true);

            // Second container of toolsBar. It is added after toolsItems, so it follows those
            // three buttons in the bar.
            var settingsItems = new ItemContainer { ItemSpacing = 4 };

            var settingsButton = new ButtonItem
            {
                Text = RibbonStockScanner.ႠႥႥ(),
                ImagePosition = eImagePosition.Top
            };

            // Unlike the other command buttons, settings is handled by the shared
            // ClickHandlers.Instance, not by a method of this form.
            settingsButton.Click += ClickHandlers.Instance.OnSettingsItemClick;
            settingsItems.SubItems.Add(settingsButton);
            toolsBar.Items.Add(settingsItems);

            settingsButton.Image = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(CrosshairToggleHandler), 1626914457), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824851, 9L, 8)), true);
            settingsButton.HoverImage = Image.FromFile(Path.Combine(appFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(DateFilterContext), 1626914461), WatchlistSettingsPanel.GetCachedString(7, null, typeof(DataManagerVirtualBinder), 1626913034)), true);

            // toolsBar is added last, after both of its containers and all their images are ready.
            scannerTab.Panel.Controls.Add(toolsBar);
            // Attaching happens only here, once all six bars exist. The panel goes into
            // ribbonControl's Controls before the tab item goes into its Items, because the tab
            // and its panel are registered separately.
            ribbonControl.Controls.Add(scannerTab.Panel);
            ribbonControl.Items.Add(scannerTab);
        }
    }
}
