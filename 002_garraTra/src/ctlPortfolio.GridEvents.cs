/*
 * Backs a virtual-mode portfolio grid, handling its timer ticks, sort changes, row binding,
 * selection and cell value requests. Row binding puts the Holding at each row's index in
 * DisplayedPositions into the row's Tag. The cell value and text callbacks read that Tag, and they
 * find the column from the ColumnKey stored in the column's GenericColumnTag. A sort click updates
 * sortState, sets the isRunning flag and shortens refreshTimer, so the actual work happens on the
 * next tick. The tick either calls RefreshPositions or posts message 1025 or 1026 to GridHandle.
 */
#region -= USINGS =-


#region -= REFERENCES =-

using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Threading;

#endregion

#endregion

namespace garraTra
{
    public partial class ctlPortfolio : ctlBasePortfolio
    {
        /// <summary>
        /// The signature matches a System.Threading.Timer callback, which runs on a pool thread.
        /// For that reason, the grid is reached only by posting messages to GridHandle or through
        /// RefreshPositions.
        /// </summary>
        private void OnRefreshTick(object state)
        {
            // Copying the field to a local keeps a concurrent null assignment from landing between
            // the check and the Change call.
            Timer timer = refreshTimer;
            if (timer != null)
            {
                // Passing -1 for both the due time and the period stops the timer, so ticks do not
                // pile up while this one works. This method never restarts the timer itself.
                timer.Change(-1, -1);
            }
            // Refresh wins over sort: TestAndSet clears the flag atomically, so a request
            // raised during this tick is kept for the next one rather than lost.
            if (subscriptions.isDisposed.TestAndSet(true, false))
            {
                RefreshPositions();
                return;
            }
            if (subscriptions.isRunning.TestAndSet(true, false))
            {
                // Message 1025 is posted when isRunning was set, which OnSortChanged does; message
                // 1026 is posted on ticks with neither flag set.
                UIExtensions.PostMessage(GridHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            UIExtensions.PostMessage(GridHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// This fills one virtual row on demand. With 5 displayed positions, row index 4 gets
        /// DisplayedPositions[4] as its Tag. Row index 5 gets a null Tag, so the cell callbacks
        /// leave its cells empty.
        /// </summary>
        private void OnVirtualRowNeeded(object sender, GridVirtualRowEventArgs e)
        {
            if (((e != null) ? e.GridRow : null) == null)
            {
                return;
            }
            if (DisplayedPositions == null)
            {
                return;
            }
            GridRow row = e.GridRow as GridRow;
            if (row == null)
            {
                return;
            }
            int count = DisplayedPositions.Count;
            int rowIndex = row.RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            if (rowIndex < count)
            {
                // RowDirty is cleared only when the row is bound to an entry; rows past the end
                // keep their flag.
                row.RowDirty = false;
                object tag = DisplayedPositions[rowIndex];
                // An entry that is not a Holding leaves the Tag null, just like a row past the
                // end.
                row.Tag = (tag as Holding);
                return;
            }
            row.Tag = null;
        }

        private void OnSortChanged(object sender, GridEventArgs e)
        {
            GridPanel gridPanel = e.GridPanel;
            if (gridPanel.SortColumns.Count <= 0)
            {
                return;
            }
            // Only the first sort column is used; any further sort columns are ignored.
            GridColumn sortColumn = gridPanel.SortColumns[0] as GridColumn;
            if (sortColumn == null)
            {
                return;
            }
            GenericColumnTag genericColumnTag = sortColumn.Tag as GenericColumnTag;
            if (genericColumnTag == null)
            {
                return;
            }
            ColumnKey columnKey = (ColumnKey)genericColumnTag.columnID;
            // This clears the arrow on the column found through sortState.Column, whatever it is,
            // before the new indicator is set.
            GridColumn previousColumn = grid.FindColumnById(sortState.Column, null) as GridColumn;
            if (previousColumn != null)
            {
                previousColumn.SortIndicator = SortIndicator.None;
            }
            // A different column always starts ascending; the same column toggles. Clicking one
            // header three times gives Ascending, Descending, then Ascending again.
            if (sortState.Column != columnKey)
            {
                sortState.SortOrder = SortDirection.Ascending;
            }
            else if (sortState.SortOrder == SortDirection.Ascending)
            {
                sortState.SortOrder = SortDirection.Descending;
            }
            else
            {
                sortState.SortOrder = SortDirection.Ascending;
            }
            sortState.Column = columnKey;
            switch (sortState.SortOrder)
            {
                case SortDirection.Ascending:
                    sortColumn.SortIndicator = SortIndicator.Ascending;
                    break;
                case SortDirection.Descending:
                    sortColumn.SortIndicator = SortIndicator.Descending;
                    break;
                default:
                    sortColumn.SortIndicator = SortIndicator.None;
                    break;
            }
            // Sorting is deferred to the timer: shortening it to 50 ms makes the next tick pick up
            // the sort flag (isRunning).
            subscriptions.isRunning.Value = true;
            Timer timer = refreshTimer;
            if (timer != null)
            {
                timer.Change(50, 50);
            }
        }

        /// <summary>
        /// Both fields are reset first, so a selection without any Holding row leaves them null.
        /// The first selected cell whose row carries a Holding sets both fields, and the scan stops
        /// there.
        /// </summary>
        private void OnSelectedCellsChanged(object sender, GridEventArgs e)
        {
            subscriptions.currentRow = null;
            selectedRow = null;
            var selectedCells = grid.PrimaryGrid.GetSelectedCells();
            if (selectedCells == null)
            {
                return;
            }
            foreach (GridElement element in selectedCells)
            {
                GridCell cell = element as GridCell;
                if (cell == null)
                {
                    continue;
                }
                GridRow row = cell.GridRow;
                Holding holding = ((row != null) ? row.Tag : null) as Holding;
                if (holding != null)
                {
                    subscriptions.currentRow = cell.GridRow;
                    selectedRow = holding;
                    break;
                }
            }
        }

        /// <summary>
        /// Value stays unset when the column has no GenericColumnTag or the row has no Holding, for
        /// example on rows past the end of DisplayedPositions.
        /// </summary>
        private void OnGetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }
            GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (genericColumnTag == null)
            {
                return;
            }
            ColumnKey columnKey = (ColumnKey)genericColumnTag.columnID;
            Holding holding = e.GridCell.GridRow.Tag as Holding;
            if (holding == null)
            {
                return;
            }
            e.Value = holding.GetCellValue(columnKey);
        }

        /// <summary>
        /// This mirrors OnGetCellValue but supplies display text through GetCellText, with the same
        /// silent return on any missing piece.
        /// </summary>
        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }
            GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (genericColumnTag == null)
            {
                return;
            }
            ColumnKey columnKey = (ColumnKey)genericColumnTag.columnID;
            Holding holding = e.GridCell.GridRow.Tag as Holding;
            if (holding == null)
            {
                return;
            }
            e.FormattedValue = holding.GetCellText(columnKey);
        }
    }
}
