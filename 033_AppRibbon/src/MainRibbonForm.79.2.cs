/*
 * Routes ribbon clicks on the main form to actions on whichever strategy control is current. Most
 * handlers fetch that control through GetStrategyControl, return at once when it is null, and pass
 * it to a static helper with a fixed pair of constant arguments. The meaning of each pair is
 * decided by the helper, not here. The bar-period buttons instead pass a periodicity and a count
 * to ActivePanel. The send-to-analyzer buttons set a what-if index from 0 to 3 and then refresh
 * AlertsTab, and the analysis-output button round-trips the selected outputs through a modal
 * dialog.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Form-wide panel and control references for the whole partial form; of these fields, the
        /// handlers below use only DisplayTab, ActivePanel and AlertsTab.
        /// </summary>
        internal ChartPanel4 HomeTab;
        internal AlertsPanel3 AlertsPanel;
        internal OptionsPanel2 OptionsPanel;
        internal AlertsPanel2 ChartPanel;
        private SettingsPanel settingsPanel;
        internal StatusPanel2 statusPanel2;
        internal ChartPanel2 SpreadInput;
        internal BacktestTab ChartButtonsPanel;
        internal AlertsListControl AlertsList;
        internal AlertNotifier Tabs;

        /// <summary>
        /// Static, so one value is shared by every instance of this form rather than held per
        /// window.
        /// </summary>
        private static string DefaultTitle;
        internal AnalysisSetupDialog DisplayTab;
        internal ActivePanelSlot ActivePanel;
        internal AlertControls AlertPanel;

        internal AlertsTabPanel AlertsTab;
        private bool isLoaded;

        internal AccountTabSection WatchlistPanel;
        internal AccountPanel statusBar;
        private bool isLoaded2;
        private Nevron.UI.WinForm.Controls.NCalculatorDropDown calculatorDropDown = null;
        private QatCustomizeItem customizeItem;
        private ComboItem secondComboItem;

        private void OnVolatilityFinderClick(object p, EventArgs e)
        {
            // GetStrategyControl is read at click time, so the command acts on whatever strategy
            // is active when the button is pressed; a null result means no strategy is open and
            // the click does nothing.
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;

            // The two character constants are handed to the helper as they are; which command they
            // select is decided inside the helper.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand(strategy, '\u0086', 'ô');
        }

        private void OnStrikeCalcClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            // Same guard-then-dispatch shape as above; only the helper class and its constant pair
            // differ between these handlers, so a new button follows this pattern with its own
            // pair.
            StartupForm.InvokeStrategyAction(strategy, 'Ǭ', 405);
        }

        private void OnStrikeCalcSecondClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            StartupForm.InvokeStrategyAction(strategy, '͊', 816);
        }

        private void OnVolatilityFinderSecondClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            // Calls InvokeStrategyAction on the same helper class that the first handler reaches
            // through InvokeStrategyCommand; these are two separate entry points.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyAction(strategy, '͠', '́');
        }

        private void OnSkewCalcClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            // This helper takes two integer constants instead of characters.
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 46, 91);
        }

        private void OnAboutClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 888, 782);
        }

        private void OnSplashScreenClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.SplashScreen.RunStrategyCommand(strategy, 'ȼ', 'Ș');
        }

        private void OnRefreshClick2(object p, EventArgs e)
        {
            // No null guard here: the current control, possibly null, goes straight to
            // RefreshPlanning with false as its second argument, so handling of a missing strategy
            // is left to that method.
            DisplayTab.RefreshPlanning(GetStrategyControl(), false);
        }

        private void OnAnalysisOutputSetupClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;

            // The dialog is seeded with the strategy's current selected outputs. The using block
            // disposes it whether the user confirms or cancels.
            using (IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup _frmAnalysisSetup =
                new IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup(GetStrategyControl()?.StrategyAnalysis_SimpleGrid_SelectedOutputs))
            {
                // Only an OK result is acted on; any other dialog result leaves the strategy's
                // outputs untouched.
                if (LanguageSelectorControl.ShowFormDialog<Form>(_frmAnalysisSetup, 642, 728) == System.Windows.Forms.DialogResult.OK)
                {
                    if (_frmAnalysisSetup.Result != null)
                    {
                        // An empty selection is not written back, so a Result with Count 0 keeps
                        // the outputs the strategy already had, while a Count of 1 or more
                        // replaces them.
                        if (_frmAnalysisSetup.Result.Count >= 1)
                        {
                            // The control is fetched afresh here rather than reusing strategy, so
                            // the write goes to whichever control is current when the modal dialog
                            // returns; if none is, the chosen outputs are dropped.
                            if (GetStrategyControl() != null)
                            {
                                GetStrategyControl().StrategyAnalysis_SimpleGrid_SelectedOutputs = _frmAnalysisSetup.Result;
                            }
                        }
                    }
                }
            }
        }

        private void OnStrikeCalcThirdClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 470, 441);
        }

        private void OnChartOptionsClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            DashboardControl.InvokeStrategyCommand(strategy, 'Ǌ', 'ƭ');
        }

        private void OnOneMinutePeriodClick(object p, EventArgs e)
        {
            // Each period button passes a periodicity and a count. Minutely takes 1 here, and the
            // next handlers pass 5, 15 and 30. The control goes in without a null check.
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 1);
        }

        private void OnFiveMinutePeriodClick(object p, EventArgs e)
        {
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 5);
        }

        private void OnFifteenMinutePeriodClick(object p, EventArgs e)
        {
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 15);
        }

        private void OnThirtyMinutePeriodClick(object p, EventArgs e)
        {
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Minutely, 30);
        }

        private void OnDailyPeriodClick(object p, EventArgs e)
        {
            // Daily takes a count of 1 here, and the next two handlers pass 2 and 4.
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Daily, 1);
        }

        private void OnTwoDayPeriodClick(object p, EventArgs e)
        {
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Daily, 2);
        }

        private void OnFourDayPeriodClick(object p, EventArgs e)
        {
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Daily, 4);
        }

        private void OnWeeklyPeriodClick(object p, EventArgs e)
        {
            // Weekly and Monthly each use a count of 1.
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Weekly, 1);
        }

        private void OnMonthlyPeriodClick(object p, EventArgs e)
        {
            ActivePanel.SetPeriodicity(GetStrategyControl(), DataFeed.Periodicity.Monthly, 1);
        }

        private void OnVolatilityFinderThirdClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand(strategy, 'Μ', 'ϯ');
        }

        private void OnToolsClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            // Argument types are mixed here: an integer first and a character second.
            brameDor.Resources.Forms.Ribbon.RibbonTools.InvokeToolCommand(strategy, 496, 'Ǝ');
        }

        private void OnStrikeActionClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            StartupForm.InvokeStrategyAction(strategy, 'ɔ', 559);
        }

        private void OnVolatilityFinderFourthClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand(strategy, '»', 'Ï');
        }

        private void OnChartStateClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            // RibbonChart's entry point also takes a character and then an integer; the same call
            // appears below with other pairs for refresh, settings and default-strategy clicks.
            brameDor.Resources.Forms.Ribbon.RibbonChart.InvokeChartCommand(strategy, ']', 62);
        }

        private void OnChartRefreshClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonChart.InvokeChartCommand(strategy, 'ɦ', 514);
        }

        private void OnStrikeChartClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            LanguageSelectorControl.ExecuteStrategyCommand(strategy, 669, 746);
        }

        private void OnChartSettingsClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonChart.InvokeChartCommand(strategy, 'ż', 281);
        }

        private void OnSplashScreenSecondClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.SplashScreen.RunStrategyCommand(strategy, 'ʝ', 'ʸ');
        }

        private void OnVolatilityFinderFifthClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyAction(strategy, 'ȓ', 'ȱ');
        }

        private void OnSkewActionSecondClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            // ResourceLookup's entry point takes two integers, like the one on
            // LanguageSelectorControl.
            ResourceLookup.InvokeStrategyCommand(strategy, 151, 201);
        }

        private void OnNotifyTriggerLevelsClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();

            if (strategy == null) return;
            // Hands the strategy and two integer constants to the trigger-levels form's static
            // entry point; with no strategy open, nothing is called.
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.ShowForStrategy(strategy, 1019, 1011);
        }

        private void OnSendToAnalyzerClick(object p, EventArgs e)
        {
            // Typed as the base AbstractPartControl, so the pattern match below both skips
            // anything that is not a ctlStrategy, null included, and yields a typed cs.
            IxroLio.UI.AbstractPartControl current = this.GetStrategyControl();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                // Index 0 here; the three sibling handlers pass 1, 2 and 3 with their own constant
                // pairs. ApplyStrategyState runs on the same strategy only after the index is set.
                brameDor.Resources.Forms.frmMain_it.SetWhatIfStrategyIndex(cs, 0, 469, 467);
                AlertsTab.ApplyStrategyState(cs);
            }
        }

        private void OnSendToAnalyzerSecondClick(object p, EventArgs e)
        {

            // Declared as object rather than AbstractPartControl; the is-pattern below behaves the
            // same either way.
            object current = this.GetStrategyControl();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                brameDor.Resources.Forms.frmMain_it.SetWhatIfStrategyIndex(cs, 1, 889, 895);
                AlertsTab.ApplyStrategyState(cs);
            }
        }

        private void OnSendToAnalyzerThirdClick(object p, EventArgs e)
        {
            IxroLio.UI.AbstractPartControl current = this.GetStrategyControl();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                // Index 2 for the third analyzer button, followed by the same AlertsTab refresh.
                brameDor.Resources.Forms.frmMain_it.SetWhatIfStrategyIndex(cs, 2, 20, 18);
                AlertsTab.ApplyStrategyState(cs);
            }
        }

        private void OnSendToAnalyzerFourthClick(object p, EventArgs e)
        {
            IxroLio.UI.AbstractPartControl current = this.GetStrategyControl();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                // Index 3, the highest used by these four handlers.
                brameDor.Resources.Forms.frmMain_it.SetWhatIfStrategyIndex(cs, 3, 654, 648);
                AlertsTab.ApplyStrategyState(cs);
            }
        }

        private void OnVolatilityFinderSixthClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.InvokeStrategyCommand(strategy, 'ɶ', 'ȃ');
        }

        private void OnSkewActionThirdClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy == null) return;
            ResourceLookup.InvokeStrategyCommand(strategy, 83, 12);
        }

        private void OnDefaultStrategyClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();
            if (strategy != null)
            {
                // The chart command runs only when a strategy is open.
                brameDor.Resources.Forms.Ribbon.RibbonChart.InvokeChartCommand(strategy, 'ʭ', 715);
            }
            // OnPortfolioUpdate runs even when no strategy is open, with this handler's own sender
            // and event arguments passed through.
            OnPortfolioUpdate(p, e);
        }

        private void OnShowWhatIfSnapshotsClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategyControl();

            // With no strategy the context stays null; otherwise it comes from a generic lookup
            // typed on AbstractPartControl with a character and an integer constant.
            galdaLio.StrategyContext context = strategy == null
                ? null
                : brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<IxroLio.UI.AbstractPartControl>(strategy, '+', 87);
            // The snapshots window is requested in both cases, so it is also reached with a null
            // context when no strategy is open.
            IxroLio.Chain.WhatIfSnapshots.FrmWhatIfPlanSnapshots.ShowWindowForStrategy(context);
        }
    }
} // namespace App.Ribbon
