/*
 * Captures the main ribbon window as a MainWindowWorkspace: the window's geometry and title, each
 * docked panel's saved state keyed by its dock item GUID, the data feed names those panels use,
 * the docking layout, and the selected and welcome documents. BuildWorkspace walks the dock
 * containers and asks each hosted control for its workspace data according to its concrete type.
 * It stores that data in the workspace dictionary for that type, giving the dock item a new GUID
 * when the key is already taken. The set p is shared with strategy and portfolio saving, so a
 * strategy file written earlier is read back rather than saved again. Progress is published after
 * each panel, and the ribbon's OperationCount stays raised for the whole run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using garraTra;
using lorreRia;
using zalneBex;
using lorriTix;
using velroLio;
using galdaLio;
using brameDor;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Comparison;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns one of three results. It returns the filled workspace normally, a workspace
        /// holding only the window fields when LoadDockContainers returns null, and null when any
        /// exception is thrown, after logging it through Logger.Main. p is read and extended while
        /// strategies are saved, and it is passed to portfolio serialization. A strategy file whose
        /// path is already in p is read from disk instead of being saved again.
        /// </summary>
        internal MainWindowWorkspace BuildWorkspace(HashSet<string> p)
        {
            // Declared outside the try so that finally can pass it to ResetSubscribers on every
            // exit path.
            ProgressForm progress = null;
            try
            {
                // Raised before any other work and lowered in finally, so the counter stays
                // balanced on the early return, the normal return and the exception path alike.
                Interlocked.Increment(ref this.ribbonControl.OperationCount);
                progress = ProgressForm.DetachAll();
                this.LogDebug(brameDor.Resources.Forms.frmMainImages.DecodeString(2, 12, 323199215, 12) + this.get_SessionId().ToString());
                // The window fields are filled before the dock containers are read, so even the
                // early return below hands back a workspace carrying the window state, location,
                // size and title.
                MainWindowWorkspace mainWindowWorkspace = new MainWindowWorkspace
                {
                    WindowID = this.get_SessionId(),
                    WindowState = base.WindowState,
                    WindowLocation = base.Location,
                    WindowSize = base.Size,
                    ScreenWorkingArea = SystemInformation.WorkingArea,
                    UserDirectory = MainWindow.UserDirectoryPath,
                    Title = this.get_Title()
                };
                List<DockContainerItem> list = this.LoadDockContainers();
                // A null list leaves nothing to walk, and Publish is never called for this run.
                if (list == null)
                {
                    return mainWindowWorkspace;
                }
                // The title of the dock item hosting the current content is used only in the debug
                // log below. When no dock item hosts that content, an empty title is logged.
                string activeTitle = string.Empty;
                beeDockContainerItem activeItem = this.FindDockItemForControl(this.ResolveContent()) as beeDockContainerItem;
                if (activeItem != null)
                {
                    activeTitle = activeItem.Text;
                }
                // Titles for the same log line. Null entries are skipped here, and the main loop
                // skips them too because they fail the beeDockContainerItem cast.
                List<string> o = new List<string>();
                foreach (DockContainerItem dockContainerItem in list)
                {
                    if (dockContainerItem == null)
                    {
                        continue;
                    }
                    o.Add(dockContainerItem.Text);
                }
                Logger.Debugger.DebugFormat(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.DecodeString(265563644, null, 8), activeTitle, string.Join(PowerSavingsPanel.DecodeString(25442661, 5, 6, 2), o));
                // total counts every entry in the list, including null and skipped ones, but done
                // only advances when an item reaches the end of the loop body; any continue skips
                // the increment. For example, with 5 items where one is null and one chart has no
                // template, the published values run 0/5, 1/5, 2/5, 3/5 and end below total.
                int total = list.Count;
                int done = 0;
                ProgressForm.Publish(progress, done, total);
                // Feed names gathered across all panels. Because it is a set, a feed used by three
                // charts is held once.
                HashSet<string> hashSet = new HashSet<string>();
                foreach (DockContainerItem dockContainerItem2 in list)
                {
                    beeDockContainerItem beeDockContainerItem = dockContainerItem2 as beeDockContainerItem;
                    if (beeDockContainerItem == null)
                    {
                        continue;
                    }
                    this.LogDebug(brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf), 2043845182, 5) + dockContainerItem2.Text);
                    object obj = this.FindDockedControl(beeDockContainerItem);
                    // Items whose docked object is not a Control are skipped without storing
                    // anything.
                    if (!(obj is Control))
                    {
                        continue;
                    }
                    // Each branch below follows the same pattern: fetch the control's data, skip
                    // on null, regenerate the dock item's GUID until it is free in that branch's
                    // dictionary, add the data under it, and record the feed names the control
                    // reports. The type tests run in order, so a control that matches more than
                    // one type is handled by the first match.
                    miraFen.ctlChart chartDX = obj as miraFen.ctlChart;
                    if (chartDX != null)
                    {
                        // A null template skips the item entirely, so the chart leaves neither a
                        // template entry nor a group association.
                        miraFen.ChartTemplate templateDX = chartDX.GetChartTemplate(false);
                        if (templateDX == null)
                        {
                            continue;
                        }
                        // The loop repeats until the key is free. The new GUID is written both to
                        // the dock item and to the chart's ID, so the saved key matches the live
                        // control.
                        while (mainWindowWorkspace.ChartsDX.ContainsKey(beeDockContainerItem.GUID))
                        {
                            beeDockContainerItem.GUID = Guid.NewGuid();
                            chartDX.ID = beeDockContainerItem.GUID;
                        }
                        mainWindowWorkspace.ChartsDX.Add(beeDockContainerItem.GUID, templateDX);
                        // The group ID lives in a separate dictionary under the same GUID, so
                        // restoring a chart's group link depends on using the key its template was
                        // saved under.
                        mainWindowWorkspace.ChartGroupAssociations.Add(beeDockContainerItem.GUID, chartDX.GroupID);
                        // Both the live feed and the feed named in the symbol selection are
                        // recorded. If they are the same name, the set keeps one.
                        if (chartDX.DataFeed != null)
                        {
                            hashSet.Add(chartDX.DataFeed.DataFeedName);
                        }
                        if (chartDX.SymbolSelection != null)
                        {
                            hashSet.Add(chartDX.SymbolSelection.DataFeed);
                        }
                    }
                    else if (obj is beeChart.ctlChart2)
                    {
                        beeChart.ctlChart2 ctlChart = (beeChart.ctlChart2)obj;
                        // A ctlChart2 with no inner Chart is skipped before its template is
                        // requested.
                        if (ctlChart.Chart == null)
                        {
                            continue;
                        }
                        beeChart.ChartTemplate template = ctlChart.GetChartTemplate() as beeChart.ChartTemplate;
                        if (template == null)
                        {
                            continue;
                        }
                        // As in the other branches, a GUID that is already used as a key gets a
                        // fresh GUID before Add; the group associations share that key.
                        while (mainWindowWorkspace.Charts.ContainsKey(beeDockContainerItem.GUID) || mainWindowWorkspace.ChartGroupAssociations.ContainsKey(beeDockContainerItem.GUID))
                        {
                            beeDockContainerItem.GUID = Guid.NewGuid();
                        }
                        mainWindowWorkspace.Charts.Add(beeDockContainerItem.GUID, template);
                        mainWindowWorkspace.ChartGroupAssociations.Add(beeDockContainerItem.GUID, ctlChart.GroupID);
                        // Feed names come from the inner chart rather than from the control
                        // itself, and a null list adds nothing.
                        IList<string> requiredDataFeeds = ctlChart.Chart.GetRequiredDataFeeds();
                        if (requiredDataFeeds != null)
                        {
                            foreach (string dataFeedName in requiredDataFeeds)
                            {
                                hashSet.Add(dataFeedName);
                            }
                        }
                    }
                    else if (obj is DataManagerUI2)
                    {
                        DataManagerUI2 ctlWatchlist = (DataManagerUI2)obj;
                        // Only DataManagerUIData is kept. Any other return type becomes null
                        // through the as cast, and the watchlist is left out.
                        DataManagerUIData dataManagerUIData = ctlWatchlist.GetWorkspaceData() as DataManagerUIData;
                        if (dataManagerUIData != null)
                        {
                            while (mainWindowWorkspace.Watchlists.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                                ctlWatchlist.ID = beeDockContainerItem.GUID;
                            }
                            mainWindowWorkspace.Watchlists.Add(beeDockContainerItem.GUID, dataManagerUIData);
                            foreach (string dataFeedName in dataManagerUIData.AllDataFeedsNames)
                            {
                                hashSet.Add(dataFeedName);
                            }
                        }
                    }
                    else if (obj is DataManagerUIVirtual)
                    {
                        DataManagerUIVirtual ctlWatchlist2 = (DataManagerUIVirtual)obj;
                        // Virtual watchlists go into WatchlistsVirtual, a separate dictionary from
                        // Watchlists, so GUID uniqueness is checked only against other virtual
                        // watchlists.
                        DataManagerVirtualData dataManagerVirtualData = ctlWatchlist2.GetWorkspaceData() as DataManagerVirtualData;
                        if (dataManagerVirtualData != null)
                        {
                            while (mainWindowWorkspace.WatchlistsVirtual.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                                ctlWatchlist2.ID = beeDockContainerItem.GUID;
                            }
                            mainWindowWorkspace.WatchlistsVirtual.Add(beeDockContainerItem.GUID, dataManagerVirtualData);
                            foreach (string dataFeedName in dataManagerVirtualData.AllDataFeedsNames)
                            {
                                hashSet.Add(dataFeedName);
                            }
                        }
                    }
                    else if (obj is ctlScanner)
                    {
                        // When the GUID is regenerated here, only the dock item carries the new
                        // key; the scanner control's own ID is not touched.
                        StockScannerData stockScannerData = ((ctlScanner)obj).GetWorkspaceData() as StockScannerData;
                        if (stockScannerData != null)
                        {
                            while (mainWindowWorkspace.Scanners.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                            }
                            mainWindowWorkspace.Scanners.Add(beeDockContainerItem.GUID, stockScannerData);
                            foreach (string dataFeedName in stockScannerData.AllDataFeedsNames)
                            {
                                hashSet.Add(dataFeedName);
                            }
                        }
                    }
                    else if (obj is TPOChart)
                    {
                        TPOChart tpoChart = (TPOChart)obj;
                        TPOChartWorkspaceData tpoChartWorkspaceData = tpoChart.GetWorkspaceData() as TPOChartWorkspaceData;
                        if (tpoChartWorkspaceData != null)
                        {
                            while (mainWindowWorkspace.PriceDistributionCharts.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                                tpoChart.ID = beeDockContainerItem.GUID;
                            }
                            mainWindowWorkspace.PriceDistributionCharts.Add(beeDockContainerItem.GUID, tpoChartWorkspaceData);
                            // Only the symbol selection nested inside the saved selection
                            // contributes a feed, and either missing level skips the feed.
                            if (tpoChartWorkspaceData.selection != null && tpoChartWorkspaceData.selection.SymbolSelection != null)
                            {
                                hashSet.Add(tpoChartWorkspaceData.selection.SymbolSelection.DataFeed);
                            }
                        }
                    }
                    else if (obj is ctlDPD)
                    {
                        // The DPD control's ID is not updated if its GUID changes; only the dock
                        // item holds the new key.
                        DpdWorkspaceData dpdWorkspaceData = ((ctlDPD)obj).GetWorkspaceData() as DpdWorkspaceData;
                        if (dpdWorkspaceData != null)
                        {
                            while (mainWindowWorkspace.DPDs.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                            }
                            mainWindowWorkspace.DPDs.Add(beeDockContainerItem.GUID, dpdWorkspaceData);
                            if (dpdWorkspaceData.Selection != null)
                            {
                                hashSet.Add(dpdWorkspaceData.Selection.DataFeed);
                            }
                        }
                    }
                    else if (obj is ctlMarketStrategy)
                    {
                        // This control yields the same DpdWorkspaceData type as the DPD panel, but
                        // it is stored in MarketStrategyTools, which keeps the two kinds apart in
                        // the workspace.
                        DpdWorkspaceData marketStrategyData = ((ctlMarketStrategy)obj).GetWorkspaceData() as DpdWorkspaceData;
                        if (marketStrategyData != null)
                        {
                            while (mainWindowWorkspace.MarketStrategyTools.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                            }
                            mainWindowWorkspace.MarketStrategyTools.Add(beeDockContainerItem.GUID, marketStrategyData);
                            if (marketStrategyData.Selection != null)
                            {
                                hashSet.Add(marketStrategyData.Selection.DataFeed);
                            }
                        }
                    }
                    else if (obj is ctlBaseOrderManager)
                    {
                        ctlBaseOrderManager ctlBaseOrderManager = (ctlBaseOrderManager)obj;
                        // Order managers save raw bytes, and anything that is not a List<byte>
                        // skips the item.
                        List<byte> workspaceData = ctlBaseOrderManager.GetWorkspaceData() as List<byte>;
                        if (workspaceData == null)
                        {
                            continue;
                        }
                        // The branch accepts any subclass of ctlBaseOrderManager, so the concrete
                        // type's full name is stored alongside the bytes. Order managers add no
                        // data feed names.
                        Tuple<string, List<byte>> tuple = new Tuple<string, List<byte>>(ctlBaseOrderManager.GetType().FullName, workspaceData);
                        while (mainWindowWorkspace.OrderManagers.ContainsKey(beeDockContainerItem.GUID))
                        {
                            beeDockContainerItem.GUID = Guid.NewGuid();
                            ctlBaseOrderManager.ID = beeDockContainerItem.GUID;
                        }
                        mainWindowWorkspace.OrderManagers.Add(beeDockContainerItem.GUID, tuple);
                    }
                    else if (obj is ctlBasePortfolio)
                    {
                        ctlBasePortfolio ctlBasePortfolio = (ctlBasePortfolio)obj;
                        List<byte> list2 = ctlBasePortfolio.GetWorkspaceData() as List<byte>;
                        if (list2 == null)
                        {
                            continue;
                        }
                        // Like order managers, portfolios store their concrete type name with the
                        // bytes and contribute no feed names.
                        Tuple<string, List<byte>> tuple2 = new Tuple<string, List<byte>>(ctlBasePortfolio.GetType().FullName, list2);
                        while (mainWindowWorkspace.Portfolios.ContainsKey(beeDockContainerItem.GUID))
                        {
                            beeDockContainerItem.GUID = Guid.NewGuid();
                            ctlBasePortfolio.ID = beeDockContainerItem.GUID;
                        }
                        mainWindowWorkspace.Portfolios.Add(beeDockContainerItem.GUID, tuple2);
                    }
                    else if (obj is ctlCointegrationResult)
                    {
                        ctlCointegrationResult ctlCointegrationResult = (ctlCointegrationResult)obj;
                        OverspreadScannerData overspreadScannerData = ctlCointegrationResult.GetWorkspaceData() as OverspreadScannerData;
                        if (overspreadScannerData != null)
                        {
                            while (mainWindowWorkspace.OverSpreadScannersMonitors.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                                ctlCointegrationResult.ID = beeDockContainerItem.GUID;
                            }
                            mainWindowWorkspace.OverSpreadScannersMonitors.Add(beeDockContainerItem.GUID, overspreadScannerData);
                            // Null or empty feed names are filtered out here, whereas the other
                            // branches add whatever name they receive.
                            if (overspreadScannerData.DataFeeds != null)
                            {
                                foreach (string dataFeedName in overspreadScannerData.DataFeeds)
                                {
                                    if (!string.IsNullOrEmpty(dataFeedName))
                                    {
                                        hashSet.Add(dataFeedName);
                                    }
                                }
                            }
                        }
                    }
                    else if (obj is ctlIxroLioPortfolio)
                    {
                        ctlIxroLioPortfolio ctlIxroLioPortfolio = (ctlIxroLioPortfolio)obj;
                        List<byte> portfolioData = null;
                        // p is passed into portfolio serialization, the same set the strategy
                        // branch fills. A null Portfolio leaves portfolioData null, and the item
                        // is skipped.
                        if (ctlIxroLioPortfolio.Portfolio != null)
                        {
                            portfolioData = ctlIxroLioPortfolio.Portfolio.SaveToStream(p) as List<byte>;
                        }
                        if (portfolioData != null)
                        {
                            while (mainWindowWorkspace.OptionsPortfolios.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                                ctlIxroLioPortfolio.ID = beeDockContainerItem.GUID;
                            }
                            mainWindowWorkspace.OptionsPortfolios.Add(beeDockContainerItem.GUID, portfolioData);
                            // Portfolio is read again here. It must be non-null, because
                            // portfolioData can only have been set through it.
                            List<string> portfolioDataFeeds = ctlIxroLioPortfolio.Portfolio.GetDataFeeds();
                            if (portfolioDataFeeds != null)
                            {
                                foreach (string dataFeedName in portfolioDataFeeds)
                                {
                                    hashSet.Add(dataFeedName);
                                }
                            }
                        }
                    }
                    else if (obj is ctlStrategy)
                    {
                        // The strategy is read through the AbstractPartControl base, and a control
                        // with no strategy is skipped.
                        var strategy = ((AbstractPartControl)(ctlStrategy)obj).Strategy;
                        if (strategy == null)
                        {
                            continue;
                        }
                        List<byte> strategyData = null;
                        // The bytes come from one of three sources, tried in order. First, a file
                        // whose name is already in p is read as written earlier. Second, otherwise
                        // the strategy is saved to its file, read back, and the name added to p.
                        // Third, failing both, SaveToStream serializes it in memory. For example,
                        // two panels sharing file X with p empty: the first saves X and adds it to
                        // p, the second finds X in p and only reads it.
                        string strategyFileName = StrategiesManagement.GetStrategyFileName(strategy);
                        if (!string.IsNullOrEmpty(strategyFileName))
                        {
                            if (p.Contains(strategyFileName))
                            {
                                // If a file listed in p no longer exists, nothing is read and the
                                // in-memory fallback below takes over.
                                if (File.Exists(strategyFileName))
                                {
                                    strategyData = File.ReadAllBytes(strategyFileName).ToList();
                                    Logger.Debugger.DebugFormat(PowerSavingsPanel.DecodeString(25443720, 2, 6, 7), strategyFileName);
                                }
                            }
                            else if (strategy.SaveToFile(strategyFileName, StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
                            {
                                strategyData = File.ReadAllBytes(strategyFileName).ToList();
                                if (p != null)
                                {
                                    p.Add(strategyFileName);
                                }
                            }
                        }
                        // Reached with null when there is no file name, when the listed file is
                        // missing, or when SaveToFile returned false.
                        if (strategyData == null)
                        {
                            strategyData = strategy.SaveToStream(StrategyContext.DEFAULT_SAVE_VERIFY) as List<byte>;
                        }
                        // If in-memory saving also fails, the strategy is skipped and no file name
                        // entry is written for it.
                        if (strategyData == null)
                        {
                            continue;
                        }
                        while (mainWindowWorkspace.OptionsStrategies.ContainsKey(beeDockContainerItem.GUID))
                        {
                            beeDockContainerItem.GUID = Guid.NewGuid();
                        }
                        mainWindowWorkspace.OptionsStrategies.Add(beeDockContainerItem.GUID, strategyData);
                        IList<IDataFeed> strategyDataFeeds = strategy.RequiredDataFeeds;
                        if (strategyDataFeeds != null)
                        {
                            foreach (IDataFeed dataFeed in strategyDataFeeds)
                            {
                                if (dataFeed != null)
                                {
                                    hashSet.Add(dataFeed.DataFeedName);
                                }
                            }
                        }
                        // The file name dictionary is keyed by the final GUID. Removing an
                        // existing entry first avoids the exception Add throws on a duplicate key.
                        // The name is fetched again here, so it can be null or empty when the
                        // strategy has no file.
                        if (mainWindowWorkspace.OptionsStrategiesFileNames.ContainsKey(beeDockContainerItem.GUID))
                        {
                            mainWindowWorkspace.OptionsStrategiesFileNames.Remove(beeDockContainerItem.GUID);
                        }
                        mainWindowWorkspace.OptionsStrategiesFileNames.Add(beeDockContainerItem.GUID, StrategiesManagement.GetStrategyFileName(strategy));
                    }
                    else if (obj is ctlImpliedCompare)
                    {
                        IVCompareData compareData = ((ctlImpliedCompare)obj).GetWorkspaceData() as IVCompareData;
                        if (compareData != null)
                        {
                            // The compare control's ID is not updated when the GUID is
                            // regenerated.
                            while (mainWindowWorkspace.IVComparisons.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                            }
                            mainWindowWorkspace.IVComparisons.Add(beeDockContainerItem.GUID, compareData);
                            // Each of the two symbols contributes its own feed, and a missing
                            // symbol is skipped independently of the other.
                            if (compareData.Symbol1 != null)
                            {
                                hashSet.Add(compareData.Symbol1.DataFeed);
                            }
                            if (compareData.Symbol2 != null)
                            {
                                hashSet.Add(compareData.Symbol2.DataFeed);
                            }
                        }
                    }
                    else if (obj is CtlHistoricalImpliedComparison)
                    {
                        // Unlike the other controls, this one is handed the feed set itself
                        // instead of having its names added afterwards. An empty byte list is
                        // treated the same as null, and nothing is stored.
                        List<byte> volatilityData = ((CtlHistoricalImpliedComparison)obj).GetWorkspaceData(hashSet) as List<byte>;
                        if (volatilityData != null && volatilityData.Count > 0)
                        {
                            while (mainWindowWorkspace.VolatilityFinders.ContainsKey(beeDockContainerItem.GUID))
                            {
                                beeDockContainerItem.GUID = Guid.NewGuid();
                            }
                            mainWindowWorkspace.VolatilityFinders.Add(beeDockContainerItem.GUID, volatilityData);
                        }
                    }
                    mainWindowWorkspace.DataFeeds.AddRange(hashSet);
                    // Lets the UI thread handle pending messages, such as repainting the progress
                    // display, between panels. Other UI events can also run while the workspace is
                    // only partly built.
                    Application.DoEvents();
                    done++;
                    ProgressForm.Publish(progress, done, total);
                }
                this.LogDebug(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.DecodeString(493964621, 4, '©'));
                // String.Replace returns a new string, so only the copy stored in the workspace
                // changes; the dock manager's own layout definition stays as it was. The
                // replacement runs only when the first marker is found.
                mainWindowWorkspace.DockingLayout = this.ribbonControl.DockManager.LayoutDefinition;
                if (mainWindowWorkspace.DockingLayout.Contains(brameDor.Resources.Forms.frmMain.DecodeString('\u001D', 869899849, 2)))
                {
                    mainWindowWorkspace.DockingLayout = this.ribbonControl.DockManager.LayoutDefinition.Replace(brameDor.Resources.Forms.frmMain.DecodeString('@', 869899848, 3), brameDor.Resources.Forms.Ribbon.RibbonWindow.DecodeString(typeof(AboutGroup), 2043845213, 6));
                }
                this.LogDebug(ResourceLookup.DecodeString(14, typeof(RibbonTypeMarker), 1, 1178900955));
                // The active content is looked up again after the loop because GUIDs may have been
                // regenerated during it. Reading the GUID now records the final key under which
                // the selected panel was saved.
                beeDockContainerItem selectedDockItem = this.FindDockItemForControl(this.ResolveContent()) as beeDockContainerItem;
                if (selectedDockItem != null)
                {
                    mainWindowWorkspace.SelectedDocumentID = selectedDockItem.GUID;
                }
                // The welcome panel is found by type. If none is open, WelcomeID keeps its default
                // value.
                beeDockContainerItem welcomeDockItem = this.FindDockItemForControl(this.FindControlByType(typeof(WelcomePanel))) as beeDockContainerItem;
                if (welcomeDockItem != null)
                {
                    mainWindowWorkspace.WelcomeID = welcomeDockItem.GUID;
                }
                return mainWindowWorkspace;
            }
            catch (Exception ex)
            {
                // Any failure discards the partly built workspace, so callers get null rather than
                // the partial object.
                Logger.Main.Error(ex);
                return null;
            }
            finally
            {
                // Runs on every exit, including the early return and the exception path, so the
                // progress form is reset and the operation count is lowered once per call.
                ProgressForm.ResetSubscribers(progress);
                Interlocked.Decrement(ref this.ribbonControl.OperationCount);
            }
        }
    }
}
