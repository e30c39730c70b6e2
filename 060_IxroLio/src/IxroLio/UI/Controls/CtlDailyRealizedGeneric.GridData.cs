/*
 * Fills the control's grid with one row per day of realized results, newest first, and handles
 * formatting and expansion of those rows. DrawData rebuilds every row: it passes each new row to
 * BrokerAccountsPanel.CreateGridRowCells, fills the date and money columns through FillRowCells,
 * and sets the currency symbol on currency cells. It then attaches a ColumnPanel and a
 * DailyRealizedDetailCells built from the row and its item. OnGetCellFormattedValue formats the
 * dates in the primary grid itself and leaves other cells to those child panels. OnBeforeExpand
 * stores the expanding row in gridHost.Row so that OnAfterExpand can scroll it into view and clear
 * it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.OptionStrategyEditors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using beeUI;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        public void DrawData(ConcurrentDictionary<DateTime, DailyRealizedItem> data, string currencySymbol)
        {
            // A null dictionary leaves the grid's current rows untouched; any other call clears
            // and rebuilds all rows.
            if (data == null)
                return;

            // Begin and EndDataUpdate bracket the whole rebuild, so the grid is not redrawn as
            // each row is added.
            gridHost.SuperGrid.PrimaryGrid.BeginDataUpdate();
            this.gridHost.SuperGrid.PrimaryGrid.Rows.Clear();
            GridRow row = null;

            // Keys are sorted descending, so a later day is listed above an earlier one; entries
            // with a null item get no row.
            foreach (var entry in data.OrderByDescending(x => x.Key))
            {
                if (entry.Value == null)
                    continue;

                row = new GridRow();
                // The item is kept in the Tag so OnBeforeExpand can get it back from the row.
                row.Tag = entry.Value;

                App.MarketSessions.BrokerAccountsPanel.CreateGridRowCells(row, this.gridHost.SuperGrid.PrimaryGrid);

                // This runs after the cells exist because FillRowCells looks each cell up by its
                // column.
                FillRowCells(row, entry);

                foreach (var cell in row.Cells)
                {
                    var currencyCell = cell as CurrencyGridCell;
                    if (currencyCell != null)
                    {
                        currencyCell.CurrencySymbol = currencySymbol;
                        currencyCell.Colored = true;
                    }
                }

                this.gridHost.SuperGrid.PrimaryGrid.Rows.Add(row);

                // The two child objects are not kept here; OnBeforeExpand finds them again among
                // row.Rows.
                new ColumnPanel(entry.Value, row, this);
                new DailyRealizedDetailCells(entry.Value, row, this);
            }

            this.gridHost.SuperGrid.PrimaryGrid.EndDataUpdate();
            AutoSizeGrid();
        }

        private void FillRowCells(GridRow row, KeyValuePair<DateTime, DailyRealizedItem> entry)
        {
            if (row == null || entry.Value == null)
                return;
            // A value is written only where GetCell returns a GridCell, so a column the grid lacks
            // is skipped rather than throwing.
            var date = gridHost.SuperGrid.GetCell(row, RealizedColumn.Date);
            var prem = gridHost.SuperGrid.GetCell(row, RealizedColumn.Realized);
            var brok = gridHost.SuperGrid.GetCell(row, RealizedColumn.Commissions);
            var divi = gridHost.SuperGrid.GetCell(row, RealizedColumn.Dividends);
            var actu = gridHost.SuperGrid.GetCell(row, RealizedColumn.Total);

            if (date is GridCell)
            {
                ((GridCell)date).Value = entry.Key;
            }

            if (prem is GridCell)
            {
                ((GridCell)prem).Value = entry.Value.RealizedFromTrades;
            }

            if (brok is GridCell)
            {
                ((GridCell)brok).Value = entry.Value.BrokerCosts;
            }

            if (divi is GridCell)
            {
                ((GridCell)divi).Value = entry.Value.RealizedFromDividends;
            }

            if (actu is GridCell)
            {
                ((GridCell)actu).Value = entry.Value.Total;
            }
        }

        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null) return;
            //this function is called by each row, when they have to update their content to the screen.
            var tag = e.GridCell?.GridColumn?.Tag as GenericColumnTag;
            // Columns without a GenericColumnTag keep the grid's default formatting.
            if (tag == null)
                return;

            try
            {
                if (e.GridPanel == this.gridHost.SuperGrid.PrimaryGrid)
                {
                    if ((RealizedColumn)tag.columnID == RealizedColumn.Date)
                    {
                        // This cast expects Date cells to hold a DateTime, as FillRowCells sets
                        // them; the "d" format is the culture's short date.
                        var date = (DateTime)e.GridCell.Value;
                        e.FormattedValue = date.ToString("d");
                    }
                    else
                    {
                        var columnPanel = e.GridPanel as ColumnPanel;
                        if (columnPanel != null) e.FormattedValue = columnPanel.GetFormattedValue(e);
                    }
                }
                else
                {
                    var columnPanel = e.GridPanel as ColumnPanel;
                    if (columnPanel != null) e.FormattedValue = columnPanel.GetFormattedValue(e);

                    var detailCells = e.GridPanel as DailyRealizedDetailCells;
                    if (detailCells != null) e.FormattedValue = detailCells.GetFormattedCellValue(e);
                }
            }
            catch { }
        }

        private void OnBeforeExpand(object sender, GridBeforeExpandEventArgs e)
        {
            if (e == null)
                return;

            var row = e.GridContainer as GridRow;

            if (!(row is GridRow)) return;

            var item = row.Tag as DailyRealizedItem;
            if (!(item is DailyRealizedItem)) return;

            // Child panels are built only when the row has none yet; otherwise the existing ones
            // are refreshed.
            if (row.Rows.Count < 1)
            {
                new ColumnPanel(item, row, this);
                new DailyRealizedDetailCells(item, row, this);
            }
            else
            {
                foreach (var element in row.Rows)
                {
                    var columnPanel = element as ColumnPanel;
                    if (columnPanel != null)
                        columnPanel.RefreshVisibility();

                    var detailCells = element as DailyRealizedDetailCells;
                    detailCells?.RefreshRows();
                }
            }

            // The row is handed to OnAfterExpand through gridHost.Row, which that handler resets
            // to null.
            this.gridHost.Row = row;
            return;
        }

        private void OnAfterExpand(object sender, GridAfterExpandEventArgs e)
        {
            var row = gridHost.Row;
            gridHost.Row = null;
            if (row == null)
            {
                return;
            }

            // The row is scrolled into view only after expansion, once its child rows are shown.
            row.EnsureVisible(true);
        }
    }
}
