/*
 * Event handlers for the main ribbon form, each with the standard (sender, EventArgs) signature,
 * that turn a click into a call on another part of the form or on a static helper. Most of them
 * follow one pattern: look up the current view of one kind (news reader, order manager, spread
 * view or cointegration monitor), return quietly if none is found, and pass it on. A few check
 * HasPermission before doing anything. No fields are declared here, so each handler fetches its
 * view again every time it runs and keeps nothing between clicks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorriTix;
using DataFeed;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Passes null for all three arguments of InitializeEvaluator and lets it decide what is
        /// reset.
        /// </summary>
        private void ClearCachedValues(object sender, EventArgs e)
        {
            InitializeEvaluator(null, null, null);
        }

        /// <summary>
        /// Builds a new Monte Carlo control on every click and hosts it through
        /// CreateDockContainer, so repeated clicks each create their own instance.
        /// </summary>
        private void OpenMonteCarloPanel(object sender, EventArgs e)
        {
            var monteCarlo = new IxroLio.Tools.ctlMontecarlo();

            // Fill makes the control take the whole client area of the container it is docked
            // into.
            monteCarlo.Dock = DockStyle.Fill;

            // Guid.Empty is passed as the identifier, the same value the chart calls below use
            // when they pass no id.
            CreateDockContainer(monteCarlo, brameDor.Resources.Forms.Ribbon.RibbonNew.MonteCarloCaption(), ChartDisplayMode.MonteCarlo, Guid.Empty);
        }

        private void RefreshAllViews(object sender, EventArgs e)
        {
            CreateComparisonControl();
        }

        /// <summary>
        /// Does nothing when GetNewsReader returns null, so a click with no reader available has no
        /// effect.
        /// </summary>
        private void OpenNewsReader(object sender, EventArgs e)
        {
            var reader = GetNewsReader();

            if (reader == null)
                return;

            // The two null arguments are passed through unchanged; OpenNewsReaderChart below makes
            // the same call shape on the chart helper.
            brameDor.Resources.Forms.frmMain.ShowNewsReader(reader, null, null);
        }

        private void OpenNewsReaderChart(object sender, EventArgs e)
        {
            var reader = GetNewsReader();

            if (reader == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonChart_it.ShowNewsChart(reader, null, null);
        }

        /// <summary>
        /// The five tab handlers pass the same sender and args straight on, so the target sees the
        /// original ribbon event.
        /// </summary>
        private void OpenScannerTab(object sender, EventArgs e)
        {
            OnScannerTabClick(sender, e);
        }

        private void OpenOrderTab(object sender, EventArgs e)
        {
            OnOrderTabClick(sender, e);
        }

        private void OpenChartTab(object sender, EventArgs e)
        {
            OnChartTabClick(sender, e);
        }

        /// <summary>
        /// Forwards to OnWatchlistClick, whatever the handler's own name says.
        /// </summary>
        private void OpenAlertsTab(object sender, EventArgs e)
        {
            OnWatchlistClick(sender, e);
        }

        /// <summary>
        /// Forwards to OnScannerClick, not OnScannerTabClick, which OpenScannerTab uses.
        /// </summary>
        private void OpenHedgingTab(object sender, EventArgs e)
        {
            OnScannerClick(sender, e);
        }

        /// <summary>
        /// Needs the Volatility permission; the three handlers after this one check Strategies
        /// instead.
        /// </summary>
        private void OpenVolatilityView(object sender, EventArgs e)
        {
            if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Volatility))
                return;

            InitializeScannerData();
        }

        private void OpenWelcomePage(object sender, EventArgs e)
        {
            if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Strategies))
                return;

            LoadPortfolios(brameDor.Resources.UserControls.ctlWelcome.WelcomePortfolio());
        }

        private void OpenStrategyView(object sender, EventArgs e)
        {
            if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Strategies))
                return;

            StartStrategyScan();
        }

        /// <summary>
        /// Even though it is a settings entry, it is gated by the Strategies permission and ends in
        /// BuildComparisonControl.
        /// </summary>
        private void OpenSettingsView(object sender, EventArgs e)
        {
            if (!brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Strategies))
                return;

            BuildComparisonControl();
        }

        /// <summary>
        /// The three Run handlers share one shape: get the order manager, stop on null, and open
        /// one static ribbon window for it.
        /// </summary>
        private void RunOverSpreadScan(object sender, EventArgs e)
        {
            var view = GetOrderManager();

            if (view == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ShowOverSpreadScanner(view);
        }

        private void RunHedgingCharts(object sender, EventArgs e)
        {
            var view = GetOrderManager();

            if (view == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ShowHedgingCharts(view);
        }

        private void RunChartIt(object sender, EventArgs e)
        {
            var view = GetOrderManager();

            if (view == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonChart_it.ShowChartIt(view);
        }

        /// <summary>
        /// These five handlers differ only in the TCointergationView value. The spread view is
        /// passed on without a null check, unlike most handlers in this file.
        /// </summary>
        private void ShowCointegrationMatrix(object sender, EventArgs e)
        {
            ShowCointegrationView(GetSpreadView(), TCointergationView.Grid);
        }

        private void ShowCointegrationPairs(object sender, EventArgs e)
        {
            ShowCointegrationView(GetSpreadView(), TCointergationView.List);
        }

        private void ShowCointegrationSummary(object sender, EventArgs e)
        {
            ShowCointegrationView(GetSpreadView(), TCointergationView.Summary);
        }

        private void ShowCointegrationHistory(object sender, EventArgs e)
        {
            ShowCointegrationView(GetSpreadView(), TCointergationView.History);
        }

        private void ShowCointegrationCharts(object sender, EventArgs e)
        {
            ShowCointegrationView(GetSpreadView(), TCointergationView.Chart);
        }

        /// <summary>
        /// Shows the spread charts only when a view exists, but the task message after it is shown
        /// in both cases.
        /// </summary>
        private void ShowSpreadViewOrMessage(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView != null)
                brameDor.Resources.Forms.Ribbon.RibbonChart.ShowSpreadCharts(spreadView);

            beeUI.beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SpreadViewMessageTitle(), brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.SpreadViewMessageText(), true, null);
        }

        private void NotifyOldFileFormat(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.Resources.Forms.frmOldFileFormatNotification.ShowNotice(spreadView);
        }

        private void ExportSpreadFile(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonFile.ExportSpread(spreadView);
        }

        /// <summary>
        /// Adds a pair to the monitor only when the view's current chart is a CointegrationPair and
        /// both leg selections resolve. For example, a pair whose second leg returns null is
        /// dropped without any message.
        /// </summary>
        private void ProcessCointegrationPairs(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            var spreadPair = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.GetCurrentChart(spreadView) as CointegrationPair;

            if (spreadPair == null)
                return;

            var first = brameDor.SplashScreen.GetFirstLegSelection(spreadPair);
            // The two leg selections are used only in the null check below; they are not passed to
            // AddPairsToMonitor.
            var second = brameDor.Resources.Forms.frmMain.GetSecondLegSelection(spreadPair);

            if (first == null || second == null)
                return;

            // AddPairsToMonitor takes a list, so the single pair is wrapped in a one-item list.
            AddPairsToMonitor(new List<CointegrationPair>() { spreadPair });
        }

        private void ProcessPairSelection(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();
            // The conditional avoids calling GetCurrentPair when there is no spread view; both
            // cases then end at the same null check.
            var spreadPair = spreadView != null ? brameDor.Resources.UserControls.ctlWelcome.GetCurrentPair(spreadView) : null;

            if (spreadPair == null)
                return;

            var selection = brameDor.SplashScreen.GetFirstLegSelection(spreadPair);

            if (selection == null)
                return;

            // Charts only the first leg. ProcessPairSelectionAlt below is the same but uses
            // GetSecondLegSelection.
            CreateChart(selection, null, Guid.Empty);
        }

        private void ProcessPairSelectionAlt(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();
            var spreadPair = spreadView != null ? brameDor.Resources.UserControls.ctlWelcome.GetCurrentPair(spreadView) : null;

            if (spreadPair == null)
                return;

            var selection = brameDor.Resources.Forms.frmMain.GetSecondLegSelection(spreadPair);

            if (selection == null)
                return;

            CreateChart(selection, null, Guid.Empty);
        }

        /// <summary>
        /// Each leg is charted on its own, so a click opens zero, one or two charts depending on
        /// how many leg selections are non-null.
        /// </summary>
        private void ProcessPairAlerts(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();
            var spreadPair = spreadView != null ? brameDor.Resources.UserControls.ctlWelcome.GetCurrentPair(spreadView) : null;

            if (spreadPair == null)
                return;

            var first = brameDor.SplashScreen.GetFirstLegSelection(spreadPair);
            var second = brameDor.Resources.Forms.frmMain.GetSecondLegSelection(spreadPair);

            if (first != null)
                CreateChart(first, null, Guid.Empty);

            if (second != null)
                CreateChart(second, null, Guid.Empty);
        }

        private void RunSpreadCharts(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonChart.ShowSpreadCharts(spreadView);
        }

        private void ShowSpreadStatistics(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.Resources.Forms.frmMain.ShowSpreadStatistics(spreadView);
        }

        /// <summary>
        /// Makes the same ExportSpread call as ExportSpreadFile above.
        /// </summary>
        private void ExportSpreadFileReport(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonFile.ExportSpread(spreadView);
        }

        private void ApplyStrategyToSpread(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.ApplyStrategy(spreadView);
        }

        private void RunGeneralSpread(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ShowGeneral(spreadView);
        }

        private void RestoreFormLayout(object sender, EventArgs e)
        {
            var spreadView = GetSpreadView();

            if (spreadView == null)
                return;

            brameDor.FormGlobalLayout.RestoreLayout(spreadView);
        }

        /// <summary>
        /// Calls InitializeScannerData without the Volatility HasPermission check that
        /// OpenVolatilityView makes.
        /// </summary>
        private void ReopenVolatilityView(object sender, EventArgs e)
        {
            InitializeScannerData();
        }

        private void OpenCointegrationMonitor(object sender, EventArgs e)
        {
            RestoreMonitorState(GetCointegrationMonitor());
        }

        /// <summary>
        /// Refresh passes false and Reload below passes true as the second argument of
        /// RefreshMonitor; otherwise the two handlers are the same.
        /// </summary>
        private void RefreshCointegrationMonitor(object sender, EventArgs e)
        {
            var monitorView = GetCointegrationMonitor();

            if (monitorView != null)
                brameDor.MethodExtensions.RefreshMonitor(monitorView, false);

            // GetCointegrationMonitor is called again here, and ApplyMonitorState runs even when
            // the monitor lookup above returned null.
            ChartOptionsPanel.ApplyMonitorState(GetCointegrationMonitor());
        }

        private void ReloadCointegrationMonitor(object sender, EventArgs e)
        {
            var monitorView = GetCointegrationMonitor();

            if (monitorView != null)
                brameDor.MethodExtensions.RefreshMonitor(monitorView, true);

            ChartOptionsPanel.ApplyMonitorState(GetCointegrationMonitor());
        }

        private void ShowCointegrationResults(object sender, EventArgs e)
        {
            var monitorView = GetCointegrationMonitor();

            if (monitorView == null)
                return;

            CharResourceSource.ShowResults(monitorView);
        }

        /// <summary>
        /// Opens a view kind with Guid.Empty as the id. The mapping to the enum is not one-to-one
        /// by name: Table maps to Summary, Tree to History and SummaryView to Chart.
        /// </summary>
        private void OpenCointegrationGrid(object sender, EventArgs e)
        {
            ActivateViewForPair(TCointergationView.Grid, Guid.Empty);
        }

        private void OpenCointegrationList(object sender, EventArgs e)
        {
            ActivateViewForPair(TCointergationView.List, Guid.Empty);
        }

        private void OpenCointegrationTable(object sender, EventArgs e)
        {
            ActivateViewForPair(TCointergationView.Summary, Guid.Empty);
        }

        private void OpenCointegrationTree(object sender, EventArgs e)
        {
            ActivateViewForPair(TCointergationView.History, Guid.Empty);
        }

        private void OpenCointegrationSummaryView(object sender, EventArgs e)
        {
            ActivateViewForPair(TCointergationView.Chart, Guid.Empty);
        }

        /// <summary>
        /// Opens the grid for the monitor's current pair and works out beforehand whether it must
        /// be recalculated.
        /// </summary>
        private void ProcessCointegrationPairActions(object sender, EventArgs e)
        {
            var monitorView = GetCointegrationMonitor();
            var spreadPair = monitorView != null ? IcebergSettingsPanel.GetCointegrationPair(monitorView) : null;

            if (spreadPair == null)
                return;

            // Only a non-static pair with no Results is recalculated. A static pair, or one that
            // already has results, goes straight to the grid view.
            if (spreadPair.Results == null && !spreadPair.IsStatic)
                WelcomeForm.RecalculatePair(spreadPair);

            spreadPair.OpenGridView();

            // For static pairs SetAsStaticPair runs after OpenGridView, so it acts on a pair whose
            // grid is already open.
            if (spreadPair.IsStatic)
                spreadPair.SetAsStaticPair();
        }

        /// <summary>
        /// Makes the same ShowResults call as ShowCointegrationResults.
        /// </summary>
        private void ShowCointegrationResultsAgain(object sender, EventArgs e)
        {
            var monitorView = GetCointegrationMonitor();

            if (monitorView == null)
                return;

            CharResourceSource.ShowResults(monitorView);
        }

        private void LoadCointegrationLayout(object sender, EventArgs e)
        {
            var monitorView = GetCointegrationMonitor();

            if (monitorView == null)
                return;

            // The dialog title joins two resource strings, the main form's prefix followed by the
            // scanner's suffix.
            var title = brameDor.Resources.Forms.frmMain.LayoutDialogTitle() + brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.LayoutDialogTitleSuffix();
            // The dialog opens in the layout folder with the welcome control's file filter.
            // Casting with 'as' means a result that is not a string becomes null, and the check
            // below then treats it like a cancelled dialog.
            var file = WatchlistSettingsPanel.ShowOpenDialog(title, calneVo.brameDorFolders.layoutFolder, brameDor.Resources.UserControls.ctlWelcome.LayoutFileFilter()) as string;

            if (string.IsNullOrEmpty(file))
                return;

            // Only a non-empty path reaches LoadColumnLayout, so cancelling the dialog leaves the
            // monitor's columns unchanged.
            monitorView.LoadColumnLayout(file);
        }
    }
}
