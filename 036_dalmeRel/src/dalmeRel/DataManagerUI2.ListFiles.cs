/*
 * Loads and saves the grid's watchlist symbols and its scripted indicator definitions through file
 * dialogs. The loaders and the indicator applier check whether they run on the thread whose id
 * matches rowLimit; on any other thread they park their input in shared state (pendingSelection or
 * SafeScriptedIndicators) and send a window message to dataManagerState's handle instead of
 * touching the grid. Grid changes are wrapped in begin/end update calls, and Application.DoEvents
 * keeps the UI responsive while rows or indicators are added. The save methods return without
 * writing when the dialog gives an empty file name.
 */
#region Using

using calneVo;
using lorreRia;
using beeHistoricalData;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beeBook;
using zalneBex;
using beeUI;
using System.Drawing;
using beeScripts;
using beeCorrelation;
using System.Threading;
using jallaLix;
using veltaNix;

#endregion

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        public override void LoadSymbolList(ChartSelectionList lista, bool showErrors = true)
        {
            // A null list, null selections or zero selections leaves the grid untouched, and no
            // error is shown.
            if (lista == null || lista.Selections == null || lista.Selections.Count < 1) return;
            if (IsDisposed || Disposing || isClosing.Value) return;
            // Grid work happens only on the thread whose managed id equals rowLimit; any other
            // caller hands off the request and returns.
            if (rowLimit != Thread.CurrentThread.ManagedThreadId)
            {
                // The list and the showErrors flag are stored together so they travel with message
                // 1033.
                this.pendingSelection.Value = new Tuple<ChartSelectionList, bool>(lista, showErrors);
                beeUI.UIExtensions.SendMessage(this.dataManagerState.HandleReference, 1033, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            object ss;
            ss = lista.GetDataFeedNames();
            // Nothing is loaded unless every feed the list names is connected; the existing grid
            // stays as it was.
            if (!DataFeed.DataManager.CheckAllDataFeedsConnected(ss as List<string>))
            {
                if (showErrors)
                {
                    string ListOfSymbolsNotConnected = (ss as List<string>).StringListJoin(", ");
                    string s = string.Format(Properties.Resources.DataManager_LoadSymbolList_This_watchlist_could_not_be_loaded_because_you_are_not_connected_to_the_following_data_feeds___n__0__n_Please_go_to_Settings___n__1__n_and_add_a_connection_to_these_data_feeds___n__n_Alternatively__you_can_proceed_to_the_Automation_panel_and_follow_such_data_feeds__then_Watchlist_will_be_populated_with_the_available_symbols_once_these_data_feeds_become_available_, ListOfSymbolsNotConnected, Properties.Resources.Menu_Settings);

                    beeDialogs.ShowTaskError(Properties.Resources.DataManager_LoadSymbolList_Error_, s, true, null);
                }
                return;
            }
            // ReloadGrid runs before the new symbols are added, and only once the feed check has
            // passed.
            ReloadGrid();
            SuperGridControl c = (SuperGridControl)symbolGrid;
            c.PrimaryGrid.BeginDataUpdate();
            try
            {
                // With a threshold of 25, the counter wraps to 0 after the 25th, 50th and so on
                // symbol, so 60 symbols pump messages twice.
                int displayThreshold = 25;
                int currentCounter = 0;
                foreach (ChartSelection current in lista.Selections)
                {
                    this.AddSingleSymbol(current, "-1");
                    currentCounter = (currentCounter + 1) % displayThreshold;
                    if (currentCounter == 0)
                    {
                        Application.DoEvents();
                    }
                }
            }
            catch
            {
            }
            // This runs even when adding a symbol throws, so the grid's data update is always
            // ended.
            GridStyle.AutoSizeColumns(c.PrimaryGrid, this.Font);
            c.PrimaryGrid.EndDataUpdate();
        }

        public override void SaveSymbolList()
        {
            ChartSelectionList obj = new ChartSelectionList();
            List<RowTag> list = new List<RowTag>();
            // Starting from null, the tags of nested rows are gathered into list.
            CollectNestedRowTags(null, ref list);
            foreach (RowTag current in list)
            {
                // Rows without a chart selection are skipped, so only symbol rows reach the saved
                // file.
                if (current.ChartSelection != null)
                {
                    obj.Selections.Add(current.ChartSelection);
                }
            }
            string filter = string.Format(Support.SettingsForm.DecodeString(124040090, 13L, 6), Resources.CommonWatchlistScanner.GetResourceString28());
            string folder = brameDorFolders.symbolsFolder;
            Directory.CreateDirectory(folder);
            string fileName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog(filter, folder, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(GridResources), 3, 1935499193), 117, '`');
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // The log entry is written only when SaveToFile reports success.
            if (obj.SaveToFile(fileName))
            {
                Logger.Main.InfoFormat("Saved watchlist '{0}'", Path.GetFileName(fileName));
            }
        }

        public override void LoadIndicatorsList()
        {
            string filter = string.Format(frmDataManagerIndicatorParameters2.DecryptString(6, 1661190037, 5), Resources.CommonWatchlistScanner.GetResourceString18());
            string text = brameDorFolders.watchlistFolder;
            Directory.CreateDirectory(text);
            string text2 = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog(filter, text, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(EditState), 4, 1935499198), 5, '\u0011');
            // An empty name from the dialog means nothing was chosen, and the method returns
            // before logging or loading.
            if (string.IsNullOrEmpty(text2))
            {
                return;
            }
            Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString20(), Path.GetFileName(text2));
            try
            {
                DataManagerIndicatorsList obj;
                obj = DataManagerIndicatorsList.LoadFromFile(text2);
                // A null result from LoadFromFile is ignored, and the current indicators stay in
                // place.
                if (obj != null)
                {
                    this.ApplyIndicators(obj);
                }
            }
            catch (Exception ex)
            {
                string x;
                // Load errors are both shown to the user and logged, using the same text.
                x = string.Format("Load error: \n{0}", ex.ExtendedMessage(-1));
                beeDialogs.ShowTaskError("Indicator Definitions Editor", x, true, null);
                Logger.Main.Error(x);
            }
        }

        private void ApplyIndicators(List<DataManagerScriptedIndicator> e)
        {
            // Calls that arrive after disposal has begun are dropped.
            if (Disposing || IsDisposed)
            {
                return;
            }
            // From another thread, the indicators are stored in SafeScriptedIndicators and message
            // 1034 is sent, rather than being applied here.
            if (rowLimit != Thread.CurrentThread.ManagedThreadId)
            {
                this.dataManagerState.SafeScriptedIndicators.Value = e;
                beeUI.UIExtensions.SendMessage(this.dataManagerState.HandleReference, 1034, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            ((SuperGridControl)symbolGrid).BeginUpdate();
            try
            {
                // The first indicator is removed again and again, so the loop ends only when
                // RemoveIndicator shrinks ScriptedIndicators.
                while (dataManagerState.ScriptedIndicators.Count > 0)
                {
                    RemoveIndicator(dataManagerState.ScriptedIndicators[0], true);
                }
                foreach (DataManagerScriptedIndicator indicat in e)
                {
                    AddIndicator(indicat, true);
                    // Messages are pumped after each indicator is added, because each one may add
                    // grid columns.
                    Application.DoEvents();
                }
            }
            catch
            {
            }
            // Columns are autosized and the update is ended even if removing or adding an
            // indicator threw.
            GridStyle.AutoSizeColumns(((SuperGridControl)symbolGrid).PrimaryGrid, this.Font);
            ((SuperGridControl)symbolGrid).EndUpdate();
        }

        public override void SaveIndicatorsList()
        {
            // The current indicators are copied into a new DataManagerIndicatorsList, so later
            // changes to ScriptedIndicators do not change what is saved.
            List<DataManagerScriptedIndicator> list = new DataManagerIndicatorsList(from a in dataManagerState.ScriptedIndicators select a);
            string filter = string.Format(frmDataManagerIndicatorParameters2.DecryptString(3, 1661190039, 7), Resources.CommonWatchlistScanner.GetResourceString18());
            string folder = brameDorFolders.watchlistFolder;
            Directory.CreateDirectory(folder);
            string text = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog(filter, folder, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual), 1, 1935499195), 255, 'ê');
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            // The cast succeeds because list was created as a DataManagerIndicatorsList above.
            if (((DataManagerIndicatorsList)list).SaveToFile(text))
            {
                Logger.Main.InfoFormat("Saved indicator definitions '{0}'", Path.GetFileName(text));
            }
        }
    }
}
