/*
 * Switches the ribbon to match whichever document control has just become active. Given a control,
 * it records it as the active one and sets the visibility of each context tab. It then fills the
 * panel that belongs to the control's type with that control's state and selects its tab; for
 * portfolio, option evaluator and strategy controls, the control's current view decides which tab
 * is used. Calls from other threads are first moved onto the UI thread, and a repeat call for the
 * same control is skipped unless forced. A control of no recognised type falls back to the history
 * tab, and any exception is logged instead of reaching the caller.
 */
using System;
using System.Windows.Forms;
using brameDor.Resources.UserControls;
using DevComponents.DotNetBar;
using zalneBex;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// p is the control that became active. Passing v = true forces a full pass even when p is
        /// already the recorded active control. The method returns nothing; its effect is the
        /// ribbon's tab visibility, the selected tab and the state pushed into the matching panel.
        /// </summary>
        public void UpdateRibbonTabs(Control p, bool v = false)
        {
            try
            {
                // Returns at once while the form is closing or closed, so a late activation does
                // nothing to the ribbon.
                if (IsDisposed || Disposing)
                    return;

                // A call from a non-UI thread re-enters this method on the UI thread through a
                // synchronous Invoke with the same arguments. The caller blocks until that pass
                // ends, and the return stops the background pass from touching any controls
                // itself.
                if (InvokeRequired)
                {
                    Delegate d = new MethodInvoker(() => UpdateRibbonTabs(p, v));
                    base.Invoke(d);
                    return;
                }

                // A non-null control reported again, for example by repeated focus events, is
                // ignored unless v is true. A null p never matches here; every type flag below is
                // then false, so it takes the no-document path.
                if (!v && p == activeControl && activeControl != null)
                    return;

                // Recorded before any of the type checks, so the duplicate test above sees it on
                // the next call even if a later step returns early.
                activeControl = p;
                // Each flag tests p's runtime type, not a declared type, so derived controls count
                // as their base type here.
                var isChart = p is miraFen.ctlChart;
                var isChart2 = p is beeChart.ctlChart2;
                var iswatchlist = p is dalmeRel.ctlWatchlist;
                var issscanner = p is garraTra.ctlScanner;
                var isOrders = p is DataFeed.ctlBaseOrderManager;
                var isNews = p is garraTra.NewsReader;
                var istradingroom = p is TradingRoom.ctlTradingRoom;
                var isDPD = p is IxroLio.Tools.ctlDPD;
                var isMarketStrategy = p is IxroLio.Tools.ctlMarketStrategy;
                var isPriceDist = p is velroLio.TPOChart;
                // A control that is a ctlCointegrationMonitor is kept out of isCoint, so it gets
                // only the monitor tab. This also means at most one branch of the isCoint /
                // else-if pair below can run.
                var isCoint = p is lorriTix.ctlCointegrationResult && !(p is lorriTix.ctlCointegrationMonitor);
                var isCointegrationMonitor = p is lorriTix.ctlCointegrationMonitor;
                var isSpreadAnalysis = p is lorriTix.ctlSpreadViewControl;
                var isPortfolio = p is IxroLio.Portfolio.ctlIxroLioPortfolio;

                var isVolCompare = p is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
                var isOptionEvaluator = p is IxroLio.Tools.ctlOptionEvaluator;

                var isStrategyMain = p is IxroLio.Strategy.Controls.ctlStrategy;

                var isScanner = p is IxroLio.Search.UI.SimpleDesign.CtlSimpleResultsList;

                var isComparison = p is IxroLio.Volatility.Controls.Comparison
                    .CtlHistoricalImpliedComparison;

                // True only when none of the listed flags holds. isDPD and isMarketStrategy are in
                // the list, so those two controls skip the no-document path. They are handled
                // further down and still reach the final Refresh.
                var noDocument = !isScanner && !isChart && !isPriceDist && !istradingroom && !isNews && !isOrders && !isChart2 && !isCointegrationMonitor && !isStrategyMain && !isPortfolio && !isVolCompare && !isMarketStrategy && !isDPD && !isComparison && !iswatchlist && !isCoint && !isSpreadAnalysis && !isOptionEvaluator && !issscanner;

                // Tabs tied to a single control type are shown exactly when their flag is true;
                // OrderBar's tab follows isVolCompare the same way. Every tab set to false below
                // is one that a branch further down makes visible when it applies. That way,
                // switching from one document kind to another never leaves the previous document's
                // tab showing.
                ComparisonPanel.ChartTab.Visible = isChart;
                AssetsZScoreViewButton.ChartTab.Visible = isChart2;
                ConnectionPanel.RibbonTab.Visible = iswatchlist;
                ExportView.OrderTab.Visible = isOrders;
                ActiveTool.ToolsTab.Visible = issscanner;
                AlertsTab.ChartTab.Visible = isNews;
                ActiveTabs.TpoTab.Visible = isPriceDist;
                LogPanel.SetTab.Visible = isCoint;
                ChartOptionsPanel.MonitorTab.Visible = isCointegrationMonitor;
                ActiveContainer.SpreadViewTab.Visible = isSpreadAnalysis;
                AboutPanel.PortfolioTab.Visible = false;
                AlertPanel.RibbonTab.Visible = false;
                ActionButton.OptionsTab.Visible = false;
                OrderBar.ChartTab.Visible = isVolCompare;
                ScannerPanel.EvaluatorTab.Visible = false;
                StrategyItems.ChartTab.Visible = false;
                ActiveBar.OrdersTab.Visible = false;
                AlertsPanel.ReportTab.Visible = false;
                AlertControlField.VolatilityTab.Visible = false;
                Data.MainTab.Visible = false;
                BacktestPanel.StrategyTab.Visible = false;
                AccountsPanel.StrategyTab.Visible = false;
                ToolbarItems.OptionsTab.Visible = false;
                ChartTab.DateTab.Visible = false;
                ChartWindowFlags.ChartTab.Visible = false;
                HedgingTabPanel.StrategyTab.Visible = false;
                ActiveButton.VolatilityTab.Visible = false;
                ExportHost.VolatilityTab.Visible = false;
                AboutTabPanel.ChartTab.Visible = false;
                AccountBar.ChartTab.Visible = false;
                ChartTabHost.ToolsTab.Visible = false;
                AccountItem.HomeTab.Visible = false;
                AccountPanel.MainTab.Visible = false;
                ActiveTab.BasketTab.Visible = false;
                ExportPanel.SpreadTab.Visible = false;
                activePanel.ComparisonTab.Visible = false;

                // For a control of no recognised type, runs the theme helper once for each ribbon
                // tab and selects the history tab. It then returns without reaching the final
                // Refresh.
                if (noDocument)
                {
                    if (ribbonControl.RibbonTabs != null)
                    {
                        foreach (var ribbontab in ribbonControl.RibbonTabs)
                            ThemeSettingsControl.GetSelectedTab(ribbonControl.Ribbon, 516, 524);
                    }

                    ribbonControl.Ribbon.SelectedRibbonTabItem = AccountMenu.HistoryTabItem;
                    return;
                }

                // For the first chart type, stops if the chart is disposed, disposing or closing.
                // In that case its tab is already visible but is not selected or filled. Otherwise
                // the chart's state is copied into the panel before the tab is selected, so the
                // tab shows current values when it appears.
                if (p is miraFen.ctlChart ch)
                {
                    if (ch.IsDisposed || ch.Disposing || SuperGridView.GetThreadSafeValue(ch.Closing, 'â', '®'))
                        return;
                    ComparisonPanel.ApplyChartState(ch);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ComparisonPanel.ChartTab;
                }


                // Same closing guard as the first chart type. A cast is used because the flag was
                // computed without a pattern variable.
                if (isChart2)
                {
                    var chart2 = p as beeChart.ctlChart2;
                    if (chart2 == null || chart2.IsDisposed || chart2.Disposing || SuperGridView.GetThreadSafeValue(chart2.Closing, 'ɸ', 'ȴ'))
                        return;
                    AssetsZScoreViewButton.ApplyChart2State(chart2);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = AssetsZScoreViewButton.ChartTab;
                }

                // The watchlist panel is filled from the control first, then its tab is selected.
                if (iswatchlist)
                {
                    ConnectionPanel.ApplyWatchlistState(p as dalmeRel.ctlWatchlist);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ConnectionPanel.RibbonTab;
                }

                // The order manager's state is pushed into the order panel before the order tab is
                // selected.
                if (isOrders)
                {
                    ExportView.ApplyOrderState(p as DataFeed.ctlBaseOrderManager);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ExportView.OrderTab;
                }

                // The scanner reset runs only on a live control, but the tools tab is selected
                // either way.
                if (issscanner)
                {
                    var scanner = p as garraTra.ctlScanner;
                    if (scanner != null && !scanner.IsDisposed && !scanner.Disposing)
                        OrderConfirmationOptions.ResetScanner(scanner, 848, 879);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ActiveTool.ToolsTab;
                }

                // The news panel takes its filter state from the reader before its tab is
                // selected.
                if (isNews)
                {
                    AlertsTab.ApplyNewsFilter(p as garraTra.NewsReader);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = AlertsTab.ChartTab;
                }



                // DPD and market-strategy controls have no tab of their own. They land on the same
                // history tab as the no-document case but still get the final Refresh.
                if (isDPD || isMarketStrategy)
                {
                    ribbonControl.Ribbon.SelectedRibbonTabItem = AccountMenu.HistoryTabItem;
                }


                // The profile chart refresh is called in the form of an event handler, with p as
                // the sender and empty event arguments.
                if (isPriceDist)
                {
                    RefreshProfileChart(p, EventArgs.Empty);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ActiveTabs.TpoTab;
                }


                // The result panel is updated from the cointegration result before the set tab is
                // selected.
                if (isCoint)
                {
                    LogPanel.UpdateFilterWarningItem(p as lorriTix.ctlCointegrationResult);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = LogPanel.SetTab;
                }

                else if (isCointegrationMonitor)
                {
                    ChartOptionsPanel.ApplyMonitorState(p as lorriTix.ctlCointegrationMonitor);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ChartOptionsPanel.MonitorTab;
                }

                // The spread view panel is filled from the control, then its tab is selected.
                if (isSpreadAnalysis)
                {
                    ActiveContainer.ApplySpreadViewState(p as lorriTix.ctlSpreadViewControl);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ActiveContainer.SpreadViewTab;
                }

                // The portfolio's ViewType chooses the tab. Positions and Trades share one tab.
                // Payoff and TimeAnalysis each have their own tab. Any other view leaves all three
                // portfolio tabs hidden and selects nothing here.
                if (isPortfolio)
                {
                    var portfolio = p as IxroLio.Portfolio.ctlIxroLioPortfolio;
                    if (portfolio == null)
                        return;

                    switch (portfolio.ViewType)
                    {
                        case IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.Positions:
                        case IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.Trades:
                            AboutPanel.BindPortfolioView(portfolio);
                            AboutPanel.PortfolioTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AboutPanel.PortfolioTab;
                            break;
                        case IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.Payoff:
                            AlertPanel.ApplyPortfolio(portfolio);
                            AlertPanel.RibbonTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AlertPanel.RibbonTab;
                            break;
                        case IxroLio.Portfolio.ctlIxroLioPortfolio.PortfolioViewType.TimeAnalysis:
                            ActionButton.HandlePortfolioChanged(portfolio);
                            ActionButton.OptionsTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ActionButton.OptionsTab;
                            break;
                    }

                }

                // The implied-volatility comparison state goes into OrderBar's panel. Its tab was
                // already made visible by the isVolCompare assignment above.
                if (isVolCompare)
                {
                    OrderBar.ApplyImpliedCompareState(p as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare);
                    ribbonControl.Ribbon.SelectedRibbonTabItem = OrderBar.ChartTab;
                }

                // The evaluator's ViewMode chooses between two tabs, both hidden earlier. A mode
                // other than the two listed leaves both hidden and selects nothing.
                if (isOptionEvaluator)
                {
                    var optionEvaluator = p as IxroLio.Tools.ctlOptionEvaluator;

                    if (!(optionEvaluator is IxroLio.Tools.ctlOptionEvaluator))
                        return;

                    var viewMode = optionEvaluator.ViewMode;
                    if (viewMode == IxroLio.Tools.ctlOptionEvaluator.OptionEvaluatorViewMode.OptionEvaluator)
                    {
                        StrategyItems.ApplyEvaluatorSettings(optionEvaluator);
                        StrategyItems.ChartTab.Visible = true;
                        ribbonControl.Ribbon.SelectedRibbonTabItem = StrategyItems.ChartTab;
                    }

                    else if (viewMode == IxroLio.Tools.ctlOptionEvaluator.OptionEvaluatorViewMode.SimpleOptionCalculation)
                    {
                        ScannerPanel.BindEvaluatorOptions(optionEvaluator);
                        ScannerPanel.EvaluatorTab.Visible = true;
                        ribbonControl.Ribbon.SelectedRibbonTabItem = ScannerPanel.EvaluatorTab;
                    }
                }


                // The strategy control's View chooses exactly one of the strategy tabs hidden
                // earlier. Most cases both push the strategy into their panel and show the tab.
                // Volatility, BaseItemIntraday, StrategyAnalysis and StrategyTradePlan only show
                // and select their tab. A view not listed here selects nothing.
                if (isStrategyMain)
                {
                    var strategyMain = p as IxroLio.Strategy.Controls.ctlStrategy;
                    if (!(strategyMain is IxroLio.Strategy.Controls.ctlStrategy))
                        return;

                    switch (strategyMain.View)
                    {
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Report:
                            AlertsPanel.ReportTab.Visible = true;
                            AlertsPanel.UpdateTriggerItems(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AlertsPanel.ReportTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Product:
                            AccountsPanel.BindStrategy(strategyMain);
                            AccountsPanel.StrategyTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AccountsPanel.StrategyTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.BaseItem:
                            ToolbarItems.OptionsTab.Visible = true;
                            ToolbarItems.ShowRibbonPanels(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ToolbarItems.OptionsTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Strategy:
                            AlertControlField.UpdateVolatilityItems(strategyMain);
                            AlertControlField.UpdateImpliedItem(strategyMain);
                            AlertControlField.VolatilityTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AlertControlField.VolatilityTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.YearlyCalendar:
                            ChartTab.BindDateInputs(strategyMain);
                            ChartTab.DateTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ChartTab.DateTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Hedging:
                            ChartWindowFlags.ChartTab.Visible = true;
                            ChartWindowFlags.BindHedgingItems(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ChartWindowFlags.ChartTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.HedgingCharts:
                            HedgingTabPanel.StrategyTab.Visible = true;
                            HedgingTabPanel.ApplyStrategyControl(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = HedgingTabPanel.StrategyTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Volatility:
                            ActiveButton.VolatilityTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ActiveButton.VolatilityTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.StrategyTrades:
                            BacktestPanel.UpdateItemEnabledState(strategyMain);
                            BacktestPanel.StrategyTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = BacktestPanel.StrategyTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.BaseItemHistoricalData:
                            ExportHost.VolatilityTab.Visible = true;
                            ExportHost.RefreshVolatilityMenu(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ExportHost.VolatilityTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.BaseItemIntraday:
                            AboutTabPanel.ChartTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AboutTabPanel.ChartTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.BaseItemOptionPortfolio:
                            AccountBar.ChartTab.Visible = true;
                            AccountBar.RefreshComboBoxes(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AccountBar.ChartTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.BaseItemOptionChain:
                            AccountPanel.MainTab.Visible = true;
                            AccountPanel.ApplyStrategyState2(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AccountPanel.MainTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.StrategyAnalysis:
                            ChartTabHost.ToolsTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ChartTabHost.ToolsTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.StrategyTradePlan:
                            AccountItem.HomeTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = AccountItem.HomeTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.Data:
                            Data.RefreshStrategy(strategyMain);
                            Data.MainTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = Data.MainTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.StrategyOptions:
                            ActiveTab.UpdateBasketItems(strategyMain);
                            ActiveTab.BasketTab.Visible = true;
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ActiveTab.BasketTab;
                            break;
                        case IxroLio.Strategy.Controls.ctlStrategy.StrategyView.BaseChartItemOptionsIv:
                            ActiveBar.OrdersTab.Visible = true;
                            ActiveBar.ApplyItemStates(strategyMain);
                            ribbonControl.Ribbon.SelectedRibbonTabItem = ActiveBar.OrdersTab;
                            break;
                    }
                }

                // The results list has no state to load; its tab is only shown and selected.
                if (isScanner)
                {
                    ExportPanel.SpreadTab.Visible = true;
                    ribbonControl.Ribbon.SelectedRibbonTabItem = ExportPanel.SpreadTab;
                }

                // The comparison panel is refreshed from GetHistoricalImpliedComparison() rather
                // than from p directly.
                if (isComparison)
                {
                    activePanel.RefreshHistoricalCheck(GetHistoricalImpliedComparison());
                    activePanel.ComparisonTab.Visible = true;
                    ribbonControl.Ribbon.SelectedRibbonTabItem = activePanel.ComparisonTab;
                }

                // The ribbon is redrawn once, after all visibility and selection changes. Only
                // paths that did not return early reach this point.
                ribbonControl.Ribbon.Refresh();
            }
            catch (Exception e)
            {
                // Any failure during the update is logged and swallowed, so the caller never sees
                // an exception from this method.
                Logger.Main.Error(e);
            }
        }
    }
}
