/*
 * Handles mouse-down on the grid by first closing any open inline price editor, then reacting to
 * right-clicks on a cell. Rows without a RowTag only get a color dialog for their row style. For
 * tagged rows it stores the clicked row, its tag and the column in fields, then sets each
 * context-menu item's enabled or checked state. These states come from the row's symbol
 * capabilities, the column's Tag (column id, scripted indicator tuple or alert) and the row's
 * profit/loss mode. Periodicity and bars-count columns open their own menus instead, and the main
 * menu is shown last, after which dataManagerState.IsLoaded is set.
 */
using calneVo;
using lorreRia;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        private void OnGridCellMouseDown(object sender, GridCellMouseEventArgs e)
        {
            // The editor is disposed on any button, before the right-click check, so a left click
            // also ends an edit; hasChanges is set whether or not the edited value differed.
            if (priceTextBox2 != null && !priceTextBox2.IsDisposed)
            {
                hasChanges = true;
                priceTextBox2.Dispose();
                priceTextBox2 = null;
            }

            if (e.Button != MouseButtons.Right)
                return;

            // Clicks that do not resolve to a full cell, with its row and column, show no menu.
            if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            var gridRow = e.GridCell.GridRow;
            var tag = gridRow.Tag as RowTag;

            // The dialog starts from the row's current default background; Cancel leaves the row
            // styles untouched and no menu is shown.
            if (tag == null)
            {
                using (var colorDialog = new ColorDialog())
                {
                    colorDialog.Color = gridRow.CellStyles.Default.Background.Color;

                    if (colorDialog.ShowDialog() == DialogResult.OK)
                        ApplyRowStyles(gridRow, colorDialog.Color);
                }

                return;
            }

            // These fields are assigned before any menu is shown, so both the periodicity and
            // bars-count branches and the main menu see the clicked row and column.
            ClearSelection();
            selectedRow2 = gridRow;
            rowTag = tag;
            indicatorColumn = e.GridCell.GridColumn;

            var chartSelection = tag.ChartSelection;

            // ItemHideChart is assigned again near the end from rowTag, so that later assignment
            // decides its final state.
            if (chartSelection != null && chartSelection.SymbolSelection != null)
            {
                pasteMenuItem.Enabled = chartSelection.SymbolSelection.CanTrade;
                dataManagerState.ItemHideChart.Enabled = chartSelection.SymbolSelection.CanHaveHistoricalChart;
            }
            else
            {
                pasteMenuItem.Enabled = false;
                dataManagerState.ItemHideChart.Enabled = false;
            }

            // Starts disabled and is enabled below only for the price columns.
            contextMenuItem3.Enabled = false;

            var columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (columnTag != null)
            {
                var columnId = (ColumnId) columnTag.columnID;

                // Periodicity and bars-count columns return early, so the main context menu is not
                // shown and IsLoaded is not set for them.
                if (columnId == ColumnId.Periodicity)
                {
                    ShowPeriodicityMenu(rowTag);
                    return;
                }

                if (columnId == ColumnId.BarsCount)
                {
                    ShowBarsCountMenu(rowTag);
                    return;
                }
            }

            if (rowTag != null)
            {
                columnMenuItem.Enabled = true;
                dataManagerState.ItemShowChart.Enabled = true;
                columnMenuItem2.Enabled = true;
                chartMenuItem.Enabled = true;
                contextMenuItem2.Enabled = true;
                symbolMenuItem.Enabled = true;
                quantityMenuItem.Enabled = true;

                // These check marks form a radio-like group: exactly one item matches when PLMode
                // is one of these five values, and none otherwise.
                timeframeMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Pips;
                addPortfolioMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Percent;
                highlightMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Ticks;
                layoutMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Points;
                quickAlertMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Currency;
            }
            else
            {
                columnMenuItem.Enabled = false;
                dataManagerState.ItemShowChart.Enabled = false;
                columnMenuItem2.Enabled = false;
                chartMenuItem.Enabled = false;
                contextMenuItem2.Enabled = false;
                symbolMenuItem.Enabled = false;
                quantityMenuItem.Enabled = false;
            }

            // Indicator, alert and price-column items are reset here so that only the checks below
            // can re-enable them for this column.
            portfolioMenuItem.Enabled = false;
            exportMenuItem2.Enabled = false;
            refreshMenuItem.Enabled = false;
            dataManagerState.ItemSortAscending.Enabled = false;
            clearMenuItem.Enabled = false;
            saveMenuItem.Enabled = false;

            // Only the indicator in Item1 is used; the int in Item2 is ignored here.
            var indicatorTag = indicatorColumn.Tag as Tuple<DataManagerScriptedIndicator, int>;

            if (indicatorTag != null && indicatorTag.Item1 != null)
            {
                dataManagerState.SelectedIndicator = indicatorTag.Item1;
                portfolioMenuItem.Enabled = true;
                exportMenuItem2.Enabled = true;
                refreshMenuItem.Enabled = true;
            }

            var columnAlert = indicatorColumn.Tag as DataManagerAlert;

            if (columnAlert != null)
            {
                // The alert is kept in a field so the removeMenuItem state below can be derived
                // from it.
                alert = columnAlert;
                dataManagerState.ItemSortAscending.Enabled = true;
                clearMenuItem.Enabled = true;
            }

            if (columnTag != null)
            {
                var columnId = (ColumnId) columnTag.columnID;

                // Any of these six price columns enables contextMenuItem3 and saveMenuItem.
                if (columnId == ColumnId.Bid || columnId == ColumnId.Ask || columnId == ColumnId.Open ||
                    columnId == ColumnId.High || columnId == ColumnId.Low || columnId == ColumnId.Last)
                {
                    contextMenuItem3.Enabled = true;
                    saveMenuItem.Enabled = true;
                }
            }

            if (rowTag != null)
            {
                timeframeMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Pips;
                addPortfolioMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Percent;
                highlightMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Ticks;
                layoutMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Points;
                quickAlertMenuItem.Checked = rowTag.PLMode == ProfitLossCalcMode.Currency;
                contextMenuItem.Enabled = true;
                dataManagerState.ItemDuplicate.Enabled = true;
            }
            else
            {
                contextMenuItem.Enabled = false;
                dataManagerState.ItemDuplicate.Enabled = false;
            }

            // These final states read the stored fields rather than this click's locals, so a
            // SelectedIndicator or alert kept from an earlier click still counts.
            dataManagerState.ItemRemoveIndicator.Enabled = dataManagerState.SelectedIndicator != null;
            removeMenuItem.Enabled = alert != null;
            menuItemAlerts.Enabled = rowTag != null;
            dataManagerState.ItemHideChart.Enabled = rowTag != null;
            dataManagerState.ItemViewDetails.Enabled = rowTag != null;

            // The permission is checked each time the menu opens, so a change in the user's
            // permissions shows up on the next right-click.
            extraMenuItem.Visible = UserInfo.HasPermission(UserPermissions.DataManagerAdvanced);
            // Cursor.Position is in screen coordinates, so the menu opens where the mouse is,
            // whatever the grid's position.
            gridContextMenu.Show(Cursor.Position);
            dataManagerState.IsLoaded = true;
        }
    }
}
