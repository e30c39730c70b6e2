/*
 * Decides which contextual ribbon tabs show, and which one is selected, for whichever docked
 * control is now active. UpdateRibbonForControl marshals itself onto the UI thread and stores the
 * control in activeControl, so repeat calls for the same control are skipped. It then tests the
 * control's runtime type into a set of flags and resets the visibility of every contextual tab.
 * Finally, it runs one block per matching flag: the block pushes the control's state into the host
 * that owns the tab, makes that tab visible where needed, and selects it. Any exception is logged
 * rather than thrown to the caller.
 */
using garraTra;
using calneVo;
using beeChart;
using miraFen;
using velroLio;
using lorriTix;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Comparison;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Syncs the ribbon to control p. Pass bForceSelectGrid as true to redo the work even when
        /// p is already activeControl. That matters for portfolio, option evaluator and strategy
        /// controls, because their tab depends on a view mode read from the control at call time.
        /// </summary>
        public void UpdateRibbonForControl(Control p, bool bForceSelectGrid = false)
        {
            try
            {
                // A form that is closing no longer has ribbon tabs worth updating, so the call
                // does nothing.
                if (IsDisposed || Disposing)
                    return;

                // Ribbon items must be touched on the thread that owns the form. Invoke is
                // synchronous, so the recursive call finishes on the UI thread before this call
                // returns.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => { UpdateRibbonForControl(p, bForceSelectGrid); }));
                    return;
                }

                // Skips rework when the same non-null control is activated again. A null p never
                // returns here, even if activeControl is also null. It falls through, matches no
                // type and ends on the default tab.
                if (!bForceSelectGrid && p == activeControl && activeControl != null)
                    return;

                // Stored before any type checks, so a later early return still leaves this control
                // recorded as active.
                activeControl = p;

                // The name is fully qualified to miraFen.ctlChart, while ctlChart2 below is a
                // separate type with its own tab and host.
                bool isChart = p is miraFen.ctlChart;

                bool isChart2 = p is ctlChart2;

                bool isWatchlist = p is ctlWatchlist;

                bool isScanner = p is ctlScanner;

                bool isFeed = p is ctlBaseOrderManager;

                bool isNews = p is NewsReader;

                bool isTradingRoom = p is TradingRoom.ctlTradingRoom;

                bool isDPD = p is ctlDPD;

                bool isMarketStrategy = p is ctlMarketStrategy;

                bool isTPO = p is TPOChart;

                // A control that is a ctlCointegrationMonitor gets only the spread monitor tab,
                // even though it also passes the ctlCointegrationResult test. Without this
                // exclusion, both the pair and the monitor blocks would run, and the monitor tab
                // would win only because its block comes later.
                bool isPair = p is ctlCointegrationResult && !(p is ctlCointegrationMonitor);

                bool isSpreadMonitor = p is ctlCointegrationMonitor;

                bool isSpreadSymbol = p is ctlSpreadViewControl;

                bool isPortfolio = p is ctlIxroLioPortfolio;

                bool isIVCompare = p is ctlImpliedCompare;

                bool isOptionEvaluator = p is ctlOptionEvaluator;

                bool isStrategy = p is ctlStrategy;

                bool isGenericFinderResults = p is CtlSimpleResultsList;

                bool isHVHIVCompare = p is CtlHistoricalImpliedComparison;

                // True only when p matches none of the nineteen type flags. This covers a null p
                // and any control type with no ribbon of its own.
                bool noRelevantControl = !(isChart || isChart2 || isWatchlist || isScanner || isFeed ||
                    isNews || isTradingRoom || isDPD || isMarketStrategy || isTPO || isPair || isSpreadMonitor || isSpreadSymbol ||
                    isPortfolio || isIVCompare || isOptionEvaluator || isStrategy || isGenericFinderResults || isHVHIVCompare);

                // Tabs tied one-to-one to a control type simply follow their flag, so switching
                // from a watchlist to a chart hides the watchlist tab and shows the chart tab in
                // one pass.
                ChartPanel.ChartTab.Visible = isChart;

                ToolbarView.ChartTab.Visible = isChart2;

                AccessControlHost.MainTab.Visible = isWatchlist;

                FooterPanelView.OrdersTab.Visible = isFeed;

                RecentFilesHost.RibbonTab.Visible = isScanner;

                ChartRendererHost.NewsTab.Visible = isNews;

                ChartHost.TpoTab.Visible = isTPO;

                LayoutItems.HomeTab.Visible = isPair;

                MonitorCommandHost.MonitorTab.Visible = isSpreadMonitor;

                FolderItem.SpreadTab.Visible = isSpreadSymbol;

                // These tabs depend on the control's current view mode as well as its type. All of
                // them start hidden, and at most one is turned back on inside the portfolio switch
                // below.
                LogWriterHost.PortfolioTab.Visible = false;
                gridPanel.AnalysisTab.Visible = false;
                StrategyPanel.PrimaryTab.Visible = false;

                AlertPanel.CompareTab.Visible = isIVCompare;

                // The remaining option evaluator, strategy, finder results and
                // historical-versus-implied tabs all start hidden. The matching branch later shows
                // only the tab for the current mode, so a tab from an earlier view never stays
                // visible.
                AnalysisMenu.OptionsTab.Visible = false;
                AccountPanel.ChartTab.Visible = false;
                ExportMenu.StrategyTab.Visible = false;
                AlertsHost.StrategyTab.Visible = false;
                AccountsDetailsView.HedgingTab.Visible = false;
                ViewSwitcherHost.RibbonTab.Visible = false;
                ChartSettings.RibbonTab.Visible = false;
                AccountPage.EvaluatorTab.Visible = false;
                StrategyRibbon.RibbonTab.Visible = false;
                ChartPanel2.RibbonTab.Visible = false;
                AlertState.SettingsTab.Visible = false;
                FilterPanelHost.StrategyTab.Visible = false;
                MenuBuilderHost.StrategyTab.Visible = false;
                JournalHost.VolatilityTab.Visible = false;
                CointegrationHost.Tab.Visible = false;
                AlertCenterControl.PeriodicityTab.Visible = false;
                AlertView.ContentTab.Visible = false;
                AlertHost.ContentTab.Visible = false;
                CheckControls.RibbonTab.Visible = false;
                MonitorTabField.ActionTab.Visible = false;
                DataGroup.ReportTab.Visible = false;
                CointegrationMonitorHost.ComparisonTab.Visible = false;

                // With no matching control, every contextual tab hidden above stays hidden, and
                // the ribbon falls back to the default tab.
                if (noRelevantControl)
                {
                    if (ribbonTabs != null)
                    {
                        foreach (RibbonTabItem tab in ribbonTabs)
                            ribbonControl.RecalcLayout();
                    }

                    // Returning here skips the ribbon Refresh at the end of the method.
                    ribbonControl.SelectedRibbonTabItem = GridHost.DefaultTab;
                    return;
                }

                // The type blocks below are not chained with else. If several flags were true,
                // each block would run and the last SelectedRibbonTabItem assignment would decide
                // the tab.
                if (isChart)
                {
                    var activeChart = p as miraFen.ctlChart;

                    if (activeChart != null)
                    {
                        // A chart that is disposing or closing is left alone. This return happens
                        // after its tab was made visible above, but before any item update, tab
                        // selection or Refresh.
                        if (activeChart.IsDisposed || activeChart.Disposing || activeChart.Closing.Value)
                            return;

                        ChartPanel.UpdateChartItems(activeChart);

                        ribbonControl.SelectedRibbonTabItem = ChartPanel.ChartTab;
                    }
                }

                // Unlike the block above, this one folds the null check into the same early
                // return.
                if (isChart2)
                {
                    var activeChart = p as ctlChart2;

                    if (activeChart == null || activeChart.IsDisposed || activeChart.Disposing || activeChart.Closing.Value)
                        return;

                    ToolbarView.UpdateChartOptionItems(activeChart);

                    ribbonControl.SelectedRibbonTabItem = ToolbarView.ChartTab;
                }

                // The watchlist tab is filled from the control's state before it is selected, so
                // the tab opens already showing that watchlist's settings.
                if (isWatchlist)
                {
                    var activeChart = p as ctlWatchlist;

                    AccessControlHost.ApplyWatchlistState(activeChart);

                    ribbonControl.SelectedRibbonTabItem = AccessControlHost.MainTab;
                }

                if (isFeed)
                {
                    var activeChart = p as ctlBaseOrderManager;

                    FooterPanelView.ApplyOrderManagerState(activeChart);

                    ribbonControl.SelectedRibbonTabItem = FooterPanelView.OrdersTab;
                }

                // The scanner updates its own ribbon state rather than having a host apply it, and
                // it does so only while it is not disposed or disposing.
                if (isScanner)
                {
                    var activeChart = p as ctlScanner;

                    // Even when the scanner is disposing, its tab is still selected on the next
                    // line. Only the state update is skipped.
                    if (activeChart != null && !activeChart.IsDisposed && !activeChart.Disposing)
                        activeChart.UpdateRibbonState();

                    ribbonControl.SelectedRibbonTabItem = RecentFilesHost.RibbonTab;
                }

                if (isNews)
                {
                    var activeChart = p as NewsReader;

                    ChartRendererHost.LoadNewsFilters(activeChart);

                    ribbonControl.SelectedRibbonTabItem = ChartRendererHost.NewsTab;
                }

                // These two control types have no contextual tab of their own. They count as
                // relevant only so that they reach the default tab without the empty-control path.
                if (isDPD || isMarketStrategy)
                {
                    ribbonControl.SelectedRibbonTabItem = GridHost.DefaultTab;
                }

                // Passes the control as the sender, with empty event args, to the same handler
                // signature an event would use.
                if (isTPO)
                {
                    UpdateTpoChartState(p, EventArgs.Empty);

                    ribbonControl.SelectedRibbonTabItem = ChartHost.TpoTab;
                }

                if (isPair)
                {
                    var activeChart = p as ctlCointegrationResult;

                    LayoutItems.BindResult(activeChart);

                    ribbonControl.SelectedRibbonTabItem = LayoutItems.HomeTab;
                }

                if (isSpreadMonitor)
                {
                    var activeChart = p as ctlCointegrationMonitor;

                    MonitorCommandHost.ApplyMonitorState(activeChart);

                    ribbonControl.SelectedRibbonTabItem = MonitorCommandHost.MonitorTab;
                }

                if (isSpreadSymbol)
                {
                    var activeChart = p as ctlSpreadViewControl;

                    FolderItem.ApplySpreadViewState(activeChart);

                    ribbonControl.SelectedRibbonTabItem = FolderItem.SpreadTab;
                }

                // One portfolio control can be backed by three different ribbon tabs. Which one
                // opens depends on the control's active view type at the time of this call.
                if (isPortfolio)
                {
                    var activeChart = p as ctlIxroLioPortfolio;

                    // Returns without a Refresh. Because isPortfolio was true, this only happens
                    // if the cast fails, which the type test rules out.
                    if (activeChart == null)
                        return;

                    // For example, a portfolio in StockPortfolioView binds gridPanel and shows its
                    // analysis tab. A DPS view loads StrategyPanel instead. Any other view type
                    // falls to LogWriterHost.
                    var pt = activeChart.ActiveViewType;

                    switch (pt)
                    {
                        case ctlIxroLioPortfolio.PortfolioViewType.FuturesPortfolioView:
                        case ctlIxroLioPortfolio.PortfolioViewType.StockPortfolioView:
                            {
                                // The futures and stock views share this branch and differ only in
                                // data, not in which ribbon tab they use.
                                gridPanel.BindPortfolio(activeChart);
                                gridPanel.AnalysisTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = gridPanel.AnalysisTab;
                            }
                            break;
                        // The DPS view loads the portfolio into StrategyPanel and shows that
                        // panel's primary tab in place of the analysis tab.
                        case ctlIxroLioPortfolio.PortfolioViewType.DPS:
                            {
                                StrategyPanel.LoadPortfolio(activeChart);
                                StrategyPanel.PrimaryTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = StrategyPanel.PrimaryTab;
                            }
                            break;
                        // Any view type not listed above, including any value added to the enum
                        // later, ends up here, so some tab is always shown for a portfolio.
                        default:
                            {
                                LogWriterHost.ApplyPortfolioViewState(activeChart);
                                LogWriterHost.PortfolioTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = LogWriterHost.PortfolioTab;
                            }
                            break;
                    }
                }

                if (isIVCompare)
                {
                    var activeChart = p as ctlImpliedCompare;

                    AlertPanel.BindCompareSettings(activeChart);

                    ribbonControl.SelectedRibbonTabItem = AlertPanel.CompareTab;
                }

                // The evaluator chooses between two tabs by its view mode. Only Chart2D uses
                // AccountPanel, and every other mode uses AnalysisMenu.
                if (isOptionEvaluator)
                {
                    var activeChart = p as ctlOptionEvaluator;

                    if (activeChart == null)
                        return;

                    // The mode is read fresh on each call. After switching modes on the same
                    // control, the caller must force the update, or the duplicate-control guard
                    // keeps the old tab.
                    var ovm = activeChart.EvaluatorViewMode;

                    switch (ovm)
                    {
                        // Chart2D loads the evaluator's options into AccountPanel before its chart
                        // tab is shown and selected.
                        case ctlOptionEvaluator.OptionEvaluatorViewMode.Chart2D:
                            {
                                AccountPanel.LoadEvaluatorOptions(activeChart);
                                AccountPanel.ChartTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = AccountPanel.ChartTab;
                            }
                            break;
                        // Every mode other than Chart2D shares the AnalysisMenu options tab.
                        default:
                            {
                                AnalysisMenu.ApplyOptionEvaluator(activeChart);
                                AnalysisMenu.OptionsTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = AnalysisMenu.OptionsTab;
                            }
                            break;
                    }
                }

                // Each strategy view maps to exactly one tab owned by a different host. Any view
                // with no case of its own uses the ExportMenu strategy tab.
                if (isStrategy)
                {
                    var activeChart = (p as ctlStrategy);

                    // Returns without a Refresh, but the type test on p makes the cast itself
                    // succeed.
                    if (activeChart == null)
                        return;

                    var pv = activeChart.ActiveView;

                    // Some branches make the tab visible before applying state and some after.
                    // Either way, the tab is visible and filled in before it is selected.
                    switch (pv)
                    {
                        case ctlStrategy.StrategyView.Montecarlo:
                            {
                                AlertsHost.StrategyTab.Visible = true;
                                AlertsHost.ApplyStrategyState(activeChart);
                                ribbonControl.SelectedRibbonTabItem = AlertsHost.StrategyTab;
                            }
                            break;
                        // Hedging is the only view that applies two separate pieces of state, mode
                        // and chart, to the same host.
                        case ctlStrategy.StrategyView.Hedging:
                            {
                                AccountsDetailsView.ApplyHedgeModeState(activeChart);
                                AccountsDetailsView.ApplyHedgeChartState(activeChart);
                                AccountsDetailsView.HedgingTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = AccountsDetailsView.HedgingTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Volatility:
                            {
                                JournalHost.VolatilityTab.Visible = true;
                                JournalHost.Initialize(activeChart);
                                ribbonControl.SelectedRibbonTabItem = JournalHost.VolatilityTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Strategy3D:
                            {
                                AccountPage.InitializeFromStrategy(activeChart);
                                AccountPage.EvaluatorTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = AccountPage.EvaluatorTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Greeks:
                            {
                                StrategyRibbon.RibbonTab.Visible = true;
                                StrategyRibbon.UpdateRibbon(activeChart);
                                ribbonControl.SelectedRibbonTabItem = StrategyRibbon.RibbonTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Chaos:
                            {
                                ChartPanel2.ApplyStrategy(activeChart);
                                ChartPanel2.RibbonTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = ChartPanel2.RibbonTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Settings:
                            {
                                AlertState.SettingsTab.Visible = true;
                                AlertState.ApplyStrategy(activeChart);
                                ribbonControl.SelectedRibbonTabItem = AlertState.SettingsTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Finder:
                            {
                                FilterPanelHost.StrategyTab.Visible = true;
                                FilterPanelHost.BindStrategy(activeChart);
                                ribbonControl.SelectedRibbonTabItem = FilterPanelHost.StrategyTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.BarAnalysis:
                            {
                                ViewSwitcherHost.ApplySettings(activeChart);
                                ViewSwitcherHost.RibbonTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = ViewSwitcherHost.RibbonTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Backtester:
                            {
                                AlertCenterControl.PeriodicityTab.Visible = true;
                                AlertCenterControl.Apply(activeChart);
                                ribbonControl.SelectedRibbonTabItem = AlertCenterControl.PeriodicityTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Code:
                            {
                                ChartSettings.ApplyStrategy(activeChart);
                                ChartSettings.RibbonTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = ChartSettings.RibbonTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Scenarios:
                            {
                                CheckControls.RibbonTab.Visible = true;
                                CheckControls.ApplyStrategy(activeChart);
                                ribbonControl.SelectedRibbonTabItem = CheckControls.RibbonTab;
                            }
                            break;
                        // The AI, Optimizer, Leverage and Kalman views only show and select their
                        // tab. Nothing from activeChart is passed to their hosts here.
                        case ctlStrategy.StrategyView.AI:
                            {
                                CointegrationHost.Tab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = CointegrationHost.Tab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Optimizer:
                            {
                                AlertView.ContentTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = AlertView.ContentTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Leverage:
                            {
                                AlertHost.ContentTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = AlertHost.ContentTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.Kalman:
                            {
                                MenuBuilderHost.StrategyTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = MenuBuilderHost.StrategyTab;
                            }
                            break;
                        case ctlStrategy.StrategyView.RiskManager:
                            {
                                MonitorTabField.UpdateBasketState(activeChart);
                                MonitorTabField.ActionTab.Visible = true;
                                ribbonControl.SelectedRibbonTabItem = MonitorTabField.ActionTab;
                            }
                            break;
                        // The catch-all for strategy views with no case above, where ExportMenu
                        // shows its tab and takes the strategy's state.
                        default:
                            {
                                ExportMenu.StrategyTab.Visible = true;
                                ExportMenu.UpdateStrategyState(activeChart);
                                ribbonControl.SelectedRibbonTabItem = ExportMenu.StrategyTab;
                            }
                            break;
                    }
                }

                // Finder results need no state bound. The report tab is only shown and selected.
                if (isGenericFinderResults)
                {
                    DataGroup.ReportTab.Visible = true;
                    ribbonControl.SelectedRibbonTabItem = DataGroup.ReportTab;
                }

                // The comparison tab is bound to the control returned by
                // GetHistoricalImpliedComparisonControl(), not to p directly.
                if (isHVHIVCompare)
                {
                    CointegrationMonitorHost.ApplyComparisonCheck(GetHistoricalImpliedComparisonControl());
                    CointegrationMonitorHost.ComparisonTab.Visible = true;
                    ribbonControl.SelectedRibbonTabItem = CointegrationMonitorHost.ComparisonTab;
                }

                // Reached only when no block returned early. It repaints the ribbon once after all
                // visibility and selection changes.
                ribbonControl.Refresh();
            }
            catch (Exception eee)
            {
                // A failure is logged and swallowed. Tabs hidden earlier in the call may then stay
                // hidden with no new tab selected, until the next call rebuilds them.
                zalneBex.Logger.Main.Error(eee);
            }
        }
    }
}
