/*
 * Shows the ribbon tabs that match whichever control is now active, binds their buttons to that
 * control, selects the matching tab, and sends the default data tab when no matching control is
 * found. The method first moves the call onto the UI thread, then skips the work if the same
 * control is already active (unless a re-apply is forced). After that it resets every contextual
 * tab's visibility from the control's type. Finally it runs the branch for each type the control
 * matches, and many of these look at a view or mode property to pick one of several tabs. Any
 * exception is logged and swallowed, so a failed update never reaches the caller.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        public void ApplyRibbonTabs(Control p, bool @as = false)
        {
            // Every step is inside this try, so an exception thrown by a binding method is logged
            // and the ribbon keeps whatever visibility and selection had been set up to that
            // point.
            try
            {
                // Checked before the thread marshal so that a form that is closing is never asked
                // to Invoke, which would fail once its handle is gone.
                if (IsDisposed || Disposing)
                {
                    return;
                }

                if (InvokeRequired)
                {
                    // Invoke is synchronous, so the caller on the worker thread waits until the
                    // UI-thread call to this same method finishes. The return stops the worker
                    // thread from touching the controls itself.
                    Invoke(new MethodInvoker(() => ApplyRibbonTabs(p, @as)));
                    return;
                }

                // Repeated activation of the same non-null control is ignored unless @as is true.
                // If p and activeControl are both null, the check fails, so a null p always gets
                // through and ends up in the no-context path below.
                if (!@as && p == activeControl && activeControl != null)
                {
                    return;
                }

                // Stored before any of the disposal or closing checks below. So if a chart turns
                // out to be closing, it still counts as active, and another call for it with @as
                // false returns at the check above.
                activeControl = p;

                bool isChartDx = p is miraFen.ctlChart;
                bool isChart2 = p is beeChart.ctlChart2;
                bool isWatchlist = p is dalmeRel.ctlWatchlist;
                bool isScanner = p is garraTra.ctlScanner;
                bool isOrderManager = p is DataFeed.ctlBaseOrderManager;
                bool isNewsReader = p is garraTra.NewsReader;
                bool isTradingRoom = p is TradingRoom.ctlTradingRoom;
                bool isDpd = p is IxroLio.Tools.ctlDPD;
                bool isMarketStrategy = p is IxroLio.Tools.ctlMarketStrategy;
                bool isTpoChart = p is velroLio.TPOChart;
                // A control that also passes the monitor type test is counted only as a monitor.
                // This keeps the result tab and the monitor tab from being shown, bound and
                // selected together for one control.
                bool isCointegrationResult = p is lorriTix.ctlCointegrationResult && !(p is lorriTix.ctlCointegrationMonitor);
                bool isCointegrationMonitor = p is lorriTix.ctlCointegrationMonitor;
                bool isSpreadView = p is lorriTix.ctlSpreadViewControl;
                bool isPortfolio = p is IxroLio.Portfolio.ctlIxroLioPortfolio;
                bool isImpliedCompare = p is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
                bool isOptionEvaluator = p is IxroLio.Tools.ctlOptionEvaluator;
                bool isStrategy = p is IxroLio.Strategy.Controls.ctlStrategy;
                bool isSimpleResults = p is IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList;
                bool isHistoricalImpliedComparison = p is IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison;
                bool isConversionSearch = p is IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch;

                // The non-short-circuit | gives the same result as || here because every operand
                // is a plain bool. noContext is true only when p matched none of the twenty type
                // flags, and that includes when p is null.
                bool noContext = !(isChartDx | isChart2 | isWatchlist | isScanner | isOrderManager | isNewsReader | isTradingRoom
                    | isDpd | isMarketStrategy | isTpoChart | isCointegrationResult | isCointegrationMonitor | isSpreadView
                    | isPortfolio | isImpliedCompare | isOptionEvaluator | isStrategy | isSimpleResults | isConversionSearch
                    | isHistoricalImpliedComparison);

                // These tabs are shown or hidden straight from the type flags, so each call clears
                // whatever the control before it left visible.
                AddItem.ChartTab.Visible = isChartDx;
                AlertsPanel.Tab.Visible = isChart2;
                AccountMenu.SummaryTab.Visible = isWatchlist;
                Chart.OrderTab.Visible = isOrderManager;
                statusBar.Tab.Visible = isScanner;
                CurrentState.NewsTab.Visible = isNewsReader;
                CloseButton.TpoTab.Visible = isTpoChart;
                Options.GroupTab.Visible = isCointegrationResult;
                WatchlistPanel.MonitorTab.Visible = isCointegrationMonitor;
                DockPanelItem.MainTab.Visible = isSpreadView;
                // These tabs are always hidden here. The portfolio, option evaluator, strategy,
                // results and comparison branches below then make only the one tab that fits the
                // current view visible again.
                AlertConfig.PortfolioRibbonTab.Visible = false;
                OptionsPanel.OptionsTab.Visible = false;
                ChartPanel.AnalysisTab.Visible = false;
                StatusPanel.Tab.Visible = isImpliedCompare;
                SpreadInput.OptionsRibbonTab.Visible = false;
                ChartControls.RibbonTab.Visible = false;
                ButtonRow.MainTab.Visible = false;
                TradingTab.ToolsRibbonTab.Visible = false;
                Backtests.ModeTab.Visible = false;
                AlertsTab.MainTab.Visible = false;
                FileItem.MainTab.Visible = false;
                statusPanel2.StrategyTab.Visible = false;
                Alerts.StrategyTab.Visible = false;
                DisplayTab.InputTab.Visible = false;
                ContainerHost.HedgeTab.Visible = false;
                AlertsList.StrategyTab.Visible = false;
                Tabs.TabItem.Visible = false;
                AlertPanel.VolatilityTab.Visible = false;
                ActiveChart.StrategyTab.Visible = false;
                DataGrid.ChartTab.Visible = false;
                AccountBar.StrategyTab.Visible = false;
                LoginDialogHost.ChartsTab.Visible = false;
                AboutDialogHost.Tab.Visible = false;
                ActivePanel.PeriodicityTab.Visible = false;
                ChartButtonsPanel.ReportTab.Visible = false;
                AnalysisTab.Tab.Visible = false;
                activeDockTarget.ComparisonTab.Visible = false;
                // The conversion search tab follows its flag, and its branch below also sets it
                // visible again.
                settingsPanel.TabItem.Visible = isConversionSearch;

                RibbonControl ribbon = ribbonControl.Ribbon;

                // With no matching control, the contextual tabs set above stay hidden, the data
                // tab is selected, and the method returns before the final ribbon Refresh.
                if (noContext)
                {
                    if (ribbonControl.ContextTabs != null)
                    {
                        // RecalcLayout is called once for each context tab in the collection, and
                        // the tab variable itself is never read. Nothing happens when the
                        // collection is null or empty.
                        foreach (RibbonTabItem tab in ribbonControl.ContextTabs)
                        {
                            ribbon.RecalcLayout();
                        }
                    }

                    ribbon.SelectedRibbonTabItem = ExportButton.DataTab;
                    return;
                }

                // The branches below are separate ifs, not else-ifs. A control that matches more
                // than one type runs each of its branches in order, and the last one to set
                // SelectedRibbonTabItem decides the selected tab.
                if (isChartDx)
                {
                    var chart = p as miraFen.ctlChart;
                    // A chart that is disposed, disposing or marked as closing causes an early
                    // return. Its tab stays visible from the step above, but no buttons are bound
                    // to it, no tab is selected and the ribbon is not refreshed.
                    if (chart == null || chart.IsDisposed || chart.Disposing || chart.Closing.Value)
                    {
                        return;
                    }

                    AddItem.BindChartButtons(chart);
                    ribbon.SelectedRibbonTabItem = AddItem.ChartTab;
                }

                if (isChart2)
                {
                    var chart2 = p as beeChart.ctlChart2;
                    // This is the same guard as for the first chart type, applied to the second
                    // chart control before its buttons are bound.
                    if (chart2 == null || chart2.IsDisposed || chart2.Disposing || chart2.Closing.Value)
                    {
                        return;
                    }

                    AlertsPanel.BindChart2Buttons(chart2);
                    ribbon.SelectedRibbonTabItem = AlertsPanel.Tab;
                }

                if (isWatchlist)
                {
                    // The as cast cannot yield null here, because isWatchlist already proved the
                    // type. The same holds for the other direct casts passed to binding methods
                    // below.
                    AccountMenu.UpdateWatchlistItems(p as dalmeRel.ctlWatchlist);
                    ribbon.SelectedRibbonTabItem = AccountMenu.SummaryTab;
                }

                if (isOrderManager)
                {
                    Chart.UpdateOrderFilterState(p as DataFeed.ctlBaseOrderManager);
                    ribbon.SelectedRibbonTabItem = Chart.OrderTab;
                }

                if (isScanner)
                {
                    var scanner = p as garraTra.ctlScanner;
                    // The scanner view is refreshed only when the control is still alive. Its tab
                    // is selected either way.
                    if (scanner != null && !scanner.IsDisposed && !scanner.Disposing)
                    {
                        scanner.RefreshView();
                    }

                    ribbon.SelectedRibbonTabItem = statusBar.Tab;
                }

                if (isNewsReader)
                {
                    CurrentState.ApplyNewsFilter(p as garraTra.NewsReader);
                    ribbon.SelectedRibbonTabItem = CurrentState.NewsTab;
                }

                // DPD and market strategy controls have no tab of their own, so they reuse the
                // data tab that the no-context path also falls back to.
                if (isDpd | isMarketStrategy)
                {
                    ribbon.SelectedRibbonTabItem = ExportButton.DataTab;
                }

                if (isTpoChart)
                {
                    // Calls the TPO chart update with the event-handler signature, passing p as
                    // the sender and empty event arguments.
                    UpdateTpoChartState(p, EventArgs.Empty);
                    ribbon.SelectedRibbonTabItem = CloseButton.TpoTab;
                }

                if (isCointegrationResult)
                {
                    Options.BindWarningState(p as lorriTix.ctlCointegrationResult);
                    ribbon.SelectedRibbonTabItem = Options.GroupTab;
                }

                if (isCointegrationMonitor)
                {
                    WatchlistPanel.UpdateMonitorState(p as lorriTix.ctlCointegrationMonitor);
                    ribbon.SelectedRibbonTabItem = WatchlistPanel.MonitorTab;
                }

                if (isSpreadView)
                {
                    DockPanelItem.UpdateSpreadViewState(p as lorriTix.ctlSpreadViewControl);
                    ribbon.SelectedRibbonTabItem = DockPanelItem.MainTab;
                }

                if (isPortfolio)
                {
                    var portfolio = p as ctlIxroLioPortfolio;
                    if (portfolio == null)
                    {
                        return;
                    }

                    // Each view type shows just one tab, which was hidden in the reset above. Any
                    // other ViewType value leaves all three portfolio tabs hidden and leaves the
                    // selection as it was.
                    switch (portfolio.ViewType)
                    {
                        case ctlIxroLioPortfolio.PortfolioViewType.Analysis:
                            // Binding comes before making the tab visible here, so the analysis
                            // controls are filled in before the tab can be seen.
                            ChartPanel.InitializeAnalysisControls(portfolio);
                            ChartPanel.AnalysisTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = ChartPanel.AnalysisTab;
                            break;
                        case ctlIxroLioPortfolio.PortfolioViewType.Portfolio:
                            AlertConfig.RefreshPortfolioViewRibbon(portfolio);
                            AlertConfig.PortfolioRibbonTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = AlertConfig.PortfolioRibbonTab;
                            break;
                        case ctlIxroLioPortfolio.PortfolioViewType.Options:
                            OptionsPanel.LoadPortfolioSettings(portfolio);
                            OptionsPanel.OptionsTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = OptionsPanel.OptionsTab;
                            break;
                    }
                }

                if (isImpliedCompare)
                {
                    StatusPanel.BindImpliedCompare(p as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare);
                    ribbon.SelectedRibbonTabItem = StatusPanel.Tab;
                }

                if (isOptionEvaluator)
                {
                    var evaluator = p as ctlOptionEvaluator;
                    if (evaluator == null)
                    {
                        return;
                    }

                    ctlOptionEvaluator.OptionEvaluatorViewMode viewMode = evaluator.ViewMode;
                    // Only the Standard and Analysis3D modes get a tab. Any other mode leaves both
                    // evaluator tabs hidden.
                    if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.Standard)
                    {
                        SpreadInput.BindOptionEvaluatorInputs(evaluator);
                        SpreadInput.OptionsRibbonTab.Visible = true;
                        ribbon.SelectedRibbonTabItem = SpreadInput.OptionsRibbonTab;
                    }
                    else if (viewMode == ctlOptionEvaluator.OptionEvaluatorViewMode.Analysis3D)
                    {
                        ChartControls.LoadEvaluatorSettings(evaluator);
                        ChartControls.RibbonTab.Visible = true;
                        ribbon.SelectedRibbonTabItem = ChartControls.RibbonTab;
                    }
                }

                if (isStrategy)
                {
                    var strategy = p as ctlStrategy;
                    if (strategy == null)
                    {
                        return;
                    }

                    // Each strategy view maps to exactly one tab. Some branches make the tab
                    // visible before binding the strategy and others do it after, and each branch
                    // keeps its own order.
                    switch (strategy.View)
                    {
                        // The Run view refreshes the mode states before the mode buttons, and only
                        // then shows the tab.
                        case ctlStrategy.StrategyView.Run:
                            Backtests.UpdateModeStates(strategy);
                            Backtests.UpdateModeButtons(strategy);
                            Backtests.ModeTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = Backtests.ModeTab;
                            break;
                        case ctlStrategy.StrategyView.Edit:
                            TradingTab.ToolsRibbonTab.Visible = true;
                            TradingTab.ApplyTriggerState(strategy);
                            ribbon.SelectedRibbonTabItem = TradingTab.ToolsRibbonTab;
                            break;
                        case ctlStrategy.StrategyView.Plan:
                            AlertsTab.BindControls(strategy);
                            AlertsTab.MainTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = AlertsTab.MainTab;
                            break;
                        case ctlStrategy.StrategyView.Greeks:
                            statusPanel2.BuildStrategyPanel(strategy);
                            statusPanel2.StrategyTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = statusPanel2.StrategyTab;
                            break;
                        case ctlStrategy.StrategyView.Chart:
                            Alerts.StrategyTab.Visible = true;
                            Alerts.RefreshTabGroups(strategy);
                            ribbon.SelectedRibbonTabItem = Alerts.StrategyTab;
                            break;
                        case ctlStrategy.StrategyView.Inputs:
                            DisplayTab.RefreshInputs(strategy);
                            DisplayTab.InputTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = DisplayTab.InputTab;
                            break;
                        case ctlStrategy.StrategyView.Hedge:
                            ContainerHost.HedgeTab.Visible = true;
                            ContainerHost.UpdateHedgeState(strategy);
                            ribbon.SelectedRibbonTabItem = ContainerHost.HedgeTab;
                            break;
                        case ctlStrategy.StrategyView.Panel:
                            AlertsList.StrategyTab.Visible = true;
                            AlertsList.InitializeStrategyPanel(strategy);
                            ribbon.SelectedRibbonTabItem = AlertsList.StrategyTab;
                            break;
                        case ctlStrategy.StrategyView.Commands:
                            FileItem.UpdateRibbonState(strategy);
                            FileItem.MainTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = FileItem.MainTab;
                            break;
                        case ctlStrategy.StrategyView.Depth:
                            DataGrid.ChartTab.Visible = true;
                            DataGrid.LoadStrategyControls(strategy);
                            ribbon.SelectedRibbonTabItem = DataGrid.ChartTab;
                            break;
                        case ctlStrategy.StrategyView.Backtest:
                            AccountBar.StrategyTab.Visible = true;
                            AccountBar.RefreshComboBoxRibbon(strategy);
                            ribbon.SelectedRibbonTabItem = AccountBar.StrategyTab;
                            break;
                        case ctlStrategy.StrategyView.Analysis:
                            AlertPanel.VolatilityTab.Visible = true;
                            AlertPanel.RefreshVolatilityChecks(strategy);
                            ribbon.SelectedRibbonTabItem = AlertPanel.VolatilityTab;
                            break;
                        case ctlStrategy.StrategyView.Periodicity:
                            ActivePanel.PeriodicityTab.Visible = true;
                            ActivePanel.BuildAppsMenu(strategy);
                            ribbon.SelectedRibbonTabItem = ActivePanel.PeriodicityTab;
                            break;
                        // The Export, MonteCarlo, Risk and Home views only show and select their
                        // tab. No strategy data is bound to them.
                        case ctlStrategy.StrategyView.Export:
                            ActiveChart.StrategyTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = ActiveChart.StrategyTab;
                            break;
                        case ctlStrategy.StrategyView.MonteCarlo:
                            LoginDialogHost.ChartsTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = LoginDialogHost.ChartsTab;
                            break;
                        case ctlStrategy.StrategyView.Risk:
                            AboutDialogHost.Tab.Visible = true;
                            ribbon.SelectedRibbonTabItem = AboutDialogHost.Tab;
                            break;
                        case ctlStrategy.StrategyView.Home:
                            Tabs.TabItem.Visible = true;
                            ribbon.SelectedRibbonTabItem = Tabs.TabItem;
                            break;
                        case ctlStrategy.StrategyView.Stats:
                            ChartButtonsPanel.UpdateReportButtons(strategy);
                            ChartButtonsPanel.ReportTab.Visible = true;
                            ribbon.SelectedRibbonTabItem = ChartButtonsPanel.ReportTab;
                            break;
                        // The default label also catches any view value not listed above, so a
                        // strategy always ends up with a selected tab. For example, a view added
                        // later with no case of its own falls through to the main button row tab.
                        case ctlStrategy.StrategyView.Default:
                        default:
                            ButtonRow.MainTab.Visible = true;
                            ButtonRow.UpdateRibbonState(strategy);
                            ribbon.SelectedRibbonTabItem = ButtonRow.MainTab;
                            break;
                    }
                }

                // The simple results list gets its tab shown and selected with nothing bound to
                // it.
                if (isSimpleResults)
                {
                    AnalysisTab.Tab.Visible = true;
                    ribbon.SelectedRibbonTabItem = AnalysisTab.Tab;
                }

                if (isHistoricalImpliedComparison)
                {
                    // The comparison handed to the tab comes from GetHistoricalImpliedComparison,
                    // not from p.
                    activeDockTarget.UpdateComparisonState(GetHistoricalImpliedComparison());
                    activeDockTarget.ComparisonTab.Visible = true;
                    ribbon.SelectedRibbonTabItem = activeDockTarget.ComparisonTab;
                }

                // The conversion search tab was already made visible from its flag. It is set
                // visible again here just before it is selected.
                if (isConversionSearch)
                {
                    settingsPanel.TabItem.Visible = true;
                    ribbon.SelectedRibbonTabItem = settingsPanel.TabItem;
                }

                // Reached only when no branch returned early. It repaints the ribbon once, after
                // all visibility and selection changes for this control are done.
                ribbon.Refresh();
            }
            catch (Exception ex)
            {
                // The error is logged through the main logger and not rethrown, so callers such as
                // the Invoke above never see the exception.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
