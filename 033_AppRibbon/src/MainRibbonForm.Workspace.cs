// The window's side of the workspace, which no file holds. LoadWorkspace(HashSet)
// (GlobalWorkspace.GetWorkspaceData calls it) takes the window and its documents into a MainWindowWorkspace, each
// document by the saved data its own control gives (GetWorkspaceData, GetChartTemplate, SaveToStream);
// LoadWorkspaceDocuments (ApplyWorkspace, MainRibbonForm.Ribbon.cs) opens them again kind by kind, as the start's own
// openers open each, docked under the saved id. The strategy, portfolio, DPD, market strategy and IV comparison steps
// of the restore are those of the start's restore of the older format (MainRibbonForm.WorkspaceLoading.cs), with its permission checks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// The window and its documents as a MainWindowWorkspace. savedStrategyFiles holds the strategy files this save has
        /// written already (shared by all windows, as in every version of this method), so a file is written once.
        /// </summary>
        internal MainWindowWorkspace LoadWorkspace(HashSet<string> savedStrategyFiles)
        {
            MainWindowWorkspace workspace = new MainWindowWorkspace
            {
                WindowID = GetSettingsKey(),
                WindowState = WindowState,
                WindowLocation = Location,
                WindowSize = Size,
                // The values the restore compares and rebases against (RestoreWindowState, ApplyWorkspace's base folder).
                ScreenWorkingArea = GlobalWorkspace.GetWorkingArea(850, 856),
                UserDirectory = UserFolders.UserProfile,
                Title = SourceName
            };
            HashSet<string> dataFeeds = new HashSet<string>();
            try
            {
                foreach (DockContainerItem item in GetDockItems())
                {
                    beeUI.beeDockContainerItem dockItem = item as beeUI.beeDockContainerItem;
                    if (dockItem == null)
                        continue;
                    Guid id = dockItem.GUID;
                    Control control = FindDockContainerControl(dockItem);
                    if (control is miraFen.ctlChart chart)
                    {
                        miraFen.ChartTemplate template = chart.GetChartTemplate();
                        if (template == null)
                            continue;
                        workspace.ChartsDX[id] = template;
                        workspace.ChartGroupAssociations[id] = chart.SelectedChartGroup;
                        if (template.Selection != null && template.Selection.SymbolSelection != null)
                            dataFeeds.Add(template.Selection.SymbolSelection.DataFeed);
                    }
                    else if (control is beeChart.ctlChart2 chart2)
                    {
                        beeChart.ChartTemplate template = chart2.GetChartTemplate();
                        if (template != null)
                            workspace.Charts[id] = template;
                    }
                    else if (control is dalmeRel.ctlWatchlist watchlist)
                    {
                        object data = watchlist.GetWorkspaceData();
                        if (data is lorreRia.DataManagerVirtualData virtualData)
                        {
                            workspace.WatchlistsVirtual[id] = virtualData;
                            dataFeeds.UnionWith(virtualData.AllDataFeedsNames);
                        }
                        else if (data is lorreRia.DataManagerUIData gridData)
                        {
                            workspace.Watchlists[id] = gridData;
                            dataFeeds.UnionWith(gridData.AllDataFeedsNames);
                        }
                    }
                    else if (control is garraTra.ctlScanner scanner)
                    {
                        garraTra.StockScannerData data = scanner.GetWorkspaceData();
                        if (data == null)
                            continue;
                        workspace.Scanners[id] = data;
                        dataFeeds.UnionWith(data.AllDataFeedsNames);
                    }
                    else if (control is velroLio.TPOChart tpo)
                    {
                        velroLio.TPOChartWorkspaceData data = tpo.GetWorkspaceData();
                        if (data != null)
                            workspace.PriceDistributionCharts[id] = data;
                    }
                    else if (control is IxroLio.Tools.ctlMarketStrategy marketStrategy)
                    {
                        IxroLio.Tools.DpdWorkspaceData data = marketStrategy.GetWorkspaceData();
                        if (data == null)
                            continue;
                        workspace.MarketStrategyTools[id] = data;
                        if (data.Symbol != null)
                            dataFeeds.Add(data.Symbol.DataFeed);
                    }
                    else if (control is IxroLio.Tools.DpdChartControl dpd)
                    {
                        IxroLio.Tools.DpdWorkspaceData data = dpd.GetWorkspaceData();
                        if (data == null)
                            continue;
                        workspace.DPDs[id] = data;
                        if (data.Symbol != null)
                            dataFeeds.Add(data.Symbol.DataFeed);
                    }
                    else if (control is DataFeed.ctlBaseOrderManager manager)
                    {
                        // The type's full name, which the restore makes the control of again (CreateSavedControl).
                        workspace.OrderManagers[id] = new Tuple<string, List<byte>>(manager.GetType().FullName, manager.GetWorkspaceData());
                    }
                    else if (control is DataFeed.ctlBasePortfolio portfolio)
                    {
                        workspace.Portfolios[id] = new Tuple<string, List<byte>>(portfolio.GetType().FullName, portfolio.GetWorkspaceData());
                    }
                    else if (control is lorriTix.ctlCointegrationResult cointegration)
                    {
                        lorriTix.OverspreadScannerData data = cointegration.GetWorkspaceData();
                        if (data == null)
                            continue;
                        workspace.OverSpreadScannersMonitors[id] = data;
                        if (data.DataFeeds != null)
                            dataFeeds.UnionWith(data.DataFeeds.Where(name => !string.IsNullOrEmpty(name)));
                    }
                    else if (control is IxroLio.Portfolio.ctlIxroLioPortfolio optionsPortfolio)
                    {
                        if (optionsPortfolio.Portfolio == null)
                            continue;
                        workspace.OptionsPortfolios[id] = optionsPortfolio.Portfolio.SaveToStream(savedStrategyFiles);
                    }
                    else if (control is IxroLio.Strategy.Controls.ctlStrategy strategyControl)
                    {
                        galdaLio.Strategies.StrategyContext strategy = strategyControl.Strategy;
                        if (strategy == null)
                            continue;
                        // The strategy's file is written once per save, so the restore finds it as saved.
                        string fileName = galdaLio.Strategies.StrategiesManagement.GetStrategyFileName(strategy);
                        if (!string.IsNullOrEmpty(fileName) && savedStrategyFiles != null && savedStrategyFiles.Add(fileName))
                            strategy.SaveToFile(fileName, galdaLio.Strategies.StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                        workspace.OptionsStrategies[id] = strategy.SaveToStream(galdaLio.Strategies.StrategyContext.DEFAULT_SAVE_VERIFY);
                        workspace.OptionsStrategiesFileNames[id] = fileName;
                        if (strategy.RequiredDataFeeds != null)
                            dataFeeds.UnionWith(strategy.RequiredDataFeeds.Where(feed => feed != null).Select(feed => feed.DataFeedName));
                    }
                    else if (control is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare compare)
                    {
                        // What CreateFromIVData reads back.
                        workspace.IVComparisons[id] = new IxroLio.Volatility.Controls.Charts.IVCompareData { Symbol1 = compare.Symbol1, Symbol2 = compare.Symbol2, NumBars = compare.NumBars, TimeFrame = compare.TimeFrame };
                    }
                    else if (control is IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison comparison)
                    {
                        List<byte> data = comparison.GetWorkspaceData(dataFeeds);
                        if (data != null && data.Count > 0)
                            workspace.VolatilityFinders[id] = data;
                    }
                    else if (control is IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence premium)
                    {
                        IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData data = premium.GetWorkspaceData();
                        if (data != null)
                            workspace.PremiumIntelligence[id] = data;
                    }
                    else if (control is WelcomePanel)
                    {
                        workspace.WelcomeID = id;
                    }
                }
                dataFeeds.Remove(null);
                workspace.DataFeeds.AddRange(dataFeeds);
                workspace.DockingLayout = barManager.LayoutDefinition;
                if (ribbonBar.SelectedDockContainerItem is beeUI.beeDockContainerItem selected)
                    workspace.SelectedDocumentID = selected.GUID;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            return workspace;
        }

        /// <summary>
        /// Opens every document of the saved window. baseFolder replaces the saved UserDirectory at the start of a
        /// strategy's file path; workspaceTime is when the workspace was written. A failure stops the rest and is
        /// logged; documents opened until then stay.
        /// </summary>
        internal void LoadWorkspaceDocuments(MainWindowWorkspace workspace, string baseFolder, DateTime workspaceTime)
        {
            if (workspace == null)
                return;
            int count = workspace.TotalDocumentCount;
            int loaded = 0;
            try
            {
                foreach (KeyValuePair<Guid, beeChart.ChartTemplate> item in workspace.Charts)
                {
                    if (item.Value == null || item.Value.Source == null)
                        continue;
                    beeChart.ctlChart2 chart = new beeChart.ctlChart2(item.Value.Source);
                    chart.Dock = DockStyle.Fill;
                    chart.ID = item.Key;
                    chart.AutoApplyTemplate = item.Value;
                    SubscribeChartEvents(chart);
                    CreateDockContainer(chart, chart.Title, PanelKind.ContainsCharts, item.Key);
                    connectionState.ReportProgress(chart.Title, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, miraFen.ChartTemplate> item in workspace.ChartsDX)
                {
                    if (item.Value == null || item.Value.Selection == null)
                        continue;
                    miraFen.ctlChart chart = new miraFen.ctlChart(item.Value.Selection, item.Key);
                    chart.Dock = DockStyle.Fill;
                    chart.AutoApplyTemplate = item.Value;
                    // The saved group is taken only while it is still one of the open groups.
                    if (workspace.ChartGroupAssociations.TryGetValue(item.Key, out calneVo.ChartGroup group) && group != null && calneVo.ChartGroup.Groups != null && calneVo.ChartGroup.Groups.Contains(group))
                        chart.SelectedChartGroup = group;
                    WireChartEvents(chart);
                    CreateDockContainer(chart, chart.Title, PanelKind.Chart, item.Key);
                    connectionState.ReportProgress(chart.Title, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, lorreRia.DataManagerUIData> item in workspace.Watchlists)
                {
                    if (item.Value == null)
                        continue;
                    LoadWatchlistDocument(new dalmeRel.DataManagerUI2(), item.Key, item.Value);
                    connectionState.ReportProgress(string.Empty, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, lorreRia.DataManagerVirtualData> item in workspace.WatchlistsVirtual)
                {
                    if (item.Value == null)
                        continue;
                    LoadWatchlistDocument(new dalmeRel.DataManagerUIVirtual(), item.Key, item.Value);
                    connectionState.ReportProgress(string.Empty, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, garraTra.StockScannerData> item in workspace.Scanners)
                {
                    if (item.Value == null)
                        continue;
                    // As OnAddDocumentClick opens a scanner, with its saved data.
                    DocumentHost host = new DocumentHost();
                    host.Owner = this;
                    host.Scanner = new garraTra.ctlScanner();
                    host.Scanner.Dock = DockStyle.Fill;
                    host.Scanner.OnDocumentTitleChanged += new EventHandler<string>(host.OnScanTextChanged);
                    host.Scanner.SetWorkspaceData(item.Value);
                    CreateDockContainer(host.Scanner, frmMain.LocalizedText53(), PanelKind.Scanner, item.Key);
                    connectionState.ReportProgress(frmMain.LocalizedText53(), ++loaded, count);
                }

                foreach (KeyValuePair<Guid, velroLio.TPOChartWorkspaceData> item in workspace.PriceDistributionCharts)
                {
                    if (item.Value == null)
                        continue;
                    velroLio.TPOChart chart = velroLio.TPOChart.CreateFromWorkspaceData(item.Value);
                    if (chart == null)
                        continue;
                    CreateDockContainer(chart, chart.Title, PanelKind.TPO, item.Key);
                    connectionState.ReportProgress(chart.Title, ++loaded, count);
                }

                if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(DpdPermission, 666, 'ʶ')
                    || RibbonIcebergStrategyVolatilityCone.HasUserPermission(WorkspacePermission, 365, 'Ł'))
                {
                    foreach (KeyValuePair<Guid, IxroLio.Tools.DpdWorkspaceData> item in workspace.DPDs)
                    {
                        if (item.Value == null)
                            continue;
                        IxroLio.Tools.DpdChartControl dpd = IxroLio.Tools.DpdChartControl.CreateFromWorkspaceData(item.Value, brameDorFolders.imageFolder);
                        if (dpd == null)
                            continue;
                        string title = item.Value.Symbol != null && !string.IsNullOrEmpty(item.Value.Symbol.Name) ? item.Value.Symbol.Name : frmMain.LocalizedText49();
                        CreateDockContainer(dpd, title, PanelKind.Dpd, item.Key);
                        connectionState.ReportProgress(title, ++loaded, count);
                    }
                }

                if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(MarketStrategyPermission, 766, '˒')
                    || RibbonIcebergStrategyVolatilityCone.HasUserPermission(WorkspacePermission, 990, 'ϲ'))
                {
                    foreach (KeyValuePair<Guid, IxroLio.Tools.DpdWorkspaceData> item in workspace.MarketStrategyTools)
                    {
                        if (item.Value == null)
                            continue;
                        IxroLio.Tools.ctlMarketStrategy marketStrategy = IxroLio.Tools.ctlMarketStrategy.CreateFromWorkspaceData(item.Value, brameDorFolders.imageFolder);
                        if (marketStrategy == null)
                            continue;
                        string title = item.Value.Symbol != null && !string.IsNullOrEmpty(item.Value.Symbol.Name) ? item.Value.Symbol.Name : frmMain.LocalizedText50();
                        CreateDockContainer(marketStrategy, title, PanelKind.MarketStrategy, item.Key);
                        connectionState.ReportProgress(title, ++loaded, count);
                    }
                }

                foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> item in workspace.OrderManagers)
                {
                    DataFeed.ctlBaseOrderManager manager = CreateSavedControl(item.Value) as DataFeed.ctlBaseOrderManager;
                    if (manager == null)
                        continue;
                    manager.Dock = DockStyle.Fill;
                    manager.SetWorkspaceData(item.Value.Item2);
                    string title = chartStrategy.GetOrderManagerTitle<DataFeed.ctlBaseOrderManager>(manager, 'j', 8);
                    if (string.IsNullOrEmpty(title))
                        title = frmMain.LocalizedText52();
                    CreateDockContainer(manager, title, PanelKind.ORDER_MANAGER, item.Key);
                    connectionState.ReportProgress(title, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> item in workspace.Portfolios)
                {
                    DataFeed.ctlBasePortfolio portfolio = CreateSavedControl(item.Value) as DataFeed.ctlBasePortfolio;
                    if (portfolio == null)
                        continue;
                    portfolio.Dock = DockStyle.Fill;
                    portfolio.SetWorkspaceData(item.Value.Item2);
                    string title = RibbonIcebergStrategyComparison.GetPortfolioTitle<DataFeed.ctlBasePortfolio>(portfolio, 'ͷ', 887);
                    CreateDockContainer(portfolio, title, PanelKind.Portfolio, item.Key);
                    connectionState.ReportProgress(title, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, lorriTix.OverspreadScannerData> item in workspace.OverSpreadScannersMonitors)
                {
                    if (item.Value == null)
                        continue;
                    lorriTix.ctlCointegrationResult result = new lorriTix.ctlCointegrationResult(item.Value.MinCointegrationValue, item.Value.StatisticalPeriods, item.Value.ScorePeriods);
                    result.Dock = DockStyle.Fill;
                    result.ID = item.Key;
                    result.Calculate(item.Value.symbols, item.Value, false);
                    CreateDockContainer(result, result.Title, PanelKind.Cointegration, item.Key);
                    connectionState.ReportProgress(result.Title, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, List<byte>> item in workspace.OptionsPortfolios)
                {
                    if (item.Value == null)
                        continue;
                    galdaLio.Portfolio.PortfolioData portfolioData = galdaLio.Portfolio.PortfolioData.LoadFromStream(item.Value, false, workspaceTime);
                    if (portfolioData == null)
                        continue;
                    IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = new IxroLio.Portfolio.ctlIxroLioPortfolio(portfolioData);
                    portfolioControl.Dock = DockStyle.Fill;
                    string title = ChartSizeHelper.GetPortfolioTitle<galdaLio.Portfolio.PortfolioData>(portfolioData, 427, 'Ɖ');
                    CreateDockContainer(portfolioControl, title, PanelKind.Portfolio, item.Key);
                    connectionState.ReportProgress(title, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, List<byte>> item in workspace.OptionsStrategies)
                {
                    if (item.Value == null)
                        continue;
                    // As MainRibbonForm.WorkspaceLoading.cs: the strategy's file is opened unless it is missing from the map or from the
                    // disk, or was written more than 60 s after the workspace; then the saved bytes are. A path under the
                    // saved user directory is moved under baseFolder.
                    bool fromFile = true;
                    string fileName;
                    if (workspace.OptionsStrategiesFileNames == null || !workspace.OptionsStrategiesFileNames.TryGetValue(item.Key, out fileName) || fileName == null)
                        fileName = string.Empty;
                    if (string.IsNullOrEmpty(fileName))
                    {
                        fromFile = false;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(workspace.UserDirectory) && fileName.StartsWith(workspace.UserDirectory))
                            fileName = fileName.Replace(workspace.UserDirectory, baseFolder);
                        if (File.Exists(fileName))
                        {
                            DateTime written = File.GetLastWriteTime(fileName);
                            if (Math.Abs((written - workspaceTime).TotalSeconds) > 60.0 && written > workspaceTime)
                                fromFile = false;
                        }
                        else
                            fromFile = false;
                    }
                    IxroLio.UI.AbstractPartControl part = fromFile ? OpenStrategyView(this, fileName, false) : LoadStrategyControl(item.Value, false);
                    IxroLio.Strategy.Controls.ctlStrategy strategyControl = part as IxroLio.Strategy.Controls.ctlStrategy;
                    if (strategyControl == null || strategyControl.Strategy == null)
                        continue;
                    CreateDockContainer(strategyControl, strategyControl.Strategy.Name, PanelKind.Strategy, item.Key);
                    if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(workspace.UserDirectory) && File.Exists(fileName))
                        galdaLio.Strategies.StrategiesManagement.SetStrategyName(strategyControl.Strategy, fileName);
                    connectionState.ReportProgress(strategyControl.Strategy.Name, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, IxroLio.Volatility.Controls.Charts.IVCompareData> item in workspace.IVComparisons)
                {
                    if (item.Value == null)
                        continue;
                    IxroLio.Volatility.Controls.Charts.ctlImpliedCompare compare = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.CreateFromIVData(item.Value);
                    if (compare == null)
                        continue;
                    compare.Dock = DockStyle.Fill;
                    CreateDockContainer(compare, RibbonIcebergIVCompare.GetStringFifth(), PanelKind.ImpliedCompare, item.Key);
                    connectionState.ReportProgress(RibbonIcebergIVCompare.GetStringFifth(), ++loaded, count);
                }

                foreach (KeyValuePair<Guid, List<byte>> item in workspace.VolatilityFinders)
                {
                    if (item.Value == null || item.Value.Count < 1)
                        continue;
                    // As CreateHistoricalImpliedComparison opens the comparison, with its saved data.
                    IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison comparison = new IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison();
                    comparison.Dock = DockStyle.Fill;
                    comparison.SetWorkspaceData(item.Value);
                    string title = SplashScreen.GetComparisonTitle<IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison>(comparison, 520, 552);
                    CreateDockContainer(comparison, title, PanelKind.HistoricalImpliedComparison, item.Key);
                    comparison.OnOpenChart += OnComparisonOpenChart;
                    comparison.OnCreateStrategy += OnComparisonCreateStrategy;
                    connectionState.ReportProgress(title, ++loaded, count);
                }

                foreach (KeyValuePair<Guid, IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData> item in workspace.PremiumIntelligence)
                {
                    if (item.Value == null)
                        continue;
                    // As OnPremiumAddClick opens the panel, with its saved data.
                    IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence premium = new IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence();
                    ThemeSelectorControl.SetDock(premium, DockStyle.Fill, 328, 'ĳ');
                    premium.SetWorkspaceData(item.Value);
                    CreateDockContainer(premium, SplashForm.DecodeString(4L, '/', 3, 727893072), PanelKind.PremiumIntelligence, item.Key);
                    connectionState.ReportProgress(string.Empty, ++loaded, count);
                }

                // The welcome page comes last, as the start opens it (MainRibbonForm.IndicatorMenus.cs).
                if (workspace.WelcomeID != Guid.Empty)
                {
                    CreateDockContainer(new WelcomePanel(this), frmMain.LocalizedText58(), (PanelKind)1, workspace.WelcomeID);
                    connectionState.ReportProgress(frmMain.LocalizedText58(), ++loaded, count);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        // A saved watchlist grid: its data loaded back, then set up and docked as a new one is (ConfigureWatchlist).
        private void LoadWatchlistDocument(dalmeRel.ctlWatchlist watchlist, Guid id, object data)
        {
            watchlist.Dock = DockStyle.Fill;
            watchlist.ID = id;
            watchlist.LoadData(data);
            ConfigureWatchlist(watchlist, false);
        }

        // The control of a saved order manager or portfolio: its type, named in the workspace, made with its empty
        // constructor; null when no loaded assembly holds that type.
        private static Control CreateSavedControl(Tuple<string, List<byte>> saved)
        {
            if (saved == null || string.IsNullOrEmpty(saved.Item1) || saved.Item2 == null)
                return null;
            Type type = Type.GetType(saved.Item1, false);
            if (type == null)
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(saved.Item1, false)).FirstOrDefault(t => t != null);
            if (type == null)
                return null;
            return Activator.CreateInstance(type) as Control;
        }
    }
}
