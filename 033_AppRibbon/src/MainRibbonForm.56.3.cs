/*
 * Restores a saved main-window workspace as docked panels on this ribbon form. RestoreWorkspace
 * walks each collection in the workspace and builds a control for each usable entry. It wires the
 * control's events and passes it to CreateDockContainer, using the entry's Guid as the dock key.
 * One running counter drives the loading screen throughout. Several sections depend on user
 * permissions. Saved option portfolios and strategies are replaced by their files on disk when
 * those files were written after the workspace was saved. Watchlists bind their data on separate
 * threads, so they may still be loading when the method returns.
 */
namespace App.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using FormRes = brameDor.Resources.Forms;
    using RibbonRes = brameDor.Resources.Forms.Ribbon;
    using SidebarRes = brameDor.Resources.UserControls.Sidebar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Rebuilds every saved window in the workspace as a docked panel, one section per window
        /// kind, and advances the loading screen once per panel. The panel kinds open in a fixed
        /// order: charts, DX charts, watchlists, virtual watchlists, scanners, ralnetec,
        /// DPD, market strategy, order managers, portfolios, OverSpread monitors, options tools,
        /// then the welcome page. Any exception stops the restore at that point; panels already
        /// docked stay open and the error is only logged.
        /// </summary>
        private void RestoreWorkspace(brameDor.MainWindowWorkspace workspace, string userDirectory, DateTime savedAt)
        {
            try
            {
                // A null workspace ends the restore before the loading screen is touched, and no
                // panels are created.
                if (workspace == null)
                {
                    return;
                }
                // Shared progress counter for every section. It is pre-incremented, so the first
                // restored panel reports 1. With two charts and one scanner, the loading screen
                // sees 1, 2, 3. Entries skipped by a continue do not advance it.
                int index = 0;

                // Each section checks its own collection for null, so an older or partial
                // workspace missing a collection just skips that section.
                if (workspace.Charts != null)
                {
                    foreach (KeyValuePair<Guid, beeChart.ChartTemplate> pair in workspace.Charts)
                    {
                        beeChart.ChartTemplate template = pair.Value;
                        // An entry with no template or no source cannot build a ctlChart2. It is
                        // dropped without a panel and without a progress step.
                        if (template == null || template.Source == null)
                        {
                            continue;
                        }
                        beeChart.ctlChart2 chart = new beeChart.ctlChart2(template.Source)
                        {
                            Dock = DockStyle.Fill
                        };
                        // The saved Guid is passed to the chart here and to CreateDockContainer
                        // below. This keeps the chart, its dock item and its group association
                        // under the same key.
                        RibbonRes.RibbonOverSpreadView.SetChartName(chart, pair.Key, 1009, 1004);
                        WireChartEvents(chart);
                        // This call receives the full template from the pair, not only the Source
                        // used by the constructor. It runs after event wiring, so any events it
                        // raises reach the handlers attached by WireChartEvents.
                        AlertSettingsPanel.SetAutoApplyTemplate(chart, pair.Value, 'ʝ', 764);
                        calneVo.ChartGroup group;
                        // ChartGroupAssociations is read here without a null check, unlike the
                        // workspace collections.
                        if (workspace.ChartGroupAssociations.TryGetValue(pair.Key, out group) && group != null)
                        {
                            // The group is applied only if it is one of the live ChartGroup.Groups
                            // instances by reference. A stored group that is a different object
                            // with equal contents is ignored, and the chart stays ungrouped.
                            calneVo.ChartGroup[] groups = calneVo.ChartGroup.Groups;
                            for (int i = 0; i < groups.Length; i++)
                            {
                                if (ReferenceEquals(groups[i], group))
                                {
                                    StreamExtensions.SetSelectedChartGroup(chart, group, 245, 135);
                                    break;
                                }
                            }
                        }
                        // The chart title is read twice, once for the loading screen and once for
                        // the dock caption. Both reads happen after the template and group have
                        // been applied.
                        RibbonHost.LoadingScreen.SetProgress(WelcomePanel.GetChartTitle(chart, 722, 689), ++index);
                        CreateDockContainer(chart, WelcomePanel.GetChartTitle(chart, 180, 215), ChartDisplayMode.Chart, pair.Key);
                    }
                }

                if (workspace.ChartsDX != null)
                {
                    foreach (KeyValuePair<Guid, miraFen.ChartTemplate> pair in workspace.ChartsDX)
                    {
                        // The 'as' cast turns any stored value that is not a miraFen.ChartTemplate
                        // into null, which is then skipped like a missing entry.
                        miraFen.ChartTemplate template = pair.Value as miraFen.ChartTemplate;
                        if (template == null)
                        {
                            continue;
                        }
                        // The entry is skipped unless the template's chart selection passes the
                        // AreNotEqual check against null. The chart constructor below needs that
                        // selection.
                        if (!RibbonRes.RibbonOverSpreadView.AreNotEqual<DataFeed.ChartSelection, DataFeed.ChartSelection>(RibbonRes.RibbonNewsReader.GetChartSelection(template, 233, 205), null, '"', 3))
                        {
                            continue;
                        }
                        // The Guid? argument is passed as null.
                        miraFen.ctlChart chart = new miraFen.ctlChart(RibbonRes.RibbonNewsReader.GetChartSelection(template, 902, 930), (Guid?)null)
                        {
                            Dock = DockStyle.Fill
                        };
                        RibbonRes.RibbonIcebergStrategyGridAnalysis.SetChartName(chart, pair.Key, 137, 229);
                        WireChartEvents(chart);
                        // The template's own symbol selection overrides the chart's symbol only
                        // when it passes the null check and CompareSymbols reports it differs from
                        // the symbol inside the chart selection. When the two compare equal, the
                        // selection from the constructor is left as is.
                        if (RibbonRes.RibbonOverSpreadScanner.AreNotEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(RibbonRes.RibbonOverSpreadScanner.GetSymbolSelection(template, 264, 341), null, 896, 982)
                            && SidebarRes.chartStrategy.CompareSymbols(RibbonRes.RibbonOverSpreadScanner.GetSymbolSelection(template, 302, 371), RibbonRes.RibbonNewsReader.GetChartSelection(template, 81, 117).SymbolSelection, 'Ǻ', 387) != 0)
                        {
                            RibbonRes.RibbonOpen.SetSymbolSelection(chart, RibbonRes.RibbonOverSpreadScanner.GetSymbolSelection(template, 903, 986), 287, 256);
                        }
                        // The template is applied after the optional symbol override and before
                        // the group lookup. Its settings therefore act on the chart with its final
                        // symbol.
                        SidebarRes.ctlSidebarBacktest.ApplyChartTemplate(chart, pair.Value, 610, 552);
                        calneVo.ChartGroup group;
                        // Same reference-identity rule as for the plain charts. Only a group that
                        // is one of the current ChartGroup.Groups objects is assigned.
                        if (workspace.ChartGroupAssociations.TryGetValue(pair.Key, out group) && group != null)
                        {
                            calneVo.ChartGroup[] groups = calneVo.ChartGroup.Groups;
                            for (int j = 0; j < groups.Length; j++)
                            {
                                if (ReferenceEquals(groups[j], group))
                                {
                                    OrderConfirmationOptions.SetChartGroup(chart, group, 'Û', 231);
                                    break;
                                }
                            }
                        }
                        RibbonHost.LoadingScreen.SetProgress(RibbonRes.RibbonOverSpreadWatchlist.GetChartTitle(chart, 'ϛ', 900), ++index);
                        CreateDockContainer(chart, RibbonRes.RibbonOverSpreadWatchlist.GetChartTitle(chart, 'ƛ', 452), ChartDisplayMode.Chart, pair.Key);
                    }
                }

                // Watchlist entries are paired with a binder object that carries both the saved
                // entry and the new control to the background thread.
                if (workspace.Watchlists != null)
                {
                    foreach (KeyValuePair<Guid, lorreRia.DataManagerUIData> entry in workspace.Watchlists)
                    {
                        // A fresh binder is created on every iteration. Each started thread then
                        // reads its own entry and control, not values overwritten by later
                        // iterations.
                        DataManagerUIBinder binder = new DataManagerUIBinder();
                        binder.DataEntry = entry;
                        // Entries with no saved data are skipped before any control is made.
                        if (binder.DataEntry.Value == null)
                        {
                            continue;
                        }
                        dalmeRel.DataManagerUI2 watchlist = new dalmeRel.DataManagerUI2
                        {
                            Dock = DockStyle.Fill
                        };
                        // The name is set from the saved key before the binder receives the
                        // control and before the title is read for the loading screen.
                        RibbonRes.RibbonTPO.SetWatchlistName(watchlist, binder.DataEntry.Key, 876, 773);
                        binder.DataManager = watchlist;
                        RibbonHost.LoadingScreen.SetProgress(TitledNotifier.GetWatchlistTitle(binder.DataManager, 96, '\u0019'), ++index);
                        // Unlike the chart sections, this loop does not call CreateDockContainer
                        // itself. The control is passed to ConfigureWatchlist with false.
                        ConfigureWatchlist(binder.DataManager, false);
                        // BindDataManager runs on a new thread that is neither joined nor awaited.
                        // The restore moves on to the next entry at once, and binding can still be
                        // running after RestoreWorkspace returns. Threads created this way are
                        // foreground threads by default.
                        new Thread(new ThreadStart(binder.BindDataManager)).Start();
                    }
                }

                if (workspace.WatchlistsVirtual != null)
                {
                    foreach (KeyValuePair<Guid, lorreRia.DataManagerVirtualData> entry in workspace.WatchlistsVirtual)
                    {
                        // Same pattern as the ordinary watchlists: one binder per entry, because
                        // the thread started below reads it after the loop has moved on.
                        VirtualDataBinder binder = new VirtualDataBinder();
                        binder.DataEntry = entry;
                        if (binder.DataEntry.Value == null)
                        {
                            continue;
                        }
                        dalmeRel.DataManagerUIVirtual watchlist = new dalmeRel.DataManagerUIVirtual
                        {
                            Dock = DockStyle.Fill
                        };
                        RibbonRes.RibbonTPO.SetWatchlistName(watchlist, binder.DataEntry.Key, 590, 551);
                        binder.VirtualManager = watchlist;
                        RibbonHost.LoadingScreen.SetProgress(TitledNotifier.GetWatchlistTitle(binder.VirtualManager, 245, '\u008C'), ++index);
                        ConfigureWatchlist(binder.VirtualManager, false);
                        // Virtual data binding also runs on its own unjoined thread per entry.
                        new Thread(new ThreadStart(binder.BindVirtualData)).Start();
                    }
                }

                // Scanner entries get a ScanResultHandler that holds both this form and the new
                // scanner for its event callback.
                if (workspace.Scanners != null)
                {
                    foreach (KeyValuePair<Guid, garraTra.StockScannerData> pair in workspace.Scanners)
                    {
                        // The handler is created before the null check, so a null entry still
                        // allocates a handler that is then discarded.
                        ScanResultHandler handler = new ScanResultHandler();
                        handler.Form = this;
                        if (pair.Value == null)
                        {
                            continue;
                        }
                        handler.Scanner = new garraTra.ctlScanner
                        {
                            Dock = DockStyle.Fill
                        };
                        // The title-change handler is attached before LoadScannerData. Title
                        // changes raised while the saved data loads therefore reach
                        // HandleScanRequest.
                        handler.Scanner.OnDocumentTitleChanged += new EventHandler<string>(handler.HandleScanRequest);
                        SidebarRes.ctlSidebarStrategy.LoadScannerData(handler.Scanner, pair.Value, 495, 'ǿ');
                        RibbonHost.LoadingScreen.SetProgress(FormRes.frmMain.GetScannerTitle(), ++index);
                        CreateDockContainer(handler.Scanner, FormRes.frmMain.GetScannerTitle(), ChartDisplayMode.StockScanner, pair.Key);
                        // The name is applied after docking, using the title read back from the
                        // scanner at that point.
                        UiStrings.ApplyName(handler.Scanner, ControlLookup.GetTitle(handler.Scanner, 722, 'ˈ'), 502, 392);
                    }
                }

                // Ralnetec charts are restored only for users with that permission;
                // saved entries are otherwise skipped.
                if (SidebarRes.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.PriceDistribution, 637, 'ɢ') && (workspace.PriceDistributionCharts != null))
                {
                    // Only reached when the PriceDistribution permission check passes. The
                    // workspace data stays saved even when the section is skipped.
                    foreach (KeyValuePair<Guid, velroLio.TPOChartWorkspaceData> pair in workspace.PriceDistributionCharts)
                    {
                        // The 'as' cast turns a creation result of any other type into null, which
                        // skips the entry.
                        velroLio.TPOChart tpoChart = RibbonRes.RibbonNewsReader.CreateTpoChart(pair.Value, 492, 'ƅ') as velroLio.TPOChart;
                        if (tpoChart == null)
                        {
                            continue;
                        }
                        RibbonHost.LoadingScreen.SetProgress(RibbonRes.RibbonIcebergStrategyComparison.GetTpoChartTitle(tpoChart, '¬', '©'), ++index);
                        CreateDockContainer(tpoChart, RibbonRes.RibbonIcebergStrategyComparison.GetTpoChartTitle(tpoChart, 'ɮ', 'ɫ'), ChartDisplayMode.TPO, pair.Key);
                    }
                }

                // DPD panels open when the user has either the DPD or the Portfolio permission.
                if ((SidebarRes.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.DPD, 733, '˂') || SidebarRes.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Portfolio, 202, 'Õ')) && (workspace.DPDs != null))
                {
                    foreach (KeyValuePair<Guid, IxroLio.Tools.DpdWorkspaceData> pair in workspace.DPDs)
                    {
                        IxroLio.Tools.ctlDPD dpd = RibbonRes.RibbonIcebergStrategyHedgingSettings.CreateDpdControl(pair.Value, calneVo.brameDorFolders.imageFolder, 229, 'Ê') as IxroLio.Tools.ctlDPD;
                        if (dpd == null)
                        {
                            continue;
                        }
                        string title;
                        // The title falls back to an empty string when the symbol name is null or
                        // empty, so the loading screen and dock caption receive "" instead of
                        // null. The symbol is looked up again for the non-empty case.
                        if (string.IsNullOrEmpty(ScanStatusControl.GetSymbolName(brameDor.Forms.Subviews.CtlSettingsSpeech.GetSymbolSelection(pair.Value, 294, 'Ą'), 155, 'Á')))
                        {
                            title = "";
                        }
                        else
                        {
                            title = ScanStatusControl.GetSymbolName(brameDor.Forms.Subviews.CtlSettingsSpeech.GetSymbolSelection(pair.Value, 625, 'ɓ'), 209, '\u008B');
                        }
                        RibbonHost.LoadingScreen.SetProgress(title, ++index);
                        CreateDockContainer(dpd, title, ChartDisplayMode.DPD, pair.Key);
                    }
                }

                // Market strategy tools need the Strategy or Portfolio permission. Their saved
                // data uses the same DpdWorkspaceData type as the DPD section, but a different
                // control factory builds them.
                if ((SidebarRes.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Strategy, 75, 'T') || SidebarRes.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Portfolio, 747, '˴')) && (workspace.MarketStrategyTools != null))
                {
                    foreach (KeyValuePair<Guid, IxroLio.Tools.DpdWorkspaceData> pair in workspace.MarketStrategyTools)
                    {
                        IxroLio.Tools.ctlMarketStrategy marketStrategyTool = SidebarRes.chartStrategy.CreateMarketStrategyControl(pair.Value, calneVo.brameDorFolders.imageFolder, 848, 819) as IxroLio.Tools.ctlMarketStrategy;
                        if (marketStrategyTool == null)
                        {
                            continue;
                        }
                        string title;
                        // A title is used only when the symbol selection passes the null check and
                        // yields a non-empty name. Otherwise the panel is captioned with an empty
                        // string.
                        if (RibbonRes.RibbonOverSpreadScanner.AreNotEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(brameDor.Forms.Subviews.CtlSettingsSpeech.GetSymbolSelection(pair.Value, 688, 'ʒ'), null, 260, 338)
                            && !string.IsNullOrEmpty(ScanStatusControl.GetSymbolName(brameDor.Forms.Subviews.CtlSettingsSpeech.GetSymbolSelection(pair.Value, 408, 'ƺ'), 561, 'ɫ')))
                        {
                            title = ScanStatusControl.GetSymbolName(brameDor.Forms.Subviews.CtlSettingsSpeech.GetSymbolSelection(pair.Value, 523, 'ȩ'), 448, 'ƚ');
                        }
                        else
                        {
                            title = "";
                        }
                        RibbonHost.LoadingScreen.SetProgress(title, ++index);
                        CreateDockContainer(marketStrategyTool, title, ChartDisplayMode.Strategy, pair.Key);
                    }
                }

                // Each order manager is stored as a type name plus its serialized state bytes.
                if (workspace.OrderManagers != null)
                {
                    foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> pair in workspace.OrderManagers)
                    {
                        Tuple<string, List<byte>> item = pair.Value;
                        Guid key = pair.Key;
                        // The control type is created from the stored name. A name that does not
                        // produce a ctlBaseOrderManager gives null, and the entry is skipped.
                        DataFeed.ctlBaseOrderManager manager = CreateInstanceByName(item.Item1) as DataFeed.ctlBaseOrderManager;
                        if (manager == null)
                        {
                            continue;
                        }
                        // State is restored before the title is read, so both the loading screen
                        // and the dock caption see the restored title.
                        manager.SetWorkspaceData(item.Item2);
                        RibbonHost.LoadingScreen.SetProgress(FormRes.Aphorisms.GetOrderManagerTitle(manager, 433, 385), ++index);
                        CreateDockContainer(manager, FormRes.Aphorisms.GetOrderManagerTitle(manager, 873, 857), ChartDisplayMode.OrderManager, key);
                        // These four handlers are attached only after the dock container exists.
                        // Events they raise can then update order buttons, toolbar state, dock
                        // titles and DOM opening against a docked panel.
                        brameDor.MainWindowWorkspace.AddOrdersChangedHandler(manager, new EventHandler(UpdateOrderButtons), 529, 516);
                        RibbonRes.RibbonChart.AddStatusChangedHandler(manager, new EventHandler(UpdateToolbarState), 91, 3);
                        FormRes.frmUIPreview.AddTitleChangedHandler(manager, new EventHandler(RefreshDockItemTitles), '˂', '˛');
                        RibbonRes.RibbonOverSpreadView.AddOpenDomHandler(manager, new DataFeed.ctlBaseOrderManager.OnOpenDOMDelegate(OpenDomForSymbol), 993, 921);
                    }
                }

                // Portfolio entries follow the same name-plus-bytes scheme as order managers, but
                // each one keeps a holder object.
                if (workspace.Portfolios != null)
                {
                    foreach (KeyValuePair<Guid, Tuple<string, List<byte>>> pair in workspace.Portfolios)
                    {
                        // The holder keeps both the portfolio and its dock item. Its
                        // UpdatePortfolioText handler, attached below, needs both when the
                        // portfolio's title changes.
                        PortfolioEntryHolder holder = new PortfolioEntryHolder();
                        Tuple<string, List<byte>> item = pair.Value;
                        Guid key = pair.Key;
                        holder.Portfolio = CreateInstanceByName(item.Item1) as DataFeed.ctlBasePortfolio;
                        if (holder.Portfolio == null)
                        {
                            continue;
                        }
                        holder.Portfolio.SetWorkspaceData(item.Item2);
                        RibbonHost.LoadingScreen.SetProgress(ThemeSettingsControl.GetPortfolioTitle(holder.Portfolio, 'Ͼ', 979), ++index);
                        // The return value of CreateDockContainer is kept here, unlike in most
                        // other sections, because the holder needs the dock item.
                        holder.Item = CreateDockContainer(holder.Portfolio, ThemeSettingsControl.GetPortfolioTitle(holder.Portfolio, '̅', 808), ChartDisplayMode.Portfolio, key);
                        // This handler is registered after holder.Item is set, so it never sees a
                        // holder without a dock item.
                        RibbonRes.RibbonIcebergStrategyMontecarlo.AddTitleChangedHandler(holder.Portfolio, new EventHandler(holder.UpdatePortfolioText), 529, 606);
                        SidebarRes.ctlSidebarExpert.AddOpenDomHandler(holder.Portfolio, new DataFeed.ctlBasePortfolio.OnOpenDOMDelegate(ShowDomForSymbol), 815, 885);
                    }
                }

                if (SidebarRes.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.OverSpread, 599, 'Ɉ') && (workspace.OverSpreadScannersMonitors != null))
                {
                    // The first pass creates the result control for every non-null monitor through
                    // ResolveResultControl and advances the progress counter once per monitor.
                    foreach (KeyValuePair<Guid, lorriTix.OverspreadScannerData> monitor in workspace.OverSpreadScannersMonitors)
                    {
                        if (monitor.Value == null)
                        {
                            continue;
                        }
                        RibbonHost.LoadingScreen.SetProgress(monitor.Value.Title, ++index);
                        ResolveResultControl(monitor.Value);
                    }
                    // The second pass runs only after every monitor has a control. It then
                    // searches all open main forms for the docked ctlCointegrationResult whose ID
                    // matches the monitor and recalculates it with the saved monitor data.
                    foreach (KeyValuePair<Guid, lorriTix.OverspreadScannerData> monitor in workspace.OverSpreadScannersMonitors)
                    {
                        if (monitor.Value == null)
                        {
                            continue;
                        }
                        // Forms with no dock containers, either null or an empty list, are passed
                        // over.
                        foreach (MainRibbonForm form in OpenForms.Keys)
                        {
                            List<DockContainerItem> dockItems = form.LoadDockContainers();
                            if (dockItems == null || dockItems.Count < 1)
                            {
                                continue;
                            }
                            bool found = false;
                            foreach (DockContainerItem dockItem in dockItems)
                            {
                                if (dockItem == null)
                                {
                                    continue;
                                }
                                // Dock items whose hosted control is not a ctlCointegrationResult
                                // are ignored.
                                lorriTix.ctlCointegrationResult result = FindDockedControl(dockItem) as lorriTix.ctlCointegrationResult;
                                if (result == null)
                                {
                                    continue;
                                }
                                // Only the first matching result is recalculated. The found flag
                                // then breaks out of the form loop as well. A monitor with no
                                // matching result anywhere is left without a recalculation.
                                if (brameDor.frmCalcoliRapidiCommissioni.IdsMatch(result.ID, monitor.Value.ID, 150, 143))
                                {
                                    result.Calculate(result.symbols, monitor.Value, false);
                                    found = true;
                                    break;
                                }
                            }
                            // This stops the search across further forms once the monitor's result
                            // has been handled in this form.
                            if (found)
                            {
                                break;
                            }
                        }
                    }
                }

                // All option tools restored from here on, including portfolios, strategies, IV
                // comparisons and volatility finders, need the Portfolio permission.
                if (SidebarRes.ctlSidebarStrategy.HasPermission(calneVo.UserPermissions.Portfolio, 37, ':'))
                {
                    if (workspace.OptionsPortfolios != null)
                    {
                        foreach (KeyValuePair<Guid, List<byte>> pair in workspace.OptionsPortfolios)
                        {
                            if (pair.Value == null)
                            {
                                continue;
                            }
                            // The saved bytes are loaded first. The file on disk is consulted only
                            // afterwards and only if it is newer. savedAt is passed to
                            // LoadFromStream as well.
                            galdaLio.PortfolioData portfolioData = galdaLio.PortfolioData.LoadFromStream(pair.Value, false, savedAt) as galdaLio.PortfolioData;
                            if (portfolioData == null)
                            {
                                continue;
                            }
                            // A portfolio with no file name keeps the data from the workspace
                            // bytes.
                            string path = RibbonRes.RibbonOrderManager.GetFileName(portfolioData, '˃', '˟') as string;
                            if (!string.IsNullOrEmpty(path))
                            {
                                // Paths under the user directory stored in the workspace are moved
                                // to the current userDirectory argument. For example, a stored
                                // directory "C:\Data\Old" and file "C:\Data\Old\p.pf" with a
                                // current directory "D:\New" give "D:\New\p.pf". Replace swaps
                                // every occurrence of the stored directory in the path, not only
                                // the leading one.
                                if (!string.IsNullOrEmpty(workspace.UserDirectory) && OrderConfirmationOptions.StartsWithText(path, workspace.UserDirectory, '\u0013', 48))
                                {
                                    path = path.Replace(workspace.UserDirectory, userDirectory);
                                }
                                // The file replaces the saved data only when its last write time
                                // is later than savedAt according to IsNewerThan.
                                if (!string.IsNullOrEmpty(path) && RibbonRes.RibbonWindow.IsNewerThan(FormRes.frmUIPreview.GetLastWriteTime(path, 'ʨ', 657), savedAt, 510, 'Ǽ'))
                                {
                                    // The previously loaded data is released only when the file
                                    // yields PortfolioData; otherwise the code keeps using it.
                                    object loaded = WelcomePanel.LoadPortfolioFromFile(path, 'ϯ', 968);
                                    if (loaded is galdaLio.PortfolioData)
                                    {
                                        RibbonRes.RibbonIcebergStrategyFinderResults.ReleasePortfolio(portfolioData, 5, 126);
                                        portfolioData = (galdaLio.PortfolioData)loaded;
                                    }
                                }
                            }
                            // The control is built from whichever data won, either the saved bytes
                            // or the newer file.
                            IxroLio.Portfolio.ctlIxroLioPortfolio portfolioControl = new IxroLio.Portfolio.ctlIxroLioPortfolio(portfolioData)
                            {
                                Dock = DockStyle.Fill
                            };
                            brameDor.SplashScreen.AddPortfolioChangedHandler(portfolioControl, new EventHandler(HandlePortfolioSelectionChanged), 'ά', 929);
                            string title = brameDor.frmConnectDataFeed.GetPortfolioTitle(portfolioData, 'Ķ', 340) as string;
                            // An empty or null portfolio title falls back to the default title, so
                            // the dock item always has a caption.
                            if (string.IsNullOrEmpty(title))
                            {
                                title = RibbonRes.RibbonIcebergPortfolio.GetDefaultTitle();
                            }
                            RibbonHost.LoadingScreen.SetProgress(title, ++index);
                            CreateDockContainer(portfolioControl, title, ChartDisplayMode.Portfolio, pair.Key);
                        }
                    }

                    if (workspace.OptionsStrategies != null)
                    {
                        foreach (KeyValuePair<Guid, List<byte>> pair in workspace.OptionsStrategies)
                        {
                            if (pair.Value == null)
                            {
                                continue;
                            }
                            // Saved bytes are the default source. The strategy file is used only
                            // when the checks below show it is clearly newer.
                            bool useSavedData = true;
                            string strategyFileName = string.Empty;
                            // When the file name map is missing, strategyFileName keeps its
                            // string.Empty start value. When the map lacks this key, it is reset
                            // to empty. Either way, the file checks below are skipped.
                            if (workspace.OptionsStrategiesFileNames != null && !workspace.OptionsStrategiesFileNames.TryGetValue(pair.Key, out strategyFileName))
                            {
                                strategyFileName = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(strategyFileName))
                            {
                                // This is the same rewrite from the stored user directory to the
                                // current one as for option portfolios, here using StartsWith and
                                // Replace directly.
                                if (!string.IsNullOrEmpty(workspace.UserDirectory) && strategyFileName.StartsWith(workspace.UserDirectory))
                                {
                                    strategyFileName = strategyFileName.Replace(workspace.UserDirectory, userDirectory);
                                }
                                // A file that no longer exists leaves useSavedData true, and the
                                // strategy is rebuilt from the saved bytes.
                                if (File.Exists(strategyFileName))
                                {
                                    DateTime lastWriteTime = File.GetLastWriteTime(strategyFileName);
                                    TimeSpan span = lastWriteTime - savedAt;
                                    // The file wins only when it was written more than 60 seconds
                                    // after savedAt. If the workspace was saved at 10:00:00, a
                                    // write at 10:00:45 (45 s) keeps the saved bytes, while
                                    // 10:02:00 (120 s) opens the file. A file older than savedAt
                                    // never wins, whatever the gap.
                                    if (Math.Abs(span.TotalSeconds) > 60d && lastWriteTime > savedAt)
                                    {
                                        useSavedData = false;
                                    }
                                }
                            }
                            object control;
                            // Both paths end in the same cast. A result that is not a ctlStrategy,
                            // or one without a Strategy, gets no panel and no progress step.
                            if (useSavedData)
                            {
                                control = CreateStrategyControl(pair.Value, false);
                            }
                            else
                            {
                                control = OpenStrategyControl(this, strategyFileName, false);
                            }
                            IxroLio.Strategy.Controls.ctlStrategy strategyControl = control as IxroLio.Strategy.Controls.ctlStrategy;
                            if (strategyControl != null && ((IxroLio.UI.AbstractPartControl)strategyControl).Strategy != null)
                            {
                                RibbonHost.LoadingScreen.SetProgress(((IxroLio.UI.AbstractPartControl)strategyControl).Strategy?.Name, ++index);
                                CreateDockContainer(strategyControl, ((IxroLio.UI.AbstractPartControl)strategyControl).Strategy?.Name, ChartDisplayMode.OptionStrategy, pair.Key);
                                // The strategy name is linked to the file only when the file
                                // exists and the workspace recorded a user directory. This applies
                                // even when the saved bytes, not the file, were used.
                                if (!string.IsNullOrEmpty(strategyFileName) && !string.IsNullOrEmpty(workspace.UserDirectory) && File.Exists(strategyFileName))
                                {
                                    galdaLio.StrategiesManagement.SetStrategyName(((IxroLio.UI.AbstractPartControl)strategyControl).Strategy, strategyFileName);
                                }
                            }
                            // DoEvents lets queued window messages, such as loading screen
                            // repaints, run between strategies.
                            Application.DoEvents();
                        }
                    }

                    if (workspace.IVComparisons != null)
                    {
                        foreach (KeyValuePair<Guid, IxroLio.Volatility.Controls.Charts.IVCompareData> pair in workspace.IVComparisons)
                        {
                            if (pair.Value == null)
                            {
                                continue;
                            }
                            // The control is created from the saved IV data. Any result that is
                            // not a ctlImpliedCompare is skipped.
                            IxroLio.Volatility.Controls.Charts.ctlImpliedCompare impliedCompare = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.CreateFromIVData(pair.Value) as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;
                            if (impliedCompare == null)
                            {
                                continue;
                            }
                            impliedCompare.Dock = DockStyle.Fill;
                            RibbonHost.LoadingScreen.SetProgress(RibbonRes.RibbonIcebergIVCompare.GetTitle(), ++index);
                            CreateDockContainer(impliedCompare, RibbonRes.RibbonIcebergIVCompare.GetTitle(), ChartDisplayMode.IVCompare, pair.Key);
                            Application.DoEvents();
                        }
                    }

                    if (workspace.VolatilityFinders != null)
                    {
                        foreach (KeyValuePair<Guid, List<byte>> pair in workspace.VolatilityFinders)
                        {
                            if (pair.Value == null)
                            {
                                continue;
                            }
                            // A saved finder with an empty byte list is skipped, as well as a null
                            // one. No control is created for either.
                            if (pair.Value.Count < 1)
                            {
                                continue;
                            }
                            IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison finder = new IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison();
                            finder.Dock = DockStyle.Fill;
                            // Both handlers are attached before SetWorkspaceData, so events raised
                            // while the saved state loads are already handled.
                            finder.OnOpenChart += new EventHandler<DataFeed.SymbolSelection>(HandleOpenChart);
                            finder.OnCreateStrategy += new EventHandler<DataFeed.SymbolSelection>(HandleCreateStrategy);
                            RibbonHost.LoadingScreen.SetProgress(RibbonRes.RibbonIcebergVolatilityFinder.GetTitle(), ++index);
                            // The saved state is loaded before docking, and the dock caption is
                            // then read from finder.Title. The loading screen, set earlier, shows
                            // the generic finder title instead.
                            finder.SetWorkspaceData(pair.Value);
                            CreateDockContainer(finder, finder.Title, ChartDisplayMode.VolatilityWatchlistFinder, pair.Key);
                        }
                        // In this section DoEvents runs once after the whole loop, not after each
                        // finder as in the strategy and IV sections.
                        Application.DoEvents();
                    }
                }

                // The welcome page is restored only when the workspace recorded a non-empty
                // WelcomeID. That same Guid becomes its dock key.
                if (workspace.WelcomeID != Guid.Empty)
                {
                    RibbonHost.LoadingScreen.SetProgress(FormRes.frmMain.GetWelcomeTitle(), ++index);
                    CreateDockContainer(new WelcomePanel(this) { Dock = DockStyle.Fill }, FormRes.frmMain.GetWelcomeTitle(), ChartDisplayMode.WelcomeScreen, workspace.WelcomeID);
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Main.Error(exception);
            }
        }
    }
}
