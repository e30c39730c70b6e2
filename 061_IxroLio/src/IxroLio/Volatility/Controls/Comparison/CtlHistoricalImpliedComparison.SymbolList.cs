/*
 * Loads and saves symbol lists for the comparison grid, where each symbol gets one grid row backed
 * by a ComparisonRunner stored in dataSource.CacheEntries under the symbol's name. LoadSymbolList
 * reads a ChartSelectionList from a chosen file and checks that its data feeds are connected. It
 * then opens a grid update, has PopulateGrid add rows with beginUpdate false, and closes the
 * update itself. SaveSymbolList writes the cached runners' symbol selections back out.
 * PopulateGrid attaches three listeners to each runner, and ClearSymbolStore detaches the same
 * three before disposing the runner and emptying the cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        public void LoadSymbolList()
        {
            // Loading is refused while the view is running, so the grid and cache are not changed
            // during an active run.
            if (view.Status == RunStatus.Running)
                return;
            string filter = StringTable.LookupString(11L, 3, 1668618264, null);
            FrmTriggerLevels.CreateDirectoryInfo<string>(brameDorFolders.symbolsFolder, 564, 636);
            string filename = VolatilityViewSettings.ShowOpenDialog<string, string, string>(filter, brameDorFolders.symbolsFolder, Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673240), 'Å', 194)
                       as string;
            // An empty filename ends the load with no change to the grid.
            if (VolatilityViewSettings.IsTextEmpty<string>(filename, '\u0017', 29))
                return;
            if (!Charts.CtlRealTimeImpliedVolatility.FileExists<string>(filename, 302, 298))
                return;
            try
            {
                // The `as` cast gives null when the loaded object is not a ChartSelectionList, and
                // the checks below treat that the same as a file with no selections.
                var selectionList = CtlPriceLevelsView.LoadChartSelections<string>(filename, '\u0309', 811) as ChartSelectionList;
                if (selectionList == null)
                    return;
                if (selectionList.Selections == null)
                    return;
                if (selectionList.Selections.Count < 1)
                    return;
                var dataFeeds = selectionList.GetDataFeedNames();
                // Every feed named in the file must be connected before any row is added;
                // otherwise the error dialog shows the required feeds next to the connected ones,
                // and nothing is loaded.
                if (!DataManager.CheckAllDataFeedsConnected(dataFeeds))
                {
                    string message = ChartPartControl.FormatText<string, object, object>(Resources.CtlHistoricalImpliedComparison.LocalizedText31(), dataFeeds.StringListJoin(Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604672781)), VolatilityViewSettings.GetConnectedFeeds(483, 498), 376, 339);
                    global::IxroLio.Volatility.Properties.Resources.ShowErrorDialog<string, string, IWin32Window>(Resources.CtlHistoricalImpliedComparison.LocalizedText32(), message, true, null, 310, 'Ă');
                    return;
                }
                CtlPriceLevelsView.UpdateGridData<GridPanel>(Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel<SuperGridControl>(superGrid, 575, 'Ț'), 605, 606);
                // Distinct drops repeated SymbolSelection values by their own equality; different
                // selections that still share a symbol name are skipped later in PopulateGrid by
                // key.
                PopulateGrid(selectionList.Selections.Select(selection => selection.SymbolSelection).Distinct().ToList(), false);
                superGrid.PrimaryGrid.EndDataUpdate();
            } catch (Exception ex)
            {
                // Failures are logged and reported as a task error; rows added before the failure
                // stay in the grid.
                Logger.Iceberg.Error(ex);
                beeDialogs.ShowTaskError(Resources.CtlHistoricalImpliedComparison.LocalizedText12(), Resources.CtlHistoricalImpliedComparison.LocalizedText11(), true, null);
            }
        }
        
        public void SaveSymbolList()
        {
            if (dataSource == null)
                return;
            // Each cache entry with a symbol selection becomes one ChartSelection; periodicity,
            // interval and bar count are fixed here and not read from the runner.
            var saveToFile = new ChartSelectionList();
            foreach (var keyValuePair in dataSource.CacheEntries)
            {
                if (keyValuePair.Value?.GetSymbolSelection() == null) 
                    continue;
                var controlValues = new ChartSelection
                {
                    SymbolSelection = keyValuePair.Value.GetSymbolSelection(),
                    Periodicity = Periodicity.Hourly,
                    Interval = 1,
                    BarsCount = 250
                };
                saveToFile.Selections.Add(controlValues);
            }
            // When no entry has a selection, no save dialog is shown.
            if (saveToFile.Selections.Count < 1)
                return;
            string filter = StringTable.LookupString(6L, 0, 1668618267, null);
            FrmTriggerLevels.CreateDirectoryInfo<string>(brameDorFolders.symbolsFolder, 982, 926);
            string filename = Resources.ctlImpliedVolatilityStandard.ShowSaveDialog<string, string, string>(filter, brameDorFolders.symbolsFolder, Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673241), 507, 468) 
                       as string;
            if (VolatilityViewSettings.IsTextEmpty<string>(filename, 'Ƚ', 567))
                return;
            // A failed save returns silently; only a successful one is logged, with the bare file
            // name.
            if (!saveToFile.SaveToFile(filename))
                return;
            Logger.Main.InfoFormat(Resources.ctlImpliedRealTime.BuildText(289761760, 7, 14), Path.GetFileName(filename));
        }
        public bool IsEmpty()
        {
            // A null dataSource or null CacheEntries gives a null count, which GetValueOrDefault
            // turns into 0, so the control reports itself empty.
            int? nullable = dataSource?.CacheEntries?.Count;
            return nullable.GetValueOrDefault() < 1;
        }
        private void PopulateGrid(IList<SymbolSelection> symbols, bool beginUpdate = true)
        {
            bool labelVisible;
            try
            {
                if (dataSource == null || symbols == null || symbols.Count < 1)
                    return;
                // labelVisible starts from what IsControlReady returns for statusLabel and can
                // only be switched on below, never off.
                labelVisible = Resources.ctlImpliedRealTime.IsControlReady<Control>(statusLabel, 'Σ', 933);
                if (beginUpdate)
                    CtlPriceLevelsView.UpdateGridData<GridPanel>(Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel<SuperGridControl>(superGrid, 413, 'Ƹ'), 243, 240);
                foreach (SymbolSelection symbolSelection in symbols)
                {
                    // A null selection gets a null key, so it falls into the empty-key warning and
                    // is skipped like a selection with no name.
                    string key = symbolSelection == null
                        ? null
                        : IVCompareDataSerializationSupport.GetSymbolName<SymbolSelection>(symbolSelection, 373, 'ŀ');
                    if (VolatilityViewSettings.IsTextEmpty<string>(key, 'ͺ', 880))
                    {
                        ImpliedVolatilityChart2.LogWarning<Logger, object>(ImpliedVolatilityChart.ResolveLogger(651, 753), Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604672771), 881, 839);
                        continue;
                    }
                    // An existing key keeps its runner and row and is only logged at debug level,
                    // so the same symbol never gets two rows.
                    if (dataSource.CacheEntries.ContainsKey(key))
                    {
                        SnapshotCache.LogDebug<object, Logger>(ImpliedVolatilityChart.ResolveLogger(668, 742), Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604672199), 'ˆ', '˫');
                        continue;
                    }
                    // Any newly added symbol whose feed matches the looked-up value makes the
                    // status label and the view image box visible.
                    if (ImpliedVolatilityChart2.CompareStringValues<string, string>(symbolSelection.DataFeed, StringTable.LookupString(4L, 1, 1668618342, null), 580, 'Ȁ'))
                        labelVisible = true;

                    var runner = new ComparisonRunner(symbolSelection);
                    // These three subscriptions must stay paired with the removals in
                    // ClearSymbolStore, or disposed runners would still call into this control.
                    runner.AddStateListener(OnItemUpdated);
                    runner.AddMessageListener(OnSymbolRenamed);
                    runner.AddLogListener(OnSymbolChanged);
                    // The key was just found absent, so this normally adds the entry; the update
                    // delegate makes the new runner win if an entry appeared in between.
                    dataSource.CacheEntries.AddOrUpdate(key, runner, (existingKey, existingRunner) => runner);

                    GridRow row = new GridRow(GetRowValues(runner));
                    // The runner is kept as the row's tag, which links each grid row back to its
                    // cache entry.
                    FrmTriggerLevels.SetTag<object, GridElement>(row, runner, 'ǐ', 'Ǯ');
                    Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel<SuperGridControl>(superGrid, 370, 'ŗ').Rows.Add(row);
                }
                if (beginUpdate)
                    superGrid.PrimaryGrid.EndDataUpdate();
                statusLabel.Visible = labelVisible;
                view.ImageBox.Visible = labelVisible;
            } catch (Exception e)
            {
                // Exceptions are only logged; rows already added remain, and the label visibility
                // is left as it was.
                Logger.Iceberg.Error(e);
            }
        }
        private void ClearSymbolStore()
        {
            if (dataSource == null)
                return;
            foreach (var keyValuePair in dataSource.CacheEntries)
            {
                var controlValues = keyValuePair.Value;
                // Null values are skipped here but still removed by the Clear below.
                if (controlValues == null)
                    continue;
                controlValues.RemoveStateListener(OnItemUpdated);
                controlValues.RemoveMessageListener(OnSymbolRenamed);
                controlValues.RemoveLogListener(OnSymbolChanged);
                controlValues.Dispose();
            }
            dataSource.CacheEntries.Clear();
        }
        private void OnItemUpdated(object sender, EventArgs e)
        {
            var runner = sender as ComparisonRunner;
            // Senders that are not a ComparisonRunner are ignored.
            if (!(runner is ComparisonRunner))
                return;
            // The runner is queued before the message is posted, so it is already waiting in
            // PendingEvents when the view handles message 1027.
            view.PendingEvents.Enqueue(runner);
            CtlPriceLevelsView.PostWindowMessage(view.Handle, 1027u, IntPtr.Zero, IntPtr.Zero, 88, '$');
        }
        private void OnSymbolRenamed(object sender, string symbol)
        {
            // Both text handlers lock this control while setting view.Text, so their writes do not
            // overlap with each other.
            lock (this)
            {
                view.Text = symbol;
            }
        }
        private void OnSymbolChanged(object sender, string message)
        {
            lock (this)
            {
                view.Text = message;
            }
            // A sender that is not a runner, or a runner with a null key, is logged with an empty
            // symbol key.
            string symbolKey = (sender as ComparisonRunner)?.GetSymbolKey() ?? string.Empty;
            Logger.Iceberg.Error(string.Format(Resources.ctlImpliedRealTime.BuildText(289761565, 4, 3), symbolKey, message));
        }
    }
}
