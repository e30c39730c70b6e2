/*
 * Handles the order grid's events. A row click on an editable order starts an edit or a cancel,
 * depending on which column was clicked. A sort change flips or resets the stored sort direction
 * and then refreshes the grid. Selection changes are passed on, and a right-click records the
 * order and opens a context menu. The handlers expect each row's Tag to hold a
 * SingleRealMarketOrder and each column's Tag to hold a GenericColumnTag whose columnID casts to
 * ColumnKey. The activeColumn and sortDirection fields keep the sort state between events.
 */
using System;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DataFeed.Resources;

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        /// <summary>
        /// Returns quietly if the row, cell, column, order or column tag is missing, or if CanEdit
        /// rejects the order. Any exception thrown while editing or cancelling is shown in an error
        /// dialog rather than passed up.
        /// </summary>
        private void HandleOrderRowClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowClickEventArgs e)
        {
            try
            {
                if (e.GridRow == null)
                    return;

                // The event gives only the row, so the clicked cell is found by hit-testing the
                // mouse position.
                GridCell clickedCell = e.GridRow.GetElementAt(e.MouseEventArgs) as GridCell;
                if (clickedCell == null)
                    return;

                GridColumn clickedColumn = (clickedCell).GridColumn;
                if (clickedColumn == null)
                    return;

                SingleRealMarketOrder order = e.GridRow.Tag as SingleRealMarketOrder;
                if (order == null)
                    return;

                if (!CanEdit(order))
                    return;

                GenericColumnTag gcTag = (clickedCell).GridColumn.Tag as GenericColumnTag;
                if (gcTag == null)
                    return;

                ctlOrderManager.ColumnKey columnID = (ctlOrderManager.ColumnKey)gcTag.columnID;
                // Only the ROW_ID and POSITION_COUNT columns act, and neither call takes the
                // clicked order, so both work on whatever the selection methods use.
                if (columnID == ColumnKey.ROW_ID)
                    EditSelectedOrder();
                else if (columnID == ColumnKey.POSITION_COUNT)
                    CancelAllSelectedOrders();
                else
                    return;
            }
            catch (Exception err)
            {
                beeUI.beeDialogs.ShowTaskError(Resources.BaseOrderManager.OrderRejectText(), err.ExtendedMessage(-1), true);
            }
        }

        /// <summary>
        /// Only the panel's first sort column is used, and the direction comes from this control's
        /// own sortDirection field rather than from the grid.
        /// </summary>
        private void HandleSortChanged(object sender, DevComponents.DotNetBar.SuperGrid.GridEventArgs e)
        {
            GridPanel clickedPanel = e.GridPanel;
            GridElement element = null;
            if (clickedPanel.SortColumns.Count > 0)
                element = clickedPanel.SortColumns[0];
            else
                return;

            GridColumn clickedColumn = element as GridColumn;
            if (clickedColumn == null)
                return;

            GenericColumnTag gcTag = clickedColumn.Tag as GenericColumnTag;
            if (gcTag == null)
                return;

            ctlOrderManager.ColumnKey columnID = (ctlOrderManager.ColumnKey)gcTag.columnID;

            // The old column's arrow is cleared first, so at most one column shows a sort
            // indicator.
            GridElement previouslySortedColumn = loginControl.Grid.GetColumn(activeColumn, null);
            if (previouslySortedColumn is GridColumn)
                (previouslySortedColumn as GridColumn).SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;

            // For example, clicking the same column twice goes Ascending then Descending, while a
            // click on a different column always starts at Ascending.
            if (activeColumn == columnID)
            {
                if (sortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                    sortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.Descending;
                else
                    sortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending;
            }
            else
            {
                sortDirection = DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending;
            }

            activeColumn = columnID;
            (clickedColumn as GridColumn).SortIndicator = sortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending ? DevComponents.DotNetBar.SuperGrid.SortIndicator.Ascending : DevComponents.DotNetBar.SuperGrid.SortIndicator.Descending;

            // Called after activeColumn and sortDirection are updated, so the refresh sees the new
            // sort state.
            GridRefresh();
        }

        private void HandleSelectionChanged(object sender, DevComponents.DotNetBar.SuperGrid.GridEventArgs e)
        {
            // Selection changes are only forwarded, with no use of the grid event data.
            FireOnSelectionChanged();
        }

        private void HandleCellMouseDown(object sender, DevComponents.DotNetBar.SuperGrid.GridCellMouseEventArgs e)
        {
            GridCell clickedCell = e.GridCell;
            if (clickedCell == null)
                return;

            GridRow clickedRow = (clickedCell).GridRow;
            if (clickedRow == null)
                return;

            SingleRealMarketOrder order = clickedRow.Tag as SingleRealMarketOrder;
            if (order == null)
                return;

            // Only the right button acts, and selectedOrder is set before the menu opens so it
            // holds the right-clicked order while the menu is shown.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                selectedOrder = order;
                gridContextMenu.Show(System.Windows.Forms.Cursor.Position);
            }
        }
    }
}
