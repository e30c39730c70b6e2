/*
 * Routes the main ribbon form's button clicks and view events to the command for the kind of
 * document now shown: a portfolio, a strategy or a simple search-results list. The form derives
 * from the DotNetBar RibbonForm, and this part holds only event handlers. Most handlers ask a
 * getter for the active control of their kind and return at once when it yields null, so a button
 * has no effect while another kind of view is active. The control is then passed, with two
 * constant arguments, to a static helper that does the work. A few handlers skip that guard and
 * pass the getter's result, null included, straight on.
 */
using System;
using DevComponents.DotNetBar;
using galdaLio;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.Chain.WhatIfSnapshots;
using IxroLio.Plugins;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Forms;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region portfolio commands
        /// <summary>
        /// Opens the quick-alerts window for all strategies of the active portfolio. Portfolio data
        /// is fetched once as a gate and fetched again as the argument to the form factory. The
        /// factory returns object, so the 'as' cast turns a null or any other kind of form into a
        /// quiet return instead of an InvalidCastException.
        /// </summary>
        private void OnPortfolioQuickAlertsClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            if (RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(portfolio, 698, 692) == null)
                return;
            object form = chartBacktest.GetQuickAlertsForm(RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(portfolio, 189, 179), 'λ', 985);
            FrmPortfolioAllStrategiesQuickAlerts quickAlerts = form as FrmPortfolioAllStrategiesQuickAlerts;
            if (quickAlerts == null)
                return;
            // Show displays the window, and BringToFront then raises it above other windows in the
            // z-order.
            quickAlerts.Show();
            quickAlerts.BringToFront();
        }

        /// <summary>
        /// Previews the active portfolio, or does nothing when no portfolio control is active.
        /// </summary>
        private void OnPortfolioPreviewClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            frmUIPreview.ShowPreview(portfolio, 187, 145);
        }

        /// <summary>
        /// Backs up the active portfolio through the startup form's static helper, and only when a
        /// portfolio control is active.
        /// </summary>
        private void OnPortfolioBackupClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            StartupForm.BackupPortfolio(portfolio, 283, 415);
        }

        /// <summary>
        /// Shows the portfolio's about information through the shared chart command helper.
        /// </summary>
        private void OnPortfolioAboutClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            ChartCommandHelper.ShowPortfolioAbout(portfolio, 'ǿ', 'Ơ');
        }

        /// <summary>
        /// Opens the 3D analysis for the active portfolio.
        /// </summary>
        private void OnPortfolioAnalysis3DClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            RibbonIcebergStrategy3DAnalysis.OpenPortfolio3DAnalysis(portfolio, 128, '\u0091');
        }

        /// <summary>
        /// Has no null guard: the getter's result goes straight to ImportStrategyFiles, so that
        /// method decides what happens when no portfolio is active.
        /// </summary>
        private void OnPortfolioRefreshClick(object sender, EventArgs e)
        {
            ImportStrategyFiles(GetPortfolioControl());
        }

        /// <summary>
        /// Calls the same chart helper as the simulation handler below, and differs from it only in
        /// the two constant arguments.
        /// </summary>
        private void OnPortfolioChartClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            RibbonIcebergStrategy3DAnalysis.ShowPortfolioChart(portfolio, 99, '2');
        }

        /// <summary>
        /// Gated like the quick-alerts handler: the portfolio data must be non-null before the
        /// plugin list is created for it. The data is fetched a second time for the call itself.
        /// </summary>
        private void OnPortfolioPluginsClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            if (RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(portfolio, 522, 516) == null)
                return;
            frmPortfolioAvailablePlugins.CreateForPortfolio(RibbonIcebergStrategyVolatilityIndex.GetPortfolioData(portfolio, 224, 238));
        }

        /// <summary>
        /// Shows the old-file-format notice for the active portfolio.
        /// </summary>
        private void OnPortfolioOldFormatClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            frmOldFileFormatNotification.ShowForPortfolio(portfolio, '˴', 'ʞ');
        }

        /// <summary>
        /// Needs no active portfolio. It only passes the month period to UpdateGroupingChecks,
        /// which sets the grouping state.
        /// </summary>
        private void OnPortfolioGroupMonthlyClick(object sender, EventArgs e)
        {
            UpdateGroupingChecks(PortfolioGroupByPeriod.Month);
        }

        /// <summary>
        /// Same as the monthly handler but passes the day period, so the two buttons share one
        /// update path.
        /// </summary>
        private void OnPortfolioGroupDailyClick(object sender, EventArgs e)
        {
            UpdateGroupingChecks(PortfolioGroupByPeriod.Day);
        }

        /// <summary>
        /// Reaches ShowPortfolioChart like the chart button, with its own pair of constants.
        /// </summary>
        private void OnPortfolioSimulationClick(object sender, EventArgs e)
        {
            ctlIxroLioPortfolio portfolio = GetPortfolioControl();
            if (portfolio == null)
                return;
            RibbonIcebergStrategy3DAnalysis.ShowPortfolioChart(portfolio, 602, 'Ȉ');
        }

        /// <summary>
        /// The message carries one path as a string. Wrapping it in a one-element array lets it
        /// reuse the multi-file open path.
        /// </summary>
        private void OnPortfolioMessageReceived(object sender, string e)
        {
            OpenPortfolioFiles(new string[] { e });
        }

        /// <summary>
        /// Redisplays the portfolio with the data the event delivers. It does not re-read the
        /// active control.
        /// </summary>
        private void OnPortfolioDataChanged(object sender, PortfolioData e)
        {
            ShowPortfolio(e);
        }
        #endregion

        #region strategy view modes
        /// <summary>
        /// Mode 0 of the four view-mode handlers, which pass 0, 1, 2 and 3 in turn. After the mode
        /// call, each one refreshes the strategy run tab from the same strategy, so the tab is
        /// updated only after the mode has changed.
        /// </summary>
        private void OnStrategyActivated(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            ChartCommandHelper.SetStrategyMode(strategy, 0, 617, 539);
            StrategyRunTabHelper.UpdateTab(strategy);
        }

        /// <summary>
        /// Mode 1: the same two-step path as the activation handler, with a different index and
        /// constants.
        /// </summary>
        private void OnStrategyFocused(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            ChartCommandHelper.SetStrategyMode(strategy, 1, 781, 895);
            StrategyRunTabHelper.UpdateTab(strategy);
        }

        /// <summary>
        /// Mode 2 of the view-mode sequence, then the tab refresh.
        /// </summary>
        private void OnStrategySelected(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            ChartCommandHelper.SetStrategyMode(strategy, 2, 293, 343);
            StrategyRunTabHelper.UpdateTab(strategy);
        }

        /// <summary>
        /// Mode 3, the last index used by these handlers, then the tab refresh.
        /// </summary>
        private void OnStrategyLoaded(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            ChartCommandHelper.SetStrategyMode(strategy, 3, 206, 188);
            StrategyRunTabHelper.UpdateTab(strategy);
        }
        #endregion

        #region strategy commands
        /// <summary>
        /// Shows the feature-trigger levels window for the active strategy.
        /// </summary>
        private void OnStrategyFeatureTriggersClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            FrmNotifyFeatureTriggerLevels.ShowForStrategy(strategy, 341, 338);
        }

        /// <summary>
        /// Calls the volatility helper's action entry point. Other volatility buttons below use its
        /// command entry point instead.
        /// </summary>
        private void OnStrategyVolatilityClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonIcebergVolatilityFinder_it.InvokeStrategyAction(strategy, 'Υ', 'κ');
        }

        /// <summary>
        /// Runs a strategy command through ExecuteStrategyCommand. Several remove buttons below
        /// call the same method and differ only in their constants.
        /// </summary>
        private void OnStrategyDeleteClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 14, 126);
        }

        /// <summary>
        /// Runs the dashboard's strategy command with this button's constants. The preset and other
        /// ribbon buttons share this method.
        /// </summary>
        private void OnStrategyCloneClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            DashboardControl.RunStrategyCommand(strategy, 'ϱ', 'Ε');
        }

        /// <summary>
        /// Shows the strategy chart. A second chart button below calls the same helper with other
        /// constants.
        /// </summary>
        private void OnStrategyChartClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonChart.ShowStrategyChart(strategy, 'K', 43);
        }

        /// <summary>
        /// Runs a strategy tool. Three tool buttons share RunStrategyTool with different constant
        /// pairs.
        /// </summary>
        private void OnStrategyToolsClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonTools.RunStrategyTool(strategy, 387, 'Ǹ');
        }

        /// <summary>
        /// Toggles the comparison crosshair. It first requires a non-null strategy context, then
        /// sets the shared run-tab button to the opposite of its current check state. The strategy
        /// flag is read from the button after the toggle, so it takes whatever state SetChecked
        /// left. Reading Checked before the toggle would copy the old state and leave the button
        /// and the strategy out of step.
        /// </summary>
        private void OnStrategyComparisonClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            if (RibbonIcebergVolatilityFinder.GetStrategyContext(strategy, '\u00AD', 209) == null)
                return;
            RibbonIcebergStrategyGeneral.SetChecked(StrategyRunTabHelper.ComparisonCrosshairButton, !ChartCommandHelper.IsChecked(StrategyRunTabHelper.ComparisonCrosshairButton, 'ɺ', 'Ƞ'), 656, 693);
            strategy.HasComparisonCrosshair = StrategyRunTabHelper.ComparisonCrosshairButton.Checked;
        }
        #endregion

        #region search results commands
        /// <summary>
        /// Each search-results handler first gets the active simple results list and returns when
        /// there is none. This one opens the selected result.
        /// </summary>
        private void OnSearchResultsOpenClick(object sender, EventArgs e)
        {
            CtlSimpleResultsList resultsList = GetSimpleResultsList();
            if (resultsList == null)
                return;
            RibbonNewsReader.OpenSearchResult(resultsList, 'ϩ', 'Ώ');
        }

        /// <summary>
        /// Creates a portfolio from the active results list.
        /// </summary>
        private void OnSearchResultsPortfolioClick(object sender, EventArgs e)
        {
            CtlSimpleResultsList resultsList = GetSimpleResultsList();
            if (resultsList == null)
                return;
            RibbonIcebergPortfolio.CreatePortfolioFromResults(resultsList, 656, 750);
        }

        /// <summary>
        /// Shows information about the results list through the about form's static helper.
        /// </summary>
        private void OnSearchResultsAboutClick(object sender, EventArgs e)
        {
            CtlSimpleResultsList resultsList = GetSimpleResultsList();
            if (resultsList == null)
                return;
            brameDor.frmAbout.ShowResultsInfo(resultsList, 780, 856);
        }

        /// <summary>
        /// Shows the general results view for the active list.
        /// </summary>
        private void OnSearchResultsGeneralClick(object sender, EventArgs e)
        {
            CtlSimpleResultsList resultsList = GetSimpleResultsList();
            if (resultsList == null)
                return;
            RibbonIcebergStrategyGeneral.ShowResultsGeneral(resultsList, 504, 'Ʋ');
        }

        /// <summary>
        /// Processes the results list. The planning handler below calls the same method and differs
        /// only in its constants.
        /// </summary>
        private void OnSearchResultsMessagesClick(object sender, EventArgs e)
        {
            CtlSimpleResultsList resultsList = GetSimpleResultsList();
            if (resultsList == null)
                return;
            StringResources.ProcessResultsList(resultsList, 243, '®');
        }

        /// <summary>
        /// Same processing call as the messages handler, with its own constant pair.
        /// </summary>
        private void OnSearchResultsPlanningClick(object sender, EventArgs e)
        {
            CtlSimpleResultsList resultsList = GetSimpleResultsList();
            if (resultsList == null)
                return;
            StringResources.ProcessResultsList(resultsList, 168, 'ö');
        }
        #endregion

        #region strategy ribbon commands
        /// <summary>
        /// The strategy ribbon commands that follow all guard on the active strategy, except the
        /// plugins, backup and what-if handlers. Each pairs a shared helper with button-specific
        /// constants.
        /// </summary>
        private void OnStrategyPresetClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            DashboardControl.RunStrategyCommand(strategy, 'υ', 'Π');
        }

        /// <summary>
        /// Invokes a strategy action through the startup form. The second analysis button uses the
        /// same entry point.
        /// </summary>
        private void OnStrategyAnalysisClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            StartupForm.InvokeStrategyAction(strategy, 'ɻ', 515);
        }

        /// <summary>
        /// One of five remove handlers that all call ExecuteStrategyCommand. The buttons are told
        /// apart only by the constants they pass.
        /// </summary>
        private void OnStrategyRemoveClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 1001, 920);
        }

        /// <summary>
        /// Shows strategy options. The second options button differs only in its constants.
        /// </summary>
        private void OnStrategyOptionsClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            ResourceLookup.ShowStrategyOptions(strategy, 180, 239);
        }

        /// <summary>
        /// Uses the volatility helper's command entry point, not the action entry point used by the
        /// first volatility button.
        /// </summary>
        private void OnStrategyVolatilityTwoClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand(strategy, 'ʍ', '˽');
        }

        /// <summary>
        /// Shows the images for the active strategy.
        /// </summary>
        private void OnStrategyImagesClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonChartImages.ShowStrategyImages(strategy, '͈', '̢');
        }

        /// <summary>
        /// Second tool button on the shared tool runner.
        /// </summary>
        private void OnStrategyToolsTwoClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonTools.RunStrategyTool(strategy, 2, '~');
        }

        /// <summary>
        /// Three splash buttons call ShowStrategySplash. Each passes a different pair of char
        /// constants.
        /// </summary>
        private void OnStrategySplashClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            brameDor.SplashScreen.ShowStrategySplash(strategy, 'σ', 'Ϣ');
        }

        /// <summary>
        /// Second splash button, with the same guard and the same helper.
        /// </summary>
        private void OnStrategySplashTwoClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            brameDor.SplashScreen.ShowStrategySplash(strategy, 'ː', '˲');
        }

        /// <summary>
        /// Second chart button on the shared chart helper.
        /// </summary>
        private void OnStrategyChartTwoClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonChart.ShowStrategyChart(strategy, 'Ɨ', 502);
        }

        /// <summary>
        /// Its constants match those of the mode-2 view handler, but they go to a different method
        /// here.
        /// </summary>
        private void OnStrategyRemoveTwoClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 293, 343);
        }

        /// <summary>
        /// Third remove button.
        /// </summary>
        private void OnStrategyRemoveThreeClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 752, 643);
        }

        /// <summary>
        /// Third tool button on the shared runner.
        /// </summary>
        private void OnStrategyToolsThreeClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonTools.RunStrategyTool(strategy, 694, 'ˋ');
        }

        /// <summary>
        /// Shows the welcome view for the strategy with false as its flag, followed by this
        /// button's constants.
        /// </summary>
        private void OnStrategyWelcomeClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            ctlWelcome.ShowWelcome(strategy, false, 'Ȕ', 592);
        }

        /// <summary>
        /// Another dashboard strategy command with its own constants.
        /// </summary>
        private void OnStrategyRibbonAltClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            DashboardControl.RunStrategyCommand(strategy, 'Ζ', 'ϳ');
        }

        /// <summary>
        /// Second analysis button through the startup form.
        /// </summary>
        private void OnStrategyAnalysisTwoClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            StartupForm.InvokeStrategyAction(strategy, '̗', 879);
        }

        /// <summary>
        /// Fourth remove button.
        /// </summary>
        private void OnStrategyRemoveFourClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 575, 590);
        }

        /// <summary>
        /// Second options button.
        /// </summary>
        private void OnStrategyOptionsTwoClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            ResourceLookup.ShowStrategyOptions(strategy, 323, 280);
        }

        /// <summary>
        /// Third volatility button, on the command entry point.
        /// </summary>
        private void OnStrategyVolatilityThreeClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand(strategy, 'K', ';');
        }

        /// <summary>
        /// Has no early return. When no strategy is active, the context stays null and is still
        /// passed to CreateForStrategy, so the plugin window is created in either case. The context
        /// lookup runs only when a strategy exists.
        /// </summary>
        private void OnStrategyPluginsClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            StrategyContext context;
            if (strategy == null)
                context = null;
            else
                context = RibbonIcebergVolatilityFinder.GetStrategyContext(strategy, 'ʷ', 715);
            frmAvailablePlugins.CreateForStrategy(context);
        }

        /// <summary>
        /// Has no guard: the getter's result, possibly null, goes to Backup together with false,
        /// and Backup decides what happens.
        /// </summary>
        private void OnStrategyBackupClick(object sender, EventArgs e)
        {
            StrategyChartTabHelper.Backup(GetStrategyControl(), false);
        }

        /// <summary>
        /// Built like the plugins handler: the context is null when no strategy is active, and the
        /// snapshots window is still asked to show for it.
        /// </summary>
        private void OnStrategyWhatIfSnapshotsClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            StrategyContext context;
            if (strategy == null)
                context = null;
            else
                context = RibbonIcebergVolatilityFinder.GetStrategyContext(strategy, 'ϧ', 923);
            FrmWhatIfPlanSnapshots.ShowWindowForStrategy(context);
        }

        /// <summary>
        /// Third splash button.
        /// </summary>
        private void OnStrategySplashThreeClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            brameDor.SplashScreen.ShowStrategySplash(strategy, 'ÿ', 'Ü');
        }

        /// <summary>
        /// Fourth volatility button, back on the action entry point.
        /// </summary>
        private void OnStrategyVolatilityFourClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonIcebergVolatilityFinder_it.InvokeStrategyAction(strategy, '͂', '͢');
        }

        /// <summary>
        /// Fifth volatility button, on the command entry point.
        /// </summary>
        private void OnStrategyVolatilityFiveClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand(strategy, '̫', '͚');
        }

        /// <summary>
        /// Fifth remove button.
        /// </summary>
        private void OnStrategyRemoveFiveClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 393, 509);
        }

        /// <summary>
        /// Last dashboard strategy command in this group, with its own constant pair.
        /// </summary>
        private void OnStrategyRibbonBetaClick(object sender, EventArgs e)
        {
            ctlStrategy strategy = GetStrategyControl();
            if (strategy == null)
                return;
            DashboardControl.RunStrategyCommand(strategy, '\u0099', 'ÿ');
        }
        #endregion
    }
}
