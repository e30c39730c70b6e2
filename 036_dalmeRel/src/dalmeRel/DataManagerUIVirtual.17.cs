/*
 * Lets a watchlist grid add and remove alert columns for the selected items, ask about unsaved
 * changes, and load watchlist data into the grid. AddAlert() builds an alert from a modal
 * properties dialog and passes it to AddAlert(DataManagerAlert), which adds a column, attaches the
 * alert to each selected item and records its ID in alertsById. If that fails, RemoveAlert undoes
 * the work. LoadData loads only after TryLockBool succeeds on gridHost.CancelFlag, and it always
 * resets the flag in finally. While the flag is set, QuerySaveChanges refuses. ApplyData picks its
 * begin, end and finish callbacks by whether it runs on mainThreadId.
 */
using lorreRia;
using jallaLix;
using zalneBex;
using beeUI;
using Support;
using System;
using System.Threading;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        public override void AddAlert()
        {
            // A null or empty selection shows an error dialog and adds nothing.
            if (selectedItems == null || selectedItems.Count < 1)
            {
                ProgressForm.ShowErrorDialog<string, string, IWin32Window>(
                    Resources.CommonWatchlistScanner.GetResourceString24(),
                    Resources.CommonWatchlistScanner.GetResourceString23(), true, null, 'ʉ', 'ˏ');

                return;
            }

            // The form is created before the try block so the finally block can dispose it on
            // every exit, including the early return when no result comes back.
            frmAlertProperties alert = new frmAlertProperties(null, true);
            try
            {
                ChartSelectionForm.ShowModal<Form>(alert, '͟', '\u0378');
                // A null result means the dialog produced no script, so no alert is created.
                if (alert.result == null)
                {
                    return;
                }

                DataManagerAlert clone = new DataManagerAlert();
                // A new DataManagerAlert receives the script from the dialog, and the overload
                // below does the actual adding.
                frmDataManagerIndicatorParameters2.SetAlertScript(clone, alert.result, 401, 'Ɯ');
                clone.ShowParametersInTitle = alert.chkShowParameters.Checked;
                AddAlert(clone);
            }
            finally
            {
                if (alert != null)
                {
                    ((IDisposable)alert).Dispose();
                }
            }
        }

        /// <summary>
        /// The overload does nothing when the alert or selection is null, when the ID is already
        /// registered, or when GetAlert returns null. It adds the column first, then attaches the
        /// alert to the items, and registers the ID last.
        /// </summary>
        public override void AddAlert(DataManagerAlert srcAlert)
        {
            if (srcAlert == null || selectedItems == null)
            {
                return;
            }

            if (alertsById.ContainsKey(srcAlert.ID))
            {
                return;
            }

            if (Resources.ctlChart.GetAlert(srcAlert, 227, 250) == null)
            {
                return;
            }

            gridHost.MainGrid.BeginUpdate();
            try
            {
                // The new column goes after the existing ones. For example, a highest display
                // index of 4 gives the new column 5.
                int id = GetMaxDisplayIndex() + 1;
                CreateColumn(
                    frmDataManagerIndicatorParameters2.GetAlertName(Resources.ctlChart.GetAlert(srcAlert, 530, 523), 196, '¬'),
                    gridHost.MainGrid.PrimaryGrid, srcAlert, id++);
                // PostMessage queues this message without waiting. The same message is posted
                // again in finally, after the grid update ends.
                UIExtensions.PostMessage(gridHost.WindowHandle, 1041u, IntPtr.Zero, IntPtr.Zero);
                foreach (WatchlistItem xData in selectedItems)
                {
                    if (xData == null)
                    {
                        continue;
                    }

                    WatchlistItemAlerts temp = frmDataManagerIndicatorParameters2.GetAlerts(xData, 842, '͇');
                    if (temp == null)
                    {
                        continue;
                    }

                    // Items that are null, or whose alert collection is null, are skipped rather
                    // than treated as failures.
                    ProgressForm.AddAlertEntry(temp, srcAlert, 516, 600);
                }

                // The ID is recorded only after every selected item has been handled, so a failure
                // partway never leaves a registered ID.
                alertsById.TryAdd(srcAlert.ID, srcAlert);
            }
            catch
            {
                // The exception is swallowed. RemoveAlert then detaches the alert from all
                // selected items, including ones it never reached, and removes its columns.
                RemoveAlert(srcAlert);
            }
            finally
            {
                // EndUpdate pairs with the BeginUpdate above and runs on both success and failure,
                // before scrolling and re-posting the message.
                gridHost.MainGrid.EndUpdate();
                ScrollToMidpoint();
                UIExtensions.PostMessage(gridHost.WindowHandle, 1041u, IntPtr.Zero, IntPtr.Zero);
            }

            ApplyColumnWidth();
        }

        /// <summary>
        /// Detaches the alert from each selected item, removes its columns inside a grid update,
        /// and then drops its ID. TryRemove lets this run as a rollback when the ID was never
        /// added.
        /// </summary>
        private void RemoveAlert(DataManagerAlert e)
        {
            if (e == null || selectedItems == null)
            {
                return;
            }

            foreach (WatchlistItem xData in selectedItems)
            {
                if (xData == null)
                {
                    continue;
                }

                WatchlistItemAlerts temp = frmDataManagerIndicatorParameters2.GetAlerts(xData, 788, '̙');
                if (temp == null)
                {
                    continue;
                }

                Resources.DataManagerUI2.RemoveAlertFromItem(temp, e, 998, 922);
            }

            gridHost.MainGrid.BeginUpdate();
            try
            {
                RemoveAlertColumns(gridHost.MainGrid.PrimaryGrid, e);
            }
            finally
            {
                gridHost.MainGrid.EndUpdate();
            }

            alertsById.TryRemove(e.ID, out DataManagerAlert _);
        }

        public override bool QuerySaveChanges()
        {
            // A set CancelFlag means a load is under way, so the caller is told to stop.
            if (gridHost.CancelFlag.Value)
            {
                ProgressForm.ShowErrorDialog<string, string, IWin32Window>(
                    Resources.DataManagerUI2.LocalizedText16(),
                    Resources.DataManagerUI2.LocalizedText17(), true, null, 'ʉ', 'ˏ');

                return false;
            }

            // With nothing selected, there is nothing to save and the caller may proceed.
            if (selectedItems == null)
            {
                return true;
            }

            if (selectedItems.Count < 1)
            {
                return true;
            }

            // A task dialog offers three choices, and its numeric result selects the branch below.
            int status = SettingsForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                Resources.DataManagerUI2.LocalizedText16(),
                Resources.DataManagerUI2.LocalizedText14(), new[]
                {
                    Resources.DataManagerUI2.LocalizedText15(),
                    Resources.DataManagerUI2.LocalizedText12(),
                    Resources.DataManagerUI2.LocalizedText13()
                }, null,
                Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(HighlightClosure), 6, 1935499196),
                Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(StringKeys), 4, 1935499198), false,
                Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(GridRowSelector), 2, 1935499192),
                453, 481);
            // Status 100 saves the template and then lets the caller proceed. Status 101 proceeds
            // without saving.
            if (status == 100)
            {
                SaveTemplate();

                return true;
            }

            if (status == 101)
            {
                return true;
            }

            // Any other status cancels the pending action.
            return false;
        }

        public override void LoadData(object watchlistData)
        {
            // If either control-state check returns true, the load is skipped before the flag is
            // touched.
            if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(this, '̪', '͵'))
            {
                return;
            }

            if (SettingsForm.IsControlReady<Control>(this, 76, '\u0007'))
            {
                return;
            }

            // The as cast yields null for any other type, which ends the call silently.
            DataManagerVirtualData xData = watchlistData as DataManagerVirtualData;
            if (xData == null)
            {
                return;
            }

            // If TryLockBool fails, nothing is loaded and the flag is not reset.
            if (!Resources.DataManagerUI2.TryLockBool(gridHost.CancelFlag, false, true, 120, 36))
            {
                return;
            }

            try
            {
                // Errors are logged and not rethrown. The finally block clears the flag so later
                // loads and QuerySaveChanges are not blocked.
                ApplyData(xData);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                gridHost.CancelFlag.Value = false;
            }
        }

        private void ApplyData(DataManagerVirtualData resourceItem)
        {
            // The context carries owner and data, and its methods serve as the load callbacks
            // chosen below.
            LoadContext context = new LoadContext();
            context.Owner = this;
            context.Data = resourceItem;
            if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(this, 'D', '\u001B'))
            {
                return;
            }

            if (SettingsForm.IsControlReady<Control>(this, 929, 'Ϫ'))
            {
                return;
            }

            if (context.Data == null)
            {
                return;
            }

            Action refresh = null;
            Action beginLoad = null;
            Action endLoad = null;
            Action finishLoad = null;
            try
            {
                // On the main thread, a cached refresh delegate runs after each item. Off it,
                // refresh stays null, and other context methods serve as the callbacks.
                if (mainThreadId == Thread.CurrentThread.ManagedThreadId)
                {
                    // The delegate is created once, stored in DelegateCache.RefreshAction, and
                    // reused on later calls.
                    refresh = DelegateCache.RefreshAction ??
                              (DelegateCache.RefreshAction = DelegateCache.SharedInstance.Initialize);
                    beginLoad = context.BeginGridUpdate;
                    endLoad = context.EndGridUpdate;
                    finishLoad = context.ApplyWatchlistTitle;
                }
                else
                {
                    beginLoad = context.ApplyData;
                    endLoad = context.RefreshView;
                    finishLoad = context.ApplyDocumentTitle;
                }

                // The grid is cleared before beginLoad, so the new items replace the existing
                // rows.
                ClearGrid();
                beginLoad?.Invoke();
                try
                {
                    try
                    {
                        // An exception stops the remaining items but is only logged. endLoad still
                        // runs, and the indicators and alerts are still applied.
                        foreach (WatchlistItem item in context.Data.Items)
                        {
                            AttachWatchlistItem(item, false);
                            refresh?.Invoke();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                    }
                }
                finally
                {
                    endLoad?.Invoke();
                }

                try
                {
                    AddIndicators(context.Data.Indicators);
                    RefreshAlerts(context.Data.Alerts);
                    // The data is stored only after indicators and alerts are applied. SendMessage
                    // then waits for the grid window to process the message, unlike the
                    // PostMessage calls above.
                    pendingVirtualData.Value = context.Data;
                    UIExtensions.SendMessage(gridHost.WindowHandle, 1031u, IntPtr.Zero, IntPtr.Zero);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            finally
            {
                // finishLoad runs even when an earlier step threw. The early returns above leave
                // it null.
                finishLoad?.Invoke();
            }
        }
    }
}
