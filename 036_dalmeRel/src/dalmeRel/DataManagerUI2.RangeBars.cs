/*
 * Pushes range-bar settings into every collected row of the watchlist grid and repaints the
 * affected cells. Both bulk setters first check WatchlistPermission and return untouched without
 * it, then call ReorderColumns(ColumnId.RangeBars) before gathering rows through CollectGridRows.
 * SetAllRangeBarsPercent writes one value into each row's RowTag and cells, and the auto variant
 * hands its row list to a state object processed through ExecuteOnAppropriateThread. The highlight
 * setting walks the primary panel's rows and flags their price cells.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using lorreRia;
using beeUI;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        /// <summary>
        /// Shared by both bulk range-bar setters; each returns before touching the grid when this
        /// check fails.
        /// </summary>
        private const UserPermissions WatchlistPermission = (UserPermissions)76;

        #region Methods

        public override void SetAllRangeBarsPercent(double value)
        {
            if (!ControlHelpers.HasPermission(WatchlistPermission, '\u01BA', 427))
                return;
            ReorderColumns(ColumnId.RangeBars);
            List<GridRow> rows = null;
            CollectGridRows(null, ref rows);
            foreach (var row in rows)
            {
                // The list is typed GridRow, so this pattern test only drops null entries.
                if (!(row is GridRow))
                    continue;

                // Rows whose tag isn't a RowTag yield null here and are skipped.
                var t = ChartSelectionForm.GetElementTag<GridElement>(row, 497, '\u01E4') as RowTag;

                if (t != null)
                {
                    dalmeRel.Properties.Resources.SetRowPrices<RowTag>(t, value, '\u00E5', 146);
                    var rangeBarsPercent = FindCell(row, ColumnId.RangeBarsPercent);
                    if (rangeBarsPercent is GridCell cell1)
                        dalmeRel.Resources.DataManagerUI2.SetGridCellValue<object, GridCell>(cell1, value, 99, 's');

                    var cell = FindCell(row, ColumnId.RangeBars) as GridCell;
                    if (cell != null)
                    {
                        // RangeBars is read back after the tag was updated, so the bar cell shows
                        // the value SetRowPrices produced.
                        cell.Value = t.RangeBars;
                        // Asks the cell to redraw so the bar reflects the new value.
                        cell.InvalidateRender();
                    }
                }
            }
        }

        public override void SetAllRangeBarsPercentAuto()
        {
            // Created before the permission check; when that fails the state is simply discarded.
            var state = new ComboResources();
            state.Owner = this;
            if (!ControlHelpers.HasPermission(WatchlistPermission, ',', 61))
                return;
            ReorderColumns(ColumnId.RangeBars);

            state.Rows = null;
            // Rows stays null until CollectGridRows fills it through the ref, as with the locals
            // in the other methods.
            CollectGridRows(null, ref state.Rows);

            // The method returns without waiting; WaitForCompletion runs as the continuation of
            // ProcessRows.
            frmDataManagerIndicatorParameters2.ExecuteOnAppropriateThread<Action>(state.ProcessRows, '\u035B', 890)
                .ContinueWith(state.WaitForCompletion);
        }

        /// <summary>
        /// Rereads each RowTag and copies its stored price value and RangeBars into the two
        /// range-bar cells, without a permission check or column reorder.
        /// </summary>
        private void RefreshRangeBarCells()
        {
            List<GridRow> rows = null;
            CollectGridRows(null, ref rows);
            foreach (var row in rows)
            {
                if (!(row is GridRow))
                    continue;

                var t = ChartSelectionForm.GetElementTag<GridElement>(row, 127, 'j') as RowTag;

                if (t is RowTag)
                {
                    if (FindCell(row, ColumnId.RangeBarsPercent) is GridCell percentCell)
                        dalmeRel.Resources.DataManagerUI2.SetGridCellValue<object, GridCell>(percentCell,
                            dalmeRel.Resources.DataManagerUI2.GetRowPriceValue<RowTag>(t, 230, '\u00BD'), 192, '\u00D0');

                    if (FindCell(row, ColumnId.RangeBars) is GridCell rangeBarsCell)
                    {
                        dalmeRel.Resources.DataManagerUI2.SetGridCellValue<object, GridCell>(rangeBarsCell, t.RangeBars, 999, '\u03F7');
                        rangeBarsCell.InvalidateRender();
                    }
                }
            }
        }

        #region Commands
        static void SetPriceCellHighlight(GridRow row, bool highlight)
        {
            if (row == null)
                return;

            // A row with no cell collection is left alone.
            if (dalmeRel.Resources.frmWatchlistMoneyManagement.GetGridCells<GridRow>(row, 435, '\u01A3') == null)
                return;

            // Cells other than PriceGridCell keep their highlight state.
            foreach (var cell in dalmeRel.Resources.frmWatchlistMoneyManagement.GetGridCells<GridRow>(row, 700, '\u02AC'))
                if (cell is PriceGridCell priceCell)
                    dalmeRel.Resources.DataManager.SetCellHighlight<PriceGridCell>(priceCell, highlight, 396, 506);
        }

        public override void SetAllHighlightSetting(bool enable)
        {
            var state = new GridCollectionState { HighlightPrices = enable };
            Action<GridItemsCollection> task = state.UpdatePriceCells;
            // Apply is set before the first call, so the state already holds this callback while
            // UpdatePriceCells runs.
            state.Apply = task;

            // Processing starts from the primary panel's Rows collection.
            task(frmDataManagerIndicatorParameters2.GetPrimaryGridPanel<SuperGridControl>(symbolGrid, '\u0267', 559).Rows);
        }
        #endregion
        #endregion
    }
}
