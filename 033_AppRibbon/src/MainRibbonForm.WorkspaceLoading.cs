/*
 * Restores a saved workspace into the running main form by rebuilding its docked panels. It first
 * checks for null input, a workspace permission and that every data feed the workspace uses is
 * connected. It then finds the existing form instance and creates panels from each saved
 * collection in turn: strategies, portfolios, DPD charts, market strategies and IV comparisons.
 * Strategies reopen from their file when the file is usable, or else from the stored bytes. Once
 * the try block is entered, a refresh is scheduled through the shared handler whose Owner holds
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using calneVo;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Classes;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using brameDor.Resources.Forms.Ribbon;
using OptionPortafolio = IxroLio.Portfolio.ctlIxroLioPortfolio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Permission values passed to HasUserPermission. WorkspacePermission guards the whole load
        /// and is also accepted in place of the DPD or market strategy permission.
        /// </summary>
        private const UserPermissions WorkspacePermission = (UserPermissions)67;
        private const UserPermissions DpdPermission = (UserPermissions)64;
        private const UserPermissions MarketStrategyPermission = (UserPermissions)65;

        /// <summary>
        /// Set the workspace
        /// </summary>
        /// <param name="Workspace"></param>
        /// <param name="ws_time"></param>
        internal static void LoadWorkspace(WorkspaceData Workspace, DateTime ws_time)
        {
            // Created before the guards. Its Owner is assigned below, and its QueueRefresh is
            // scheduled in the finally block, which only runs if the try is reached.
            ControlRefreshHandler refresh = new ControlRefreshHandler();
            if (Workspace is null)
                return;

            if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(WorkspacePermission, 992, 'ό'))
                return;

            // A single disconnected feed aborts the whole load before any panel is touched. The
            // feed names are sorted first so the warning lists them in a stable order.
            if (Workspace.DataFeeds != null && !DataFeed.DataManager.CheckAllDataFeedsConnected(Workspace.DataFeeds))
            {
                Workspace.DataFeeds.Sort();
                object status_dfs = RibbonNew.FormatMessage<object, string, object>(brameDor.Resources.Forms.Common.GetErrorText(), Workspace.DataFeeds.StringListJoin(brameDor.Resources.UserControls.ctlWelcome.DecodeString(604960868, null, 'H', 0)), brameDor.Resources.UserControls.ctlWelcome.ResolveDataFeedName('\u0301', 774), 'Ϳ', 893);
                RibbonOverSpreadScanner.ShowTaskDialog<string, string, IWin32Window>(brameDor.Resources.Forms.Common.GetWarningText(), status_dfs as string, true, null, '\u0362', '\u0345');
                return;
            }

            // Base folder that replaces the workspace's stored user directory at the start of
            // strategy paths. This lets a workspace saved under another directory still resolve
            // its strategy files.
            var baseFolder = brameDor.GlobalWorkspace.ResolveBaseFolder(396, 385);
            RefreshAllPanels();
            // Without an existing form instance there is nowhere to dock panels, so the method
            // returns and no refresh is queued.
            refresh.Owner = FindExistingInstance();
            if (refresh.Owner == null)
                return;

            try
            {
                // Each entry maps a panel Guid to serialized strategy bytes. The same Guid is
                // passed to CreateDockContainer as the panel key.
                foreach (KeyValuePair<Guid, List<byte>> keyValuePair in Workspace.Strategies)
                {
                    if (keyValuePair.Value == null)
                        continue;

                    bool flag = true;
                    string text = string.Empty;
                    // TryGetValue leaves text null on a miss, so it is reset to empty. A missing
                    // map or key then means the strategy loads from its bytes.
                    if (Workspace.StrategiesFileNames == null || !Workspace.StrategiesFileNames.TryGetValue(keyValuePair.Key, out text))
                    {
                        text = string.Empty;
                    }

                    if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(text, 821, 886))
                    {
                        flag = false;
                    }
                    else
                    {
                        // The path is rewritten only when the workspace has a stored user
                        // directory and the path begins with it.
                        if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(RibbonStockScanner.ReadUserDirectory<WorkspaceData>(Workspace, '\u0006', 56), 557, 622)
                            && RibbonTools.StartsWithText<string, string>(text, RibbonStockScanner.ReadUserDirectory<WorkspaceData>(Workspace, 'l', 82), 701, 767))
                        {
                            text = RibbonIcebergStrategyHedgingSettings.ReplaceText<string, string, string>(text, RibbonStockScanner.ReadUserDirectory<WorkspaceData>(Workspace, 'ə', 615), baseFolder, 262, 344);
                        }

                        if (RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(text, 760, 698))
                        {
                            DateTime t = brameDor.Resources.Forms.frmOldFileFormatNotification.GetFileLastWriteTime<string>(text, 149, '²');
                            TimeSpan timeSpan = RibbonIcebergStrategy3DAnalysis.GetTimeSpanBetween(t, ws_time, 'έ', 'Ό');
                            // If the file's write time and the workspace time differ by more than
                            // 60 seconds and the file is the later one, the saved bytes win over
                            // the file. For example, a file written 90 seconds after ws_time loads
                            // from bytes, while one written 30 seconds after still opens from the
                            // file.
                            if (RibbonIcebergStrategyGeneral.RoundOrAbsValue(brameDor.Resources.UserControls.DataManager.GetTotalSeconds(ref timeSpan, 430, 393), 301, 307) > 60.0)
                            {
                                if (ViewControlHelpers.IsAfter(t, ws_time, 477, 388))
                                {
                                    flag = false;
                                }
                            }
                        }
                        else
                        {
                            flag = false;
                        }
                    }

                    AbstractPartControl abstractPartControl = null;
                    // flag is true only when a non-empty path exists and the file was not found to
                    // be newer than the workspace and the file exists; a path that does not exist
                    // clears flag.
                    if (flag)
                    {
                        // Opens the strategy from its file path.
                        abstractPartControl = refresh.Owner.OpenStrategyView(refresh.Owner, text, false);
                    }
                    else
                    {
                        // Falls back to rebuilding the strategy from the bytes stored in the
                        // workspace.
                        abstractPartControl = refresh.Owner.LoadStrategyControl(keyValuePair.Value, false);
                    }

                    // A direct cast: if the returned control is not a ctlStrategy, it throws and
                    // the outer catch ends all remaining loading.
                    ctlStrategy strategyControl = (ctlStrategy)abstractPartControl;
                    if (strategyControl == null)
                        continue;

                    // A strategy without a context is skipped because the panel title is taken
                    // from that context.
                    if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategyControl, 449, 458) == null)
                        continue;

                    refresh.Owner.CreateDockContainer(strategyControl, RibbonOverSpreadWatchlist.GetContextName<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategyControl, 709, 718), '\u0309', 868), PanelKind.Strategy, keyValuePair.Key);

                    // This runs even when the control was built from bytes because the file was
                    // newer. Such a strategy still receives the name derived from the existing
                    // file path.
                    if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(text, 85, 22)
                        && !RibbonIcebergStrategyComparison.IsStringEmpty<string>(RibbonStockScanner.ReadUserDirectory<WorkspaceData>(Workspace, 'ʽ', 643), 161, 226)
                        && RibbonIcebergStrategySimpleGridAnalysis.FileExists<string>(text, 142, 204))
                    {
                        RibbonIcebergStrategyVolatilityIndex.ApplyStrategyName<StrategyContext, string>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategyControl, 353, 362), text, '½', 202);
                    }
                }

                foreach (KeyValuePair<Guid, List<byte>> keyValuePair2 in Workspace.Portfolios)
                {
                    if (keyValuePair2.Value == null)
                        continue;

                    // ws_time is passed into the loader, and a portfolio that fails to load as
                    // null is skipped.
                    PortfolioData portfolioData = PortfolioData.LoadFromStream(keyValuePair2.Value, false, ws_time);
                    if (portfolioData is null)
                        continue;

                    OptionPortafolio optionPortafolio = new OptionPortafolio(portfolioData);
                    ThemeSelectorControl.SetDock<Control>(optionPortafolio, DockStyle.Fill, 439, 'ǌ');
                    refresh.Owner.CreateDockContainer(optionPortafolio, ChartSizeHelper.GetPortfolioTitle<PortfolioData>(portfolioData, 427, 'Ɖ'), PanelKind.Portfolio, keyValuePair2.Key);
                }

                // Portafolios con control 3DBarChart
                if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(DpdPermission, 666, 'ʶ')
                    || RibbonIcebergStrategyVolatilityCone.HasUserPermission(WorkspacePermission, 365, 'Ł'))
                {
                    // Selections that compare equal to null are skipped. Each remaining one gets a
                    // chart bound to the data feed resolved from that selection.
                    foreach (KeyValuePair<Guid, SymbolSelection> DPD_item in Workspace.DPDs)
                    {
                        if (brameDor.frmAccountsDetails.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(DPD_item.Value, null, 567, 598))
                            continue;

                        DpdChartControl pdpPlotControl = new DpdChartControl((IDataFeed)RibbonIcebergStrategyHedgingSettings.GetDataFeed<SymbolSelection>(DPD_item.Value, 376, 263), DPD_item.Value, brameDorFolders.imageFolder);

                        string instanceTitle;
                        // The panel title is the symbol name, or a localized fallback when the
                        // name is empty.
                        if (!RibbonIcebergStrategyComparison.IsStringEmpty<string>(RibbonIcebergStrategy3DAnalysis.GetSymbolName<SymbolSelection>(DPD_item.Value, 'Ǣ', 429), 199, 132))
                        {
                            instanceTitle = RibbonIcebergStrategy3DAnalysis.GetSymbolName<SymbolSelection>(DPD_item.Value, 'ʂ', 717);
                        }
                        else
                        {
                            instanceTitle = brameDor.Resources.Forms.frmMain.LocalizedText49();
                        }
                        refresh.Owner.CreateDockContainer(pdpPlotControl, instanceTitle, PanelKind.Dpd, DPD_item.Key);
                    }
                }

                // Volatility strategy 
                if (RibbonIcebergStrategyVolatilityCone.HasUserPermission(MarketStrategyPermission, 766, '˒')
                    || RibbonIcebergStrategyVolatilityCone.HasUserPermission(WorkspacePermission, 990, 'ϲ'))
                {
                    foreach (KeyValuePair<Guid, SymbolSelection> SDM_item in Workspace.SDMs)
                    {
                        if (brameDor.frmAccountsDetails.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(SDM_item.Value, null, 578, 547))
                            continue;

                        // The data feed is looked up by the selection itself before the control is
                        // built.
                        ctlMarketStrategy sdmPlotControl = new ctlMarketStrategy(AvailableDataFeeds.GetBySymbolSelection(SDM_item.Value), SDM_item.Value, brameDorFolders.imageFolder);

                        string instanceTitle = string.Empty;
                        // The title comes from the selection's Name, or a localized fallback when
                        // it is null or empty.
                        if (!string.IsNullOrEmpty(SDM_item.Value.Name))
                        {
                            instanceTitle = SDM_item.Value.Name;
                        }
                        else
                        {
                            instanceTitle = brameDor.Resources.Forms.frmMain.LocalizedText50();
                        }
                        refresh.Owner.CreateDockContainer(sdmPlotControl, instanceTitle, PanelKind.MarketStrategy, SDM_item.Key);
                    }
                }

                foreach (KeyValuePair<Guid, IVCompareData> keyValuePair5 in Workspace.IVComparisons)
                {
                    if (keyValuePair5.Value == null)
                        continue;

                    // The factory returns object, so the type test below guards both null and
                    // unexpected types before docking.
                    object control3 = ctlImpliedCompare.CreateFromIVData(keyValuePair5.Value);
                    if (!(control3 is ctlImpliedCompare))
                        continue;

                    (control3 as ctlImpliedCompare).Dock = DockStyle.Fill;
                    // Every IV comparison panel gets the same fixed title; only the Guid key tells
                    // them apart.
                    refresh.Owner.CreateDockContainer(control3 as ctlImpliedCompare, RibbonIcebergIVCompare.GetStringFifth(), PanelKind.ImpliedCompare, keyValuePair5.Key);
                }

                // Walks every instance in the static ctlStrategy.instances collection, not only
                // those created in this call. The downloads start after all panels are docked.
                foreach (ctlStrategy obj in ctlStrategy.instances)
                {
                    if (obj == null)
                        continue;

                    if (obj.Strategy != null)
                        obj.Strategy.StartDownloadUnderlyingData();
                }
            }
            catch (Exception exception)
            {
                // Any exception stops the remaining sections and is logged. Panels created before
                // the failure stay open.
                Logger.Main.Error(exception);
            }
            finally
            {
                // The refresh is scheduled with a delay value of 2500 rather than run immediately,
                // whether loading succeeded or failed.
                Action value = new Action(refresh.QueueRefresh);
                DelayedActions.AddAction(2500, value);
            }
        }
    }
}
