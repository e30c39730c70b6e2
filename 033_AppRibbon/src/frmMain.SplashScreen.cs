/*
 * Builds a MainWindowWorkspace snapshot of the ribbon window. It first records the window
 * placement and title, then one serialized entry per docked document, the data feed names those
 * documents use, the docking layout, and the active and welcome document IDs. LoadWorkspace walks
 * the dock items once and dispatches each hosted control by its concrete type to a branch that
 * fetches that control's state. Each branch gives the document a GUID not yet used in its target
 * dictionary and stores the state under it. A splash screen shows progress and is closed in the
 * finally block. The charts set passed in is read and can be extended by the strategy branch, so
 * the caller sees file names added during the call.
 */
using garraTra;
using lorreRia;
using zalneBex;
using lorriTix;
using velroLio;
using galdaLio;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Comparison;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Interface

        /// <summary>
        /// Load the main window workspace.
        /// </summary>
        /// <param name="charts">File names of the strategies already saved.</param>
        /// <returns>Return the Main window workspace.</returns>
        internal MainWindowWorkspace LoadWorkspace(HashSet<string> charts)
        {
            #region Declarations

            // Stays null on failure, because the catch block returns null. Callers get a full
            // snapshot, a window-only snapshot from the early return, or null.
            MainWindowWorkspace result = null;
            // Counts only documents that reach the end of a branch; documents skipped by continue
            // do not advance it. With 5 dock items of which 2 are skipped, the bar ends at 3 of 5.
            int progress = 0;
            // Declared outside the try so the finally block can reach it. It stays null if an
            // exception comes before the splash is created, and that null is what the finally
            // block then passes on.
            ResourceReleaser splash = null;

            #endregion

            // Every step runs inside this try. Any exception is logged and turns the whole result
            // into null, while the finally block still closes the splash and decrements
            // lastUpdateTicks.
            try
            {
                #region Initialization

                // lastUpdateTicks is passed by reference here and decremented atomically in the
                // finally block, so these two calls bracket the whole method.
                RibbonBroker.IncrementCounter(ref lastUpdateTicks, '\u0371', '\u0300');

                // Created before any document work, so the progress updates below have a splash to
                // report into.
                splash = ExceptionPolicy.CreateSplash();

                // Debug trace carrying the current form ID as text.
                WriteDebugMessage(RibbonOverSpreadView.FormatString<string, object>(
                    frmOptimizeParameter.DecodeString(5, null, 826343026, 1L),
                    GetFormId().ToString(), 828, '\u0359'));

                #endregion

                #region Business

                // Create main window workspace object.
                result = new MainWindowWorkspace
                {
                    WindowID = GetFormId(),
                    WindowState = this.WindowState,
                    WindowLocation = this.Location,
                    WindowSize = this.Size,
                    ScreenWorkingArea = RibbonNewsReader.GetWorkingArea(971, 966),
                    UserDirectory = RibbonHelp.GetUserDirectory('^', 'W'),
                    Title = Title(),
                };

                // Get the list of current dock container items.
                List<DockContainerItem> 
                    list = GetDockItems();
                // With no dock item list the method returns with only the window fields filled.
                // The finally block still closes the splash, and DockingLayout, SelectedDocumentID
                // and WelcomeID are left unset.
                if(list == null)
                {
                    return result;
                }
                
                // Text of the active document for the log line below; it stays empty when no
                // active document is found.
                string 
                    msg = string.Empty;
                // The active document is looked up from the control CreateRibbonControl returns,
                // and the as cast yields null for any other dock item type. The same lookup is
                // repeated after the loop to record SelectedDocumentID.
                beeDockContainerItem 
                    activeDoc = FindDockItem(CreateRibbonControl()) as beeDockContainerItem;
                if(activeDoc != null)
                {
                    msg = SoundSettingsControl.GetItemText<BaseItem>(activeDoc, 304, 259);
                }

                // Texts of all non-null dock items, joined into one log line with the active
                // document text, so the log shows the full set before any saving starts.
                List<string> 
                    documentItemsNames = new List<string>();
                // Null entries are skipped. Every other item contributes its text, whether or not
                // it is saved later.
                foreach (object item in list)
                {
                    if(item == null)
                    {
                        continue;
                    }
                    if(item is DockContainerItem)
                    {
                        documentItemsNames.Add(SoundSettingsControl.GetItemText<BaseItem>(item as DockContainerItem, 394, 441));
                    }
                }

                // Log information.
                ctlWelcome.WriteLog<string, Logger, object, object>(
                    RibbonStockScanner.GetLogger('\u0327', 875),
                    FeedConnection.DecodeString(307718973, null, 1),
                    msg,
                    string.Join(RibbonIcebergPortfolio.DecodeString(45597027, null, 4), documentItemsNames),
                    'l', 126);

                // Show the initial progress.
                ExceptionPolicy.UpdateProgress(splash, progress, list.Count);

                // Feed names collected from all documents. As a HashSet it keeps one copy of each
                // name, so two charts on the same feed add it once.
                HashSet<string>
                    cacheDataFeeds = new HashSet<string>(); 
                // Second pass over the same list. Only beeDockContainerItem entries carry the GUID
                // used as dictionary key, so other dock items are neither saved nor counted in
                // progress.
                foreach (DockContainerItem item in list)
                {
                    beeDockContainerItem 
                        doc = item as beeDockContainerItem;
                    if(doc == null)
                    {
                        continue;
                    }

                    // Traces the item being saved before its content is inspected.
                    WriteDebugMessage(RibbonOverSpreadView.FormatString<string, object>(
                        ResourceLookup.DecodeString('r', 144714026, null, 4),
                        SoundSettingsControl.GetItemText<BaseItem>(item, 103, 84), 970, '\u03AF'));

                    // Docked content that is not a Control is skipped without a progress step.
                    Control 
                        control = GetDockedContent(doc) as Control;
                    if(control == null)
                    {
                        continue;
                    }

                    // Dispatch by concrete control type, where the first matching branch wins.
                    // Each branch either stores one entry keyed by doc.GUID or continues to the
                    // next item without reaching the feed cache and progress step below.
                    if(control is miraFen.ctlChart chartV2)
                    {
                        #region Business

                        // Template fetched from the chart. Anything that is not a ChartTemplate,
                        // null included, skips the document.
                        object workspace = RibbonChart_it.GetChartTemplate2<miraFen.ctlChart>(chartV2, false, '\u0329', 827);
                        if(!(workspace is miraFen.ChartTemplate))
                        {
                            continue;
                        }

                        // Make the ID unique.
                        while(result.ChartsDX.ContainsKey(doc.GUID))
                        {
                            // On a GUID clash the document gets a fresh GUID and the chart is
                            // given the same ID, so the dock item, the chart and the stored key
                            // agree.
                            doc.GUID = Guid.NewGuid();
                            RibbonIcebergStrategyVolatilityIndex.SetChartId<miraFen.ctlChart>(chartV2, doc.GUID, '\u036C', 883);
                        }

                        // Set the ID and the associated DataFeed.
                        result.ChartsDX.Add(doc.GUID, (miraFen.ChartTemplate)workspace);

                        // Save the possible snapping with a chart.
                        result.ChartGroupAssociations.Add(doc.GUID, RibbonIcebergStrategyGridAnalysis.GetChartGroup<miraFen.ctlChart>(chartV2, 859, 819));

                        // The chart's own feed is tested for null here and read again below for
                        // its name.
                        if(RibbonIcebergStrategySimpleGridAnalysis.GetDataFeed<miraFen.ctlChart>(chartV2, 32, 8) != null)
                        {
                            cacheDataFeeds.Add(RibbonIcebergStrategySimpleGridAnalysis.GetDataFeed<miraFen.ctlChart>(chartV2, 152, 176).DataFeedName);
                        }

                        // The symbol selection can name a further feed. Both sources are added,
                        // and the HashSet drops repeats.
                        if(brameDor.Resources.UserControls.DataManager.GetSymbolSelection<miraFen.ctlChart>(chartV2, '\u0291', 644) != null)
                        {                         
                            // Save to cache, this list of DataFeeds is unique and dynamic.
                            cacheDataFeeds.Add(brameDor.Resources.UserControls.DataManager.GetSymbolSelection<miraFen.ctlChart>(chartV2, '\u01F6', 483).DataFeed);
                        }

                        #endregion
                    }
                    else if(control is beeChart.ctlChart2 chart)
                    {
                        #region Business

                        // A chart without a source is skipped. The source is needed again below
                        // for its required feeds.
                        if(RibbonIcebergStrategyComparison.GetChartSource<beeChart.ctlChart2>(chart, 796, 826) == null)
                        {
                            continue;
                        }
                        // Same template check as the other chart type, using the beeChart template
                        // type.
                        object wks = RibbonIcebergStrategyVolatilityRealTimeImplied.GetChartTemplate<beeChart.ctlChart2>(chart, 963, 978);
                        if(!(wks is beeChart.ChartTemplate))
                        {
                            continue;
                        }

                        // Make the ID unique.
                        while(result.Charts.ContainsKey(doc.GUID) || result.ChartGroupAssociations.ContainsKey(doc.GUID))
                        {
                            // Uniqueness is checked against both Charts and
                            // ChartGroupAssociations, so the GUID is also free in the group map
                            // shared with the other chart type. In this branch the new ID is not
                            // pushed back to the chart control.
                            doc.GUID = Guid.NewGuid();
                        }

                        // Set the GUID and the associated DataFeed.
                        result.Charts.Add(doc.GUID, (beeChart.ChartTemplate)wks);
                            
                        // Save the possible snapping with a chart.
                        result.ChartGroupAssociations.Add(doc.GUID, RibbonIcebergStrategyVegaInOut.GetChartGroup<beeChart.ctlChart2>(chart, 402, 447));
                           
                        // Save the DataFeed.
                        IList<string> 
                            feeds = RibbonIcebergStrategyComparison.GetChartSource<beeChart.ctlChart2>(chart, 322, 356).GetRequiredDataFeeds() as IList<string>;
                        // Required feeds are taken only when the source returns an IList<string>;
                        // any other result leaves the cache unchanged.
                        if(feeds != null)
                        {
                            foreach (string feed in feeds)
                            {
                                cacheDataFeeds.Add(feed);
                            }
                        }

                        #endregion
                    }
                    else if(control is DataManagerUI2 watchlist)
                    {
                        #region Business

                        // The as cast gives null for a watchlist whose data is not
                        // DataManagerUIData, and such a document stores nothing.
                        DataManagerUIData data = TextBuilder.GetWatchlistData<ctlWatchlist>(watchlist, 604, 'ȸ')
                            as DataManagerUIData;
                        if(data != null)
                        {
                            // Fresh GUIDs are written back to the watchlist, so its ID matches the
                            // stored key.
                            while(result.Watchlists.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                                OrderConfirmationPanel.SetWatchlistId<ctlWatchlist>(watchlist, doc.GUID, 'Ø', 'ü');
                            }
                            result.Watchlists.Add(doc.GUID, data);

                            // Get feeds.
                            foreach (string feed in data.AllDataFeedsNames)
                            {
                                // Every feed name of the watchlist is cached, and repeated names
                                // collapse in the HashSet.
                                cacheDataFeeds.Add(feed);
                            }
                        }

                        #endregion
                    }
                    else if(control is DataManagerUIVirtual watchlistV2)
                    {
                        #region Business

                        // Virtual watchlists are stored in their own dictionary, so a GUID only
                        // has to be unique there.
                        DataManagerVirtualData data = TextBuilder.GetWatchlistData<ctlWatchlist>(watchlistV2, 59, '_')
                            as DataManagerVirtualData;
                        if(data != null)
                        {
                            while(result.WatchlistsVirtual.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                                OrderConfirmationPanel.SetWatchlistId<ctlWatchlist>(watchlistV2, doc.GUID, 'ē', 'ķ');
                            }
                            result.WatchlistsVirtual.Add(doc.GUID, data);

                            // Get feeds.
                            foreach (string feed in data.AllDataFeedsNames)
                            {
                                cacheDataFeeds.Add(feed);
                            }
                        }

                        #endregion
                    }
                    else if(control is ctlScanner scanner)
                    {
                        #region Business

                        // Scanner state; null or a different type stores nothing.
                        StockScannerData data = ResourceLookup.GetScannerData<ctlScanner>(scanner, 293, 265) as StockScannerData;
                        if(data != null)
                        {
                            while(result.Scanners.ContainsKey(doc.GUID))
                            {
                                // Only the key changes here; no ID is written back to the scanner
                                // control.
                                doc.GUID = Guid.NewGuid();
                            }
                            result.Scanners.Add(doc.GUID, data);

                            // Get feeds.
                            foreach (string feed in data.AllDataFeedsNames)
                            {
                                cacheDataFeeds.Add(feed);
                            }
                        }

                        #endregion
                    }
                    else if(control is TPOChart priceDistribution)
                    {
                        #region Business

                        // Price distribution chart state, stored only when it is
                        // TPOChartWorkspaceData.
                        TPOChartWorkspaceData data = PowerSavingsPanel.GetWorkspaceData2<TPOChart>(priceDistribution, 871, 835)
                            as TPOChartWorkspaceData;
                        if(data != null)
                        {
                            while(result.PriceDistributionCharts.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                                RibbonIcebergStrategySimpleGridAnalysis.SetTpoChartId<TPOChart>(priceDistribution, doc.GUID, 735, 'ʕ');
                            }
                            result.PriceDistributionCharts.Add(doc.GUID, data);

                            // Save the DataFeed.
                            if(data.selection != null && data.selection.SymbolSelection != null)
                            {
                                // Both selection and SymbolSelection are checked. A chart with no
                                // symbol chosen still stores its data but adds no feed.
                                cacheDataFeeds.Add(data.selection.SymbolSelection.DataFeed);
                            }
                        }

                        #endregion
                    }
                    else if(control is ctlDPD details)
                    {
                        #region Business

                        // DPD state; its symbol selection, if any, supplies one feed name.
                        DpdWorkspaceData data = FrmSettings.GetDpdWorkspace<ctlDPD>(details, 610, 630) as DpdWorkspaceData;
                        if(data != null)
                        {
                            // The GUID is renewed until it is free in DPDs, and the control itself
                            // is not given the new ID.
                            while(result.DPDs.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                            }

                            // Save data.
                            result.DPDs.Add(doc.GUID, data);

                            // Save the DataFeed.
                            if(frmDatafeedConnectionLost.GetSymbolSelection<DpdWorkspaceData>(data, '\0', 26) != null)
                            {
                                // The selection is fetched twice: once to test for null and once
                                // to read DataFeed.
                                cacheDataFeeds.Add(frmDatafeedConnectionLost.GetSymbolSelection<DpdWorkspaceData>(data, '˔', 718).DataFeed);
                            }
                        }

                        #endregion
                    }
                    else if(control is ctlMarketStrategy marketStrategy)
                    {
                        #region Business

                        // Market strategy tools share the DpdWorkspaceData type with DPDs but live
                        // in MarketStrategyTools, so their keys are checked only there.
                        DpdWorkspaceData data = ComboItemHelper.GetMarketStrategyWorkspace<ctlMarketStrategy>(marketStrategy, '\u0002', 'P')
                            as DpdWorkspaceData;
                        if(data != null)
                        {
                            while(result.MarketStrategyTools.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                            }
                            result.MarketStrategyTools.Add(doc.GUID, data);

                            // Save the DataFeed.
                            if(frmDatafeedConnectionLost.GetSymbolSelection<DpdWorkspaceData>(data, 'ʫ', 689) != null)
                            {
                                cacheDataFeeds.Add(frmDatafeedConnectionLost.GetSymbolSelection<DpdWorkspaceData>(data, 'Å', 223).DataFeed);
                            }
                        }

                        #endregion
                    }
                    else if(control is ctlBaseOrderManager ordersManager)
                    {
                        #region Business

                        // Save data.
                        List<byte> data = (List<byte>)ordersManager.GetWorkspaceData();
                        // A null result skips this document. The direct cast above throws for any
                        // non-null result that is not a List<byte>, and that exception ends the
                        // whole method through the catch block.
                        if(data == null)
                        {
                            continue;
                        }
                        // The stored entry pairs the control's full type name with its bytes,
                        // keeping the kind of order manager next to its data.
                        Tuple<string, List<byte>> entry = new Tuple<string, 
                            List<byte>>(ordersManager.GetType().FullName, data);
                        while(result.OrderManagers.ContainsKey(doc.GUID))
                        {
                            doc.GUID = Guid.NewGuid();
                            // The new GUID is also set on the order manager.
                            StringResources.SetOrderId<ctlBaseOrderManager>(ordersManager, doc.GUID, 'B', 23);
                        }
                        result.OrderManagers.Add(doc.GUID, entry);

                        #endregion
                    }
                    else if(control is ctlBasePortfolio portfolio)
                    {
                        #region Business

                        // Save data.
                        object data = portfolio.GetWorkspaceData();
                        // Portfolio data is type-tested rather than cast, so any result that is
                        // not a List<byte>, null included, skips the document.
                        if(!(data is List<byte>))
                        {
                            continue;
                        }
                        // Same pairing of full type name and bytes as for the order managers.
                        Tuple<string, List<byte>> entry = new Tuple<string, 
                            List<byte>>(portfolio.GetType().FullName, (List<byte>)data);
                        while(result.Portfolios.ContainsKey(doc.GUID))
                        {
                            doc.GUID = Guid.NewGuid();
                            MainWindowWorkspace.SetPortfolioId<ctlBasePortfolio>(portfolio, doc.GUID, 148, 'ð');
                        }
                        result.Portfolios.Add(doc.GUID, entry);

                        #endregion
                    }
                    else if(control is ctlCointegrationResult otr)
                    {
                        #region Business

                        // Cointegration result state. When its GUID must change, the control's ID
                        // property is set directly.
                        OverspreadScannerData data = ResourceLookup.GetCointegrationData<ctlCointegrationResult>(otr, 955, 1013) as OverspreadScannerData;
                        if(data != null)
                        {
                            while(result.OverSpreadScannersMonitors.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                                otr.ID = doc.GUID;
                            }
                            result.OverSpreadScannersMonitors.Add(doc.GUID, data);

                            // Null and empty feed names are filtered out here before caching.
                            if(data.DataFeeds != null)
                            {   
                                foreach (string feed in data.DataFeeds)
                                {
                                    if(string.IsNullOrEmpty(feed))
                                    {
                                        continue;
                                    }
                                    cacheDataFeeds.Add(feed);
                                }
                            }
                        }

                        #endregion
                    }
                    else if(control is ctlIxroLioPortfolio optionsPortfolio)
                    {
                        #region Business

                        // Save data.
                        object data = null;
                        // The portfolio is fetched again for each use. SaveToStream receives the
                        // caller's set of saved strategy file names.
                        if(RibbonIcebergStrategyVolatilityIndex.GetPortfolio<ctlIxroLioPortfolio>(optionsPortfolio, 629, 635) != null)
                        {
                            data = RibbonIcebergStrategyVolatilityIndex.GetPortfolio<ctlIxroLioPortfolio>(optionsPortfolio, 747, 741).SaveToStream(charts);
                        }
                        // Null data, from a missing portfolio or from SaveToStream, skips the
                        // document. The cast to List<byte> below assumes any other result is a
                        // byte list.
                        if(data != null)
                        {
                            while(result.OptionsPortfolios.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                                ctlWelcome.SetPortfolioId<ctlIxroLioPortfolio>(optionsPortfolio, doc.GUID, 279, 'ŉ');
                            }
                            result.OptionsPortfolios.Add(doc.GUID, 
                                (List<byte>)data);

                            // Save the DataFeed.
                            List<string> symbols = RibbonIcebergStrategyVolatilityIndex.GetPortfolio<ctlIxroLioPortfolio>(optionsPortfolio, 296, 294)
                                .GetDataFeeds();
                            // Each entry returned by GetDataFeeds goes into the feed cache; a null
                            // list adds nothing.
                            if(symbols != null)
                            {
                                foreach (string symbol in symbols)
                                {
                                    cacheDataFeeds.Add(symbol);
                                }
                            }
                        }

                        #endregion
                    }
                    else if(control is ctlStrategy strategy)
                    {
                        #region Business

                        // A strategy control without a strategy is skipped.
                        if(strategy.Strategy == null)
                        {
                            continue;
                        }

                        object data = null;

                        // The file name picks one of three ways to get the bytes. With no name,
                        // the strategy is serialized in memory. With a name in charts whose file
                        // exists, the file is read back as is. Otherwise the strategy is saved to
                        // that file and then read; if saving reports failure, data stays null and
                        // the document is skipped.
                        string file = StrategiesManagement.GetStrategyFileName(strategy.Strategy);
                        if(string.IsNullOrEmpty(file))
                        {
                            // In-memory serialization; the result is used only if it is a
                            // List<byte>.
                            data = strategy.Strategy.SaveToStream(StrategyContext.DEFAULT_SAVE_VERIFY);
                        }
                        else if(charts != null && charts.Contains(file) && File.Exists(file))
                        {
                            // Already saved, read it back.
                            data = File
                                .ReadAllBytes(file).ToList<byte>();
                            // Reuse trace. When charts is non-null, a second window on the same
                            // file reads the bytes the first one wrote instead of saving again.
                            Logger.Debugger.DebugFormat(frmUIPreview.DecodeString(2, null, 1354107263), file);
                        }
                        else if(strategy.Strategy.SaveToFile(file, StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
                        {
                            data = File
                                .ReadAllBytes(file).ToList<byte>();
                            // Adding the name makes later documents in this call, and later calls
                            // given the same set, read the file instead of saving it.
                            if(charts != null)
                            {
                                // Add the file name to the cache.
                                charts.Add(file);
                            }
                        }

                        // Also catches a failed save and an in-memory result of another type.
                        if(!(data is List<byte>))
                        {
                            continue;
                        }

                        // The GUID must be free in OptionsStrategies; the file-name map below uses
                        // the same key.
                        while(result.OptionsStrategies.ContainsKey(doc.GUID))
                        {
                            doc.GUID = Guid.NewGuid();
                        }

                        // Save the options strategy.
                        result.OptionsStrategies.Add(doc.GUID, (List<byte>)data);

                        // Add the available DataFeeds to the cached list.
                        object required = strategy.Strategy
                            .RequiredDataFeeds;
                        // Required feeds are used only when exposed as IList<IDataFeed>, and null
                        // feeds in that list are skipped.
                        if(required is IList<IDataFeed>)
                        {
                            foreach (IDataFeed feed in (IList<IDataFeed>)required)
                            {
                                if(feed == null)
                                {
                                    continue;
                                }
                                cacheDataFeeds.Add(feed.DataFeedName);
                            }
                        }

                        // Save the file name.
                        if(result.OptionsStrategiesFileNames.ContainsKey(doc.GUID))
                        {
                            // Any entry already under this GUID is removed first, so the Add below
                            // stores the current file name. For an in-memory strategy this is the
                            // same null or empty name that chose that path.
                            result.OptionsStrategiesFileNames.Remove(doc.GUID);
                        }
                        result.OptionsStrategiesFileNames.Add(doc.GUID, 
                            StrategiesManagement.GetStrategyFileName(strategy.Strategy));

                        #endregion
                    }
                    else if(control is ctlImpliedCompare volatilityIndex)
                    {
                        #region Business

                        // Comparison data is kept only when it is IVCompareData. Each of its two
                        // symbols adds its feed if set.
                        object compareData = volatilityIndex.GetWorkspaceData();
                        if(compareData is IVCompareData)
                        {
                            while(result.IVComparisons.ContainsKey(doc.GUID))
                            {
                                doc.GUID = Guid.NewGuid();
                            }

                            // Add to the collection.
                            result.IVComparisons.Add(doc.GUID, (IVCompareData)compareData);
                            if(( ( IVCompareData)compareData).Symbol1 != null)
                            {
                                cacheDataFeeds.Add(((IVCompareData)compareData).Symbol1.DataFeed);
                            }
                            if(((IVCompareData)compareData).Symbol2 != null)
                            {   
                                cacheDataFeeds.Add(((IVCompareData)compareData).Symbol2.DataFeed);
                            }
                        }

                        #endregion
                    }
                    else if(control is CtlHistoricalImpliedComparison historicalSimulation)
                    {
                        #region Business

                        // The shared feed set is handed to this control's GetWorkspaceData.
                        object data = historicalSimulation.GetWorkspaceData(cacheDataFeeds);
                        if(data is List<byte>)
                        {
                            // An empty byte list is not stored. The document leaves no entry, yet
                            // still counts toward progress.
                            if((data as List<byte>).Count > 0)
                            {
                                while(result.VolatilityFinders.ContainsKey(doc.GUID))
                                {
                                    doc.GUID = Guid.NewGuid();
                                }
                                result.VolatilityFinders.Add(doc.GUID, (List<byte>)data);
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        // Any other control type is neither saved nor counted.
                        continue;
                    }

                    #region Cache DataFeeds

                    // Reached only by documents that finished a branch, including those whose data
                    // was null and stored nothing.
                    result.DataFeeds.AddRange(cacheDataFeeds);
                    // Pumps pending window messages between documents, so the splash and main
                    // window can repaint during a long save.
                    Application.DoEvents();

                    // Update progress.
                    progress += 1;
                    // Progress is reported against list.Count, which includes items skipped above,
                    // so the final value can stay below the total.
                    ExceptionPolicy.UpdateProgress(splash, progress, list.Count);

                    #endregion
                }

                // Save the docking layout.
                WriteDebugMessage(RibbonIcebergIVCompare.DecodeString(7, 8, 2046526178, 3));
                // Layout text of the dock manager, read after all documents are processed and
                // stored as read unless the check below matches.
                result.DockingLayout = ribbonControl.DockManager.LayoutDefinition;
                // When the layout contains the text decoded here, a fresh copy of the layout is
                // read and has one text replaced by another before it is stored.
                if(result.DockingLayout.Contains(OrderConfirmationPanel.DecodeString(1955390934, 3, 8L, 8))) 
                {
                    result.DockingLayout = ribbonControl.DockManager.LayoutDefinition
                        .Replace(OrderConfirmationPanel.DecodeString(1955390932, 1, 0L, 27), ResourceLookup.DecodeString('\u0084', 144713999, null, 1));
                }

                // Save the window that is active now.
                WriteDebugMessage(RibbonChart.DecodeString(7, 1596271487, 3));
                // Same active-document lookup as before the loop. Its GUID is read now, after any
                // renaming in the loop, so SelectedDocumentID matches the key under which that
                // document was stored.
                object activeChart = FindDockItem(CreateRibbonControl()) as beeDockContainerItem;
                if(activeChart is beeDockContainerItem)
                {
                    result.SelectedDocumentID = (activeChart as beeDockContainerItem).GUID;
                }

                // Save the welcome window item.
                object welcome = FindDockItem(ResolveControlForType(typeof(WelcomeView))) as beeDockContainerItem;
                // The welcome view's dock item is found through the control for its type.
                // WelcomeID stays unset when that item is not a beeDockContainerItem.
                if(welcome is beeDockContainerItem)
                {
                    result.WelcomeID = (welcome as beeDockContainerItem).GUID;
                }

                #endregion
            }
            catch (Exception ex) 
            { 
                // Any failure discards the partial snapshot: the error is logged and null is
                // returned.
                Logger.Main.Error(ex);
                return null;
            }
            finally
            {
                #region Close splash screen

                // Runs on the early return, the normal return and after an exception, so the
                // splash is closed before the call ends.
                ExceptionPolicy.CloseSplash(splash);
                splash = null;
                // Atomic decrement of the field that was passed by reference to the counter call
                // at the start.
                Interlocked.Decrement(ref lastUpdateTicks);

                #endregion
            }

            // Dictionary entries exist only for documents whose branch produced data; feeds,
            // layout and active and welcome IDs are filled alongside.
            return result;
        }

        #endregion
    }
}
