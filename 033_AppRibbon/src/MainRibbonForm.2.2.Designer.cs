namespace App.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using garraTra;
    using calneVo;
    using brameDor;
    using brameDor.Resources.Forms;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls.Sidebar;
    using dalmeRel;
    using DevComponents.DotNetBar;
    using MainResources = brameDor.Resources.Forms.frmMain;
    using Path = System.IO.Path;

    internal sealed partial class MainRibbonForm
    {

        public void OnAddIndicatorClicked(object sender, EventArgs e)
        {
            if (GetActiveChart() != null)
            {
                using (var f = new frmIndicatorSearch(false))
                {
                    if (f.ShowDialog() != DialogResult.OK)
                        return;

                    var indicatorName = f.SelectedIndicator;

                    if (string.IsNullOrEmpty(indicatorName))
                        return;

                    GetActiveChart().AddIndicator(indicatorName);
                }
            }

            if (GetChartControl() != null)
            {
                using (var f = new frmIndicatorSearch(false))
                {
                    if (f.ShowDialog() != DialogResult.OK)
                        return;

                    var indicatorName = f.SelectedIndicator;

                    if (string.IsNullOrEmpty(indicatorName))
                        return;

                    GetChartControl().AddIndicator(indicatorName);
                }
            }
        }

        internal void OnWatchlistActivated(object sender, EventArgs e)
        {
            var control = RibbonOverSpreadScanner.GetActiveControl();

            if (control is ctlWatchlist)
            {
                ConfigureWatchlist(control as ctlWatchlist, false);
            }
        }

        private void OnAddIndicatorWithParametersClicked(object sender, EventArgs e)
        {
            if (GetWatchlistControl() != null)
            {
                string indicatorName = null;

                using (var f = new frmIndicatorSearch(true))
                {
                    if (f.ShowDialog() != DialogResult.OK)
                        return;

                    indicatorName = f.SelectedIndicator;

                    if (indicatorName == null || string.IsNullOrEmpty(indicatorName))
                        return;

                    using (var parameters = new frmDataManagerIndicatorParameters2(indicatorName))
                    {
                        if (parameters.ShowDialog() != DialogResult.OK)
                            return;

                        GetWatchlistControl().AddIndicator(parameters.IndicatorDefinition, true);
                    }
                }
            }
        }

        private void OnDocumentOpenClicked(object sender, EventArgs e)
        {
            var handler = new ScanHandlerFirst();
            handler.form = this;
            handler.scanner = RibbonTPOImages.CreateScanner();

            if (handler.scanner == null)
                return;

            handler.scanner.OnDocumentTitleChanged += handler.HandleScan;

            CreateDockItem(handler.scanner, MainResources.ScannerTitle(), ViewMode.Scanner, Guid.Empty);
        }

        private void OnCloseDockTabsClicked(object sender, EventArgs e)
        {
            var item = ribbonControl.DockManager.Items["DockContainerItem1"];

            if (!(item is DockContainerItem))
                item = dockItem;

            RemoveDockItem(item as DockContainerItem);
        }

        private void OnCloseAllDockTabsClicked(object sender, EventArgs e)
        {
            var item = ribbonControl.DockManager.Items["DockContainerItem1"];
            if (!(item is DockContainerItem))
                return;

            var dockContainers = new HashSet<DockContainerItem>();

            foreach (DevComponents.DotNetBar.Bar bar in ribbonControl.DockManager.Bars)
            {
                if (bar == null || bar.Items == null)
                    continue;

                foreach (DockContainerItem dockContainer in bar.Items)
                {
                    if (dockContainer == null || dockContainer == item)
                        continue;

                    dockContainers.Add(dockContainer);
                }
            }

            foreach (var dockContainer in dockContainers)
            {
                ribbonControl.BarManager.CloseDockTab(dockContainer);
            }
        }

        public void OnShowHelpClicked(object sender, EventArgs e)
        {
            Process.Start("https://github.com/example-org/trading-docs/");
        }

        public void OnShowPreviewClicked(object sender, EventArgs e)
        {
            Process.Start("https://docs.example/docs/documentation/");
        }

        public void OnOpenWebsiteClicked(object sender, EventArgs e)
        {
            if (Common.GetLanguage() == LanguageSettings.Language.English)
            {
                Process.Start("https://discord.gg/example-en");
            }

            else
            {
                Process.Start("https://discord.gg/example-it");
            }
        }

        public static void OpenUrl(string url)
        {
            if (Common.GetLanguage() == LanguageSettings.Language.English)
            {
                Process.Start("https://www.facebook.com/groups/example-community/");
            }
            else
            {
                Process.Start("https://www.facebook.com/groups/example-community/");
            }
        }

        public void OnOpenSupportClicked(object sender, EventArgs e)
        {
            OpenUrl("");
        }

        private void OnSaveWorkspaceClicked(object sender, EventArgs e)
        {
            int otherInstances = InstanceCounts.Count - 1;
            string footer = string.Empty;
            string content = string.Empty;

            if (otherInstances > 0)
            {
                footer = MainResources.OtherInstancesWarning();
            }

            content = OrderConfirmationPanel.DecodeString(1955393157, 0, 9L, 28);

            int result = RibbonIcebergStrategyFinderResults.ShowCommandDialog(
                MainResources.CloseAllCaption(),
                MainResources.CloseAllInstruction(),
                new string[] { MainResources.SaveAndCloseOption(), MainResources.CloseWithoutSavingOption(), MainResources.CancelOption() },
                this,
                footer,
                string.Empty,
                false,
                content);

            if (result == 100)
            {
                GlobalWorkspace.GetWorkspaceAndSaveToFile();
            }

            if (result == 102)
                return;

            if (result == 2)
                return;

            CloseAllWindows();
        }

        private void OnReloadWorkspaceClicked(object sender, EventArgs e)
        {
            CreateWatchlist();
        }

        private void OnResetLayoutClicked(object sender, EventArgs e)
        {
            BindOrderManagers(null, true);
        }

        public void OnNewChartClicked(object sender, EventArgs e)
        {
            var context = new ChartContext();
            context.form = this;

            var scanner = new ctlScanner();
            scanner.Dock = DockStyle.Fill;
            context.scanner = scanner;

            context.scanner.OnDocumentTitleChanged += context.HandleScan;
            CreateDockItem(context.scanner, MainResources.ScannerTitle(), ViewMode.Scanner, new Guid());
        }

        public void MessageBoxHelper(object sender, EventArgs e)
        {
            string executablePath = Path.Combine(
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                frmStrategySettings.DecodeString(26, 8, 182109510, null));

            if (!File.Exists(executablePath))
                return;

            string arguments = string.Format(RibbonIcebergIVCompare.DecodeString(4, 2, 2046526173, 12), UserInfo.EMail, UserInfo.Password);

            Process.Start(executablePath, arguments);
        }
    }
}
