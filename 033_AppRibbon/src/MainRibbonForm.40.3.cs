/*
 * Builds one ribbon tab at run time and attaches it to the form's second ribbon control. Six
 * RibbonBar groups each get an ItemContainer of buttons with the image above the text, whose Click
 * events mostly go to scan methods on this form. Each button's normal and hover images are read
 * from files under the application base directory. In the timeframe group, each drop-down entry
 * carries its own small handler object holding one periodicity or one bar count. The panel and tab
 * are registered with the ribbon control only in the last two statements, so an exception partway
 * leaves them unattached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds every item in a fixed order: the tab and its panel, then six groups, then
        /// registration with the ribbon control. Within each group, buttons are created, wired and
        /// placed in their container before their images are loaded.
        /// </summary>
        private void BuildRibbon2()
        {
            // BaseDirectory is the folder the application was loaded from, not the current working
            // directory, so image paths do not change with where the process was started.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            // Local helper joining base, folder and file into one path. If a later part is rooted,
            // Path.Combine drops the earlier parts. Image.FromFile throws FileNotFoundException
            // for a missing file and OutOfMemoryException for an unsupported format. It keeps the
            // file locked until the image is disposed, and the true argument applies any embedded
            // color profile.
            Image LoadImage(string folder, string file) => Image.FromFile(Path.Combine(basePath, folder, file), true);

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႨ();
            // The cast picks whichever enum member has underlying value 9; C# accepts the cast
            // even if no member has that value.
            tab.Style = (eDotNetBarStyle)9;

            RibbonPanel panel = new RibbonPanel();
            // Fill docking lets the panel take the tab's whole content area. Linking it through
            // tab.Panel makes every later tab.Panel.Controls.Add go to this same panel.
            panel.Dock = DockStyle.Fill;
            tab.Panel = panel;

            // Stores the tab object before any group is added. Groups added afterwards are
            // therefore visible through ActiveTool.Tab, since it refers to the same instance.
            ActiveTool.Tab = tab;

            // Strategy / layout group
            RibbonBar layoutBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(9, typeof(MainRibbonForm.VirtualDataBinder), 0, 1178898572),
                Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႣ(),
                ItemSpacing = 4
            };
            // Container spacing of 4 matches the bar's ItemSpacing, so gaps inside and between
            // containers are the same.
            ItemContainer layoutContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem sidebarStrategyButton = new ButtonItem();
            sidebarStrategyButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႭ();
            sidebarStrategyButton.ImagePosition = eImagePosition.Top;
            ButtonItem globalLayoutButton = new ButtonItem();
            globalLayoutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႼႼ();
            globalLayoutButton.ImagePosition = eImagePosition.Top;
            // Both handlers are methods of this form, so clicks run with access to its state.
            sidebarStrategyButton.Click += ScanWithSidebarStrategy;
            globalLayoutButton.Click += ScanWithGlobalLayout;
            layoutContainer.SubItems.Add(sidebarStrategyButton);
            layoutContainer.SubItems.Add(globalLayoutButton);
            layoutBar.Items.Add(layoutContainer);
            // Both arguments of LoadImage come from lookup calls returning strings: the first
            // gives the folder, the second the file name. A failing load here aborts the rest of
            // the method.
            sidebarStrategyButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('Ì', 869900177, 1), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015002, null, 3, 11));
            sidebarStrategyButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('Ö', 869900181, 5), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560124, null, 1));
            globalLayoutButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u009B', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('\u0091', 869898417, 8));
            globalLayoutButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('Õ', 869900180, 4), brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137878235, null));
            tab.Panel.Controls.Add(layoutBar);

            // Hedging / 3D group
            RibbonBar analysisBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(6, typeof(MainRibbonForm.EvaluatorClosure), 6, 1178898570),
                Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႭ(),
                ItemSpacing = 4
            };
            // Same pattern as the first group: one container with two top-image buttons, each
            // wired to its own scan method on this form.
            ItemContainer analysisContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem hedgingChartsButton = new ButtonItem();
            hedgingChartsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႼႰ();
            hedgingChartsButton.ImagePosition = eImagePosition.Top;
            ButtonItem analysis3DButton = new ButtonItem();
            analysis3DButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႥ();
            analysis3DButton.ImagePosition = eImagePosition.Top;
            hedgingChartsButton.Click += ScanWithHedgingCharts;
            analysis3DButton.Click += ScanWith3DAnalysis;
            analysisContainer.SubItems.Add(hedgingChartsButton);
            analysisContainer.SubItems.Add(analysis3DButton);
            analysisBar.Items.Add(analysisContainer);
            // Images are set after the buttons are already inside the container, so the container
            // holds items whose images are still unset until these lines run.
            hedgingChartsButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('Ù', 869900178, 2), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(CharResourceSource.WatchlistKey), 2043844838, 1));
            hedgingChartsButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ(';', 869900184, 8), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964412, 0, '\n'));
            analysis3DButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0081', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(23, 1, 1871524608));
            analysis3DButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0018', 869900179, 3), PowerSavingsPanel.DecodeString(25444231, 7, 10, 5));
            tab.Panel.Controls.Add(analysisBar);

            // Timeframe / bars group
            RibbonBar periodBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(10, typeof(MainRibbonForm.ChainViewDialogMarker), 3, 1178898575),
                Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႨႣ(),
                ItemSpacing = 4
            };
            // Unlike the other groups, this container holds two drop-down buttons whose entries
            // are created in the loops below.
            ItemContainer periodContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem periodicityButton = new ButtonItem();
            periodicityButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႳ();
            periodicityButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick makes a click open the sub-item list; the button itself has no
            // Click handler attached.
            periodicityButton.AutoExpandOnClick = true;
            ButtonItem barsCountButton = new ButtonItem();
            barsCountButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႰႣ();
            barsCountButton.ImagePosition = eImagePosition.Top;
            barsCountButton.AutoExpandOnClick = true;
            periodContainer.SubItems.Add(periodicityButton);
            periodContainer.SubItems.Add(barsCountButton);

            // Ten pairs, from one minute up to weekly; list order is the order the entries appear
            // in the drop-down.
            List<DataFeed.PeriodicityPair> periodicities = new List<DataFeed.PeriodicityPair>
            {
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 5),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 10),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 15),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 30),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 1),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 2),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Hourly, 4),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1),
                new DataFeed.PeriodicityPair(DataFeed.Periodicity.Weekly, 1)
            };
            foreach (DataFeed.PeriodicityPair periodicity in periodicities)
            {
                // A new handler is created per entry so each click carries its own pair. For
                // example, the entry built from (Minutely, 5) calls OnTimeframeChanged on a
                // handler whose Periodicity is that pair. Owner gives the handler a reference back
                // to this form.
                PeriodicityHandler handler = new PeriodicityHandler();
                handler.Owner = this;
                handler.Periodicity = periodicity;
                ButtonItem item = new ButtonItem();
                // The entry's label is whatever ToString returns for the pair.
                item.Text = handler.Periodicity.ToString();
                // Tag keeps the same pair, so code that inspects the clicked item's Tag sees the
                // value held by its handler.
                item.Tag = handler.Periodicity;
                item.Click += handler.OnTimeframeChanged;
                periodicityButton.SubItems.Add(item);
            }

            // Eleven bar counts in ascending order, from 50 to 5000, one drop-down entry each.
            List<int> barCounts = new List<int> { 50, 100, 150, 200, 250, 500, 1000, 1500, 2000, 2500, 5000 };
            foreach (int barCount in barCounts)
            {
                // DataFeedRegistry is used here as the per-entry click handler, with the bar count
                // kept in ScannerIndex.
                DataFeedRegistry handler = new DataFeedRegistry();
                handler.Owner = this;
                handler.ScannerIndex = barCount;
                ButtonItem item = new ButtonItem();
                // The count is the only argument passed to string.Format. For 500, a {0} in the
                // looked-up format string becomes 500. A placeholder with a higher index would
                // throw FormatException.
                item.Text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႨ(), handler.ScannerIndex);
                // Tag holds the count boxed as an int, matching ScannerIndex.
                item.Tag = handler.ScannerIndex;
                item.Click += handler.OnScannerRequested;
                barsCountButton.SubItems.Add(item);
            }

            // The container is added to the bar only after both drop-downs are filled.
            periodBar.Items.Add(periodContainer);
            periodicityButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('ß', 869900184, 8), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964864, 7, 'ð'));
            periodicityButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0091', 869900177, 1), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(8, 2, 1871524154));
            barsCountButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('"', 869900178, 2), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564097, null, 7));
            barsCountButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('þ', 869900177, 1), brameDor.Resources.Forms.frmMain.Ⴍ('w', 869898090, 5));
            tab.Panel.Controls.Add(periodBar);

            // Spread / volatility group
            RibbonBar volatilityBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(7, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder), 2, 1178898574),
                Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႰ(),
                ItemSpacing = 4
            };
            // This group has three buttons rather than two. All three are wired to scan methods on
            // this form.
            ItemContainer volatilityContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem overSpreadButton = new ButtonItem();
            overSpreadButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႼႷ();
            overSpreadButton.ImagePosition = eImagePosition.Top;
            ButtonItem strategy3DButton = new ButtonItem();
            strategy3DButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႷ();
            strategy3DButton.ImagePosition = eImagePosition.Top;
            ButtonItem volatilitySmileButton = new ButtonItem();
            volatilitySmileButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႰႼ();
            volatilitySmileButton.ImagePosition = eImagePosition.Top;
            // Each button has its own handler; no two buttons in this group share one.
            overSpreadButton.Click += ScanWithOverSpreadView;
            strategy3DButton.Click += ScanWithIcebergStrategy3D;
            volatilitySmileButton.Click += ScanWithVolatilitySmile;
            volatilityContainer.SubItems.Add(overSpreadButton);
            volatilityContainer.SubItems.Add(strategy3DButton);
            volatilityContainer.SubItems.Add(volatilitySmileButton);
            volatilityBar.Items.Add(volatilityContainer);
            overSpreadButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0091', 869900177, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560244, null, 2));
            overSpreadButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('å', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('ò', 869898492, 2));
            strategy3DButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('>', 869900183, 7), brameDor.Resources.Forms.frmMain.Ⴍ('è', 869898071, 8));
            strategy3DButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('/', 869900176, 0), brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137878026, null));
            // Here the file name comes from a different lookup call than the other images, but it
            // is passed through the same LoadImage path.
            volatilitySmileButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('ø', 869900176, 0), ResourceLookup.Ⴐ(7, typeof(LicenseTarget), 6, 1178900538));
            volatilitySmileButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u008A', 869900177, 1), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014762, null, 3, 14));
            tab.Panel.Controls.Add(volatilityBar);

            // Chart group
            RibbonBar chartBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(11, typeof(MainRibbonForm.ControlUpdateContext), 6, 1178898570),
                Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႨႰ(),
                ItemSpacing = 4
            };
            // Two-button group following the same create, wire, add, then load-image order as the
            // earlier groups.
            ItemContainer chartContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem chartAButton = new ButtonItem();
            chartAButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႼႤ();
            chartAButton.ImagePosition = eImagePosition.Top;
            ButtonItem chartBButton = new ButtonItem();
            chartBButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႤ();
            chartBButton.ImagePosition = eImagePosition.Top;
            // Each chart button is wired to a separate scan method on this form.
            chartAButton.Click += ScanWithRibbonChartA;
            chartBButton.Click += ScanWithRibbonChartB;
            chartContainer.SubItems.Add(chartAButton);
            chartContainer.SubItems.Add(chartBButton);
            chartBar.Items.Add(chartContainer);
            chartAButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('÷', 869900182, 6), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014774, null, 6, 11));
            chartAButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('m', 869900181, 5), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564089, null, 8));
            chartBButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('N', 869900183, 7), brameDor.Resources.Forms.frmMain.Ⴍ('\u001B', 869898052, 0));
            chartBButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('ù', 869900178, 2), brameDor.Resources.Forms.frmMainImages.ႰႰ(4, 1137878041, null));
            tab.Panel.Controls.Add(chartBar);

            // Tools group
            RibbonBar toolsBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(4, typeof(MainRibbonForm.ChartRefreshHandler), 8, 1178898564),
                Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႤႠ(),
                ItemSpacing = 4
            };
            // The first of two containers in the tools bar, holding three buttons.
            ItemContainer toolsContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem globalLayoutBButton = new ButtonItem();
            globalLayoutBButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႷႣ();
            globalLayoutBButton.ImagePosition = eImagePosition.Top;
            ButtonItem volatilityFinderButton = new ButtonItem();
            volatilityFinderButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႨႼ();
            volatilityFinderButton.ImagePosition = eImagePosition.Top;
            ButtonItem staticHelperButton = new ButtonItem();
            staticHelperButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႼႣ();
            staticHelperButton.ImagePosition = eImagePosition.Top;
            // All three tool buttons call methods on this form.
            globalLayoutBButton.Click += ScanWithGlobalLayoutB;
            volatilityFinderButton.Click += ScanWithVolatilityFinder;
            staticHelperButton.Click += ScanWithStaticHelper;
            toolsContainer.SubItems.Add(globalLayoutBButton);
            toolsContainer.SubItems.Add(volatilityFinderButton);
            toolsContainer.SubItems.Add(staticHelperButton);
            toolsBar.Items.Add(toolsContainer);
            globalLayoutBButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ(']', 869900179, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564053, null, 2));
            globalLayoutBButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0090', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ('\u0005', 869898148, 1));
            volatilityFinderButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0002', 869900184, 8), brameDor.Resources.Forms.frmMainImages.ႰႰ(2, 1137878073, null));
            volatilityFinderButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('I', 869900178, 2), ResourceLookup.Ⴐ(10, typeof(MainRibbonForm.ButtonGroupHolder), 6, 1178900544));
            staticHelperButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('M', 869900184, 8), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014740, null, 5, 15));
            staticHelperButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0081', 869900176, 0), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563765, null, 2));

            // A second container in the same bar, so the reset button is laid out apart from the
            // three tool buttons.
            ItemContainer resetContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem resetButton = new ButtonItem();
            resetButton.Text = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ႨႥ();
            resetButton.ImagePosition = eImagePosition.Top;
            // Unlike every other button, this handler comes from the shared
            // ClickHandlers.Instance, not from this form.
            resetButton.Click += ClickHandlers.Instance.OnResetClick2;
            resetContainer.SubItems.Add(resetButton);
            toolsBar.Items.Add(resetContainer);
            // Reset images load last of all. If either load fails, the tools bar and the whole tab
            // are never attached.
            resetButton.Image = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\u0011', 869900180, 4), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563732, null, 3));
            resetButton.HoverImage = LoadImage(brameDor.Resources.Forms.frmMain.Ⴍ('\0', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ('k', 869898125, 7));
            tab.Panel.Controls.Add(toolsBar);

            // The panel must be added to the ribbon control's Controls; adding only the tab item
            // would leave its panel with no parent control.
            ribbonControl.RibbonControl2.Controls.Add(tab.Panel);
            // The tab is added as an item after its panel. Because tab.Panel links the two,
            // selecting the tab shows this panel with all six groups.
            ribbonControl.RibbonControl2.Items.Add(tab);
        }
    }
}
