/*
 * Handles the watchlist symbol grid's bulk operations: processing filtered rows, reloading,
 * clearing, counting and choosing columns. Several methods first gather rows or row tags through
 * CollectGridRows or CollectNestedRowTags and only then act on them, so the grid is never changed
 * while it is being walked. The isBusy field is set to true around the row processing in
 * ApplyToGridRows and around the reload in ReloadGrid. Clearing also empties the shared
 * dataManagerState collections and hands eligible DOM forms to a delayed processor.
 */
using calneVo;
using beeCorrelation;
using lorreRia;
using beeHistoricalData;
using zalneBex;
using beeScripts;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Gathers every row first, keeps those for which the IsGridContainerSelected check returns
        /// true, and only then calls ProcessGridRow on each with the expand flag. Filtering into a
        /// separate list keeps ProcessGridRow's changes from disturbing the row collection being
        /// scanned.
        /// </summary>
        private void ApplyToGridRows(bool expand = true)
        {
            List<GridRow> rows = null;
            var selectedRows = new List<GridRow>();
            this.CollectGridRows(null, ref rows);
            foreach (GridRow gridRow in rows)
            {
                if (!Resources.frmWatchlistLoadFromPortfolio.IsGridContainerSelected<GridContainer>(gridRow, 982, 1003))
                {
                    continue;
                }

                selectedRows.Add(gridRow);
            }

            this.isBusy = true;
            foreach (GridRow gridRow in selectedRows)
            {
                this.ProcessGridRow(gridRow, expand);
            }

            this.isBusy = false;
        }

        public override void RemoveSelectedSymbols()
        {
            this.ApplyToGridRows();
            // Column widths are recalculated after the rows are processed, because the remaining
            // contents can change how wide each column needs to be.
            GridStyle.AutoSizeColumns(this.symbolGrid.PrimaryGrid, this.Font);
        }

        private void ReloadGrid()
        {
            // Either of these two checks returning true ends the reload before anything is
            // touched.
            if (Resources.frmWatchlistMoneyManagement.IsControlVisible<Control>(this, '4', 'k'))
            {
                return;
            }

            if (SettingsForm.IsControlReady<Control>(this, 692, '˿'))
            {
                return;
            }

            // When the calling thread's managed id differs from rowLimit, the grid is not touched
            // here; message 1037 is posted to the state's handle instead and the method returns.
            if (this.rowLimit != Thread.CurrentThread.ManagedThreadId)
            {
                Resources.DataManagerUI2.PostWindowMessage(this.dataManagerState.HandleReference, 1037u, IntPtr.Zero, IntPtr.Zero, 397, 431);
                return;
            }

            this.isBusy = true;
            // BeginDataUpdate batches the tag clearing and row removal into one update. Because
            // the catch swallows every exception, EndDataUpdate and the isBusy reset below still
            // run after a failure inside the try.
            this.symbolGrid.PrimaryGrid.BeginDataUpdate();
            try
            {
                var rows = new List<RowTag>();
                this.CollectNestedRowTags(null, ref rows);

                foreach (RowTag rowTag in rows)
                {
                    if (rowTag == null)
                    {
                        continue;
                    }

                    ControlHelpers.ClearRowTag(rowTag, '<', 70);
                }

                this.symbolGrid.PrimaryGrid.Rows.Clear();
            }
            catch
            {
            }

            this.symbolGrid.PrimaryGrid.EndDataUpdate();
            this.isBusy = false;
        }

        public override int GetRowsCount()
        {
            List<GridRow> rows = null;
            this.CollectGridRows(null, ref rows);
            // CollectGridRows may leave the list null, in which case the count is 0.
            return rows?.Count ?? 0;
        }

        public override void ClearGrid()
        {
            var rows = new List<RowTag>();
            this.CollectNestedRowTags(null, ref rows);

            // Entries that are not RowTag instances, including nulls, are skipped by the type
            // pattern.
            foreach (object @object in rows)
            {
                if (!(@object is RowTag rowTag))
                {
                    continue;
                }

                ControlHelpers.ClearRowTag(rowTag, '!', 91);
            }

            this.dataManagerState.ScriptedIndicators.Clear();
            this.dataManagerState.AlertsById.Clear();
            var param = new FormProcessor();
            param.Forms = new System.Collections.Generic.List<FrmBaseDOM>();
            // Iterates a snapshot of domForms, so the loop is unaffected if the list changes while
            // forms are closed. A form is kept open when the IsControlReady check returns true or
            // when its symbol still has at least one pending order.
            foreach (DataFeed.FrmBaseDOM frmBaseDom1 in new List<FrmBaseDOM>(this.domForms))
            {
                var frmBaseDom2 = frmBaseDom1;
                if (frmBaseDom2 != null)
                {
                    if (SettingsForm.IsControlReady<Control>(frmBaseDom2, 317, 'Ű'))
                    {
                        continue;
                    }

                    var sl = SingleRealMarketOrder.GetPendingOrdersForSymbol(Resources.DataManagerUI2.GetSymbolSelection(frmBaseDom2, 311, 383));
                    if (sl is List<SingleRealMarketOrder> && sl.Count >= 1)
                    {
                        continue;
                    }

                    Resources.DataManagerUI2.CloseDOM(frmBaseDom2, 926, 991);
                    param.Forms.Add(frmBaseDom2);
                }
            }

            if (param.Forms.Count > 0)
            {
                // The closed forms are not processed at once; ProcessForms is scheduled through
                // DelayedActions with a 500 argument, and only when at least one form was closed.
                DelayedActions.AddAction(500, param.ProcessForms);
            }
        }

        public override void ChooseColumns()
        {
            try
            {
                var headers = this.symbolGrid.PrimaryGrid.Columns;
                var list = new List<GridColumn>();
                foreach (GridColumn header in headers)
                {
                    if (header.Visible)
                    {
                        list.Add(header);
                    }
                }

                int column = 0;
                var dictionary = new SortedDictionary<int, ColumnId>();
                // Visible columns are taken in DisplayIndex order and given consecutive keys from
                // 0, so the sorted dictionary's values keep the on-screen order. For example,
                // SYMBOL, Last, ID and Volume at display indexes 0 to 3 yield {0: Last, 1:
                // Volume}, because SYMBOL, ID and untagged columns are skipped.
                foreach (GridColumn gridColumn in list.OrderBy((GridColumn header) => header.DisplayIndex))
                {
                    if (!gridColumn.Visible)
                    {
                        continue;
                    }

                    GenericColumnTag genericColumnTag = gridColumn.Tag as GenericColumnTag;
                    if (genericColumnTag == null)
                    {
                        continue;
                    }

                    ColumnId columnID = (ColumnId)genericColumnTag.columnID;
                    if (columnID == ColumnId.SYMBOL)
                    {
                        continue;
                    }

                    if (columnID == ColumnId.ID)
                    {
                        continue;
                    }

                    dictionary.Add(column++, columnID);
                }

                // Without the permission, the "SL" category is removed from ColumnCategories
                // itself rather than from a copy passed to the dialog.
                if (!ControlHelpers.HasPermission((UserPermissions)85, 'Α', 896))
                {
                    PropertyCategory<ColumnId> firstOrDefault = ColumnCategories.SubItems.FirstOrDefault((PropertyCategory<ColumnId> x) => x.Name == "SL");
                    if (firstOrDefault != null)
                    {
                        ColumnCategories.SubItems.Remove(firstOrDefault);
                    }
                }

                using (frmChoosePropertiesCategory<ColumnId> choosePropertiesCategory = new frmChoosePropertiesCategory<ColumnId>(dictionary.Values.ToList<ColumnId>(), ColumnCategories, KeyLabels, null))
                {
                    if (choosePropertiesCategory.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // Only the column ids from the dialog's result tuples are used, in the order
                    // they are returned, to reorder the grid.
                    List<ColumnId> result = new List<ColumnId>();
                    foreach (Tuple<ColumnId, string> item in choosePropertiesCategory.result)
                    {
                        result.Add(item.Item1);
                    }

                    this.ApplyColumnOrder(result);
                    // lastRefresh is set five seconds ahead of the current time after the new
                    // column order is applied.
                    lastRefresh = DateTime.Now.AddSeconds(5.0);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
    }
}
