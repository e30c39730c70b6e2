/*
 * Bulk actions for a virtual-row watchlist grid: each public override applies one change to the
 * selected items or to every grid row. ClearOrders walks the virtual rows, cancels pending orders
 * through each row's data feed and reports failures in one dialog. The timeframe, bars-count and
 * range-bar setters iterate the shared selectedItems collection and return at once when it is
 * null. The highlight setter walks the grid's nested row collections instead. The automatic
 * range-bar setter hands a copy of the selection to a background task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region public methods   
        public override void ClearOrders(object sender, bool askConfirm = true, bool onlySelectedRows = false)
        {
            // Starts at the value the dialog must return to proceed, so with askConfirm false the
            // method goes straight on to cancelling.
            var result = 100;
            if (askConfirm)
            {
                result = SettingsForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                    Resources.CommonWatchlistScanner.GetResourceString04(),
                    Resources.CommonWatchlistScanner.GetResourceString02(),
                    new[] { Resources.CommonWatchlistScanner.GetResourceString05(), Resources.CommonWatchlistScanner.GetResourceString03() },
                    null,
                    Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(OrderContext), 6, 1935499196),
                    Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ColumnKindC), 0, 1935499194),
                    false,
                    Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.GridCollectionState), 0, 1935499194),
                    968,
                    1004);
            }
            // Any other dialog result aborts before any order is touched.
            if (result != 100) return;

            var errors = new List<string>();
            // MaxRowIndex is inclusive, hence the <= bound; virtual rows that are not GridRow
            // instances are skipped.
            var maxRowIndex = gridHost.MainGrid.PrimaryGrid.VirtualRows.MaxRowIndex;
            for (var i = 0; i <= maxRowIndex; i++)
            {
                var row = gridHost.MainGrid.PrimaryGrid.VirtualRows[i] as GridRow;
                if (row == null) continue;
                if (onlySelectedRows && !row.IsSelected) continue;

                var item = row.Tag as WatchlistItem;
                var symbolSelection = item?.ChartSelection?.SymbolSelection;
                // A non-null symbolSelection also guarantees item is non-null, which the error
                // formatting below relies on.
                if (symbolSelection == null) continue;

                var feed = ChartSelectionForm.GetDataFeedForSelection(symbolSelection, 1021, 'ί') as IDataFeed;
                var pendingOrders = DataFeed.DataManager.GetPendingOrders(symbolSelection);
                // A row with no feed or no pending-order list is skipped silently and adds nothing
                // to errors.
                if (feed == null || pendingOrders == null) continue;

                foreach (var orderId in pendingOrders)
                {
                    var error = string.Empty;
                    // Each cancellation failure is reported through the out string; an empty or
                    // null string counts as success.
                    feed.CancelOrder(orderId, out error);
                    if (string.IsNullOrEmpty(error)) continue;

                    errors.Add(string.Format(Resources.CommonWatchlistScanner.GetResourceString01(), orderId.ToString(), item.ChartSelection.GetTitle(), error));
                    Logger.Main.Info(string.Format(Resources.CommonWatchlistScanner.GetResourceString01(), orderId.ToString(), item.ChartSelection.GetTitle(), error));
                }
            }

            // With no errors the method ends without any dialog, so a full success shows nothing.
            if (errors.Count <= 0) return;

            // All failures are joined into one message, so the user sees one error dialog per call
            // rather than one per order.
            var message = string.Format(Resources.CommonWatchlistScanner.GetResourceString13(),
                calneVo.Extensions.StringListJoin(errors, Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(GridCellEditor), 2, 1935498376)));
            beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString14(), message, true, null);
        }
        public override void SetAllTimeframe(Periodicity periodicity, int interval)
        {
            if (selectedItems == null) return; // no init, stop :)

            Resources.ctlChart.GetPeriodicityName(periodicity, interval, 'ˌ', 672);
            // The Timeframe column is looked up once and reused for every item's cell refresh.
            var column = (GridColumn)Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(gridHost.MainGrid, ColumnId.Timeframe, gridHost.MainGrid.PrimaryGrid, 665, 'ˀ');

            foreach (var item in selectedItems)
            {
                if (item == null || item.ChartSelection == null) continue;
                var feed = SettingsForm.GetFeedForSelection(item.ChartSelection, 734, 745) as IDataFeed;
                if (feed == null) continue;

                var features = feed.CONFIG.Features;
                // For periodicity 0, -2 or -3 the feed must report feature flag 8192, and for 5
                // flag 32768. Otherwise the item keeps its timeframe and its cell is not
                // refreshed.
                if ((periodicity == 0 || (int)periodicity == -2 || (int)periodicity == -3) && !features.HasFlag((DatafeedFeatures)8192)) continue;
                if (periodicity == (Periodicity)5 && !features.HasFlag((DatafeedFeatures)32768)) continue;

                item.ChangePeriodicity(periodicity, interval);
                // The grid cell is refreshed right after each change, so refreshes happen only for
                // items actually changed.
                UpdateCellValue(item, column);
            }
        }
        public override void SetAllBarsCount(int value)
        {
            if (selectedItems == null) return;

            var column = Resources.ctlChart.FindColumnById<GridPanel, beeSuperGrid, object>(gridHost.MainGrid, ColumnId.BarsCount, gridHost.MainGrid.PrimaryGrid, 160, 'ù') as GridColumn;

            foreach (var item in selectedItems)
            {
                if (item == null) continue;

                Resources.frmWatchlistLoadFromPortfolio.ChangeWatchlistBarsCount(item, value, 'Χ', 'ω');
                UpdateCellValue(item, column);
            }
        }
        public override void SetAllHighlightSetting(bool enable)
        {
            // Declared as null first so the lambda can call itself on child rows.
            Action<GridItemsCollection> actionRows = null;
            actionRows = rows =>
            {
                foreach (GridRow row in rows)
                {
                    // Rows carrying a WatchlistItem are leaf items and are updated. Any other row
                    // is treated as a group whose child rows are visited recursively. This reaches
                    // every item in the grid, not only the selection.
                    var tag = row.Tag as WatchlistItem;
                    if (tag != null)
                    {
                        tag.Highlight = enable;
                        continue;
                    }

                    actionRows?.Invoke(row.Rows);
                }
            };
            actionRows(gridHost.MainGrid.PrimaryGrid.Rows);
        }
        public override void SetAllRangeBarsPercent(double value)
        {
            // Both range-bar setters require the same permission and a non-null selection.
            if (!ControlHelpers.HasPermission((UserPermissions)76, 'σ', 978) || selectedItems == null) return;

            // The RangeBars column is shown before values change, so the edited values are
            // visible.
            ShowColumn(ColumnId.RangeBars);
            foreach (var item in selectedItems)
            {
                // Items without range-bar settings are skipped rather than given new ones.
                if (item == null || Properties.Resources.GetRangeBars(item, 977, 'λ') == null) continue;

                Resources.ctlChart.SetRangePercent(Properties.Resources.GetRangeBars(item, 289, 'ŋ'), value, 230, 253);
            }
        }
        public override void SetAllRangeBarsPercentAuto()
        {
            if (!ControlHelpers.HasPermission((UserPermissions)76, 'Π', 945) || selectedItems == null) return;

            ShowColumn(ColumnId.RangeBars);
            // The HashSet copies the selection and drops duplicates, so the background task works
            // on its own collection.
            var watchlistItems = new HashSet<WatchlistItem>(selectedItems);

            // Runs on a thread-pool thread without awaiting, so the method returns before the work
            // finishes; the out value is not used.
            Task.Run(() => watchlistItems.SetAllRangeBarsPercentAuto(GridPanel_MoneyManagement, columnTitles, out var t));
        }



        #endregion public methods
    }
}
