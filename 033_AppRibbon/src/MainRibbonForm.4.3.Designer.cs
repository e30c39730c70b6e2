using System;
using System.Drawing;
using System.IO;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void BuildRibbon3()
        {
            var imagesPath = OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(425, 'Ƥ'), 101, 127) as string;

            var scannerTab = new DevComponents.DotNetBar.RibbonTabItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႣ(),
                Style = (DevComponents.DotNetBar.eDotNetBarStyle)9
            };

            var scannerPanel = new DevComponents.DotNetBar.RibbonPanel
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            scannerTab.Panel = scannerPanel;
            LogPanel.SetTab = scannerTab;

            var resultsBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(10, typeof(AlertBarState.ImageResourceKey), 2, 1178898574),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႰ(),
                ItemSpacing = 4
            };

            var resultsContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };

            var sendToGridButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႷႷ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            var viewButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႰ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top,
                AutoExpandOnClick = true
            };

            var overviewButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႼ()
            };

            var detailsButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႤ()
            };

            var chartsButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႷ()
            };

            var spreadsButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႳႨ()
            };

            var statsButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႠ()
            };

            viewButton.SubItems.Add(overviewButton);
            viewButton.SubItems.Add(detailsButton);
            viewButton.SubItems.Add(chartsButton);
            viewButton.SubItems.Add(spreadsButton);
            viewButton.SubItems.Add(statsButton);
            resultsContainer.SubItems.Add(sendToGridButton);
            resultsContainer.SubItems.Add(viewButton);
            resultsBar.Items.Add(resultsContainer);

            sendToGridButton.Click += OnSendToGridClick;
            overviewButton.Click += OnShowOverviewClick;
            detailsButton.Click += OnShowDetailsClick;
            chartsButton.Click += OnShowChartsClick;
            spreadsButton.Click += OnShowSpreadsClick;
            statsButton.Click += OnShowStatsClick;

            sendToGridButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('Ò', 869900182, 6), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014842, null, 0, 3)), true);
            sendToGridButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('ú', 869900182, 6), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563922, null, 2)), true);
            viewButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('K', 869900180, 4), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014860, null, 1, 6)), true);
            viewButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('S', 869900182, 6), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564019, null, 0)), true);

            var pairsContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };

            var pairDetailsButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႰႼ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            var lockPairButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႷ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            var exportPairsButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႨ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            pairsContainer.SubItems.Add(pairDetailsButton);
            pairsContainer.SubItems.Add(lockPairButton);
            pairsContainer.SubItems.Add(exportPairsButton);
            resultsBar.Items.Add(pairsContainer);

            pairDetailsButton.Click += OnPairDetailsClick;
            lockPairButton.Click += OnLockPairClick;
            exportPairsButton.Click += OnExportPairsClick;

            pairDetailsButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('÷', 869900176, 0), brameDor.Resources.Forms.frmMainImages.Ⴍ(0, 5, 323202984, 20)), true);
            pairDetailsButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('t', 869900176, 0), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(BacktestImageResource), 2043845472, 7)), true);
            lockPairButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0005', 869900182, 6), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564130, null, 1)), true);
            lockPairButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u008B', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('\u009D', 869897989, 2)), true);
            exportPairsButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0085', 869900184, 8), ResourceLookup.Ⴐ(13, typeof(ChartTabState), 3, 1178900145)), true);
            exportPairsButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('Æ', 869900183, 7), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015527, null, 8, 2)), true);

            scannerTab.Panel.Controls.Add(resultsBar);

            var monitorBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(7, typeof(PlaceholderClosure), 7, 1178898571),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႣ(),
                ItemSpacing = 4
            };

            var monitorContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };

            var closeMonitorButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႷႤ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            var loadLayoutButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႼႼ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            var saveLayoutButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႰ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            monitorContainer.SubItems.Add(closeMonitorButton);
            monitorContainer.SubItems.Add(loadLayoutButton);
            monitorContainer.SubItems.Add(saveLayoutButton);
            monitorBar.Items.Add(monitorContainer);

            closeMonitorButton.Click += OnCloseMonitorClick;
            loadLayoutButton.Click += OnLoadResultLayoutClick;
            saveLayoutButton.Click += OnSaveResultLayoutClick;

            closeMonitorButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('[', 869900179, 3), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560783, null, 1)), true);
            closeMonitorButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('N', 869900177, 1), brameDor.Resources.Forms.frmMain.Ⴍ('\u009C', 869898574, 8)), true);
            loadLayoutButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0081', 869900177, 1), brameDor.Resources.Forms.frmMain.Ⴍ('\u00A0', 869898659, 3)), true);
            loadLayoutButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('Ç', 869900181, 5), brameDor.Resources.Forms.frmMainImages.ႰႰ(8, 1137878563, null)), true);
            saveLayoutButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('S', 869900178, 2), ResourceLookup.Ⴐ(8, typeof(BacktestResources), 1, 1178899999)), true);
            saveLayoutButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('7', 869900182, 6), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015435, null, 6, 2)), true);

            scannerTab.Panel.Controls.Add(monitorBar);

            var toolsBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(4, typeof(ButtonImageKey), 7, 1178898571),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႼႷ(),
                ItemSpacing = 4
            };

            var toolsContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };

            var volatilityButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႭႭ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            var loadFiltersButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႼႤ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            var compareMonitorButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႠ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            toolsContainer.SubItems.Add(volatilityButton);
            toolsContainer.SubItems.Add(loadFiltersButton);
            toolsContainer.SubItems.Add(compareMonitorButton);
            toolsBar.Items.Add(toolsContainer);

            LogPanel.SetAddButton = volatilityButton;
            volatilityButton.Click += OnVolatilityClick;
            loadFiltersButton.Click += OnLoadFiltersFromFileClick;
            compareMonitorButton.Click += OnCompareMonitorClick;
            volatilityButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('.', 869900184, 8), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560595, null, 1)), true);
            volatilityButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('3', 869900177, 1), brameDor.Resources.Forms.frmMain.Ⴍ('\u008A', 869898898, 7)), true);
            loadFiltersButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('h', 869900177, 1), ResourceLookup.Ⴐ(8, typeof(brameDor.Resources.Forms.Ribbon.RibbonNew), 1, 1178900502)), true);
            loadFiltersButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('±', 869900183, 7), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014803, null, 8, 1)), true);
            compareMonitorButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0091', 869900176, 0), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564158, null, 8)), true);
            compareMonitorButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('\t', 869900182, 6), brameDor.Resources.Forms.frmMain.Ⴍ('\u0089', 869898004, 1)), true);

            var missingDataHandler = new ImageButtonHandler();
            missingDataHandler.OwnerForm = this;
            var missingDataContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };

            missingDataHandler.MissingDataButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႼႣ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };

            missingDataContainer.SubItems.Add(missingDataHandler.MissingDataButton);
            toolsBar.Items.Add(missingDataContainer);
            LogPanel.FilterWarningButton = missingDataHandler.MissingDataButton;
            missingDataHandler.MissingDataButton.Click += missingDataHandler.ApplyMissingDataFilter;
            missingDataHandler.MissingDataButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('¿', 869900180, 4), brameDor.Resources.Forms.frmMain.Ⴍ('\u007F', 869898632, 5)), true);
            missingDataHandler.MissingDataButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('\u000E', 869900182, 6), brameDor.Resources.Forms.frmMainImages.ႰႰ(6, 1137878587, null)), true);

            scannerTab.Panel.Controls.Add(toolsBar);

            var cointegrationBar = new DevComponents.DotNetBar.RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(4, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings), 1, 1178898573),
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႷႰ(),
                ItemSpacing = 4
            };

            var cointegrationContainer = new DevComponents.DotNetBar.ItemContainer
            {
                ItemSpacing = 4
            };

            var chartMenuButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႨ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top,
                AutoExpandOnClick = true
            };

            var altPairButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႭ()
            };

            var cointegrationChartButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႥ()
            };

            var pairViewButton = new DevComponents.DotNetBar.ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ႭႨႳ()
            };

            chartMenuButton.SubItems.Add(altPairButton);
            chartMenuButton.SubItems.Add(cointegrationChartButton);
            chartMenuButton.SubItems.Add(pairViewButton);
            cointegrationContainer.SubItems.Add(chartMenuButton);
            cointegrationBar.Items.Add(cointegrationContainer);

            altPairButton.Click += OnOpenAltPairClick;
            cointegrationChartButton.Click += OpenCointegrationChart;
            pairViewButton.Click += OpenCointegrationPairView;

            chartMenuButton.Image = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('÷', 869900183, 7), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560962, null, 3)), true);
            chartMenuButton.HoverImage = Image.FromFile(Path.Combine(imagesPath, brameDor.Resources.Forms.frmMain.Ⴍ('`', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ('Ì', 869898849, 1)), true);

            scannerTab.Panel.Controls.Add(cointegrationBar);
            ribbonControl.RibbonControl2.Controls.Add(scannerTab.Panel);

            ribbonControl.RibbonControl2.Items.Add(scannerTab);
        }
    }
}
