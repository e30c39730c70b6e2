/*
 * Routes this watchlist grid's custom window messages to UI work, so that values other code stores
 * in shared slots are picked up and applied on the window's thread. Most cases call Set(null) on a
 * slot, act on the returned value only when it is non-null, and return without calling
 * base.WndProc. Unmatched messages go to the base. A static timer callback walks the open
 * instances under a lock and posts the pending-row message to each one not excluded by two
 * readiness checks. The session filter flag lives in gridHost.IsBusy: SetSessionFilter and the
 * session-filter message write it, and IsSessionFilterOn reads it.
 */
using lorreRia;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using Support;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Message ids start just above the Win32 WM_USER value of 1024, in the range set aside for
        /// a window class's own messages, and each must match a case in WndProc.
        /// </summary>
        const int MsgCollapseSettings = 1025;
        const int MsgDeferredAction = 1028;
        const int MsgSessionFilterChanged = 1029;
        const int MsgGridRefresh = 1030;
        const int MsgApplyVirtualData = 1031;
        const int MsgTitleChanged = 1032;
        const int MsgLoadSymbols = 1033;
        const int MsgScriptedIndicators = 1034;
        const int MsgAlerts = 1035;
        const int MsgScanResults = 1036;
        const int MsgClearGrid = 1037;
        const int MsgResizeSymbolColumn = 1041;
        const int MsgRefreshRows = 1042;
        const int MsgUpdatePendingRows = 1043;
        const int MsgRefreshGridRows = 1044;
        const int MsgScrollToRow = 1045;

        /// <summary>
        /// PostMessage queues the message and returns at once, so the work runs later when the
        /// target window's thread pumps its queue. This lets the timer thread hand grid work to the
        /// UI thread.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        static extern bool NativePostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case MsgCollapseSettings:
                    CollapseSettingsPanel();
                    return;
                case MsgDeferredAction:
                    ControlHelpers.RunDeferredAction(301, 305);
                    return;
                case MsgSessionFilterChanged:
                    // Only a DataManagerVirtualData result is used, and its FilterSessionTimes
                    // value becomes the grid host's IsBusy flag before the grid update starts.
                    if (virtualData.Set(null) is DataManagerVirtualData vd)
                    {
                        gridHost.IsBusy = vd.FilterSessionTimes;
                        ProgressForm.BeginGridUpdate(gridHost.MainGrid.PrimaryGrid, 'ɷ', 619);
                    }
                    return;
                case MsgGridRefresh:
                    frmDataManagerIndicatorParameters2.EndGridUpdate(gridHost.MainGrid.PrimaryGrid, 'ŗ', 'Ŀ');
                    return;
                case MsgApplyVirtualData:
                    if (pendingVirtualData.Set(null) is DataManagerVirtualData data)
                    {
                        ApplyVirtualData(data);
                    }
                    return;
                case MsgTitleChanged:
                    var title = statusText.Set(null);
                    // A null or empty title is dropped, with no resize, title change or event.
                    if (string.IsNullOrEmpty(title))
                    {
                        return;
                    }
                    // The resize is posted rather than run, so it is handled after the title and
                    // event below have been applied.
                    NativePostMessage(gridHost.WindowHandle, MsgResizeSymbolColumn, IntPtr.Zero, IntPtr.Zero);
                    Title = title;
                    FireOnChangeWatchlistTitle(title);
                    return;
                case MsgLoadSymbols:
                    // The slot must hold a Tuple of selection list and bool, and anything else is
                    // ignored.
                    if (gridHost.SelectionState.Set(null) is Tuple<DataFeed.ChartSelectionList, bool> tuple)
                    {
                        LoadSymbolList(tuple.Item1, tuple.Item2);
                    }
                    return;
                case MsgScriptedIndicators:
                    var indicators = scriptedIndicators.Set(null);
                    if (indicators != null)
                    {
                        AddIndicators(indicators);
                    }
                    return;
                case MsgAlerts:
                    var alertList = alerts.Set(null);
                    if (alertList != null)
                    {
                        RefreshAlerts(alertList);
                    }
                    return;
                case MsgScanResults:
                    var results = ScanResults.Set(null);
                    if (results != null)
                    {
                        AddSymbolBatch(results);
                    }
                    return;
                case MsgClearGrid:
                    ClearGrid();
                    return;
                case MsgResizeSymbolColumn:
                    gridHost.RowCount = int.MinValue;
                    var column = Resources.ctlChart.FindColumnById(gridHost.MainGrid, ColumnId.Symbol, gridHost.MainGrid.PrimaryGrid, 618, 'ȳ') as GridColumn;
                    // Width stays -1 when no Symbol column is found, which makes the check below
                    // return.
                    int width = -1;
                    if (column != null)
                    {
                        width = ChartSelectionForm.GetColumnMetric(column, 451, 442);
                    }
                    // The font is applied even when the width step below is skipped.
                    frmDataManagerIndicatorParameters2.SetPanelFont(gridHost.MainGrid.PrimaryGrid, gridHost.MainGrid.Font, 'ǩ', 405);
                    if (column == null || width <= 0)
                    {
                        return;
                    }
                    // Auto-sizing is turned off first so the explicit width set next is kept
                    // rather than recalculated.
                    column.AutoSizeMode = ColumnAutoSizeMode.None;
                    Properties.Resources.ApplyColumnWidths(column, width, 482, 401);
                    return;
                case MsgRefreshRows:
                    RefreshWatchlistRows();
                    return;
                case MsgUpdatePendingRows:
                    // Drains the whole queue, stopping early at a null pair, and skips pairs with
                    // a null item or row. A later row for the same item replaces an earlier one,
                    // so each item is updated once: queued (A,r1),(B,r2),(A,r3) gives
                    // UpdateRowCells(A,r3) and UpdateRowCells(B,r2).
                    var rows = new ConcurrentDictionary<WatchlistItem, GridRow>();
                    while (gridHost.PendingItems.TryDequeue(out var pair) && pair != null)
                    {
                        if (pair.Item1 == null || pair.Item2 == null)
                        {
                            continue;
                        }
                        rows.AddOrUpdate(pair.Item1, pair.Item2, (item, row) => pair.Item2);
                    }
                    foreach (var entry in rows)
                    {
                        UpdateRowCells(entry.Key, entry.Value);
                    }
                    return;
                case MsgRefreshGridRows:
                    RefreshGridRows(gridHost.ItemStates.Set(null));
                    return;
                case MsgScrollToRow:
                    // The target index arrives in LParam and is clamped to 0..VirtualRowCount-1:
                    // with 10 virtual rows, 15 becomes 9 and -3 becomes 0.
                    int rowIndex = m.LParam.ToInt32();
                    if (items == null)
                    {
                        return;
                    }
                    if (rowIndex < 0)
                    {
                        rowIndex = 0;
                    }
                    var primaryGrid = gridHost.MainGrid.PrimaryGrid;
                    if (rowIndex >= primaryGrid.VirtualRowCount)
                    {
                        rowIndex = primaryGrid.VirtualRowCount - 1;
                    }
                    var activeRow = (GridContainer)primaryGrid.GetRowFromIndex(rowIndex);
                    if (activeRow == null)
                    {
                        return;
                    }
                    // The row is scrolled into view before it becomes the active row.
                    activeRow.EnsureVisible(true);
                    primaryGrid.SetActiveRow(activeRow);
                    return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Timer callback. The timer is stopped while the instances are walked so no new tick
        /// starts during the pass, then restarted with a 333 ms due time and period.
        /// </summary>
        static void RefreshInstances(object state)
        {
            try
            {
                refreshTimer4?.Change(-1, -1);

                var all = openInstances;
                bool wasLocked = false;
                try
                {
                    // This Monitor.Enter overload sets wasLocked only once the lock is held, so
                    // the finally releases it only when it was taken.
                    Monitor.Enter(all, ref wasLocked);

                    foreach (var ctl in openInstances)
                    {
                        if (ctl is DataManagerUIVirtual wl)
                        {
                            // An instance for which either IsControlReady check returns true is
                            // skipped and gets no message.
                            if (SettingsForm.IsControlReady(wl, 720, 'ʜ'))
                            {
                                continue;
                            }
                            if (SettingsForm.IsControlReady(wl, 965, 'Έ'))
                            {
                                continue;
                            }
                            NativePostMessage(wl.gridHost.WindowHandle, MsgUpdatePendingRows, IntPtr.Zero, IntPtr.Zero);
                        }
                    }
                }
                finally
                {
                    if (wasLocked)
                        Monitor.Exit(all);
                }

                refreshTimer4?.Change(333, 333);
            }
            catch (Exception e)
            {
                // Any exception is logged and not rethrown, so it does not escape the timer
                // thread.
                Logger.Main.Error(e);
            }
        }

        void SetSessionFilter(bool v)
        {
            gridHost.IsBusy = v;
            // The time is read once, so every selected item is filtered against the same value.
            var dt = ChartSelectionForm.GetCurrentTime(670, 763);

            foreach (var wl in selectedItems)
            {
                if (wl != null)
                {
                    // Null entries in selectedItems are skipped, and the flag is read back from
                    // gridHost.IsBusy after being set from v.
                    Resources.DataManager.ApplySessionTimesFilter(wl, gridHost.IsBusy, dt, 554, 530);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        bool IsSessionFilterOn(object sender)
        {
            // The sender is not used, and the result is the flag that SetSessionFilter stores.
            return gridHost.IsBusy;
        }

    }
}
