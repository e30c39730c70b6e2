/*
 * Holds the saved state of one main window (geometry, docking layout, data feed list and the
 * documents it hosts, each keyed by Guid) and converts it to and from a versioned binary record.
 * SaveWorkspace first runs ProcessFileList, which gathers the script files the documents depend on
 * and embeds their bytes in Files, then writes every field into a memory buffer headed by a magic
 * number and a version. LoadWorkspace reads the same sequence back, using the version to skip
 * sections that older records lack, and then calls ReloadPluginFiles to write the embedded scripts
 * back under the root data folder and refresh the script systems they touch. The write and read
 * orders must stay identical, with new sections appended at the end behind a higher version.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        /// <summary>
        /// Written and read as the Guid's 16 raw bytes, like every other Guid in the record.
        /// </summary>
        public Guid WindowID = Guid.Empty;
        public FormWindowState WindowState = FormWindowState.Maximized;
        public Point WindowLocation = new Point(0, 0);
        public Size WindowSize = new Size(1024, 768);
        public Rectangle ScreenWorkingArea = new Rectangle(0, 0, 1920, 1080);
        public string UserDirectory;
        public string DockingLayout = string.Empty;
        public List<string> DataFeeds = new List<string>();
        /// <summary>
        /// Guid.Empty means the workspace has no welcome page; any other value adds one to
        /// TotalDocumentCount.
        /// </summary>
        public Guid WelcomeID = Guid.Empty;
        public Guid SelectedDocumentID = Guid.Empty;
        /// <summary>
        /// Maps a script path to its file contents. Paths below calneVo.brameDorFolders.rootFolder
        /// are stored relative to it, while others stay absolute. ProcessFileList rebuilds this
        /// just before saving, and ReloadPluginFiles empties it after restoring the files on load.
        /// </summary>
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public Dictionary<Guid, beeChart.ChartTemplate> Charts = new Dictionary<Guid, beeChart.ChartTemplate>();
        public Dictionary<Guid, miraFen.ChartTemplate> ChartsDX = new Dictionary<Guid, miraFen.ChartTemplate>();
        /// <summary>
        /// Saved and loaded with the other sections but not counted in TotalDocumentCount.
        /// </summary>
        public Dictionary<Guid, calneVo.ChartGroup> ChartGroupAssociations = new Dictionary<Guid, calneVo.ChartGroup>();
        public Dictionary<Guid, lorreRia.DataManagerUIData> Watchlists = new Dictionary<Guid, lorreRia.DataManagerUIData>();
        public Dictionary<Guid, lorreRia.DataManagerVirtualData> WatchlistsVirtual = new Dictionary<Guid, lorreRia.DataManagerVirtualData>();
        public Dictionary<Guid, garraTra.StockScannerData> Scanners = new Dictionary<Guid, garraTra.StockScannerData>();
        public Dictionary<Guid, velroLio.TPOChartWorkspaceData> PriceDistributionCharts = new Dictionary<Guid, velroLio.TPOChartWorkspaceData>();
        public Dictionary<Guid, IxroLio.Tools.DpdWorkspaceData> DPDs = new Dictionary<Guid, IxroLio.Tools.DpdWorkspaceData>();
        public Dictionary<Guid, IxroLio.Tools.DpdWorkspaceData> MarketStrategyTools = new Dictionary<Guid, IxroLio.Tools.DpdWorkspaceData>();
        public Dictionary<Guid, Tuple<string, List<byte>>> OrderManagers = new Dictionary<Guid, Tuple<string, List<byte>>>();
        public Dictionary<Guid, Tuple<string, List<byte>>> Portfolios = new Dictionary<Guid, Tuple<string, List<byte>>>();
        public Dictionary<Guid, lorriTix.OverspreadScannerData> OverSpreadScannersMonitors = new Dictionary<Guid, lorriTix.OverspreadScannerData>();
        public Dictionary<Guid, List<byte>> OptionsPortfolios = new Dictionary<Guid, List<byte>>();
        public Dictionary<Guid, List<byte>> OptionsStrategies = new Dictionary<Guid, List<byte>>();
        public Dictionary<Guid, string> OptionsStrategiesFileNames = new Dictionary<Guid, string>();
        public Dictionary<Guid, IxroLio.Volatility.Controls.Charts.IVCompareData> IVComparisons = new Dictionary<Guid, IxroLio.Volatility.Controls.Charts.IVCompareData>();
        /// <summary>
        /// Each value is an opaque byte payload written with an int length prefix. Entries that are
        /// null or empty are written with length zero and are not restored on load.
        /// </summary>
        public Dictionary<Guid, List<byte>> VolatilityFinders = new Dictionary<Guid, List<byte>>();
        public Dictionary<Guid, IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData> PremiumIntelligence = new Dictionary<Guid, IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData>();
        public string WorkspaceName = string.Empty;
        public string Title = string.Empty;

        public bool ConvertedFromOldFileFormats;

        /// <summary>
        /// Sums the welcome page and the entry counts of fourteen document dictionaries, treating a
        /// null dictionary as zero. ChartGroupAssociations, VolatilityFinders and
        /// PremiumIntelligence do not contribute, so a new document dictionary has to be added here
        /// by hand to be counted.
        /// </summary>
        public int TotalDocumentCount
        {
            get
            {
                // Example: a welcome page, two Charts entries and one Watchlists entry give 1 + 2
                // + 1 = 4.
                int n = WelcomeID != Guid.Empty ? 1 : 0;
                int depCount = Charts != null ? Charts.Count : 0;
                int indCount = ChartsDX != null ? ChartsDX.Count : 0;
                int wsCount = Watchlists != null ? Watchlists.Count : 0;
                int wsvCount = WatchlistsVirtual != null ? WatchlistsVirtual.Count : 0;
                int scCount = Scanners != null ? Scanners.Count : 0;
                int prdCount = PriceDistributionCharts != null ? PriceDistributionCharts.Count : 0;
                int dpdCount = DPDs != null ? DPDs.Count : 0;
                int mktCount = MarketStrategyTools != null ? MarketStrategyTools.Count : 0;
                int ommCount = OrderManagers != null ? OrderManagers.Count : 0;
                int pmCount = Portfolios != null ? Portfolios.Count : 0;
                int ossCount = OverSpreadScannersMonitors != null ? OverSpreadScannersMonitors.Count : 0;
                int opmCount = OptionsPortfolios != null ? OptionsPortfolios.Count : 0;
                int osgCount = OptionsStrategies != null ? OptionsStrategies.Count : 0;
                int ivComparisonsCount = IVComparisons != null ? IVComparisons.Count : 0;

                return n + depCount + indCount + wsCount + wsvCount + scCount + prdCount + dpdCount + mktCount + ommCount + pmCount + ossCount + opmCount + osgCount + ivComparisonsCount;
            }
        }

        /// <summary>
        /// Rebuilds Files from the scripts referenced by the current documents. These are scripted
        /// watchlist indicators, watchlist and scanner alerts, and chart indicators plus strategy
        /// and backtest settings from both chart kinds. Every .es file under the functions folder
        /// is added too when anything was found. Names are collected in chartScripts, then each
        /// file that exists now is read into Files, replacing whatever it held. SaveWorkspace calls
        /// this first so the packed files match the disk at save time.
        /// </summary>
        private void ProcessFileList()
        {
            // process the watchlists file list
            var chartScripts = new List<string>();
            // chartScripts acts as an ordered set: every add is guarded by Contains, so a script
            // shared by several documents is packed once.
            if (this.Watchlists != null)
            {
                // ToList copies the entries first, so a change to Watchlists during the helper
                // calls cannot invalidate the enumeration.
                foreach (var entry in this.Watchlists.ToList())
                {
                    if (entry.Value == null)
                        continue;

                    if (entry.Value.Indicators != null)
                    {
                        foreach (var chartIndicator in entry.Value.Indicators)
                        {
                            // Only scripted indicators contribute; other indicator kinds are
                            // skipped, as are scripted ones with no script attached.
                            if (!(chartIndicator is lorreRia.DataManagerScriptedIndicator))
                                continue;

                            if (chartIndicator.Script == null)
                                continue;

                            var scriptName = chartIndicator.Script.fileName;
                            if (!chartScripts.Contains(scriptName))
                                chartScripts.Add(scriptName);
                        }
                    }

                    // Only DataManagerAlert items in Alerts are considered.
                    if (entry.Value.Alerts != null)
                    {
                        foreach (var obj in entry.Value.Alerts)
                        {
                            if (!(obj is lorreRia.DataManagerAlert))
                                continue;

                            var dataItem = obj;
                            // An alert with no script, or a script with no identification,
                            // contributes nothing.
                            var alertScript = brameDor.Resources.Forms.Ribbon.RibbonTools.GetAlertScript<lorreRia.DataManagerAlert>(dataItem, 1000, 1018);
                            if (alertScript == null || alertScript.identification == null)
                                continue;

                            var alertSourceFile = brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ResolveAlertFileName<string>(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.GetScriptName<PrinoTec.EasyScript.AlertIdentification>(alertScript.identification, 656, '˲'), 'ϑ', 961);
                            if (string.IsNullOrEmpty(alertSourceFile))
                                continue;

                            // Watchlist alert files are dropped here when absent from disk; the
                            // packing loop below applies the same existence check to every name
                            // anyway.
                            if (!File.Exists(alertSourceFile))
                                continue;

                            if (chartScripts.Contains(alertSourceFile))
                                continue;

                            chartScripts.Add(alertSourceFile);
                        }
                    }
                }
            }

            // process the scanner alerts file list
            if (this.Scanners != null)
            {
                // Scanner alert names go through the same name resolution as watchlist alerts, but
                // without the existence check at this stage.
                foreach (var entry in this.Scanners)
                {
                    if (entry.Value == null)
                        continue;

                    // Only AlertIdentification items in a scanner's alerts list are considered.
                    foreach (var obj in entry.Value.alerts)
                    {
                        if (!(obj is PrinoTec.EasyScript.AlertIdentification))
                            continue;

                        var alertSourceFile = brameDor.Resources.Forms.Ribbon.RibbonNewsReader.ResolveAlertFileName<string>(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.GetScriptName<PrinoTec.EasyScript.AlertIdentification>(obj, 625, 'ȓ'), 'ʸ', 680);
                        if (string.IsNullOrEmpty(alertSourceFile))
                            continue;

                        if (chartScripts.Contains(alertSourceFile))
                            continue;

                        chartScripts.Add(alertSourceFile);
                    }
                }
            }

            // process the chart file list
            if (this.Charts != null)
            {
                // Each chart contributes its indicator scripts and up to two more names, one from
                // its strategy settings and one from its backtest settings. An empty name at
                // either lookup step is skipped.
                foreach (var chartEntry in this.Charts)
                {
                    if (chartEntry.Value == null)
                        continue;

                    if (chartEntry.Value.Indicators != null)
                    {
                        foreach (var depIndicatorEntry in chartEntry.Value.Indicators)
                        {
                            if (!(depIndicatorEntry.Value is beeChart.TChartIndicator))
                                continue;

                            var depScript = depIndicatorEntry.Value.script;
                            if (depScript == null)
                                continue;

                            var scriptName = depScript.fileName;
                            if (chartScripts.Contains(scriptName))
                                continue;

                            chartScripts.Add(scriptName);
                        }
                    }

                    var strategySettingsName = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.GetSettingsName<beeChart.ChartBacktestSettings>(chartEntry.Value.StrategySettings, 'ƃ', 'ƭ');
                    if (!string.IsNullOrEmpty(strategySettingsName))
                    {
                        var strategyScriptName = brameDor.Resources.Forms.FrmSettings.ResolveStringValue<string>(strategySettingsName, 295, 'ſ');
                        if (!string.IsNullOrEmpty(strategyScriptName))
                        {
                            if (!chartScripts.Contains(strategyScriptName))
                                chartScripts.Add(strategyScriptName);
                        }
                    }

                    // Backtest settings resolve through the same two steps as the strategy
                    // settings above. A chart whose strategy and backtest share a script therefore
                    // adds it only once.
                    var backtestSettingsName = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.GetSettingsName<beeChart.ChartBacktestSettings>(chartEntry.Value.BacktestSettings, '\u001C', '2');
                    if (!string.IsNullOrEmpty(backtestSettingsName))
                    {
                        var strategyScriptName = brameDor.Resources.Forms.FrmSettings.ResolveStringValue<string>(backtestSettingsName, 1003, 'γ');
                        if (!string.IsNullOrEmpty(strategyScriptName))
                        {
                            if (!chartScripts.Contains(strategyScriptName))
                                chartScripts.Add(strategyScriptName);
                        }
                    }
                }
            }

            // process the cyraNex indicator file list
            if (this.ChartsDX != null)
            {
                // Same collection as for Charts, for the second chart kind, whose indicator
                // exposes its script as Script rather than script.
                foreach (var chartEntry in this.ChartsDX)
                {
                    if (chartEntry.Value == null)
                        continue;

                    if (chartEntry.Value.Indicators != null)
                    {
                        foreach (var depIndicatorEntry in chartEntry.Value.Indicators)
                        {
                            if (!(depIndicatorEntry.Value is miraFen.TChartIndicator))
                                continue;

                            var depScript = depIndicatorEntry.Value.Script;
                            if (depScript == null)
                                continue;

                            var scriptName = depScript.fileName;
                            if (chartScripts.Contains(scriptName))
                                continue;

                            chartScripts.Add(scriptName);
                        }
                    }

                    var strategySettingsName = brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.GetBacktestName<miraFen.ChartBacktestSettings>(chartEntry.Value.StrategySettings, 'ɵ', 638);
                    if (!string.IsNullOrEmpty(strategySettingsName))
                    {
                        var strategyScriptName = brameDor.Resources.Forms.FrmSettings.ResolveStringValue<string>(strategySettingsName, 173, 'õ');
                        if (!string.IsNullOrEmpty(strategyScriptName))
                        {
                            if (!chartScripts.Contains(strategyScriptName))
                                chartScripts.Add(strategyScriptName);
                        }
                    }

                    var backtestSettingsName = brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.GetBacktestName<miraFen.ChartBacktestSettings>(chartEntry.Value.BacktestSettings, 'Ś', 337);
                    if (!string.IsNullOrEmpty(backtestSettingsName))
                    {
                        var strategyScriptName = brameDor.Resources.Forms.FrmSettings.ResolveStringValue<string>(backtestSettingsName, 372, 'Ĭ');
                        if (!string.IsNullOrEmpty(strategyScriptName))
                        {
                            if (!chartScripts.Contains(strategyScriptName))
                                chartScripts.Add(strategyScriptName);
                        }
                    }
                }
            }

            // recursively scan for files in the functions folder
            if (chartScripts.Count > 0)
            {
                // The whole functions folder, including subfolders, is packed whenever at least
                // one other script was found. A workspace that references no scripts packs no
                // functions.
                var funcNames = System.IO.Directory.GetFiles(calneVo.brameDorFolders.functionFolder, "*.es", System.IO.SearchOption.AllDirectories);

                for (int i = 0; i < funcNames.Length; i++)
                {
                    var scriptName = funcNames[i];
                    if (!chartScripts.Contains(scriptName))
                        chartScripts.Add(scriptName);
                }
            }

            // Clearing first means files referenced by an earlier save but no longer used are not
            // carried forward.
            this.Files.Clear();
            int baseFolderLength = calneVo.brameDorFolders.rootFolder.Length;
            foreach (var fileName in chartScripts)
            {
                // Names whose files no longer exist are skipped instead of failing the save.
                if (!System.IO.File.Exists(fileName))
                    continue;

                // Example: with rootFolder C:\Data (length 7), C:\Data\Indicators\a.es becomes
                // Indicators\a.es, because the extra 1 in the Substring start skips the separator
                // after the root.
                string fileMemberName = fileName;

                // files below the root data directory are stored with a relative path
                if (fileMemberName.StartsWith(calneVo.brameDorFolders.rootFolder))
                    fileMemberName = fileMemberName.Substring(baseFolderLength + 1);

                this.Files.Add(fileMemberName, System.IO.File.ReadAllBytes(fileName));
            }
        }

        /// <summary>
        /// Tells whether fileName resolves to a location under baseFolder by comparing normalised
        /// full paths case-insensitively. A trailing separator is forced onto the base so that a
        /// sibling such as C:\Data2 does not count as inside C:\Data. GetFullPath collapses ..
        /// segments, so a key like ..\x resolves outside and is rejected. An empty or null base
        /// stands for the current directory, and any exception from path resolution, such as
        /// invalid characters, yields false.
        /// </summary>
        private static bool IsInsideFolder(string fileName, string baseFolder)
        {
            try
            {
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    basePath += Path.DirectorySeparatorChar;

                string fullPath = Path.GetFullPath(fileName);
                // Example: base C:\Data\ with file C:\data\Indicators\a.es matches because case is
                // ignored, while C:\Data2\a.es does not.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each entry in Files back to disk under the root data folder, then refreshes the
        /// script systems whose folders received a new file. A file is written only if its path
        /// stays inside the root folder and no file with that path exists yet, so local copies win
        /// over packed ones. Write failures are logged and make the result false but do not stop
        /// the remaining files. Files is cleared afterwards, so a second call restores nothing.
        /// </summary>
        private bool ReloadPluginFiles()
        {
            // Stays true unless at least one write fails; entries skipped as null, outside the
            // root or already present do not affect it.
            bool success = true;

            // functions need a rescan of the function manager
            bool isFunctionScript = false;

            // conditions need the alert system to be reloaded
            bool isAlertScript = false;

            // experts need the expert system to be reloaded
            bool isExpertScript = false;

            // indicators need the indicator menus to be rebuilt
            bool isChartScript = false;

            // strategies need the chart signals to be reloaded
            bool isSignalScanner = false;

            if (Files != null)
            {
                foreach (var entry in Files)
                {
                    if (entry.Value == null)
                        continue;

                    string fileName = entry.Key;
                    // Relative keys, as produced by ProcessFileList for files under the root, are
                    // anchored back to the root folder here.
                    if (!Path.IsPathRooted(fileName))
                        fileName = Path.Combine(calneVo.brameDorFolders.rootFolder, fileName);

                    // only restore files that stay inside the root data directory
                    if (!IsInsideFolder(fileName, calneVo.brameDorFolders.rootFolder))
                        continue;

                    // never overwrite a file that is already present
                    if (File.Exists(fileName))
                        continue;

                    // Each flag is set from the folder prefix before the write is attempted, so a
                    // failed write still triggers the matching reload.
                    if (fileName.StartsWith(calneVo.brameDorFolders.functionFolder))
                        isFunctionScript = true;

                    if (fileName.StartsWith(calneVo.brameDorFolders.conditionsFolder))
                        isAlertScript = true;

                    if (fileName.StartsWith(calneVo.brameDorFolders.expertFolder))
                        isExpertScript = true;

                    if (fileName.StartsWith(calneVo.brameDorFolders.indicatorFolder))
                        isChartScript = true;

                    if (fileName.StartsWith(calneVo.brameDorFolders.strategyFolder))
                        isSignalScanner = true;

                    string folder = Path.GetDirectoryName(fileName);

                    try
                    {
                        // Creating the folder first lets a packed file restore into a subfolder
                        // that does not exist on this machine yet.
                        Directory.CreateDirectory(folder);
                        File.WriteAllBytes(fileName, entry.Value);
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged with the exception, and processing moves on to the
                        // next file.
                        brameDor.Resources.Forms.FrmSettings.LogError<object, zalneBex.Logger, Exception>(brameDor.Resources.UserControls.Sidebar.chartBacktest.GetLogger(904, 964), "File handling failed to reload plugin file {0}! Exception {1}", ex, 754, '˜');
                        success = false;
                    }
                }

                // Emptied even when some writes failed; the next save rebuilds it through
                // ProcessFileList.
                Files.Clear();
            }

            if (isFunctionScript)
            {
                // Functions are rescanned before the editor autocomplete is regenerated, and the
                // editor is touched only if an instance already exists.
                ViewControlHelpers.GetUserFunctionManager(53, 'B').ReScanFunctions();

                if (jallaLix.frmEditor.HasInstance)
                    jallaLix.frmEditor.Instance.OnRegenerateAutocomplete(null);
            }

            if (isAlertScript)
            {
                jallaLix.EditorFileList.ReloadAlerts();
                jallaLix.frmAlertProperties.ReloadAll();
            }

            if (isExpertScript)
            {
                jallaLix.EditorFileList.ReloadExperts();
                jallaLix.frmExpertProperties.ReloadAll();
            }

            if (isChartScript)
            {
                // Indicator menus are rebuilt on every main ribbon form tracked in InstanceCounts,
                // not only the one owning this workspace.
                foreach (var mainForm in App.Ribbon.MainRibbonForm.InstanceCounts.Keys)
                    mainForm.InitializeIndicatorMenus();
            }

            // New strategy files reload signals in the editor file list and in both chart kinds.
            if (isSignalScanner)
            {
                jallaLix.EditorFileList.ReloadSignals();
                beeChart.ctlChart2.ReloadAllSignals();
                miraFen.ctlChart.ReloadAllSignals();
            }

            // False means at least one packed file could not be written; the reload steps above
            // have still run.
            return success;
        }

        /// <summary>
        /// Serialises the workspace into a memory buffer and hands the finished buffer to
        /// calneVo.LoadSave.Write for the caller's stream. A null stream returns at once without
        /// rebuilding Files. The count-prefixed dictionaries must be non-null, because their Count
        /// is read directly. The layout is the magic number, the version, the fixed header fields,
        /// the count-prefixed document sections, Title, and then the sections added in later
        /// versions.
        /// </summary>
        internal void SaveWorkspace(BinaryWriter stream)
        {
            if (stream == null)
                return;

            // Runs before anything is written so that the Files dictionary serialised below holds
            // current script contents.
            ProcessFileList();

            // Buffering means stream receives data only at the final Write call, so an exception
            // before that leaves the caller's stream unwritten by this method.
            MemoryStream ms = new MemoryStream();
            BinaryWriter wr = new BinaryWriter(ms);

            try
            {
                // always version this workspace data
                wr.Write(751155683);
                // Version 6 describes the layout written below. LoadWorkspace reads Title from
                // version 2, virtual watchlists from 3, ChartsDX from 4, volatility finders from 5
                // and premium intelligence from 6. A new section therefore needs a higher number
                // here and a matching guard there.
                wr.Write(6);

                // BinaryWriter.Write(string) throws on null, so null strings are normalised to
                // empty before being written. This also changes the fields on the instance itself.
                if (string.IsNullOrEmpty(UserDirectory))
                    UserDirectory = string.Empty;

                if (string.IsNullOrEmpty(DockingLayout))
                    DockingLayout = string.Empty;

                if (string.IsNullOrEmpty(WorkspaceName))
                    WorkspaceName = string.Empty;

                if (string.IsNullOrEmpty(Title))
                    Title = string.Empty;

                wr.Write(WindowID.ToByteArray());
                wr.Write((int)WindowState);
                calneVo.LoadSave.WriteObject<Point>(wr, WindowLocation);
                calneVo.LoadSave.WriteObject<Size>(wr, WindowSize);
                calneVo.LoadSave.WriteObject<Rectangle>(wr, ScreenWorkingArea);
                wr.Write(UserDirectory);
                wr.Write(DockingLayout);
                calneVo.LoadSave.WriteObject<List<string>>(wr, DataFeeds);
                wr.Write(WelcomeID.ToByteArray());
                wr.Write(SelectedDocumentID.ToByteArray());
                wr.Write(WorkspaceName);
                // Files was refilled by ProcessFileList above, so the embedded scripts are written
                // here, ahead of all document sections.
                calneVo.LoadSave.WriteObject<Dictionary<string, byte[]>>(wr, Files);
                calneVo.LoadSave.WriteObject<Dictionary<Guid, Tuple<string, List<byte>>>>(wr, OrderManagers);
                calneVo.LoadSave.WriteObject<Dictionary<Guid, Tuple<string, List<byte>>>>(wr, Portfolios);
                calneVo.LoadSave.WriteObject<Dictionary<Guid, List<byte>>>(wr, OptionsPortfolios);
                calneVo.LoadSave.WriteObject<Dictionary<Guid, List<byte>>>(wr, OptionsStrategies);
                calneVo.LoadSave.WriteObject<Dictionary<Guid, string>>(wr, OptionsStrategiesFileNames);

                // write each chart data
                wr.Write(Charts.Count);
                // Every document section follows one pattern: an int count, then for each entry
                // its 16-byte Guid key followed by the value written by the matching helper. The
                // reader relies on each helper consuming exactly what it wrote.
                foreach (var entry in Charts)
                {
                    wr.Write(entry.Key.ToByteArray());
                    brameDor.Resources.Forms.Ribbon.RibbonPremiumIntelligence.WriteChartTemplate<BinaryWriter, beeChart.ChartTemplate>(wr, entry.Value, 'ġ', 305);
                }

                wr.Write(ChartGroupAssociations.Count);
                foreach (var entry in ChartGroupAssociations)
                {
                    wr.Write(entry.Key.ToByteArray());
                    brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.WriteChartGroup<calneVo.ChartGroup, BinaryWriter>(wr, entry.Value, 420, 'Ǩ');
                }

                wr.Write(Watchlists.Count);
                foreach (var entry in Watchlists)
                {
                    wr.Write(entry.Key.ToByteArray());
                    brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.WriteUIData<BinaryWriter, lorreRia.DataManagerUIData>(wr, entry.Value, 623, 'ɑ');
                }

                wr.Write(Scanners.Count);
                foreach (var entry in Scanners)
                {
                    wr.Write(entry.Key.ToByteArray());
                    App.Ribbon.BinaryStreamExtensions.WriteStockScannerData(wr, entry.Value);
                }

                wr.Write(PriceDistributionCharts.Count);
                foreach (var entry in PriceDistributionCharts)
                {
                    wr.Write(entry.Key.ToByteArray());
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.WriteTpoChartData<velroLio.TPOChartWorkspaceData, BinaryWriter>(wr, entry.Value, 166, 210);
                }

                wr.Write(DPDs.Count);
                foreach (var entry in DPDs)
                {
                    wr.Write(entry.Key.ToByteArray());
                    App.Ribbon.ProgressPanel.WriteWorkspaceData<IxroLio.Tools.DpdWorkspaceData, BinaryWriter>(wr, entry.Value, 48, 80);
                }

                wr.Write(MarketStrategyTools.Count);
                foreach (var entry in MarketStrategyTools)
                {
                    wr.Write(entry.Key.ToByteArray());
                    App.Ribbon.ProgressPanel.WriteWorkspaceData<IxroLio.Tools.DpdWorkspaceData, BinaryWriter>(wr, entry.Value, 160, 192);
                }

                wr.Write(OverSpreadScannersMonitors.Count);
                foreach (var entry in OverSpreadScannersMonitors)
                {
                    wr.Write(entry.Key.ToByteArray());
                    brameDor.Resources.Forms.Ribbon.RibbonStockScanner.WriteOverspreadData<lorriTix.OverspreadScannerData, BinaryWriter>(wr, entry.Value, 'Ÿ', 'Ĵ');
                }

                wr.Write(IVComparisons.Count);
                foreach (var entry in IVComparisons)
                {
                    wr.Write(entry.Key.ToByteArray());
                    brameDor.Resources.Forms.frmUIPreview.WriteCompareData<BinaryWriter, IxroLio.Volatility.Controls.Charts.IVCompareData>(wr, entry.Value, 394, 'Ɲ');
                }

                // workspace name
                wr.Write(Title ?? string.Empty);

                // virtual watchlists
                wr.Write(WatchlistsVirtual.Count);
                // Virtual watchlists, ChartsDX, volatility finders and premium intelligence follow
                // Title in the order their versions introduced them.
                foreach (var entry in WatchlistsVirtual)
                {
                    wr.Write(entry.Key.ToByteArray());
                    lorreRia.SerializationSupport.Write(wr, entry.Value);
                }

                // standard
                wr.Write(ChartsDX.Count);
                foreach (var entry in ChartsDX)
                {
                    wr.Write(entry.Key.ToByteArray());
                    miraFen.SerializationSupport.Write(wr, entry.Value);
                }

                // volatility finders
                wr.Write(VolatilityFinders.Count);
                foreach (var entry in VolatilityFinders)
                {
                    wr.Write(entry.Key.ToByteArray());
                    // A null or empty payload is written as a bare length of 0, and LoadWorkspace
                    // skips such entries, so they are not restored. Example: a 3-byte payload
                    // writes the Guid, then 3, then the 3 bytes.
                    int count = entry.Value == null ? 0 : entry.Value.Count;
                    wr.Write(count);
                    if (count > 0)
                    {
                        wr.Write(entry.Value.ToArray());       // sub item is the serialized system data
                    }
                }

                // premium intelligence
                wr.Write(PremiumIntelligence.Count);
                foreach (var entry in PremiumIntelligence)
                {
                    wr.Write(entry.Key.ToByteArray());
                    IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.Write(wr, entry.Value, false);
                }

                calneVo.LoadSave.Write(stream, ms);
            }
            finally
            {
                // Nested finally blocks dispose the writer and then the memory stream, so ms is
                // released even if disposing wr throws.
                try
                {
                    if (wr != null)
                    {
                        ((IDisposable)wr).Dispose();
                    }
                }
                finally
                {
                    if (ms != null)
                    {
                        ((IDisposable)ms).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Reads a workspace back from stream in the order SaveWorkspace wrote it. It returns null
        /// when stream is null or the record does not start with the magic number; truncated or
        /// malformed data surfaces as an exception from the readers, not as null. Document entries
        /// whose helper returns null or the wrong type are dropped, and in sections that remove
        /// before adding, a repeated key keeps the last entry read. On success the packed script
        /// files are restored to disk before the workspace is returned.
        /// </summary>
        internal static MainWindowWorkspace LoadWorkspace(BinaryReader stream)
        {
            MainWindowWorkspace result = null;

            if (stream == null)
                return result;

            MemoryStream ms = new MemoryStream();

            try
            {
                // The caller's stream is read only through this call; everything afterwards parses
                // ms.
                brameDor.Resources.Forms.frmOldFileFormatNotification.ReadSaveData<MemoryStream, BinaryReader>(stream, ms, 1, 18);

                // Rewinds ms so parsing starts at the magic number rather than wherever filling
                // left the position.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                var reader = new BinaryReader(ms);

                try
                {
                    // A wrong magic number returns null without reading further, and the finally
                    // blocks still dispose reader and ms.
                    if (reader.ReadInt32() != 751155683)
                        return result;

                    // The version only gates the later sections. A version above 6 is read like 6,
                    // and any data after the premium intelligence section is ignored.
                    int version = reader.ReadInt32();

                    // Object initializers assign in source order, so these reads consume the
                    // header fields exactly in the order SaveWorkspace writes them.
                    MainWindowWorkspace workspace = new MainWindowWorkspace()
                    {
                        WindowID = new Guid(reader.ReadBytes(16)),
                        WindowState = (FormWindowState)reader.ReadInt32(),
                        WindowLocation = calneVo.LoadSave.ReadObject<Point>(reader),
                        WindowSize = calneVo.LoadSave.ReadObject<Size>(reader),
                        ScreenWorkingArea = calneVo.LoadSave.ReadObject<Rectangle>(reader),
                        UserDirectory = reader.ReadString(),
                        DockingLayout = reader.ReadString(),
                        DataFeeds = calneVo.LoadSave.ReadObject<List<string>>(reader),
                        WelcomeID = new Guid(reader.ReadBytes(16)),
                        SelectedDocumentID = new Guid(reader.ReadBytes(16)),
                        WorkspaceName = reader.ReadString(),
                        Files = calneVo.LoadSave.ReadObject<Dictionary<string, byte[]>>(reader),
                        OrderManagers = calneVo.LoadSave.ReadObject<Dictionary<Guid, Tuple<string, List<byte>>>>(reader),
                        Portfolios = calneVo.LoadSave.ReadObject<Dictionary<Guid, Tuple<string, List<byte>>>>(reader),
                        OptionsPortfolios = calneVo.LoadSave.ReadObject<Dictionary<Guid, List<byte>>>(reader),
                        OptionsStrategies = calneVo.LoadSave.ReadObject<Dictionary<Guid, List<byte>>>(reader),
                        OptionsStrategiesFileNames = calneVo.LoadSave.ReadObject<Dictionary<Guid, string>>(reader)
                    };

                    // Each section reads its count and then, per entry, the Guid key and the
                    // value. The value is read even when it is later discarded, so the reader
                    // stays aligned with the next entry.
                    var charts_size = reader.ReadInt32();
                    for (int n = 0; n < charts_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = brameDor.Resources.Forms.frmDatafeedConnectionLost.ReadChartTemplate<BinaryReader>(reader, 'ú', 130);

                        if (!(value is beeChart.ChartTemplate))
                            continue;

                        // Removing before adding makes a repeated key overwrite the earlier entry
                        // instead of throwing.
                        workspace.Charts.Remove(key);
                        workspace.Charts.Add(key, value);
                    }

                    var groups_size = reader.ReadInt32();
                    for (int n = 0; n < groups_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = App.Ribbon.WelcomePanel.ReadChartGroupFrom<BinaryReader>(reader, 538, 610);

                        if (value == null)
                            continue;

                        workspace.ChartGroupAssociations.Remove(key);
                        workspace.ChartGroupAssociations.Add(key, value);
                    }

                    var watches_size = reader.ReadInt32();
                    for (int n = 0; n < watches_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = brameDor.Resources.Forms.FrmSettings.ReadUIData<BinaryReader>(reader, 'ɢ', 'ȓ');

                        if (!(value is lorreRia.DataManagerUIData))
                            continue;

                        workspace.Watchlists.Remove(key);
                        workspace.Watchlists.Add(key, (lorreRia.DataManagerUIData)value);
                    }

                    var scanners_size = reader.ReadInt32();
                    for (int n = 0; n < scanners_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = App.Ribbon.BinaryStreamExtensions.ReadStockScannerData(reader);

                        if (!(value is garraTra.StockScannerData))
                            continue;

                        workspace.Scanners.Remove(key);
                        workspace.Scanners.Add(key, value);
                    }

                    var histos_size = reader.ReadInt32();
                    for (int n = 0; n < histos_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = brameDor.Resources.Forms.frmMain.ReadWorkspaceData<BinaryReader>(reader, 389, 'ƣ');

                        if (!(value is velroLio.TPOChartWorkspaceData))
                            continue;

                        workspace.PriceDistributionCharts.Remove(key);
                        workspace.PriceDistributionCharts.Add(key, (velroLio.TPOChartWorkspaceData)value);
                    }

                    var dpds_size = reader.ReadInt32();
                    for (int n = 0; n < dpds_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        // The as cast turns a value of any other type into null, which the check
                        // below drops.
                        var value = brameDor.Resources.Forms.Aphorisms.ReadWorkspaceData<BinaryReader>(reader, 559, 546) as IxroLio.Tools.DpdWorkspaceData;

                        if (value == null)
                            continue;

                        workspace.DPDs.Remove(key);
                        workspace.DPDs.Add(key, value);
                    }

                    var mkts_size = reader.ReadInt32();
                    for (int n = 0; n < mkts_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = brameDor.Resources.Forms.Aphorisms.ReadWorkspaceData<BinaryReader>(reader, 743, 746) as IxroLio.Tools.DpdWorkspaceData;

                        if (value == null)
                            continue;

                        workspace.MarketStrategyTools.Remove(key);
                        workspace.MarketStrategyTools.Add(key, value);
                    }

                    var overspreads_size = reader.ReadInt32();
                    for (int n = 0; n < overspreads_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = brameDor.Resources.Forms.frmDatafeedConnectionLost.ReadScannerData<BinaryReader>(reader, 74, 'G');

                        if (value == null)
                            continue;

                        workspace.OverSpreadScannersMonitors.Remove(key);
                        workspace.OverSpreadScannersMonitors.Add(key, value);
                    }

                    var ivs_size = reader.ReadInt32();
                    for (int n = 0; n < ivs_size; n++)
                    {
                        Guid key = new Guid(reader.ReadBytes(16));
                        var value = brameDor.Resources.Forms.Ribbon.RibbonStockScanner.ReadIVCompareData<BinaryReader>(reader, 538, 'ɚ');

                        if (!(value is IxroLio.Volatility.Controls.Charts.IVCompareData))
                            continue;

                        workspace.IVComparisons.Remove(key);
                        workspace.IVComparisons.Add(key, value);
                    }

                    // workspace name
                    if (version > 1)
                    {
                        // Version 1 records end after IVComparisons, so Title stays empty for
                        // them.
                        workspace.Title = reader.ReadString();
                    }

                    // virtual watchlists
                    if (version > 2)
                    {
                        // Each later block is guarded the same way. For example, a version 4
                        // record fills WatchlistsVirtual and ChartsDX but leaves VolatilityFinders
                        // and PremiumIntelligence empty.
                        var virtual_size = reader.ReadInt32();
                        for (int n = 0; n < virtual_size; n++)
                        {
                            Guid key = new Guid(reader.ReadBytes(16));
                            var value = brameDor.Resources.Forms.Ribbon.RibbonNew.ReadVirtualData<BinaryReader>(reader, 'ñ', 134) as lorreRia.DataManagerVirtualData;

                            if (value == null)
                                continue;

                            workspace.WatchlistsVirtual.Remove(key);
                            workspace.WatchlistsVirtual.Add(key, value);
                        }
                    }

                    // standard
                    if (version > 3)
                    {
                        var chartsdx_size = reader.ReadInt32();
                        for (int n = 0; n < chartsdx_size; n++)
                        {
                            Guid key = new Guid(reader.ReadBytes(16));
                            var value = miraFen.SerializationSupport.ReadChartTemplate(reader);

                            if (!(value is miraFen.ChartTemplate))
                                continue;

                            workspace.ChartsDX.Remove(key);
                            workspace.ChartsDX.Add(key, value);
                        }
                    }

                    // volatility finders
                    if (version > 4)
                    {
                        var volatilities_size = reader.ReadInt32();
                        for (int n = 0; n < volatilities_size; n++)
                        {
                            Guid key = new Guid(reader.ReadBytes(16));
                            int count = reader.ReadInt32();
                            // A zero or negative length means no payload bytes follow, matching
                            // how SaveWorkspace writes null or empty finders, so such keys are not
                            // added.
                            if (count <= 0)
                                continue;

                            List<byte> value = new List<byte>(reader.ReadBytes(count));
                            workspace.VolatilityFinders.Add(key, value);
                        }
                    }

                    // premium intelligence
                    if (version > 5)
                    {
                        var premiums_size = reader.ReadInt32();
                        for (int n = 0; n < premiums_size; n++)
                        {
                            Guid key = new Guid(reader.ReadBytes(16));
                            var value = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.ReadPremiumIntelligenceData(reader);

                            if (value == null)
                                continue;

                            workspace.PremiumIntelligence.Remove(key);
                            workspace.PremiumIntelligence.Add(key, value);
                        }
                    }

                    // restore the packed script files into the local paths
                    workspace.ReloadPluginFiles();
                    // The workspace is returned only after ReloadPluginFiles has written its
                    // packed scripts to disk and cleared Files.
                    result = workspace;
                }
                finally
                {
                    // The reader is disposed before the outer finally disposes ms.
                    if (reader != null)
                    {
                        ((IDisposable)reader).Dispose();
                    }
                }
            }
            finally
            {
                if (ms != null)
                {
                    ((IDisposable)ms).Dispose();
                }
            }

            // Null here means the stream was null or the magic number did not match, since an
            // exception would have left the method instead.
            return result;
        }

        /// <summary>
        /// Logs format filled with the two arguments at info level through logger.InfoFormat; a
        /// format that is not a string is passed as null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void LogInfo<T0, T1, T2, T3>(T3 logger, T2 format, T0 arg0, T1 arg1, char key, char salt) where T2 : class where T3 : zalneBex.Logger
        {
            logger.InfoFormat(format as string, arg0, arg1);
        }

        /// <summary>
        /// Closes the given wait handle, releasing its resources.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void CloseHandle<T>(T handle, char key, int salt) where T : System.Threading.WaitHandle
        {
            handle.Close();
        }

        /// <summary>
        /// Concatenates the two arguments when they are strings. The as cast turns a non-string
        /// argument into null, which string.Concat treats as empty, so ConcatStrings("ab", new
        /// object(), ...) returns "ab".
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key, int salt) where T0 : class where T1 : class
        {
            return string.Concat(first as string, second as string);
        }

        /// <summary>
        /// Copies source to destination with File.Copy, replacing an existing destination only when
        /// overwrite is true. A non-string path becomes null, and File.Copy then throws
        /// ArgumentNullException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void CopyFile<T0, T1>(T0 source, T1 destination, bool overwrite, char key, int salt) where T0 : class where T1 : class
        {
            File.Copy(source as string, destination as string, overwrite);
        }
    }
}
