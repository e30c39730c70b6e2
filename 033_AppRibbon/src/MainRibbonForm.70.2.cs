/*
 * Rebuilds the main window's docked views from a saved workspace object, one view kind after
 * another. The kinds are charts of two types, watchlists, scanners, permission-gated analysis
 * tools, order managers, portfolios, options portfolios and strategies, volatility tools and a
 * welcome page. Every created view goes through CreateDockItem under its saved Guid key, and the
 * status panel receives a running item count that all sections share. Some kinds compare the
 * workspace save time against files on disk to choose between serialized data and a newer file.
 * The message queue is pumped between items, and one try block wraps all of the loading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// installDir replaces a saved UserDirectory prefix in file paths, so workspaces saved
        /// under another root still find their files. lastWriteTime is the workspace's save time,
        /// used to detect files changed since then.
        /// </summary>
        private void LoadWorkspace(brameDor.MainWindowWorkspace mainWindowWorkspace, String installDir, DateTime lastWriteTime)
        {
            // An exception anywhere stops the remaining sections, but views already docked stay in
            // place; the error is only logged.
            try
            {
                // A null workspace loads nothing and reports nothing.
                if (mainWindowWorkspace != null)
                {
                    // This counter is shared by every section and pre-incremented at each report,
                    // so the first reported item is 1 and numbering continues across kinds, e.g.
                    // two charts then one watchlist give 1, 2, 3.
                    int itemCount = 0;
                    // Each collection is keyed by the view's Guid, which is passed to
                    // CreateDockItem as the dock item identity.
                    if (mainWindowWorkspace.Charts != null)
                    {
                        foreach (var item in mainWindowWorkspace.Charts)
                        {
                            var chartTemplate = item.Value;
                            if (chartTemplate != null && chartTemplate.Source != null)
                            {
                                // Entries without a template or without a template Source are
                                // skipped silently and are not counted.
                                var control = new beeChart.ctlChart2(chartTemplate.Source);
                                control.Dock = DockStyle.Fill;
                                control.ID = item.Key;
                                // Events are wired before Template is assigned, so any handler
                                // reacting to template changes is already attached.
                                WireChartEvents(control);
                                control.Template = item.Value;
                                calneVo.ChartGroup group;
                                // A saved group is applied only if that same instance, by
                                // reference, is in the live ChartGroup.Groups list; an equal but
                                // different object is ignored and the chart keeps its default
                                // group.
                                if (mainWindowWorkspace.ChartGroupAssociations.TryGetValue(item.Key, out group) && group != null)
                                {
                                    foreach (var group2 in calneVo.ChartGroup.Groups)
                                    {
                                        if (ReferenceEquals(group2, group))
                                        {
                                            control.SelectedChartGroup = group;
                                            break;
                                        }
                                    }
                                }
                                // Title is read after ID and Template are set, so the reported and
                                // docked caption reflects the loaded template.
                                statusPanel.ReportLoading(control.Title, ++itemCount);
                                CreateDockItem(control, control.Title, ViewMode.Chart, item.Key);
                            }
                            // Runs for every entry, including skipped ones, so the UI and status
                            // panel repaint while loading continues on this thread.
                            Application.DoEvents();
                        }
                    }
                    // Second chart kind; it follows the same sequence as above but uses a
                    // different control constructor that receives a null Guid.
                    if (mainWindowWorkspace.ChartsDX != null)
                    {
                        foreach (var item in mainWindowWorkspace.ChartsDX)
                        {
                            var chartTemplate = item.Value;
                            if (chartTemplate != null && chartTemplate.Source != null)
                            {
                                var control = new miraFen.ctlChart(chartTemplate.Source, default(Guid?));
                                control.Dock = DockStyle.Fill;
                                control.ID = item.Key;
                                WireChartEvents(control);
                                // The saved symbol selection overrides the source's only when one
                                // is present and CompareTo reports a difference, so an identical
                                // selection is not reassigned.
                                if (chartTemplate.SymbolSelection != null && chartTemplate.SymbolSelection.CompareTo(chartTemplate.Source.SymbolSelection) != 0)
                                    control.SymbolSelection = chartTemplate.SymbolSelection;
                                control.Template = item.Value;
                                calneVo.ChartGroup group;
                                // Same by-reference group membership check as for the first chart
                                // kind.
                                if (mainWindowWorkspace.ChartGroupAssociations.TryGetValue(item.Key, out group) && group != null)
                                {
                                    foreach (var group2 in calneVo.ChartGroup.Groups)
                                    {
                                        if (ReferenceEquals(group2, group))
                                        {
                                            control.SelectedChartGroup = group;
                                            break;
                                        }
                                    }
                                }
                                statusPanel.ReportLoading(control.Title, ++itemCount);
                                CreateDockItem(control, control.Title, ViewMode.Chart, item.Key);
                            }
                            Application.DoEvents();
                        }
                    }

                    // Watchlists are created here but not docked here; ConfigureWatchlist receives
                    // the control after its ID is set.
                    if (mainWindowWorkspace.Watchlists != null)
                    {
                        foreach (var result in mainWindowWorkspace.Watchlists)
                        {
                            // Each entry gets its own updater object, so each background thread
                            // works on its own entry and control rather than on shared loop
                            // variables.
                            var updater = new WatchlistDataUpdater();
                            updater.dataEntry = result;
                            if (updater.dataEntry.Value != null)
                            {
                                var watchlist = new dalmeRel.DataManagerUI2();
                                watchlist.Dock = DockStyle.Fill;
                                watchlist.ID = updater.dataEntry.Key;
                                // owner must be set before ConfigureWatchlist and before the
                                // thread starts, because both read the control through the
                                // updater.
                                updater.owner = watchlist;
                                statusPanel.ReportLoading(updater.owner.Title, ++itemCount);
                                ConfigureWatchlist(updater.owner, false);
                                // RefreshWatchlist runs on a new thread per watchlist, so these
                                // loops continue without waiting for the refreshes.
                                new System.Threading.Thread(updater.RefreshWatchlist).Start();
                                Application.DoEvents();
                            }
                        }
                    }
                    // Virtual watchlists follow the same pattern with their own holder type and
                    // refresh method.
                    if (mainWindowWorkspace.WatchlistsVirtual != null)
                    {
                        foreach (var result in mainWindowWorkspace.WatchlistsVirtual)
                        {
                            // One holder per entry, for the same reason as the updater above.
                            var holder = new VirtualWatchlistHolder();
                            holder.dataEntry = result;
                            if (holder.dataEntry.Value != null)
                            {
                                var watchlist = new dalmeRel.DataManagerUIVirtual();
                                watchlist.Dock = DockStyle.Fill;
                                watchlist.ID = holder.dataEntry.Key;
                                holder.owner = watchlist;
                                statusPanel.ReportLoading(holder.owner.Title, ++itemCount);
                                ConfigureWatchlist(holder.owner, false);
                                // Started only after ConfigureWatchlist has run for this control.
                                new System.Threading.Thread(holder.RefreshVirtualWatchlist).Start();
                                Application.DoEvents();
                            }
                        }
                    }
                    // Scanners use one callback object per entry that keeps a reference to this
                    // form and to its scanner.
                    if (mainWindowWorkspace.Scanners != null)
                    {
                        foreach (var result in mainWindowWorkspace.Scanners)
                        {
                            var callback = new ScannerCallback();
                            callback.form = this;
                            if (result.Value != null)
                            {
                                var scanner = new garraTra.ctlScanner();
                                scanner.Dock = DockStyle.Fill;
                                callback.scanner = scanner;
                                // Subscribed before SetWorkspaceData, so title changes raised
                                // while the saved data is applied reach HandleScan.
                                callback.scanner.OnDocumentTitleChanged += callback.HandleScan;
                                callback.scanner.SetWorkspaceData(result.Value);
                                statusPanel.ReportLoading(brameDor.Resources.Forms.frmMain.GetScannerTitle(), ++itemCount);
                                // The dock item is created with the generic scanner title resource
                                // rather than the scanner's own title.
                                CreateDockItem(callback.scanner, brameDor.Resources.Forms.frmMain.GetScannerTitle(), ViewMode.Scanner, result.Key);
                                // The control's Text is then synced from its Title after docking.
                                callback.scanner.Text = callback.scanner.Title;
                                Application.DoEvents();
                            }
                        }
                    }
                    // Without this permission the saved price distribution views are skipped
                    // entirely, though they remain in the workspace object.
                    if (calneVo.brameDorPro.IsPermission(calneVo.UserPermissions.DistributionAnalysis))
                    {
                        if (mainWindowWorkspace.PriceDistributionCharts != null)
                        {
                            foreach (var result in mainWindowWorkspace.PriceDistributionCharts)
                            {
                                // The saved value builds its own control; anything that is not a
                                // TPOChart is skipped but still pumps messages.
                                var control = result.Value.GetControl() as velroLio.TPOChart;
                                if (control != null)
                                {
                                    statusPanel.ReportLoading(control.Title, ++itemCount);
                                    CreateDockItem(control, control.Title, ViewMode.PriceDistribution, result.Key);
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                    // DPD views load if the user holds either of the two permissions.
                    if (calneVo.brameDorPro.IsPermission(calneVo.UserPermissions.IcebergDpd) ||
                         calneVo.brameDorPro.IsPermission(calneVo.UserPermissions.OptionsPortfolioStrategy))
                    {
                        if (mainWindowWorkspace.DPDs != null)
                        {
                            foreach (var result in mainWindowWorkspace.DPDs)
                            {
                                // The factory receives the image folder; a null or non-ctlDPD
                                // result is not docked.
                                var control = IxroLio.Tools.ctlDPD.CreateFromWorkspaceData(result.Value, calneVo.brameDorFolders.imageFolder) as IxroLio.Tools.ctlDPD;
                                if (control != null)
                                {
                                    string title;
                                    // Caption is the saved symbol when one is set, otherwise a
                                    // fixed resource string.
                                    if (result.Value.SymbolSelection != null && !String.IsNullOrEmpty(result.Value.SymbolSelection.Symbol))
                                        title = result.Value.SymbolSelection.Symbol;
                                    else
                                        title = brameDor.Resources.Forms.frmMain_it.DecodeString(1083110162, 1, 7);
                                    statusPanel.ReportLoading(title, ++itemCount);
                                    CreateDockItem(control, title, ViewMode.Dpd, result.Key);
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                    // Market strategy tools load under either permission; the caption rule matches
                    // the DPD section.
                    if (calneVo.brameDorPro.IsPermission(calneVo.UserPermissions.IcebergMarketStrategyTool) ||
                         calneVo.brameDorPro.IsPermission(calneVo.UserPermissions.OptionsPortfolioStrategy))
                    {
                        if (mainWindowWorkspace.MarketStrategyTools != null)
                        {
                            foreach (var result in mainWindowWorkspace.MarketStrategyTools)
                            {
                                // A hard cast is used here, so a factory result of another type
                                // throws and ends all remaining loading through the catch below.
                                var control = (IxroLio.Tools.ctlMarketStrategy)IxroLio.Tools.ctlMarketStrategy.CreateFromWorkspaceData(result.Value, calneVo.brameDorFolders.imageFolder);
                                if (control != null)
                                {
                                    string title;
                                    if (result.Value.SymbolSelection != null && !String.IsNullOrEmpty(result.Value.SymbolSelection.Symbol))
                                        title = result.Value.SymbolSelection.Symbol;
                                    else
                                        title = ResourceLookup.DecodeString('\u0083', 144714014, null, 7);
                                    statusPanel.ReportLoading(title, ++itemCount);
                                    CreateDockItem(control, title, ViewMode.MarketStrategy, result.Key);
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                    // Each order manager entry pairs a type name (Item1) with that control's own
                    // saved data (Item2).
                    if (mainWindowWorkspace.OrderManagers != null)
                    {
                        foreach (var result in mainWindowWorkspace.OrderManagers)
                        {
                            var data = result.Value;
                            var managerId = result.Key;
                            // The instance is built from the saved name; a name that fails to
                            // produce a ctlBaseOrderManager gives null and the entry is skipped.
                            var control = CreateInstanceFromName(data.Item1) as DataFeed.ctlBaseOrderManager;
                            if (control != null)
                            {
                                // Saved data is applied before Title is read, so caption and
                                // status text come from the restored state.
                                control.SetWorkspaceData(data.Item2);
                                statusPanel.ReportLoading(control.Title, ++itemCount);
                                CreateDockItem(control, control.Title, ViewMode.OrderManager, managerId);
                                // Events are attached after docking, so no handler runs for
                                // changes made during SetWorkspaceData; GroupChanged drives both
                                // selection handling and item state updates.
                                control.GroupChanged += OnOrderManagerSelected;
                                control.GroupChanged += UpdateItemStates;
                                control.TitleChanged += OnOrderManagerTitleChanged;
                                control.OnOpenDOM += OnSymbolOpenDom;
                            }
                            Application.DoEvents();
                        }
                    }
                    // Portfolios are built like order managers, but a holder keeps the control
                    // together with its dock item.
                    if (mainWindowWorkspace.Portfolios != null)
                    {
                        foreach (var result in mainWindowWorkspace.Portfolios)
                        {
                            // A new holder per entry lets each portfolio's TitleChanged handler
                            // reach its own dock item.
                            var holder = new PortfolioHolder();
                            var data = result.Value;
                            var managerId = result.Key;
                            holder.portfolio = CreateInstanceFromName(data.Item1) as DataFeed.ctlBasePortfolio;
                            if (holder.portfolio != null)
                            {
                                holder.portfolio.SetWorkspaceData(data.Item2);
                                statusPanel.ReportLoading(holder.portfolio.Title, ++itemCount);
                                // dockItem is stored before TitleChanged is subscribed, so the
                                // holder already has it when the first title change arrives.
                                holder.dockItem = CreateDockItem(holder.portfolio, holder.portfolio.Title, ViewMode.Portfolio, managerId);
                                holder.portfolio.TitleChanged += holder.UpdateItemText;
                                holder.portfolio.OnOpenDOM += OnSymbolDomRequested;
                            }
                            Application.DoEvents();
                        }
                    }
                    // Cointegration monitors load in two passes under this permission.
                    if (calneVo.brameDorPro.IsPermission(calneVo.UserPermissions.OverSpreadScanner))
                    {
                        if (mainWindowWorkspace.OverSpreadScannersMonitors != null)
                        {
                            // Pass one creates or ensures a result control for each non-null saved
                            // result.
                            foreach (var result in mainWindowWorkspace.OverSpreadScannersMonitors)
                            {
                                if (result.Value != null)
                                {
                                    statusPanel.ReportLoading(result.Value.Title, ++itemCount);
                                    // Pass one only ensures the control; the saved result is
                                    // applied in the second pass.
                                    EnsureResultControl(result.Value);
                                    Application.DoEvents();
                                }
                            }
                            // Pass two runs after every control exists and searches the docked
                            // content of each form for the matching control.
                            foreach (var result in mainWindowWorkspace.OverSpreadScannersMonitors)
                            {
                                if (result.Value == null)
                                    continue;
                                // InstanceCounts keys are the forms searched; forms whose dock
                                // list is not a List, is null or is empty are skipped.
                                foreach (var form in InstanceCounts.Keys)
                                {
                                    var dockItems = form.GetDockItems() as List<DockContainerItem>;
                                    if (dockItems == null || dockItems.Count < 1)
                                        continue;
                                    bool dataInit = false;
                                    foreach (var docs in dockItems)
                                    {
                                        if (docs == null)
                                            continue;
                                        var cointegration = GetDockedContent(docs) as lorriTix.ctlCointegrationResult;
                                        // Matching is by ID between the docked control and the
                                        // saved result.
                                        if (cointegration != null && cointegration.ID == result.Value.ID)
                                        {
                                            // Recalculates with the control's own symbols and the
                                            // saved result, passing false.
                                            cointegration.Calculate(cointegration.symbols, result.Value, false);
                                            dataInit = true;
                                            break;
                                        }
                                    }
                                    // Stops searching forms after the first match, so each saved
                                    // result is applied to at most one control.
                                    if (dataInit)
                                        break;
                                }
                            }
                        }
                    }
                    // This permission gates the options portfolios, strategies, IV comparisons and
                    // volatility finders together.
                    if (calneVo.brameDorPro.IsPermission(calneVo.UserPermissions.OptionsPortfolioStrategy))
                    {
                        if (mainWindowWorkspace.OptionsPortfolios != null)
                        {
                            foreach (var result in mainWindowWorkspace.OptionsPortfolios)
                            {
                                if (result.Value != null)
                                {
                                    // The portfolio is first loaded from the saved stream, with
                                    // the workspace time passed along.
                                    var portfolio = galdaLio.PortfolioData.LoadFromStream(result.Value, false, lastWriteTime);
                                    if (portfolio != null)
                                    {
                                        var fileName = portfolio.FileName;
                                        if (!String.IsNullOrEmpty(fileName))
                                        {
                                            // Remaps the saved root to installDir. Replace swaps
                                            // every occurrence, e.g. a root of X\U and a path
                                            // X\U\a.port give installDir\a.port.
                                            if (!String.IsNullOrEmpty(mainWindowWorkspace.UserDirectory) && fileName.StartsWith(mainWindowWorkspace.UserDirectory))
                                                fileName = fileName.Replace(mainWindowWorkspace.UserDirectory, installDir);

                                            // A file on disk written after the workspace was saved
                                            // takes precedence over the stream copy.
                                            if (!String.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName) && System.IO.File.GetLastWriteTime(fileName) > lastWriteTime)
                                            {
                                                var fileName1 = galdaLio.PortfolioData.LoadFromFile(fileName);
                                                if (fileName1 is galdaLio.PortfolioData)
                                                {
                                                    // The stream-loaded portfolio is disposed only when
                                                    // the file load actually returns a PortfolioData;
                                                    // otherwise the stream copy is kept.
                                                    portfolio.Dispose();
                                                    portfolio = fileName1 as galdaLio.PortfolioData;
                                                }
                                            }
                                        }
                                        // The control wraps whichever portfolio won; symbol
                                        // selection and portfolio object events share one handler.
                                        var control = new IxroLio.Portfolio.ctlIxroLioPortfolio(portfolio);
                                        control.Dock = DockStyle.Fill;
                                        control.OnSymbolSelected += OnPortfolioChanged;
                                        control.OnOpenPortfolioFile += OnSymbolsRequested;
                                        control.OnOpenPortfolioObject += OnPortfolioChanged;
                                        // Falls back to the default ribbon title when the
                                        // portfolio has no name.
                                        var groupName = portfolio.Name;
                                        if (String.IsNullOrEmpty(groupName))
                                            groupName = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetDefaultTitle();
                                        statusPanel.ReportLoading(groupName, ++itemCount);
                                        CreateDockItem(control, groupName, ViewMode.Portfolio, result.Key);
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                        // For strategies, a separate dictionary may map the same key to a source
                        // file path.
                        if (mainWindowWorkspace.OptionsStrategies != null)
                        {
                            foreach (var result in mainWindowWorkspace.OptionsStrategies)
                            {
                                if (result.Value != null)
                                {
                                    // Defaults to the serialized strategy; only a clearly newer
                                    // file on disk switches to loading the file.
                                    bool canUseSerializedStrategy = true;
                                    string fileName = String.Empty;
                                    // With no file-name map, or no entry for this key, fileName
                                    // stays empty and the serialized data is used.
                                    if (mainWindowWorkspace.OptionsStrategiesFileNames != null)
                                    {
                                        // TryGetValue sets fileName to null on a miss, so it is
                                        // reset to empty here.
                                        if (!mainWindowWorkspace.OptionsStrategiesFileNames.TryGetValue(result.Key, out fileName))
                                            fileName = String.Empty;
                                    }
                                    // The same prefix remapping as for options portfolios applies
                                    // here, but only when UserDirectory is set.
                                    if (!String.IsNullOrEmpty(fileName))
                                    {
                                        if (!String.IsNullOrEmpty(mainWindowWorkspace.UserDirectory))
                                        {
                                            if (fileName.StartsWith(mainWindowWorkspace.UserDirectory))
                                            {
                                                fileName = fileName.Replace(mainWindowWorkspace.UserDirectory, installDir);
                                            }
                                        }

                                        // A missing file keeps the serialized choice.
                                        if (System.IO.File.Exists(fileName))
                                        {
                                            var lastWriteTimeFileName = System.IO.File.GetLastWriteTime(fileName);
                                            // Signed difference between the file time and the
                                            // workspace time, in seconds.
                                            var totalSeconds = (lastWriteTimeFileName - lastWriteTime).TotalSeconds;
                                            // A tolerance of 60 seconds. File 90 s newer gives 90
                                            // > 60, so the file is loaded. File 30 s newer stays
                                            // serialized. File 120 s older stays serialized.
                                            if (Math.Abs(totalSeconds) > 60)
                                            {
                                                var fileOnDiskIsNewer = lastWriteTimeFileName > lastWriteTime;
                                                if (fileOnDiskIsNewer)
                                                    canUseSerializedStrategy = false;
                                                else
                                                    canUseSerializedStrategy = true;
                                            }
                                        }
                                    }

                                    IxroLio.UI.AbstractPartControl tempControl = null;
                                    // LoadStrategyControl receives this form and the remapped file
                                    // name; both factories receive false.
                                    if (canUseSerializedStrategy)
                                        tempControl = CreateStrategyControl(result.Value, false);
                                    else
                                        tempControl = LoadStrategyControl(this, fileName, false);

                                    var control = tempControl as IxroLio.Strategy.Controls.ctlStrategy;
                                    // Both a ctlStrategy control and a non-null Strategy are
                                    // required; otherwise nothing is docked or counted.
                                    if (control != null && tempControl.Strategy != null)
                                    {
                                        statusPanel.ReportLoading(tempControl.Strategy?.Name, ++itemCount);
                                        CreateDockItem(control, tempControl.Strategy?.Name, ViewMode.OptionsStrategy, result.Key);
                                        // The strategy name is bound to the file only when a file
                                        // name exists, a user directory was saved and the file is
                                        // present.
                                        if (!String.IsNullOrEmpty(fileName))
                                        {
                                            if (!String.IsNullOrEmpty(mainWindowWorkspace.UserDirectory))
                                            {
                                                if (System.IO.File.Exists(fileName))
                                                {
                                                    // Called after docking, so the dock caption uses the
                                                    // name as it stood before this call.
                                                    galdaLio.StrategiesManagement.SetStrategyName(tempControl.Strategy, fileName);
                                                }
                                            }
                                        }
                                    }
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                        }
                        // IV comparison views are built by a factory from saved data and docked
                        // under a fixed resource title.
                        if (mainWindowWorkspace.IVComparisons != null)
                        {
                            foreach (var result in mainWindowWorkspace.IVComparisons)
                            {
                                if (result.Value != null)
                                {
                                    // A null or wrongly typed factory result is skipped.
                                    var control = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.CreateFromIVData(result.Value) as IxroLio.Volatility.Controls.Charts.ctlImpliedCompare;

                                    if (control != null)
                                    {
                                        control.Dock = DockStyle.Fill;
                                        statusPanel.ReportLoading(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetTitle(), ++itemCount);
                                        CreateDockItem(control, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetTitle(), ViewMode.ImpliedCompare, result.Key);
                                        System.Windows.Forms.Application.DoEvents();
                                    }
                                }
                            }
                        }
                        // Volatility finders are created only for non-null, non-empty saved data.
                        if (mainWindowWorkspace.VolatilityFinders != null)
                        {
                            foreach (var result in mainWindowWorkspace.VolatilityFinders)
                            {
                                var data = result.Value;
                                var id = result.Key;
                                if (data != null)
                                {
                                    // An empty data set creates no view and is not counted.
                                    if (data.Count > 0)
                                    {
                                        var control = new IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison();
                                        control.Dock = DockStyle.Fill;
                                        control.OnOpenChart += OnOpenChartRequested;
                                        control.OnCreateStrategy += OnCreateStrategyRequested;
                                        statusPanel.ReportLoading(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetTitle(), ++itemCount);
                                        // Data is applied before docking, so the dock caption
                                        // comes from the control's restored Title; the status line
                                        // shows the generic resource title instead.
                                        control.SetWorkspaceData(data);
                                        CreateDockItem(control, control.Title, ViewMode.VolatilityFinder, id);
                                    }
                                }
                            }
                            // Here messages are pumped once after all volatility finders, not once
                            // per item.
                            Application.DoEvents();
                        }
                    }
                    // The welcome view is restored only when a non-empty Guid was saved; it
                    // receives this form as owner.
                    if (mainWindowWorkspace.WelcomeID != Guid.Empty)
                    {
                        statusPanel.ReportLoading(brameDor.Resources.Forms.frmMain.GetWelcomeTitle(), ++itemCount);
                        CreateDockItem(new WelcomeView(this) { Dock = DockStyle.Fill }, brameDor.Resources.Forms.frmMain.GetWelcomeTitle(), ViewMode.Welcome, mainWindowWorkspace.WelcomeID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows the error, so the caller gets no signal that loading stopped
                // early.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
