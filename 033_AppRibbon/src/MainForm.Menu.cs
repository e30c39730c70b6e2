/*
 * Holds the ribbon click handlers of the main form, in three groups. Chart commands call
 * GetChartControl, stop quietly when it returns null, and otherwise pass the chart to a static
 * Show method of some view class along with a fixed pair of constant arguments. A few of them
 * instead wrap the Show call in a null test and then always refresh the toolbar through
 * ToolbarView.UpdateChartOptionItems. Forwarded commands pass the click on to other methods of the
 * form. Licensed commands first ask frmAccountsDetails.HasPermission and do nothing when it
 * returns false.
 */
using System;
using System.Windows.Forms;
using calneVo;
using beeChart;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region "Chart commands"

        /// <summary>
        /// Opens the skew view for the chart that GetChartControl returns; when it returns null the
        /// click is ignored, with no message and no exception.
        /// </summary>
        private void OnSkewAnalysisClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The character and integer are passed through unchanged; the other skew handlers call
            // the same method with different pairs, so these ribbon items differ only in those two
            // values.
            RibbonIcebergStrategyVolatilitySkew.ShowSkew(activeChart, '\u0356', 834);
        }

        private void OnMessagesSettingsClick(object sender, EventArgs e)
        {
            // Same pattern as the skew handler: a null chart makes the click a no-op, so
            // ShowMessages is only ever reached with a non-null chart.
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // CtlSettingsMessages.ShowMessages is reached from nine handlers in this group, each
            // passing its own two integers; edit the pair here to change only this item.
            CtlSettingsMessages.ShowMessages(activeChart, 630, 535);
        }

        private void OnOptimizeParameterClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The optimizer takes an integer and then a character, the reverse order of the skew
            // view's character then integer; keep each call's argument order when editing.
            frmOptimizeParameter.ShowOptimizer(activeChart, 281, 'ƙ');
        }

        private void OnSkewRealTimeClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonIcebergStrategyVolatilitySkew.ShowSkew(activeChart, 'î', 251);
        }

        private void OnSettingsMessagesSecondClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            CtlSettingsMessages.ShowMessages(activeChart, 120, 26);
        }

        private void OnSettingsMessagesThirdClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            CtlSettingsMessages.ShowMessages(activeChart, 150, 245);
        }

        private void OnSimpleGridAnalysisClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The grid analysis view follows the same guard-then-show pattern, with an integer
            // then a character.
            RibbonIcebergStrategySimpleGridAnalysis.ShowGridAnalysis(activeChart, 282, 'ĝ');
        }

        private void OnChartSignalClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // Signals are shown for the non-null chart with this handler's own integer and
            // character pair; the second and third signal handlers differ only in that pair.
            chartSignal.ShowSignals(activeChart, 550, 'ɘ');
        }

        private void OnBrokerClickFirst(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // RibbonBroker.ShowBroker is reached from four handlers, each with two integers;
            // OnBrokerDelayedClick is the one that also refreshes the toolbar afterwards.
            RibbonBroker.ShowBroker(activeChart, 949, 1002);
        }

        private void OnRealTimeImpliedClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonIcebergStrategyVolatilityRealTimeImplied.ShowRealTimeImplied(activeChart, 168, 200);
        }

        private void OnConnectDataFeedClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // Both arguments to ShowConnect here are characters, unlike most other Show calls,
            // which mix a character and an integer or pass two integers.
            frmConnectDataFeed.ShowConnect(activeChart, 'Ə', 'ǟ');
        }

        private void OnBrokerClickSecond(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonBroker.ShowBroker(activeChart, 241, 145);
        }

        private void OnRealTimeImpliedSecondClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonIcebergStrategyVolatilityRealTimeImplied.ShowRealTimeImplied(activeChart, 973, 940);
        }

        private void OnSidebarStrategyClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The sidebar strategy view also takes two characters; the chart must be non-null
            // before it is called.
            ctlSidebarStrategy.ShowSidebarStrategy(activeChart, 'Ƅ', 'ǰ');
        }

        private void OnSettingsMessagesFourthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            CtlSettingsMessages.ShowMessages(activeChart, 818, 854);
        }

        private void OnSkewThirdClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonIcebergStrategyVolatilitySkew.ShowSkew(activeChart, 'E', 83);
        }

        private void OnSettingsMessagesFifthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            CtlSettingsMessages.ShowMessages(activeChart, 233, 140);
        }

        /// <summary>
        /// The first of the handlers that refresh the toolbar after the action; each of them tests
        /// for null instead of returning early, so the refresh at the end still runs when there is
        /// no chart.
        /// </summary>
        private void OnBrokerDelayedClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart != null)
            {
                RibbonBroker.ShowBroker(activeChart, 704, 673);
            }
            // GetChartControl is called again rather than reusing activeChart, so the toolbar gets
            // whatever chart is current after ShowBroker has run, and it may be null when no chart
            // was found.
            ToolbarView.UpdateChartOptionItems(GetChartControl());
        }

        private void OnRealTimeImpliedDelayedClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart != null)
            {
                RibbonIcebergStrategyVolatilityRealTimeImplied.ShowRealTimeImplied(activeChart, 658, 752);
            }
            // As in OnBrokerDelayedClick, the refresh sits outside the null test and takes a fresh
            // GetChartControl result, so it runs on every click.
            ToolbarView.UpdateChartOptionItems(GetChartControl());
        }

        private void OnOptimizeDelayedClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart != null)
            {
                frmOptimizeParameter.ShowOptimizer(activeChart, 628, '˵');
            }
            // The refresh runs even when the optimizer was not shown because the chart was null.
            ToolbarView.UpdateChartOptionItems(GetChartControl());
        }

        private void OnSkewDelayedClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart != null)
            {
                RibbonIcebergStrategyVolatilitySkew.ShowSkew(activeChart, 'Ü', 203);
            }
            // The skew view is shown only for a non-null chart, but the option items are refreshed
            // in either case.
            ToolbarView.UpdateChartOptionItems(GetChartControl());
        }

        private void OnConnectDelayedClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart != null)
            {
                frmConnectDataFeed.ShowConnect(activeChart, 'ʷ', '˦');
            }
            // The data feed connection is opened only when a chart exists; the toolbar refresh
            // that follows does not depend on that.
            ToolbarView.UpdateChartOptionItems(GetChartControl());
        }

        private void OnRealTimeImpliedThirdClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart != null)
            {
                RibbonIcebergStrategyVolatilityRealTimeImplied.ShowRealTimeImplied(activeChart, 493, 398);
            }
            // This is the last of the handlers that refresh the toolbar; the ones below go back to
            // the early-return pattern and leave the toolbar alone.
            ToolbarView.UpdateChartOptionItems(GetChartControl());
        }

        private void OnSettingsMessagesSixthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            CtlSettingsMessages.ShowMessages(activeChart, 975, 937);
        }

        private void OnSettingsMessagesSeventhClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            CtlSettingsMessages.ShowMessages(activeChart, 402, 501);
        }

        private void OnConnectDataFeedSecondClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            frmConnectDataFeed.ShowConnect(activeChart, 'ȏ', 'ɝ');
        }

        private void OnChartSignalSecondClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            chartSignal.ShowSignals(activeChart, 371, 'Č');
        }

        private void OnSkewFourthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The guard and the call match the other skew handlers; only the constant pair
            // differs.
            RibbonIcebergStrategyVolatilitySkew.ShowSkew(activeChart, '\u0019', 1);
        }

        private void OnRealTimeImpliedFourthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonIcebergStrategyVolatilityRealTimeImplied.ShowRealTimeImplied(activeChart, 587, 559);
        }

        private void OnOptimizeSecondClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            frmOptimizeParameter.ShowOptimizer(activeChart, 106, 'è');
        }

        private void OnSettingsMessagesEighthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            CtlSettingsMessages.ShowMessages(activeChart, 176, 216);
        }

        private void OnSidebarStrategySecondClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            ctlSidebarStrategy.ShowSidebarStrategy(activeChart, 'ǋ', 'ƾ');
        }

        private void OnSkewFifthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonIcebergStrategyVolatilitySkew.ShowSkew(activeChart, 'Έ', 913);
        }

        private void OnAboutClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The about view is opened through the chart as well, so with no chart the about
            // command does nothing.
            frmAbout.ShowAbout(activeChart, 958, 906);
        }

        private void OnVolatilityFinderClick2(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // Same guard, with an integer then a character passed to the volatility finder.
            RibbonIcebergVolatilityFinder.ShowVolatilityFinder(activeChart, 731, 'ˇ');
        }

        private void OnStockChartClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The only handler in this group that passes a member of the chart, StockChartX1,
            // rather than the chart itself; the null check covers activeChart but not that member.
            RibbonStockScanner.ShowScanner(activeChart.StockChartX1, 955, 'ϫ');
        }

        private void OnBrokerThirdClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            RibbonBroker.ShowBroker(activeChart, 1011, 913);
        }

        private void OnAboutSecondClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            frmAbout.ShowAbout(activeChart, 193, 244);
        }

        private void OnRunStrategyClick(object sender, EventArgs e)
        {
            // Calls LaunchAnalyzerWindow with a null sender and null arguments and without looking
            // for a chart, so that path must not depend on either argument; OnForwardThree passes
            // the real ones.
            LaunchAnalyzerWindow(null, null);
        }

        private void OnChartSignalThirdClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            chartSignal.ShowSignals(activeChart, 615, '˧');
        }

        private void OnSidebarStrategyThirdClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // The last sidebar strategy variant; as with the others, the two characters are passed
            // through as they stand.
            ctlSidebarStrategy.ShowSidebarStrategy(activeChart, '÷', '\u0081');
        }

        private void OnAboutThirdClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            frmAbout.ShowAbout(activeChart, 487, 465);
        }

        private void OnSettingsMessagesNinthClick(object sender, EventArgs e)
        {
            ctlChart2 activeChart = GetChartControl();
            if (activeChart == null) { return; }
            // Ninth and last ShowMessages variant; there is no toolbar refresh after it.
            CtlSettingsMessages.ShowMessages(activeChart, 359, 270);
        }

        #endregion

        #region "Forwarded commands"

        private void OnForwardOne(object sender, EventArgs e)
        {
            // Each forwarded handler passes sender and e on unchanged, so the target sees the
            // ribbon item that was clicked.
            ConfirmAndSaveWorkspace(sender, e);
        }

        private void OnRefreshStateClick(object sender, EventArgs e)
        {
            // Takes no arguments and runs for every click, with no chart lookup or permission
            // check.
            ShowDockPanel();
        }

        private void OnForwardTwo(object sender, EventArgs e)
        {
            OnOpenResultsClick(sender, e);
        }

        private void OnForwardThree(object sender, EventArgs e)
        {
            // Unlike OnRunStrategyClick, this passes the real sender and event arguments to
            // LaunchAnalyzerWindow.
            LaunchAnalyzerWindow(sender, e);
        }

        private void OnForwardFour(object sender, EventArgs e)
        {
            ResetWorkspace(sender, e);
        }

        private void OnForwardFive(object sender, EventArgs e)
        {
            OpenScannerTab(sender, e);
        }

        private void OnForwardSix(object sender, EventArgs e)
        {
            OpenNewDocument(sender, e);
        }

        private void OnForwardSeven(object sender, EventArgs e)
        {
            OpenAccountPage(sender, e);
        }

        private void OnForwardEight(object sender, EventArgs e)
        {
            // Chart loading runs here without the null-chart guard used in the chart commands.
            LoadChartsFromRibbon(sender, e);
        }

        private void OnForwardNine(object sender, EventArgs e)
        {
            OnOpenProjectClick(sender, e);
        }

        private void OnForwardTen(object sender, EventArgs e)
        {
            OnOpenOptimizationFile(sender, e);
        }

        private void OnForwardEleven(object sender, EventArgs e)
        {
            RefreshWatchlistView(sender, e);
        }

        private void OnForwardTwelve(object sender, EventArgs e)
        {
            OpenDocumentTab(sender, e);
        }

        private void OnForwardThirteen(object sender, EventArgs e)
        {
            // The click is handed to ProcessActiveControl with its original sender.
            ProcessActiveControl(sender, e);
        }

        private void OnForwardFourteen(object sender, EventArgs e)
        {
            OnOpenNewChildForm(sender, e);
        }

        private void OnForwardFifteen(object sender, EventArgs e)
        {
            // Passes the click on to OnConnectDataFeed, which is separate from the chart-based
            // frmConnectDataFeed.ShowConnect calls above.
            OnConnectDataFeed(sender, e);
        }

        private void OnForwardSixteen(object sender, EventArgs e)
        {
            ResetDockSite(sender, e);
        }

        private void OnForwardSeventeen(object sender, EventArgs e)
        {
            OnShowMetroDialog(sender, e);
        }

        private void OnForwardEighteen(object sender, EventArgs e)
        {
            // The click goes on to OnLoadSetSize unchanged, like the other numbered forwarders.
            OnLoadSetSize(sender, e);
        }

        private void OnRunAnalysisNow(object sender, EventArgs e)
        {
            // Opens the portfolio tab with no permission check; OnCheckPermissionAndRunTools
            // reaches the same method only after the Professional check.
            OpenPortfolioTab();
        }

        private void OnWatchlistAndWelcome(object sender, EventArgs e)
        {
            // Whatever string RibbonWatchlist.GetText returns for these constant arguments is used
            // as the folder argument; OnCheckPermissionAndRunWatchlist makes the same call with
            // different constants and behind a permission check.
            LoadPortfolioFolder(RibbonWatchlist.GetText(1162288548, 5, null));
        }

        private void OnForwardNineteen(object sender, EventArgs e)
        {
            // GetPortfolioControl's result goes straight to ApplyPortfolioSettings with no null
            // test, unlike the chart handlers.
            ApplyPortfolioSettings(GetPortfolioControl());
        }

        private void OnForwardTwenty(object sender, EventArgs e)
        {
            // The gridPanel field receives the portfolio control from a fresh GetPortfolioControl
            // call, again without a null test.
            gridPanel.ApplyInputs(GetPortfolioControl());
        }

        #endregion

        #region "Licensed commands"

        private void OnCheckPermissionAndOpenSettings(object sender, EventArgs e)
        {
            // Either permission is enough; the || stops after the first call when Professional is
            // granted. For example, a user with Dpd but not Professional fails the first test and
            // passes the second, so OpenDpdPanel runs.
            if (frmAccountsDetails.HasPermission(UserPermissions.Professional, 'ϑ', 960)
                || frmAccountsDetails.HasPermission(UserPermissions.Dpd, 'Ɠ', 386))
            {
                OpenDpdPanel();
            }
        }

        private void OnCheckPermissionAndRunMonteCarlo(object sender, EventArgs e)
        {
            // Professional or MarketStrategy opens the panel; when both checks return false the
            // click does nothing.
            if (frmAccountsDetails.HasPermission(UserPermissions.Professional, '\u00A0', 177)
                || frmAccountsDetails.HasPermission(UserPermissions.MarketStrategy, '±', 160))
            {
                OpenMarketStrategyPanel();
            }
        }

        private void OnCheckPermissionAndRunIceberg(object sender, EventArgs e)
        {
            // Only the Cointegration permission is checked here, so Professional alone does not
            // unlock this command.
            if (!frmAccountsDetails.HasPermission(UserPermissions.Cointegration, 'ϗ', 966)) { return; }
            LoadCointegrationResults();
        }

        private void OnCheckPermissionAndRunTools(object sender, EventArgs e)
        {
            // The early-return form means OpenPortfolioTab runs only for Professional users.
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, 'Ú', 203)) { return; }
            OpenPortfolioTab();
        }

        private void OnCheckPermissionAndRunAnalysis(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, '϶', 999)) { return; }
            // The IV comparison tab is built only after the Professional check passes.
            BuildIvCompareTab();
        }

        private void OnCheckPermissionAndRunSkew(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, 'Ƈ', 406)) { return; }
            // BuildEvaluatorPanel is given three nulls, so it runs without a caller-supplied
            // argument of any kind.
            BuildEvaluatorPanel(null, null, null);
        }

        private void OnCheckPermissionAndRunMontecarloPanel(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, 'Î', 223)) { return; }
            // Each permitted click creates a new ctlMontecarlo instance; no earlier one is looked
            // up or reused.
            IxroLio.Tools.ctlMontecarlo montecarlo = new IxroLio.Tools.ctlMontecarlo();
            // The control is given DockStyle.Fill before it is wrapped, so it fills the dock item
            // that CreateDockItem makes from it.
            frmCalcoliRapidiCommissioni.SetDock<Control>(montecarlo, DockStyle.Fill, '˶', 708);
            // The dock item gets its title from RibbonNew.GetMonteCarloTitle, the MonteCarlo side,
            // and Guid.Empty as its id.
            CreateDockItem(montecarlo, RibbonNew.GetMonteCarloTitle(), DockSide.MonteCarlo, Guid.Empty);
        }

        private void OnCheckPermissionAndRunSettings(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, '\u009C', 141)) { return; }
            // The strategy control is created with true only after the Professional check passes.
            CreateStrategyControl(true);
        }

        private void OnCheckPermissionAndRunReport(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, '\\', 77)) { return; }
            OpenReportTab();
        }

        private void OnCheckPermissionAndRunLayout(object sender, EventArgs e)
        {
            // Like OnCheckPermissionAndRunIceberg, this is gated on Cointegration alone rather
            // than Professional.
            if (!frmAccountsDetails.HasPermission(UserPermissions.Cointegration, '̊', 795)) { return; }
            ApplyScannerSelection();
        }

        private void OnCheckPermissionAndRunWatchlist(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, 'Ť', 373)) { return; }
            // Same folder load as OnWatchlistAndWelcome, but with its own GetText arguments and
            // only for Professional users.
            LoadPortfolioFolder(RibbonWatchlist.GetText(1162288549, 4, null));
        }

        private void OnCheckPermissionAndRunScan(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, 'b', 115)) { return; }
            // Any value LoadStrategyFolderAsync returns is not used here; the handler ends as soon
            // as the call returns.
            LoadStrategyFolderAsync();
        }

        private void OnCheckPermissionAndRunExport(object sender, EventArgs e)
        {
            if (!frmAccountsDetails.HasPermission(UserPermissions.Professional, 'ȯ', 574)) { return; }
            // The export tab opens only when the Professional check passes; otherwise the click is
            // ignored.
            OpenExportTab();
        }

        #endregion
    }
}
