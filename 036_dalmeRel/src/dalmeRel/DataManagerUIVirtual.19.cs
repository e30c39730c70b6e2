/*
 * Loads and saves the virtual data manager's watchlist content: symbol lists, scripted indicator
 * lists and whole templates. The load methods that touch the grid check the calling thread first.
 * Off the thread recorded in mainThreadId, they store their arguments in holders on gridHost, post
 * a window message to the grid host's handle and return. On that thread, feed connections are
 * checked before any grid state changes. Each save method builds a list from current state,
 * creates the target folder, asks the user for a file name and logs only when SaveToFile reports
 * success.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        public override void LoadSymbolList(ChartSelectionList lista, bool showErrors = true)
        {
            // A null list, null selections or zero selections return quietly with no dialog and no
            // change to selectedItems.
            if (lista == null || lista.Selections == null || lista.Selections.Count < 1)
                return;
            if (Support.SettingsForm.IsControlReady<Control>(this, 499, 'Ƹ') || Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(this, 'ŵ', 'Ī'))
                return;
            // From another thread the list and showErrors flag go into gridHost.SelectionState,
            // and PostMessage queues message 1033 without waiting, so this call returns before any
            // symbol is added.
            if (this.mainThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                this.gridHost.SelectionState.Value = new Tuple<ChartSelectionList, bool>(lista, showErrors);
                UIExtensions.PostMessage(this.gridHost.WindowHandle, 1033U, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            List<string> dataFeedNames = (List<string>)lista.GetDataFeedNames();
            if (!DataFeed.DataManager.CheckAllDataFeedsConnected(dataFeedNames))
            {
                // With showErrors false a disconnected feed aborts silently, and the current
                // selection is left as it was.
                if (!showErrors)
                    return;
                string commaString = dataFeedNames.StringListJoin(", ");
                string message = string.Format(Resources.CommonWatchlistScanner.GetResourceString40(), (object)commaString, Resources.ctlChart.GetConnectedFeedNames(827, 815));
                beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString41(), message, true, (IWin32Window)null);
            }
            else
            {
                // Clearing first makes the load replace the previous selection rather than extend
                // it.
                this.selectedItems.Clear();
                try
                {
                    int num = 0;
                    using (IEnumerator<ChartSelection> enumerator = lista.Selections.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ChartSelection current = enumerator.Current;
                            this.AddSingleSymbol(current, false);
                            // num cycles 0..24, so DoEvents runs once per 25 symbols: with 60
                            // selections it runs after the 25th and 50th only.
                            num = (num + 1) % 25;
                            if (num == 0)
                                Application.DoEvents();
                        }
                    }
                }
                catch
                {
                }
                // This post and the scroll run even when the empty catch above has stopped the
                // loop part way, so a partial load is still shown.
                UIExtensions.PostMessage(this.gridHost.WindowHandle, 1041U, IntPtr.Zero, IntPtr.Zero);
                this.ScrollToMidpoint();
            }
        }

        public override void SaveSymbolList()
        {
            // A null set returns before any dialog; an empty set still goes on to save an empty
            // list.
            if (this.selectedItems == null)
                return;
            ChartSelectionList chartSelectionList = new ChartSelectionList();
            using (HashSet<WatchlistItem>.Enumerator enumerator = this.selectedItems.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    WatchlistItem current = enumerator.Current;
                    // Null entries and items without a ChartSelection are skipped. The saved order
                    // is the HashSet's enumeration order, which need not match the grid.
                    if (current != null && (current as WatchlistItem).ChartSelection != null)
                        chartSelectionList.Selections.Add((current as WatchlistItem).ChartSelection);
                }
            }
            string filter = string.Format(Support.SettingsForm.DecodeString(124040091, 2L, 7), (object)Resources.CommonWatchlistScanner.GetResourceString28());
            string folder = brameDorFolders.symbolsFolder;
            // The folder is created before the dialog, so it exists even when the user cancels.
            Directory.CreateDirectory(folder);
            string fileName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog(filter, folder, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(Resources.DataManagerUI2), 5, 1935499199), 164, '±') as string;
            // A cancelled dialog yields null or empty and nothing is written or logged.
            if (string.IsNullOrEmpty(fileName))
                return;
            if (chartSelectionList.SaveToFile(fileName))
                Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString30(), (object)Path.GetFileName(fileName));
        }

        public override void LoadIndicatorsList()
        {
            string filter = string.Format(frmDataManagerIndicatorParameters2.DecryptString(15, 1661190034, 2), (object)Resources.CommonWatchlistScanner.GetResourceString18());
            string folder = brameDorFolders.watchlistFolder;
            Directory.CreateDirectory(folder);
            string fileName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog(filter, folder, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUIVirtual.DataLoader), 5, 1935499199), 422, 'Ʋ') as string;
            if (string.IsNullOrEmpty(fileName))
                return;
            // The attempt is logged before the file is read, so the log shows it even if loading
            // then fails.
            Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString20(), (object)Path.GetFileName(fileName));
            try
            {
                // A null result adds nothing and shows no error; only a thrown exception reaches
                // the dialog and error log below.
                DataManagerIndicatorsList itemsList = DataManagerIndicatorsList.LoadFromFile(fileName);
                if (itemsList != null)
                    this.AddIndicators(itemsList);
            }
            catch (Exception ex)
            {
                string msg;
                msg = string.Format(Resources.CommonWatchlistScanner.GetResourceString09(), (object)ex.ExtendedMessage(-1));
                beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString08(), msg, true, (IWin32Window)null);
                Logger.Main.Error(msg);
            }
        }

        private void AddIndicators(List<DataManagerScriptedIndicator> lista)
        {
            if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(this, '\u0378', '\u0327') || Support.SettingsForm.IsControlReady<Control>(this, 669, '˖'))
                return;
            // Off the main thread the list is parked in scriptedIndicators and message 1034 is
            // posted, mirroring the deferral in LoadSymbolList.
            if (this.mainThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                this.scriptedIndicators.Value = lista;
                UIExtensions.PostMessage(this.gridHost.WindowHandle, 1034U, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            ((SuperGridControl)this.gridHost.MainGrid).BeginUpdate();
            try
            {
                // This loop ends only if each AttachIndicator call with true removes the first
                // entry from ActiveIndicators; otherwise it never terminates.
                while (this.gridHost.ActiveIndicators.Count > 0)
                    this.AttachIndicator(this.gridHost.ActiveIndicators[0], true);
                foreach (DataManagerScriptedIndicator indicator in lista)
                {
                    this.AddIndicator(indicator, true);
                    // DoEvents runs after every indicator, not every 25th as in LoadSymbolList.
                    Application.DoEvents();
                }
            }
            catch
            {
            }
            // BeginUpdate is matched by this EndUpdate on every path, since the empty catch keeps
            // exceptions from skipping it.
            UIExtensions.PostMessage(this.gridHost.WindowHandle, 1041U, IntPtr.Zero, IntPtr.Zero);
            ((SuperGridControl)this.gridHost.MainGrid).EndUpdate();
        }

        public override void SaveIndicatorsList()
        {
            // Each active indicator is passed through CopyScriptedIndicator, and the projected
            // results, not the grid's list itself, form the saved list.
            DataManagerIndicatorsList list = new DataManagerIndicatorsList(this.gridHost.ActiveIndicators.Select<DataManagerScriptedIndicator, DataManagerScriptedIndicator>(DelegateCache.SharedInstance.CopyScriptedIndicator));
            string filter = string.Format(frmDataManagerIndicatorParameters2.DecryptString(0, 1661190032, 0), (object)Resources.CommonWatchlistScanner.GetResourceString18());
            string folder = brameDorFolders.watchlistFolder;
            Directory.CreateDirectory(folder);
            string fileName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog(filter, folder, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(Support.PortfolioLoadForm.PortfolioItem), 1, 1935499195), 397, 'Ƙ') as string;
            if (string.IsNullOrEmpty(fileName))
                return;
            if (list.SaveToFile(fileName))
                Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString19(), (object)Path.GetFileName(fileName));
        }

        public override bool LoadTemplate(string fileName, out string errorMessage, bool showErrors = true)
        {
            // Set first so a successful load hands back an empty message.
            errorMessage = string.Empty;
            Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString22(), (object)Path.GetFileName(fileName));
            try
            {
                DataManagerVirtualData data = DataManagerVirtualData.LoadFromFile(fileName);
                // A null result returns false with a formatted message rather than throwing.
                if (data == null)
                {
                    string str = string.Format(Resources.CommonWatchlistScanner.GetResourceString11(), (object)frmDataManagerIndicatorParameters2.DecryptString(10, 1661190058, 5));
                    errorMessage = str;
                    if (showErrors)
                        beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString12(), str, true, (IWin32Window)null);
                    return false;
                }
                List<string> dataFeedNames = (List<string>)data.GetDataFeedNames();
                // Unlike LoadSymbolList, a disconnected feed still fills errorMessage when
                // showErrors is false, so callers can report it themselves.
                if (!DataFeed.DataManager.CheckAllDataFeedsConnected(dataFeedNames))
                {
                    string commaString = dataFeedNames.StringListJoin(", ");
                    string str = string.Format(Resources.CommonWatchlistScanner.GetResourceString40(), (object)commaString, Resources.ctlChart.GetConnectedFeedNames(345, 333));
                    errorMessage = str;
                    if (showErrors)
                        beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString41(), str, true, (IWin32Window)null);
                    return false;
                }
                // The title changes only after LoadData returns; if LoadData throws, control goes
                // to the catch and the title is left unchanged.
                this.LoadData(data);
                this.FireOnChangeWatchlistTitle(fileName.StringRemoveFileExtensionSupported());
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from loading, feed checks or LoadData yields false with the
                // message in errorMessage, shown only when showErrors is true but always logged.
                string message = string.Format(Resources.CommonWatchlistScanner.GetResourceString11(), (object)ex.ExtendedMessage(-1));
                errorMessage = message;
                if (showErrors)
                    beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString12(), message, true, (IWin32Window)null);
                Logger.Main.Error(message);
                return false;
            }
        }
    }
}
