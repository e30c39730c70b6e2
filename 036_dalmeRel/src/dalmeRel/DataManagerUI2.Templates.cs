/*
 * Loads and saves watchlist templates for the data manager grid, rebuilds the alert grid, and
 * cancels pending orders for the symbols shown. LoadTemplate reads data from a file and rejects it
 * unless every data feed it names is connected. It then gives a feed to rows that lack one, passes
 * the data to LoadData and reports the new title. SaveTemplate asks for a path in the watchlist
 * folder and writes the result of GetData there. RefreshAlertGrid uses the isRefreshingAlerts flag
 * and a pending-alerts slot in dataManagerState so rebuilds never overlap, and ClearOrders walks
 * the grid rows and cancels each row's pending orders through its feed.
 */
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Support;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// True only while RefreshAlertGrid is removing and re-adding alerts; a call that arrives
        /// during that time stores its list instead of starting a second rebuild.
        /// </summary>
        private bool isRefreshingAlerts;

        /// <summary>
        /// Returns true only when the file loads, all its feeds are connected and LoadData runs. On
        /// every failure it sets errorMessage, shows a dialog only when showErrors is true, and
        /// returns false; exceptions are caught, logged and reported the same way.
        /// </summary>
        public override bool LoadTemplate(string fileName, out string errorMessage, bool showErrors = true)
        {
            errorMessage = string.Empty;
            Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString22(), fileName);
            try
            {
                // A null result, or one that is not DataManagerUIData, counts as a load failure.
                if (!(Resources.DataManager.LoadDataManagerUIData(fileName, 703, 750) is DataManagerUIData tmpData))
                {
                    var tmpLoadError = string.Format(Resources.CommonWatchlistScanner.GetResourceString11(), frmDataManagerIndicatorParameters2.DecryptString(0, 1661190059, 4));
                    errorMessage = tmpLoadError;
                    if (showErrors)
                    {
                        beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString12(), tmpLoadError, true);
                    }
                    return false;
                }
                var tmpDataFeeds = tmpData.GetDataFeedNames();
                // The check covers every feed name in the file, so one disconnected feed rejects
                // the whole template; the message shows the requested feeds joined with "|" next
                // to the connected ones.
                if (!DataFeed.DataManager.CheckAllDataFeedsConnected(tmpDataFeeds))
                {
                    string tmpMsg = string.Format(Resources.CommonWatchlistScanner.GetResourceString40(), tmpDataFeeds.StringListJoin("|"), Resources.ctlChart.GetConnectedFeedNames(290, 310));
                    errorMessage = tmpMsg;
                    if (showErrors)
                    {
                        beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString41(), tmpMsg, true);
                    }
                    return false;
                }
                // When the file names no feeds, this block is skipped and rows without a feed keep
                // their empty feed.
                if (tmpDataFeeds.Count > 0)
                {
                    // rows without a data feed use the first dataFeed in the list
                    var tmpRows = new List<RowTag>();
                    foreach (RowTag tmpRow in tmpData.Rows)
                    {
                        if (string.IsNullOrEmpty(frmDataManagerIndicatorParameters2.GetChartSelection(tmpRow, 758, 701).SymbolSelection.DataFeed))
                        {
                            frmDataManagerIndicatorParameters2.GetChartSelection(tmpRow, 90, 17).SymbolSelection.DataFeed = tmpDataFeeds[0];
                        }
                        tmpRows.Add(tmpRow);
                    }
                    // Rows is replaced by a new list that holds the same row objects in the same
                    // order.
                    tmpData.Rows = tmpRows;
                }
                LoadData(tmpData);
                // The title comes from the file name without its folder or extension, so a path
                // ending in "Tech.dat" gives "Tech".
                FireOnChangeWatchlistTitle(Path.GetFileNameWithoutExtension(fileName));
                return true;
            }
            catch (Exception ex)
            {
                var tmpError = string.Format(Resources.CommonWatchlistScanner.GetResourceString11(), ex.ExtendedMessage());
                errorMessage = tmpError;
                if (showErrors)
                {
                    beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString12(), tmpError, true);
                }
                Logger.Main.Error(tmpError);
                return false;
            }

        }

        /// <summary>
        /// Does nothing if GetData does not return DataManagerUIData, if the dialog returns no file
        /// name, or if SaveToFile fails; the title changes only after a successful write.
        /// </summary>
        public override void SaveTemplate()
        {
            if (!(GetData() is DataManagerUIData data))
            {
                return;
            }
            string tmpFilter = string.Format(frmDataManagerIndicatorParameters2.DecryptString(7, 1661190066, 3), Resources.CommonWatchlistScanner.GetResourceString38());
            string tmpPath = brameDorFolders.watchlistFolder;
            // The watchlist folder is created before the dialog opens, so the dialog can start in
            // it.
            ControlHelpers.CreateDirectory(tmpPath, 141, 218);
            // The suggested file name is the current watchlist title followed by a resource
            // string.
            string tmpFilename = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog<string, string, string>(tmpFilter, tmpPath, string.Concat(FireOnGetWatchlistTitle(), Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ctlWatchlist.OnGetActiveWatchlistDelegate), 0, 1935498393)), 128, '\u0095');
            if (string.IsNullOrEmpty(tmpFilename))
            {
                return;
            }
            if (!data.SaveToFile(tmpFilename))
            {
                return;
            }
            // Title is stored first and then passed to listeners, so the control and its listeners
            // show the same name.
            Title = Path.GetFileNameWithoutExtension(tmpFilename);
            FireOnChangeWatchlistTitle(Title);
            Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString39(), Path.GetFileName(tmpFilename));
        }

        /// <summary>
        /// Replaces every alert in the grid with the given alerts, in their list order.
        /// </summary>
        private void RefreshAlertGrid(List<DataManagerAlert> alerts)
        {
            if (IsDisposed)
            {
                return;
            }
            // Returns without touching the grid when SettingsForm.IsControlReady reports true for
            // this control.
            if (SettingsForm.IsControlReady(this, 783, '\u0344'))
            {
                return;
            }
            // Calls from any thread other than the one stored in rowLimit only store the alerts
            // and post message 1035 to the state's handle, then return; the grid is rebuilt when
            // that message is handled, so the grid is only touched on that thread. Calls made
            // while a rebuild is running only store the alerts, which that rebuild applies when
            // it ends.
            if (Environment.CurrentManagedThreadId != rowLimit || isRefreshingAlerts)
            {
                dataManagerState.SafeAlerts.Value = alerts;
                if (Environment.CurrentManagedThreadId != rowLimit)
                    ControlHelpers.SendMessage(dataManagerState.HandleReference, 1035u, IntPtr.Zero, IntPtr.Zero, 49, '|');
                return;
            }
            symbolGrid.BeginUpdate();
            isRefreshingAlerts = true;

            // Any exception during removal or addition is caught here, so the flag reset, column
            // sizing and EndUpdate below always run after BeginUpdate.
            try
            {
                // Keys are copied to a list so the loop does not enumerate the dictionary while
                // RemoveAlert runs; ids that are no longer present, or that map to null, are
                // skipped.
                var tmpAlertIDs = dataManagerState.AlertsById.Keys.ToList();
                foreach (Guid tmpId in tmpAlertIDs)
                {
                    if (!dataManagerState.AlertsById.TryGetValue(tmpId, out DataManagerAlert tmpAlert))
                    {
                        continue;
                    }
                    if (tmpAlert == null)
                    {
                        continue;
                    }
                    RemoveAlert(tmpAlert);
                }
                foreach (DataManagerAlert tmpAlert in alerts)
                {
                    AddAlert(new DataManagerAlert(tmpAlert));
                    // DoEvents after each addition lets the UI keep handling messages during a
                    // long rebuild; a refresh reached this way only stores its list, because
                    // isRefreshingAlerts is set.
                    Application.DoEvents();
                }
            }
            catch
            {
            }
            isRefreshingAlerts = false;
            // Columns are sized once, after all rows are in place, rather than once per added
            // alert.
            GridStyle.AutoSizeColumns(symbolGrid.PrimaryGrid, Font);
            symbolGrid.EndUpdate();
            // A list stored while this rebuild ran replaces the one just shown.
            if (dataManagerState.SafeAlerts.Set(default(List<DataManagerAlert>)) is List<DataManagerAlert> pendingAlerts)
                RefreshAlertGrid(pendingAlerts);
        }

        /// <summary>
        /// Clears orders across all rows, never only the selected ones, and asks for confirmation
        /// unless askConfirm is false.
        /// </summary>
        private void ConfirmClearOrders(object sender, Boolean askConfirm = true)
        {
            ClearOrders(sender, askConfirm, false);
        }


        /// <summary>
        /// Cancel all pending orders of the symbols displayed in current watchlist, optionally only of the selected rows
        /// </summary>
        /// <param name="sender">Sender object</param>
        public override void ClearOrders(object sender, Boolean askConfirm = true, Boolean onlySelectedRows = false)
        {
            // Cancelling goes ahead only when the dialog result equals 100; any other result
            // returns without cancelling anything.
            if (askConfirm && SettingsForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                    Resources.CommonWatchlistScanner.GetResourceString04(),
                    Resources.CommonWatchlistScanner.GetResourceString02(),
                    new string[] { Resources.CommonWatchlistScanner.GetResourceString05(), Resources.CommonWatchlistScanner.GetResourceString03() },
                    null,
                    Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(PortfolioLoadForm), 6, 1935499196),
                    Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ChartSelectionForm), 0, 1935499194),
                    false,
                    Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ComboResources), 4, 1935499198),
                    745, 717) != 100)
            {
                return;
            }

            var ClearedOrders = new List<string>();
            List<GridRow> tmpRows = null;
            // tmpRows starts as null and is filled by CollectGridRows through the ref argument.
            CollectGridRows(null, ref tmpRows);
            var enumerator = tmpRows.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (!(enumerator.Current is GridRow tmpRow))
                {
                    continue;
                }
                if (onlySelectedRows && !tmpRow.IsSelected)
                {
                    continue;
                }
                // A row is skipped when it is unselected and only selected rows are wanted, when
                // it has no RowTag, when no feed is found for its selection, or when it has no
                // pending-order list.
                if (!(ChartSelectionForm.GetElementTag<GridElement>(tmpRow, 126, 'k') is RowTag tmpRowTag))
                {
                    continue;
                }
                var tmpChartSelection = frmDataManagerIndicatorParameters2.GetChartSelection(tmpRowTag, 387, 456);
                if (!(SettingsForm.GetFeedForSelection<ChartSelection>(tmpChartSelection, 953, 910) is IDataFeed tmpDataFeed))
                {
                    continue;
                }
                if (!(DataFeed.DataManager.GetPendingOrders(tmpChartSelection?.SymbolSelection) is List<Guid> tmpOrders))
                {
                    continue;
                }
                foreach (Guid tmpOrderSetGuid in tmpOrders)
                {
                    var tmpError = string.Empty;
                    // Every pending order id for the row is cancelled; an empty error string
                    // counts as success.
                    tmpDataFeed.CancelOrder(tmpOrderSetGuid, out tmpError);
                    var tmpOrderMessage = string.Format(Resources.CommonWatchlistScanner.GetResourceString01(), tmpOrderSetGuid.ToString(), frmDataManagerIndicatorParameters2.GetChartTitle(tmpChartSelection, 163, 'æ'), tmpError);
                    if (string.IsNullOrEmpty(tmpError))
                    {
                        Logger.Main.Info(tmpOrderMessage);
                    }
                    else
                    {
                        // Despite the list's name, only cancellations that returned an error are
                        // added here, while both successful and failed ones are logged.
                        ClearedOrders.Add(tmpOrderMessage);
                        Logger.Main.Info(tmpOrderMessage);
                    }
                }
            }
            // The dialog appears only when at least one cancellation failed, and it lists each
            // failure message on its own line.
            if (ClearedOrders.Count > 0)
            {
                var tmpMessage = string.Format(Resources.CommonWatchlistScanner.GetResourceString13(), ClearedOrders.StringListJoin(Environment.NewLine));
                beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString14(), tmpMessage, true);
            }
        }
    }
}
