/*
 * Handles a right-click on a watchlist grid cell by recording the clicked row and item, making the
 * clicked column the grid's sort column, and then setting the enabled and checked state of the row
 * context menu before showing it at the cursor. Periodicity and Interval columns open their own
 * menus instead. The remaining menu state depends on the item's chart selection, its profit/loss
 * calculation mode, and whether the column tag holds a scripted indicator tuple or an alert.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

using DataFeed;
using calneVo;
using lorreRia;
using beeUI;

namespace dalmeRel { 
    public partial class DataManagerUIVirtual : ctlWatchlist { 

        #region RowEventHandlers
        private void UpdateContextMenuState(object sender, GridCellMouseEventArgs e)
        {
            // Only the right button does anything; other clicks leave the selection and menus as
            // they were.
            if (e.Button != MouseButtons.Right) 
                return;

            GridCell cell = e.GridCell;
            if (cell == null)
                return;

            if (cell.GridRow == null)
                return;

            if (cell.GridColumn == null)
                return;

            GridRow curRow = cell.GridRow;
            if (curRow == null)
                return;

            // A row whose Tag is not a WatchlistItem ends the handler before any field changes, so
            // currentRow and currentItem keep their earlier values.
            WatchlistItem item = curRow.Tag as WatchlistItem;
            if (item == null)
                return;

            ClearSelection();
            currentRow = curRow;
            currentItem = item;

            // The clicked column becomes SortColumn, and its Tag is read below to detect indicator
            // and alert columns.
            gridHost.SortColumn = cell.GridColumn;

            ChartSelection chartSelection = item.ChartSelection;
            // Without a symbol selection both chart-related items are disabled rather than left in
            // their previous state.
            if (chartSelection != null && chartSelection.SymbolSelection != null)
            {
                chartContextMenuItem.Enabled = chartSelection.SymbolSelection.CanTrade;
                ClearMenuItem.Enabled = chartSelection.SymbolSelection.CanHaveHistoricalChart;
            }
            else
            {
                chartContextMenuItem.Enabled = false;
                ClearMenuItem.Enabled = false;
            }

            gridHost.HelpMenuItem.Enabled = false;

            GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;

            // Symbol is the fallback when the tag's columnID cannot be cast, but the price-column
            // check further down also requires a tag, so untagged columns never enable Help or
            // Settings.
            ColumnId columnID = ColumnId.Symbol;
            if (tag != null)
            {
                try
                {
                    columnID = (ColumnId)tag.columnID;
                }
                catch
                {
                    columnID = ColumnId.Symbol;
                }

                // Periodicity and Interval columns return early, so the row menu is not shown and
                // isLoaded is not set.
                if (columnID == ColumnId.Periodicity)
                {
                    ShowPeriodicityMenu(currentItem);
                    return;
                }

                if (columnID == ColumnId.Interval)
                {
                    ShowIntervalMenu(currentItem);
                    return;
                }
            }

            if (currentItem != null)
            {
                deleteMenuItem2.Enabled = true;
                rowRemoveMenuItem.Enabled = true;
                gridHost.EditMenuItem.Enabled = true;
                addMenuItem2.Enabled = true;
                gridHost.FileMenuItem.Enabled = true;
                rowSelectMenuItem.Enabled = true;
                copyMenuItem3.Enabled = true;
                addMenuItem.Enabled = true;
                addMenuItem3.Enabled = true;

                // Each of the five items is checked only for its own mode, so exactly one is
                // checked for these modes and none for any other value.
                ProfitLossCalcMode mode = currentItem.MoneyManagement.ProfitLossCalculationMode;
                copyMenuItem2.Checked = mode == ProfitLossCalcMode.ALL_TRADES;
                profitLossTwoMenuItem.Checked = mode == ProfitLossCalcMode.DAILY_TRADES;
                gridHost.CopyMenuItem.Checked = mode == ProfitLossCalcMode.CLOSED_TRADES;
                gridHost.RefreshMenuItem.Checked = mode == ProfitLossCalcMode.OPEN_TRADES;
                gridHost.PasteMenuItem.Checked = mode == ProfitLossCalcMode.OPEN_AND_CLOSED_TRADES;
            }
            else
            {
                deleteMenuItem2.Enabled = false;
                rowRemoveMenuItem.Enabled = false;
                gridHost.EditMenuItem.Enabled = false;
                addMenuItem2.Enabled = false;
                gridHost.FileMenuItem.Enabled = false;
                rowSelectMenuItem.Enabled = false;
                copyMenuItem3.Enabled = false;
                addMenuItem.Enabled = false;
                addMenuItem3.Enabled = false;
            }

            // These items start disabled on every click and are re-enabled only by the indicator,
            // alert or price-column checks that follow.
            DeleteMenuItem.Enabled = false;
            rowCopyMenuItem.Enabled = false;
            IntervalMenuItem.Enabled = false;
            gridHost.RenameMenuItem.Enabled = false;
            rowDeleteMenuItem.Enabled = false;
            gridHost.SettingsMenuItem.Enabled = false;

            // indicator and currentAlert are assigned here but not cleared when the column is
            // neither, so the export and select-all states follow the most recently clicked
            // indicator or alert column.
            Tuple<DataManagerScriptedIndicator, int> indicatorTag = gridHost.SortColumn.Tag as Tuple<DataManagerScriptedIndicator, int>;
            if (indicatorTag != null && indicatorTag.Item1 != null)
            {
                indicator = indicatorTag.Item1;
                DeleteMenuItem.Enabled = true;
                rowCopyMenuItem.Enabled = true;
                IntervalMenuItem.Enabled = true;
            }

            DataManagerAlert alert = gridHost.SortColumn.Tag as DataManagerAlert;
            if (alert != null)
            {
                currentAlert = alert;
                gridHost.RenameMenuItem.Enabled = true;
                rowDeleteMenuItem.Enabled = true;
            }

            // Price and symbol columns add Help and Settings on top of any indicator or alert
            // items.
            if (tag != null &&
                (columnID == ColumnId.Last || columnID == ColumnId.Bid ||
                 columnID == ColumnId.Ask || columnID == ColumnId.Low ||
                 columnID == ColumnId.High || columnID == ColumnId.Symbol))
            {
                gridHost.HelpMenuItem.Enabled = true;
                gridHost.SettingsMenuItem.Enabled = true;
            }

            exportMenuItem3.Enabled = (indicator != null);
            gridHost.SelectAllMenuItem.Enabled = (currentAlert != null);
            gridHost.ToolsMenuItem.Enabled = (currentItem != null);
            ClearMenuItem.Enabled = (currentItem != null);

            // The tooltip item is hidden, not just disabled, for users without the special-menu
            // permission.
            tooltipMenuItem.Visible = UserInfo.HasPermission(UserPermissions.AccessSpecialMenu);
            // Cursor.Position is in screen coordinates, so the menu opens where the mouse is,
            // whatever the grid's location.
            rowContextMenu.Show(Cursor.Position);
            isLoaded = true;
        }
        #endregion
    }
}
