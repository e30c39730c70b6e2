/*
 * Builds a snapshot of the main window's workspace: window geometry and caption, one saved entry
 * per docked tool window, the data feeds those windows use, the docking layout, and the ids of the
 * selected and welcome documents. LoadWorkspace walks the dock containers in order and matches
 * each hosted control against a fixed chain of control types. Each type stores its own state in
 * its own GUID-keyed dictionary. Before every insert the dock item's GUID is re-rolled until it is
 * free, and for several types the new id is written back to the control. A progress form and the
 * shared AppState.WorkspaceBusyCount are held for the whole run and released in the finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DataFeed;

using MetroForm = DevComponents.DotNetBar.Metro.MetroForm;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns the filled workspace, or a workspace holding only window properties when the
        /// dock container list is unavailable, or null when any step throws. p is a shared set of
        /// strategy file names: a name already in it is read back from disk instead of saved again,
        /// and names saved here are added to it. p is also passed to the options-portfolio save.
        /// </summary>
        internal brameDor.MainWindowWorkspace LoadWorkspace(HashSet<string> p)
        {
            // Declared outside the try so the finally block can close the progress form on every
            // exit path, including a throw before it is assigned.
            MetroForm welcome = null;

            try
            {
                // Raised before any work and lowered only in finally, so the counter stays
                // balanced across the early return, the normal return and exceptions.
                System.Threading.Interlocked.Increment(ref AppState.WorkspaceBusyCount);

                welcome = PortfolioGuard.ShowProgress();
                LogDebug(string.Format(brameDor.Resources.Forms.Ribbon.RibbonChartImages.DecodeString(2, '\u001F', 306866762), GetSessionId().ToString()));

                // Window state, location, size and caption are read from the live form at the
                // moment of the call, so the snapshot matches what is on screen now.
                brameDor.MainWindowWorkspace ws = new brameDor.MainWindowWorkspace()
                {
                    WindowID = GetSessionId(),
                    WindowState = WindowState,
                    WindowLocation = Location,
                    WindowSize = Size,
                    ScreenWorkingArea = IcebergSettingsPanel.GetWorkingArea(965, 961),
                    UserDirectory = zalneBex.Logger.applicationUserDataPath,
                    Title = GetCaption()
                };

                // Anything other than a non-null List<DockContainerItem> returns the window-only
                // workspace. The finally block still runs for that return.
                object o = LoadDockContainers();

                if (o == null || !(o is List<DevComponents.DotNetBar.DockContainerItem>))
                    return ws as brameDor.MainWindowWorkspace;

                List<DevComponents.DotNetBar.DockContainerItem> wl = (List<DevComponents.DotNetBar.DockContainerItem>)o;

                // The text of the dock item hosting the active control. It is empty when there is
                // no such beeDockContainerItem and is used only in the log line below.
                string nChart = string.Empty;
                var o1 = this.FindDockItem(this.ResolveActiveControl()) as beeUI.beeDockContainerItem;
                if (o1 != null)
                    nChart = o1.Text;

                // Texts of every dock container, joined into the same log line, so the log shows
                // which windows were present before any state is collected.
                List<string> ldl = new List<string>();

                foreach(var dl in wl)
                {
                    if(dl is DevComponents.DotNetBar.DockContainerItem)
                    {
                        ldl.Add((dl as DevComponents.DotNetBar.DockContainerItem).Text);
                    }
                }

                zalneBex.Logger.Main.Info(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(926, 'ϐ'), brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeString(775825016, 15L, 6), nChart,
                    string.Join(brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(4, null, 352863706, null), ldl));

                // c is the total number of dock items. Only items that reach the end of the loop
                // body advance i, so a continue in any branch leaves the counter unchanged.
                int c = wl.Count;
                int i = 0;

                PortfolioGuard.SetProgress(welcome as PortfolioGuard, i, c);

                // A set, so a feed named by several windows is collected once. For example, two
                // charts on the same feed add one name.
                HashSet<string> datafeeds = new HashSet<string>();

                foreach (var d in wl)
                {
                    // Items that are not beeDockContainerItem carry no GUID to key by and are
                    // skipped without touching progress.
                    var od = d as DevComponents.DotNetBar.DockContainerItem as beeUI.beeDockContainerItem;
                    if (od == null) continue;
                    LogDebug(string.Format(brameDor.Resources.Forms.Ribbon.RibbonOpen.DecodeString(4, 1269777079, null), d.Text));

                    // The branches below are tried in order and at most one runs per item. A
                    // control of a type not listed contributes nothing but still advances
                    // progress.
                    var control = GetDockedControl(od);
                    if (!(control is System.Windows.Forms.Control)) continue;

                    // Classic chart: its template goes into ChartsDX and its group into
                    // ChartGroupAssociations, both under the same GUID.
                    if (control as miraFen.ctlChart != null)
                    {
                        var ctl = control as miraFen.ctlChart;
                        object chart = brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.GetChartTemplate(ctl, false, 383, 368);
                        if (!(chart is miraFen.ChartTemplate))
                            continue;

                        // When a new GUID is needed, SetChartId pushes it into the control as
                        // well, keeping the control's id equal to the workspace key.
                        while (((brameDor.MainWindowWorkspace)ws).ChartsDX.ContainsKey(od.GUID))
                        {
                            od.GUID = Guid.NewGuid();
                            brameDor.Resources.Forms.FrmSettings.SetChartId(ctl, od.GUID, 62, 126);
                        }

                        (ws as brameDor.MainWindowWorkspace).ChartsDX.Add(od.GUID, chart as miraFen.ChartTemplate);
                        (ws as brameDor.MainWindowWorkspace).ChartGroupAssociations.Add(od.GUID, brameDor.Properties.Resources.GetChartGroup(ctl, 841, '͙'));

                        // Both getters are called twice, once for the null check and once for the
                        // value. Either source may add a feed, so a chart can contribute up to two
                        // names.
                        if (brameDor.MainWindowWorkspace.GetChartDataFeed(ctl, 935, 1021) != null)
                            datafeeds.Add(brameDor.MainWindowWorkspace.GetChartDataFeed(ctl, 123, 33).DataFeedName);

                        if (brameDor.Forms.Subviews.CtlSettingsSpeech.GetSymbolSelection(ctl, 818, 869) != null)
                        {
                            var ctlDX = brameDor.Forms.Subviews.CtlSettingsSpeech.GetSymbolSelection(ctl, 908, 987);
                            datafeeds.Add(ctlDX.DataFeed);
                        }
                    }
                    else if (control as System.Windows.Forms.Control as beeChart.ctlChart2 is beeChart.ctlChart2 ctl2)
                    {
                        // A chart with no model is skipped entirely, before its template is read.
                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.GetChartModel(ctl2, 331, 347) == null)
                            continue;

                        object chart = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetChartTemplate(ctl2, 'Ċ', 340);
                        if (!(chart is beeChart.ChartTemplate))
                            continue;

                        // A GUID already used by another chart gets a fresh one before Add.
                        while ((ws as brameDor.MainWindowWorkspace).Charts.ContainsKey(od.GUID) || (ws as brameDor.MainWindowWorkspace).ChartGroupAssociations.ContainsKey(od.GUID))
                        {
                            od.GUID = Guid.NewGuid();
                        }

                        (ws as brameDor.MainWindowWorkspace).Charts.Add(od.GUID, chart as beeChart.ChartTemplate);
                        (ws as brameDor.MainWindowWorkspace).ChartGroupAssociations.Add(od.GUID, SidebarPanel.GetChartGroup(ctl2, '˩', 751));

                        // Only a result that is an IList<string> is used. Any other return type
                        // adds no feeds.
                        var requiredDataFeeds = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.GetChartModel(ctl2, 420, 436).GetRequiredDataFeeds();
                        if (requiredDataFeeds is IList<string>)
                        {
                            foreach (var d2 in (requiredDataFeeds as IList<string>))
                                datafeeds.Add(d2);
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as dalmeRel.DataManagerUI2 is dalmeRel.DataManagerUI2 dmui)
                    {
                        // Watchlist data is stored only when it is a DataManagerUIData. A null
                        // result stores nothing, but the item still counts toward progress.
                        var data = brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.GetWatchlistData(dmui, 'F', '\u0017') as lorreRia.DataManagerUIData;
                        if (data != null)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).Watchlists.ContainsKey(od.GUID))
                            {
                                od.GUID = Guid.NewGuid();
                                // Regenerated ids are written back to the watchlist control
                                // through SetWatchlistId, as with the classic chart.
                                brameDor.frmCalcoliRapidi.SetWatchlistId(dmui, od.GUID, 'Ɠ', 445);
                            }

                            (ws as brameDor.MainWindowWorkspace).Watchlists.Add(od.GUID, data);

                            foreach (var n in data.AllDataFeedsNames)
                                datafeeds.Add(n as string);
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as dalmeRel.DataManagerUIVirtual is dalmeRel.DataManagerUIVirtual dmuiv)
                    {
                        // Same pattern as the watchlist above, but for the virtual data type and
                        // the WatchlistsVirtual dictionary.
                        var data = brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.GetWatchlistData(dmuiv, '͡', '̰') as lorreRia.DataManagerVirtualData;
                        if (data != null)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).WatchlistsVirtual.ContainsKey(od.GUID))
                            {
                                od.GUID = Guid.NewGuid();
                                brameDor.frmCalcoliRapidi.SetWatchlistId(dmuiv, od.GUID, '˂', 748);
                            }

                            (ws as brameDor.MainWindowWorkspace).WatchlistsVirtual.Add(od.GUID, data);

                            foreach (var n in data.AllDataFeedsNames)
                                datafeeds.Add(n as string);
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as garraTra.ctlScanner is garraTra.ctlScanner cs)
                    {
                        // In this branch a collision changes only the dock item's GUID. Nothing is
                        // written back to the scanner control.
                        var data = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetScannerData(cs, 657, 'ʅ') as garraTra.StockScannerData;
                        if (data != null)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).Scanners.ContainsKey(od.GUID))
                                od.GUID = Guid.NewGuid();

                            (ws as brameDor.MainWindowWorkspace).Scanners.Add(od.GUID, data);

                            foreach (var n in ((garraTra.StockScannerData)data).AllDataFeedsNames)
                                datafeeds.Add(n as string);
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as velroLio.TPOChart is velroLio.TPOChart tpoChart)
                    {
                        // Price-distribution chart data is stored under PriceDistributionCharts
                        // and its id is pushed back through SetChartId.
                        var data = brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.GetTpoChartData(tpoChart, 'š', 365)
                            as velroLio.TPOChartWorkspaceData;

                        if (data != null)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).PriceDistributionCharts.ContainsKey(od.GUID))
                            {
                                od.GUID = Guid.NewGuid();
                                OrderConfirmationPanel.SetChartId(tpoChart, od.GUID, 'Â', 199);
                            }

                            (ws as brameDor.MainWindowWorkspace).PriceDistributionCharts.Add(od.GUID, data);

                            // A feed is added only when both the selection and its SymbolSelection
                            // are present.
                            if (data.selection != null)
                            {
                                if (data.selection.SymbolSelection != null)
                                    datafeeds.Add(data.selection.SymbolSelection.DataFeed);
                            }
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as IxroLio.Tools.ctlDPD is IxroLio.Tools.ctlDPD dpd)
                    {
                        // The pattern match both filters out non-DpdWorkspaceData results and
                        // binds the value for use below.
                        if (brameDor.Resources.Forms.frmAbout.GetDpdData(dpd, 47, '\u0005') as IxroLio.Tools.DpdWorkspaceData is IxroLio.Tools.DpdWorkspaceData dpdWorkspace)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).DPDs.ContainsKey(od.GUID))
                                od.GUID = Guid.NewGuid();

                            (ws as brameDor.MainWindowWorkspace).DPDs.Add(od.GUID, dpdWorkspace as IxroLio.Tools.DpdWorkspaceData);

                            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSymbolSelection(dpdWorkspace, 615, 527) != null)
                                datafeeds.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSymbolSelection(dpdWorkspace, 701, 725).DataFeed);
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as IxroLio.Tools.ctlMarketStrategy is IxroLio.Tools.ctlMarketStrategy ims3)
                    {
                        // Market strategy tools reuse the DpdWorkspaceData type but are kept in
                        // their own MarketStrategyTools dictionary.
                        if (brameDor.Resources.Forms.Common.GetMarketStrategyData(ims3, 'ɵ', 534) as IxroLio.Tools.DpdWorkspaceData is IxroLio.Tools.DpdWorkspaceData ims3Workspace)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).MarketStrategyTools.ContainsKey(od.GUID))
                                od.GUID = Guid.NewGuid();

                            (ws as brameDor.MainWindowWorkspace).MarketStrategyTools.Add(od.GUID, ims3Workspace as IxroLio.Tools.DpdWorkspaceData);

                            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSymbolSelection(ims3Workspace, 261, 365) != null)
                                datafeeds.Add(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetSymbolSelection(ims3Workspace, 706, 682).DataFeed);
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as DataFeed.ctlBaseOrderManager is DataFeed.ctlBaseOrderManager bom)
                    {
                        // Anything other than a List<byte> skips the item before a GUID is
                        // reserved.
                        var bomWorkspaceData = bom.GetWorkspaceData();
                        if (!(bomWorkspaceData is List<byte> ims2))
                            continue;

                        // The saved bytes are paired with a name derived from the control's
                        // runtime type. This keeps entries from different order manager subclasses
                        // apart in the stored tuple.
                        var om = new Tuple<string, List<byte>>(brameDor.frmAccountsDetails.GetTypeName(bom.GetType(), 844, 801), ims2);

                        while ((ws as brameDor.MainWindowWorkspace).OrderManagers.ContainsKey(od.GUID))
                        {
                            od.GUID = Guid.NewGuid();
                            brameDor.frmAbout.SetOrderManagerId(bom, od.GUID, 'ƀ', 457);
                        }

                        (ws as brameDor.MainWindowWorkspace).OrderManagers.Add(od.GUID, om);
                    }
                    else if (((System.Windows.Forms.Control)control) as DataFeed.ctlBasePortfolio is DataFeed.ctlBasePortfolio bp)
                    {
                        // Same shape as the order manager branch, but stored in Portfolios and
                        // re-keyed through SetPortfolioId.
                        var bpWorkspaceData = bp.GetWorkspaceData();
                        if (!(bpWorkspaceData is List<byte> ims1))
                            continue;

                        var portfolio = new Tuple<string, List<byte>>(brameDor.frmAccountsDetails.GetTypeName(bp.GetType(), 289, 332), ims1);

                        while ((ws as brameDor.MainWindowWorkspace).Portfolios.ContainsKey(od.GUID))
                        {
                            od.GUID = Guid.NewGuid();
                            brameDor.Resources.Forms.Ribbon.RibbonTools.SetPortfolioId(bp, od.GUID, 'ĩ', 'ğ');
                        }

                        (ws as brameDor.MainWindowWorkspace).Portfolios.Add(od.GUID, portfolio);
                    }
                    else if (((System.Windows.Forms.Control)control) as lorriTix.ctlCointegrationResult is lorriTix.ctlCointegrationResult oveSpCoIn)
                    {
                        // On collision the new GUID is assigned straight to the control's ID
                        // property.
                        if (brameDor.Resources.Forms.Ribbon.RibbonFile.GetScannerData(oveSpCoIn, 834, 796) as lorriTix.OverspreadScannerData is lorriTix.OverspreadScannerData oveSpScanner)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).OverSpreadScannersMonitors.ContainsKey(od.GUID))
                            {
                                od.GUID = Guid.NewGuid();
                                oveSpCoIn.ID = od.GUID;
                            }

                            (ws as brameDor.MainWindowWorkspace).OverSpreadScannersMonitors.Add(od.GUID, oveSpScanner as lorriTix.OverspreadScannerData);

                            // Null or empty feed names in the scanner's list are skipped, so they
                            // never enter the set.
                            if ((oveSpScanner as lorriTix.OverspreadScannerData).DataFeeds != null)
                            {
                                foreach (var o2 in (oveSpScanner as lorriTix.OverspreadScannerData).DataFeeds)
                                {
                                    if (string.IsNullOrEmpty(o2))
                                        continue;

                                    datafeeds.Add(o2);
                                }
                            }
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as IxroLio.Portfolio.ctlIxroLioPortfolio is IxroLio.Portfolio.ctlIxroLioPortfolio ffPort)
                    {
                        // The portfolio is saved only when the getter returns one. It receives the
                        // shared file-name set p, and only a List<byte> result is stored.
                        object toSave = null;
                        if (brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolio(ffPort, 582, 541) != null)
                            toSave = brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolio(ffPort, 933, 1022).SaveToStream(p);

                        if (toSave is List<byte>)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).OptionsPortfolios.ContainsKey(od.GUID))
                            {
                                od.GUID = Guid.NewGuid();
                                brameDor.Resources.Forms.frmAbout.SetPortfolioId(ffPort, od.GUID, '͋', 840);
                            }

                            (ws as brameDor.MainWindowWorkspace).OptionsPortfolios.Add(od.GUID, toSave as List<byte>);

                            // Feeds are added only when GetDataFeeds returns a List<string>.
                            var ffPortDataFeeds = brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolio(ffPort, 156, 199).GetDataFeeds();
                            if (ffPortDataFeeds is List<string>)
                            {
                                foreach (var n in ffPortDataFeeds)
                                {
                                    datafeeds.Add(n);
                                }
                            }
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as IxroLio.Strategy.Controls.ctlStrategy is IxroLio.Strategy.Controls.ctlStrategy strategy)
                    {
                        // A strategy control with no strategy loaded is skipped before any file
                        // access.
                        if (strategy.Strategy == null)
                            continue;

                        object SaveStream = null;
                        // There are three cases. If the file name is in p and the file exists, its
                        // bytes are reused and no save happens. Otherwise the strategy is saved to
                        // the file, read back and recorded in p. With no file name, it is
                        // serialized straight to a stream.
                        var file = galdaLio.StrategiesManagement.GetStrategyFileName(strategy.Strategy);
                        if (!string.IsNullOrEmpty(file as string))
                        {
                            if (p.Contains(file) && File.Exists(file))
                            {
                                SaveStream = File.ReadAllBytes(file).ToList();

                                // Logs the file name when existing bytes are reused instead of
                                // saving again.
                                zalneBex.Logger.Debugger.DebugFormat(brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(5, null, 352862410, null), file as string);
                            }
                            else if (strategy.Strategy.SaveToFile(file as string, galdaLio.StrategyContext.DEFAULT_SAVE_VERIFY, true, true))
                            {
                                // Read back only when SaveToFile reports success. A failed save
                                // leaves SaveStream null, and the check below then skips the item.
                                SaveStream = File.ReadAllBytes(file).ToList();

                                // Recording the name lets later strategies in this call, and
                                // callers holding the same set, reuse the file instead of saving
                                // it again.
                                if (p != null)
                                    p.Add(file);
                            }
                        }
                        else
                        {
                            SaveStream = strategy.Strategy.SaveToStream(galdaLio.StrategyContext.DEFAULT_SAVE_VERIFY);
                        }

                        // Only a List<byte> is stored. A failed save or a null stream ends this
                        // item here.
                        if (!(SaveStream is List<byte>))
                            continue;

                        while ((ws as brameDor.MainWindowWorkspace).OptionsStrategies.ContainsKey(od.GUID))
                            od.GUID = Guid.NewGuid();

                        (ws as brameDor.MainWindowWorkspace).OptionsStrategies.Add(od.GUID, SaveStream as List<byte>);

                        // Null entries in the required feed list are skipped. Only a result that
                        // is an IList<IDataFeed> is read.
                        var requiredDataFeeds = strategy.Strategy.RequiredDataFeeds;
                        if (requiredDataFeeds is IList<IDataFeed>)
                        {
                            foreach (IDataFeed df in requiredDataFeeds as IList<IDataFeed>)
                            {
                                if (df == null)
                                    continue;

                                datafeeds.Add(df.DataFeedName);
                            }
                        }

                        // OptionsStrategiesFileNames is a separate dictionary, so a stale entry
                        // under this GUID is removed first to let the Add below succeed.
                        if ((ws as brameDor.MainWindowWorkspace).OptionsStrategiesFileNames.ContainsKey(od.GUID))
                            (ws as brameDor.MainWindowWorkspace).OptionsStrategiesFileNames.Remove(od.GUID);

                        (ws as brameDor.MainWindowWorkspace).OptionsStrategiesFileNames.Add(od.GUID, galdaLio.StrategiesManagement.GetStrategyFileName(strategy.Strategy));
                    }
                    else if (((System.Windows.Forms.Control)control) as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare is IxroLio.Volatility.Controls.Charts.ctlImpliedCompare ivControl)
                    {
                        // Only IVCompareData results are stored. Each of its two symbols adds its
                        // feed when that symbol is present, so one comparison adds up to two
                        // names.
                        object chart = ivControl.GetWorkspaceData();
                        if (chart is IxroLio.Volatility.Controls.Charts.IVCompareData)
                        {
                            while ((ws as brameDor.MainWindowWorkspace).IVComparisons.ContainsKey(od.GUID))
                                od.GUID = Guid.NewGuid();

                            (ws as brameDor.MainWindowWorkspace).IVComparisons.Add(od.GUID, chart as IxroLio.Volatility.Controls.Charts.IVCompareData);

                            if (((IxroLio.Volatility.Controls.Charts.IVCompareData)chart).Symbol1 != null)
                                datafeeds.Add((chart as IxroLio.Volatility.Controls.Charts.IVCompareData).Symbol1.DataFeed);

                            if (((IxroLio.Volatility.Controls.Charts.IVCompareData)chart).Symbol2 != null)
                                datafeeds.Add((chart as IxroLio.Volatility.Controls.Charts.IVCompareData).Symbol2.DataFeed);
                        }
                    }
                    else if (((System.Windows.Forms.Control)control) as IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison is IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison ivFind)
                    {
                        // This control receives the running data-feed set itself rather than
                        // reporting its feeds separately.
                        object obj = ivFind.GetWorkspaceData(datafeeds);

                        if (obj is List<byte>)
                        {
                            // An empty byte list is treated as nothing to save, and no GUID is
                            // reserved for it.
                            if ((obj as List<byte>).Count > 0)
                            {
                                while ((ws as brameDor.MainWindowWorkspace).VolatilityFinders.ContainsKey(od.GUID))
                                    od.GUID = Guid.NewGuid();

                                (ws as brameDor.MainWindowWorkspace).VolatilityFinders.Add(od.GUID, obj as List<byte>);
                            }
                        }
                    }

                    ((brameDor.MainWindowWorkspace)ws).DataFeeds.AddRange(datafeeds);
                    // Pumps pending window messages so the progress form can repaint during a long
                    // walk over many windows.
                    Application.DoEvents();
                    i++;
                    PortfolioGuard.SetProgress(welcome as PortfolioGuard, i, c);
                }

                // Layout and selection are captured after all windows are processed.
                LogDebug(SoundSettingsPanel.DecodeString(8, 683074655, 6L, 'N'));

                ((brameDor.MainWindowWorkspace)ws).DockingLayout = AppState.DockingLayouts.LayoutDefinition;

                // The contains check and the replacement use separately obtained strings. When the
                // check matches, the layout is re-read from AppState and the substitution is
                // applied to that fresh copy.
                if (((brameDor.MainWindowWorkspace)ws).DockingLayout.Contains(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(0, 2076731023, null)))
                {
                    ((brameDor.MainWindowWorkspace)ws).DockingLayout = AppState.DockingLayouts.LayoutDefinition.Replace(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(1, 2076731022, null), brameDor.Resources.Forms.Ribbon.RibbonOpen.DecodeString(2, 1269776977, null));
                }

                LogDebug(brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeString(1162286373, 4, null));
                // Read after the loop, so the GUID stored is the one left on the dock item after
                // any collision re-rolls above.
                var d3 = this.FindDockItem(this.ResolveActiveControl()) as beeUI.beeDockContainerItem;
                if (d3 != null)
                    (ws as brameDor.MainWindowWorkspace).SelectedDocumentID = d3.GUID;

                // The welcome page's dock item is found by control type. WelcomeID stays unset
                // when no such item exists.
                var d5 = this.FindDockItem(this.FindControlOfType(typeof(WelcomeControl))) as beeUI.beeDockContainerItem;
                if (d5 != null)
                    (ws as brameDor.MainWindowWorkspace).WelcomeID = d5.GUID;

                return ws;
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, and the method then falls through to
                // return null.
                zalneBex.Logger.Main.Error(e);
            }
            finally
            {
                // Runs on every path: the progress form is closed and the busy counter is lowered,
                // matching the increment at the start.
                PortfolioGuard.CloseProgress(welcome as PortfolioGuard);
                welcome = null;

                System.Threading.Interlocked.Decrement(ref AppState.WorkspaceBusyCount);
            }

            return null;
        }
    }
}
