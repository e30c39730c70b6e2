/*
 * Builds the scanner tab of the main ribbon: a tab whose fill-docked panel receives six ribbon
 * bars of top-image buttons wired to click handlers. Every image path joins one folder, fetched
 * once at the start, with two helper-supplied name parts, and each button gets a normal and a
 * hover image. The periodicity bar fills two drop-down buttons from fixed lists, giving each item
 * its own small handler object that points back to this form and carries the chosen value. The tab
 * is stored in RibbonTabHolder early, but it and its panel join the host ribbon only after every
 * bar and image has been built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Runs top to bottom with no branching, so the bars end up in the panel's Controls in the
        /// order they are added: view, commands, periodicity, notify, settings, file. An exception
        /// from any step, such as a missing image file, stops the method before the two final
        /// lines, so the ribbon never receives a half-built tab.
        /// </summary>
        private void BuildRibbonItems()
        {
            // The result passes through an as-cast, so anything other than a string becomes null.
            // Every later Path.Combine call uses this value, and Path.Combine throws
            // ArgumentNullException on a null argument, so the first image load would fail.
            string imageFolder = WatchlistSettingsPanel.GetBaseDirectory<AppDomain>(TextBuilder.GetCurrentDomain('y', 117), 'ȭ', 583) as string;
            DevComponents.DotNetBar.RibbonTabItem scannerTab = new DevComponents.DotNetBar.RibbonTabItem();
            scannerTab.Text = RibbonStockScanner.ScannerTabText();
            scannerTab.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            DevComponents.DotNetBar.RibbonPanel scannerPanel = new DevComponents.DotNetBar.RibbonPanel();
            // Fill docking lets the panel take the whole content area, and the bars are placed
            // inside it.
            scannerPanel.Dock = DockStyle.Fill;
            // The panel is linked to the tab here, but it is added to the ribbon's Controls only
            // at the end of the method.
            scannerTab.Panel = scannerPanel;
            // The tab is stored before any bar exists, so code that reads
            // RibbonTabHolder.ScannerTab during the build sees a tab with an empty panel. It also
            // stays stored if a later step throws.
            RibbonTabHolder.ScannerTab = scannerTab;

            DevComponents.DotNetBar.RibbonBar viewBar = new DevComponents.DotNetBar.RibbonBar();
            // Each bar gets its own LicenseKey from a separate helper call. The same pattern
            // repeats for all six bars.
            viewBar.LicenseKey = frmStrategySettings.DecodeString(16, 7, 182111297, null);
            viewBar.Text = RibbonStockScanner.ViewBarText();
            viewBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer viewContainer = new DevComponents.DotNetBar.ItemContainer();
            viewContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem volatilitySmileButton = new DevComponents.DotNetBar.ButtonItem();
            volatilitySmileButton.Text = RibbonStockScanner.VolatilitySmileText();
            volatilitySmileButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem chartsButton = new DevComponents.DotNetBar.ButtonItem();
            chartsButton.Text = RibbonStockScanner.ChartsText();
            chartsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // Both view buttons call handlers on this form, so clicks reach instance state
            // directly with no per-item object.
            volatilitySmileButton.Click += new EventHandler(OnScannerVolatilitySmileClick);
            chartsButton.Click += new EventHandler(OnScannerChartsToggleClick);
            // Button order in the container sets their order on screen: volatility smile first,
            // then charts.
            viewContainer.SubItems.Add(volatilitySmileButton);
            viewContainer.SubItems.Add(chartsButton);
            viewBar.Items.Add(viewContainer);
            // Image.FromFile is called with true for embedded colour management. It throws
            // FileNotFoundException for a missing path and OutOfMemoryException for a file it
            // cannot read as an image. Either one ends the whole build here. The images are set
            // after the buttons are already in the container, which the buttons accept.
            volatilitySmileButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(1, null, 826341458, 2L), frmMain_it.DecodeString(1083113029, 9, 0)), true);
            volatilitySmileButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 5L), frmUIPreview.DecodeString(6, null, 1354106081)), true);
            chartsButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(1, null, 826341458, 8L), frmOptimizeParameter.DecodeString(6, null, 826342370, 7L)), true);
            chartsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(0, null, 826341459, 6L), ResourceLookup.DecodeString('\u0084', 144713168, null, 0)), true);
            scannerTab.Panel.Controls.Add(viewBar);

            DevComponents.DotNetBar.RibbonBar commandsBar = new DevComponents.DotNetBar.RibbonBar();
            commandsBar.LicenseKey = frmStrategySettings.DecodeString(26, 1, 182111303, null);
            commandsBar.Text = RibbonStockScanner.CommandsBarText();
            commandsBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer commandsContainer = new DevComponents.DotNetBar.ItemContainer();
            commandsContainer.ItemSpacing = 4;
            // Same layout as the view bar: two buttons in one container, each with its own handler
            // on this form.
            DevComponents.DotNetBar.ButtonItem commandButton = new DevComponents.DotNetBar.ButtonItem();
            commandButton.Text = RibbonStockScanner.CommandText();
            commandButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem filterButton = new DevComponents.DotNetBar.ButtonItem();
            filterButton.Text = RibbonStockScanner.FilterText();
            filterButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            commandButton.Click += new EventHandler(OnScannerCommandClick);
            filterButton.Click += new EventHandler(OnScannerFilterClick);
            commandsContainer.SubItems.Add(commandButton);
            commandsContainer.SubItems.Add(filterButton);
            commandsBar.Items.Add(commandsContainer);
            commandButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(8, null, 826341467, 10L), ResourceLookup.DecodeString('J', 144713211, null, 3)), true);
            commandButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 6L), RibbonIcebergIVCompare.DecodeString(3, 5, 2046529316, 6)), true);
            filterButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 2L), frmMain_it.DecodeString(1083113390, 9, 3)), true);
            filterButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(3, null, 826341456, 10L), frmUIPreview.DecodeString(2, null, 1354106056)), true);
            scannerTab.Panel.Controls.Add(commandsBar);

            DevComponents.DotNetBar.RibbonBar periodicityBar = new DevComponents.DotNetBar.RibbonBar();
            periodicityBar.LicenseKey = frmStrategySettings.DecodeString(27, 4, 182111298, null);
            periodicityBar.Text = RibbonStockScanner.PeriodicityBarText();
            periodicityBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer periodicityContainer = new DevComponents.DotNetBar.ItemContainer();
            periodicityContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem intervalButton = new DevComponents.DotNetBar.ButtonItem();
            intervalButton.Text = RibbonStockScanner.IntervalText();
            intervalButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // The interval button gets true and two numeric arguments from this helper. Its
            // drop-down items come from the periodicity loop below rather than from a click
            // handler of its own.
            RibbonIcebergStrategyGeneral.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(intervalButton, true, 331, 365);
            DevComponents.DotNetBar.ButtonItem barsButton = new DevComponents.DotNetBar.ButtonItem();
            barsButton.Text = RibbonStockScanner.BarsText();
            barsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // The bars button is set up the same way, with different numbers. Its sub-items come
            // from the bar-count loop.
            RibbonIcebergStrategyGeneral.SetAutoExpandOnClick<DevComponents.DotNetBar.ButtonItem>(barsButton, true, 176, 150);
            periodicityContainer.SubItems.Add(intervalButton);
            periodicityContainer.SubItems.Add(barsButton);

            // Ten fixed choices: tick groups of 1, 5, 10, 15 and 30; minute bars of 1, 2 and 4;
            // then one daily and one weekly choice. List order becomes the order of the drop-down
            // items.
            foreach (PeriodicityPair periodicityPair in new List<PeriodicityPair>
            {
                new PeriodicityPair(Periodicity.Tick, 1),
                new PeriodicityPair(Periodicity.Tick, 5),
                new PeriodicityPair(Periodicity.Tick, 10),
                new PeriodicityPair(Periodicity.Tick, 15),
                new PeriodicityPair(Periodicity.Tick, 30),
                new PeriodicityPair(Periodicity.Minute, 1),
                new PeriodicityPair(Periodicity.Minute, 2),
                new PeriodicityPair(Periodicity.Minute, 4),
                new PeriodicityPair(Periodicity.Daily, 1),
                new PeriodicityPair(Periodicity.Weekly, 1)
            })
            {
                // A new handler object is created for each item, so each Click delegate is bound
                // to its own stored pair. If all items shared one instance, its Periodicity would
                // hold only the last pair (Weekly, 1), and every item would report that.
                IntervalChangeHandler intervalHandler = new IntervalChangeHandler();
                intervalHandler.Owner = this;
                intervalHandler.Periodicity = periodicityPair;
                DevComponents.DotNetBar.ButtonItem intervalItem = new DevComponents.DotNetBar.ButtonItem();
                // The item caption comes from the pair's ToString, and the same pair is kept in
                // Tag so the item itself carries its value.
                intervalItem.Text = intervalHandler.Periodicity.ToString();
                intervalItem.Tag = intervalHandler.Periodicity;
                intervalItem.Click += new EventHandler(intervalHandler.OnIntervalChanged);
                intervalButton.SubItems.Add(intervalItem);
            }
            // Eleven bar counts from 50 up to 5000. As with the intervals, list order is menu
            // order.
            foreach (int barCount in new List<int>
            {
                50,
                100,
                150,
                200,
                250,
                500,
                1000,
                1500,
                2000,
                2500,
                5000
            })
            {
                // One handler per count, for the same reason as the interval handlers. The count
                // is stored in the field named ScannerIndex.
                QuantityClosure barCountHandler = new QuantityClosure();
                barCountHandler.Owner = this;
                barCountHandler.ScannerIndex = barCount;
                DevComponents.DotNetBar.ButtonItem barCountItem = new DevComponents.DotNetBar.ButtonItem();
                // The caption fills the format string from RibbonStockScanner.BarsFormat with the
                // count. For 500, the {0} slot in that format receives 500. Tag holds the count as
                // a boxed int.
                barCountItem.Text = string.Format(RibbonStockScanner.BarsFormat(), barCountHandler.ScannerIndex);
                barCountItem.Tag = barCountHandler.ScannerIndex;
                barCountItem.Click += new EventHandler(barCountHandler.OnScannerChanged);
                barsButton.SubItems.Add(barCountItem);
            }

            // The container is added to the bar only after both drop-downs are filled, so the bar
            // receives it complete.
            periodicityBar.Items.Add(periodicityContainer);
            intervalButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(5, null, 826341462, 3L), FeedConnection.DecodeString(307719950, null, 2)), true);
            intervalButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(8, null, 826341467, 13L), frmStrategySettings.DecodeString(29, 2, 182110349, null)), true);
            barsButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(6, null, 826341461, 2L), RibbonIcebergPortfolio.DecodeString(45598060, null, 0)), true);
            barsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(8, null, 826341467, 2L), RibbonChart.DecodeString(2, 1596270062, 14)), true);
            scannerTab.Panel.Controls.Add(periodicityBar);

            // The notify bar is the only bar before the file bar with three buttons in one
            // container; each button has its own handler on this form.
            DevComponents.DotNetBar.RibbonBar notifyBar = new DevComponents.DotNetBar.RibbonBar();
            notifyBar.LicenseKey = frmStrategySettings.DecodeString(6, 0, 182111302, null);
            notifyBar.Text = RibbonStockScanner.NotifyBarText();
            notifyBar.ItemSpacing = 4;
            DevComponents.DotNetBar.ItemContainer notifyContainer = new DevComponents.DotNetBar.ItemContainer();
            notifyContainer.ItemSpacing = 4;
            DevComponents.DotNetBar.ButtonItem notifyButton = new DevComponents.DotNetBar.ButtonItem();
            notifyButton.Text = RibbonStockScanner.NotifyText();
            notifyButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem vegaInOutButton = new DevComponents.DotNetBar.ButtonItem();
            vegaInOutButton.Text = RibbonStockScanner.VegaInOutText();
            vegaInOutButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem firstLevelButton = new DevComponents.DotNetBar.ButtonItem();
            firstLevelButton.Text = RibbonStockScanner.FirstLevelText();
            firstLevelButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            notifyButton.Click += new EventHandler(OnScannerNotifyClick);
            vegaInOutButton.Click += new EventHandler(OnScannerVegaInOutClick);
            firstLevelButton.Click += new EventHandler(OnScannerFirstLevelClick);
            notifyContainer.SubItems.Add(notifyButton);
            notifyContainer.SubItems.Add(vegaInOutButton);
            notifyContainer.SubItems.Add(firstLevelButton);
            notifyBar.Items.Add(notifyContainer);
            notifyButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 2L), RibbonIcebergPortfolio.DecodeString(45598328, null, 4)), true);
            notifyButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 11L), RibbonChart.DecodeString(6, 1596269915, 10)), true);
            vegaInOutButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 6L), RibbonChart.DecodeString(4, 1596270072, 8)), true);
            vegaInOutButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 15L), OrderConfirmationPanel.DecodeString(1955389921, 3, 13L, 25)), true);
            firstLevelButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 2L), FeedConnection.DecodeString(307719125, null, 7)), true);
            firstLevelButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(8, null, 826341467, 9L), frmStrategySettings.DecodeString(27, 0, 182111198, null)), true);
            scannerTab.Panel.Controls.Add(notifyBar);

            // Built with an object initializer, but it sets the same three properties as the
            // earlier bars.
            DevComponents.DotNetBar.RibbonBar settingsBar = new DevComponents.DotNetBar.RibbonBar()
            {
                LicenseKey = frmStrategySettings.DecodeString(11, 0, 182111302, null),
                Text = RibbonStockScanner.SettingsBarText(),
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ItemContainer settingsContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            // Two buttons here, second level and smile settings, each wired to a handler on this
            // form.
            DevComponents.DotNetBar.ButtonItem secondLevelButton = new DevComponents.DotNetBar.ButtonItem();
            secondLevelButton.Text = RibbonStockScanner.SecondLevelText();
            secondLevelButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem smileSettingsButton = new DevComponents.DotNetBar.ButtonItem();
            smileSettingsButton.Text = RibbonStockScanner.SmileSettingsText();
            smileSettingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            secondLevelButton.Click += new EventHandler(OnScannerSecondLevelClick);
            smileSettingsButton.Click += new EventHandler(OnScannerSmileSettingsClick);
            settingsContainer.SubItems.Add(secondLevelButton);
            settingsContainer.SubItems.Add(smileSettingsButton);
            settingsBar.Items.Add(settingsContainer);
            secondLevelButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 3L), frmStrategySettings.DecodeString(11, 3, 182111210, null)), true);
            secondLevelButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 8L), RibbonIcebergPortfolio.DecodeString(45598067, null, 2)), true);
            smileSettingsButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(3, null, 826341456, 5L), RibbonChart.DecodeString(7, 1596269572, 8)), true);
            smileSettingsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 4L), OrderConfirmationPanel.DecodeString(1955389901, 1, 14L, 18)), true);
            scannerTab.Panel.Controls.Add(settingsBar);

            // The file bar holds two containers: three buttons in the first and a lone reset
            // button in the second.
            DevComponents.DotNetBar.RibbonBar fileBar = new DevComponents.DotNetBar.RibbonBar()
            {
                LicenseKey = frmStrategySettings.DecodeString(16, 0, 182111302, null),
                Text = RibbonStockScanner.FileBarText(),
                ItemSpacing = 4
            };
            DevComponents.DotNetBar.ItemContainer fileContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            // The vega settings, file and extra command buttons follow the same pattern as the
            // other bars: caption, image on top, handler on this form.
            DevComponents.DotNetBar.ButtonItem vegaSettingsButton = new DevComponents.DotNetBar.ButtonItem();
            vegaSettingsButton.Text = RibbonStockScanner.VegaSettingsText();
            vegaSettingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem fileButton = new DevComponents.DotNetBar.ButtonItem();
            fileButton.Text = RibbonStockScanner.FileText();
            fileButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            DevComponents.DotNetBar.ButtonItem extraCommandButton = new DevComponents.DotNetBar.ButtonItem();
            extraCommandButton.Text = RibbonStockScanner.ExtraCommandText();
            extraCommandButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            vegaSettingsButton.Click += new EventHandler(OnScannerVegaSettingsClick);
            fileButton.Click += new EventHandler(OnScannerFileClick);
            extraCommandButton.Click += new EventHandler(OnScannerExtraCommandClick);
            fileContainer.SubItems.Add(vegaSettingsButton);
            fileContainer.SubItems.Add(fileButton);
            fileContainer.SubItems.Add(extraCommandButton);
            fileBar.Items.Add(fileContainer);
            vegaSettingsButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 11L), RibbonIcebergPortfolio.DecodeString(45598035, null, 0)), true);
            vegaSettingsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(6, null, 826341461, 13L), RibbonChart.DecodeString(1, 1596269603, 3)), true);
            fileButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 2L), OrderConfirmationPanel.DecodeString(1955389874, 0, 1L, 20)), true);
            fileButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(3, null, 826341456, 4L), FeedConnection.DecodeString(307719083, null, 3)), true);
            extraCommandButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 14L), frmStrategySettings.DecodeString(6, 4, 182111122, null)), true);
            extraCommandButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 2L), RibbonIcebergPortfolio.DecodeString(45598011, null, 8)), true);

            // A second ItemContainer in the same bar keeps the reset button grouped apart from the
            // other three.
            DevComponents.DotNetBar.ItemContainer resetContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            DevComponents.DotNetBar.ButtonItem resetSettingsButton = new DevComponents.DotNetBar.ButtonItem();
            resetSettingsButton.Text = RibbonStockScanner.ResetSettingsText();
            resetSettingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            // Unlike the other buttons, this handler belongs to the shared DelegateCache.Instance,
            // not to this form. The delegate is created on first use and kept in a static field,
            // so later builds reuse the same EventHandler object.
            resetSettingsButton.Click += DelegateCache.ActionHandler24 ?? (DelegateCache.ActionHandler24 = new EventHandler(DelegateCache.Instance.OnResetSettingsClick));
            resetContainer.SubItems.Add(resetSettingsButton);
            // Added after fileContainer, so the reset group comes after the three file buttons
            // inside the bar.
            fileBar.Items.Add(resetContainer);
            resetSettingsButton.Image = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 7L), RibbonIcebergPortfolio.DecodeString(45597974, null, 5)), true);
            resetSettingsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 5L), RibbonChart.DecodeString(0, 1596269633, 8)), true);
            // The file bar is added last, after its images, so it is the final entry in the
            // panel's Controls.
            scannerTab.Panel.Controls.Add(fileBar);

            // The ribbon receives the panel as a child control and the tab as an item. The tab's
            // Panel property was set at the start. Both additions happen only here, after every
            // earlier step has succeeded.
            RibbonHost.Ribbon.Controls.Add(scannerTab.Panel);
            RibbonHost.Ribbon.Items.Add(scannerTab);
        }
    }
}
