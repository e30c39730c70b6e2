/*
 * Makes the grid's rows match the tick cache's keys, then writes each row's latest tick values
 * into its cells. SyncTickRows compares the two symbol sets, drops rows whose symbol is blank or
 * not cached, and appends one row per cached symbol not yet shown. It then calls FillRowCells on
 * every row. Columns are auto-sized only when rows were removed or added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using dalmeRel;
using System.Drawing;
using DataFeed;
using DevComponents.DotNetBar;
using brameDor.Resources.UserControls;
using brameDor.Properties;

namespace App.Ribbon
{
    internal sealed partial class ColumnLayoutForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void SyncTickRows()
        {
            // Holds the non-empty symbols now in the grid; a symbol shown in several rows counts
            // once.
            var keysInUse = new HashSet<string>();
            var chaches = TickCache.GetCacheKeys();

            //collect the symbols shown in the grid
            foreach (GridElement element in grid.PrimaryGrid.Rows)
            {
                GridRow watchlistRow = element as GridRow;
                if (watchlistRow == null) continue;

                String symbol = grid.GetCell(watchlistRow, CellColumn.Symbol).Value as String;
                if (!string.IsNullOrEmpty(symbol))
                    keysInUse.Add(symbol);
            }

            // Example: cache keys {A,B} and grid symbols {B,C} give stoppableFeeds {A} (cached,
            // not shown) and streamableFeed {C} (shown, not cached), so row C is removed, a row
            // for A is appended and row B stays.
            var stoppableFeeds = (from x in chaches where !keysInUse.Contains(x) select x).ToList();
            var streamableFeed = (from x in keysInUse where !chaches.Contains(x) select x).ToList();

            bool update = false;
            if (streamableFeed != null && streamableFeed.Count > 0)
            {
                //remove rows without a cached symbol
                var removedRows = new List<GridRow>();
                foreach (GridElement element in grid.PrimaryGrid.Rows)
                {
                    GridRow watchlistRow = element as GridRow;
                    if (watchlistRow == null) continue;

                    String symbol = grid.GetCell(watchlistRow, CellColumn.Symbol).Value as String;
                    // Blank-symbol rows are dropped only in this branch, when at least one shown
                    // symbol is uncached; otherwise they remain.
                    if (string.IsNullOrEmpty(symbol) || streamableFeed.Contains(symbol))
                        removedRows.Add(watchlistRow);
                }

                // Rows are removed after the scan so the row collection is not changed while it is
                // being enumerated.
                foreach (var removedRow in removedRows)
                    grid.PrimaryGrid.Rows.Remove(removedRow);

                update = true;
            }

            //add new rows for cached symbols
            if (stoppableFeeds != null && stoppableFeeds.Count > 0)
            {
                foreach (var symbol in stoppableFeeds)
                {
                    GridRow row = new GridRow();
                    // Adds one empty cell per column so that GetCell can find the symbol cell of
                    // the new row.
                    foreach (GridColumn column in grid.PrimaryGrid.Columns)
                        row.Cells.Add(new GridCell());

                    GridCell symbolCell = grid.GetCell(row, CellColumn.Symbol) as GridCell;
                    if (symbolCell != null)
                        symbolCell.Value = symbol;
                    grid.PrimaryGrid.Rows.Add(row);
                }

                update = true;
            }

            // Runs on every call, even when no rows changed, so existing rows also get fresh
            // prices.
            foreach (var r in grid.PrimaryGrid.Rows.OfType<GridRow>())
                FillRowCells(r);

            if (update)
                GridStyle.AutoSizeColumns(grid.PrimaryGrid, this.Font);    
        }

        private void FillRowCells(DevComponents.DotNetBar.SuperGrid.GridRow row)
        {
            if (row == null) return;

            var cellColor = grid.GetCell(row, CellColumn.Symbol) as GridCell;
            if (cellColor == null || cellColor.Value == null) return;
            string Symbol = cellColor.Value.ToString();
            if (string.IsNullOrEmpty(Symbol)) return;

            // A row with no symbol or no cached tick is left untouched and keeps whatever values
            // it already had.
            Tick tick = TickCache.GetTick(Symbol) as Tick;
            if (tick == null) return;

            //update tick value
            GridCell cell = grid.GetCell(row, CellColumn.Time) as GridCell;
            if (cell != null)
                cell.Value = tick.Time.ToString("T");

            cell = grid.GetCell(row, CellColumn.Bid) as GridCell;
            if (cell != null)
                cell.Value = tick.BidPrice;

            cell = grid.GetCell(row, CellColumn.Ask) as GridCell;
            if (cell != null)
                cell.Value = tick.AskPrice;

            cell = grid.GetCell(row, CellColumn.Last) as GridCell;
            if (cell != null)
                cell.Value = tick.Price;
        }
    }
}
