/*
 * Keeps the feed grid's rows in step with the tick cache's keys. SyncRowsWithCache reads each
 * row's key cell and compares those keys with the cache keys. It removes rows whose key has left
 * the cache, adds one new row per new cache key with its key cell set, then passes every row to
 * UpdateRowCells. FillRowCells writes a connected item's values into a row, using each column's
 * tag to decide what goes there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

using beeUI;

using beeTheoreticalsUI;

using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class DataFeedGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Only columns whose Tag is a GenericColumnTag with the DataFeed, Name or Symbol id are
        /// written; all other cells keep their values, and a null row or item leaves the row
        /// untouched.
        /// </summary>
        static void FillRowCells(GridRow row, DataFeed.ConnectedItemInfo ci)
        {
            if (row == null || ci == null)
                return;

            foreach (GridColumn column in row.GridPanel.Columns)
            {
                if (column == null)
                    continue;

                GenericColumnTag tag = column.Tag as GenericColumnTag;
                if (tag == null)
                    continue;

                switch ((ColumnId)tag.columnID)
                {
                    case ColumnId.DataFeed:
                        row.Cells[column].Value = LanguageSettingsPanel.GetFunctionString(ci, 202, '¬');
                        break;
                    case ColumnId.Name:
                        row.Cells[column].Value = ci.Name;
                        break;
                    case ColumnId.Symbol:
                        row.Cells[column].Value = ci.Symbol;
                        break;
                }
            }
        }

        void SyncRowsWithCache()
        {
            // A HashSet, so duplicate key texts in the grid collapse into one entry before the
            // comparison.
            HashSet<string> gridKeys = new HashSet<string>();
            List<string> cacheKeys = DataFeed.TickCache.GetCacheKeys() as List<string>;

            foreach (GridElement element in grid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                    continue;

                string key = IcebergStrategyPanel.GetRowCellText(grid, row, (object)ColumnRole.Key, 179, 161) as string;
                if (!string.IsNullOrEmpty(key))
                    gridKeys.Add(key);
            }

            // Two set differences: for cache keys {A,B,C} and grid keys {B,D}, added is {A,C} and
            // removed is {D}.
            List<string> added = cacheKeys.Except(gridKeys).ToList();
            List<string> removed = gridKeys.Except(cacheKeys).ToList();
            bool changed = false;

            if (removed != null && removed.Count > 0)
            {
                // Rows are collected first and removed after the loop, so the collection being
                // enumerated is not changed mid-loop.
                List<GridRow> rowsToRemove = new List<GridRow>();
                foreach (GridElement element in grid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;

                    string key = IcebergStrategyPanel.GetRowCellText(grid, row, (object)ColumnRole.Key, 11, 25) as string;
                    // Rows with an empty key are dropped as well, but only on a pass where some
                    // key was removed.
                    if (string.IsNullOrEmpty(key) || removed.Contains(key))
                        rowsToRemove.Add(row);
                }

                foreach (GridRow row in rowsToRemove)
                    grid.PrimaryGrid.Rows.Remove(row);

                changed = true;
            }

            if (added != null && added.Count > 0)
            {
                foreach (string key in added)
                {
                    GridRow row = new GridRow();
                    RibbonIcebergStrategyVolatilitySkew.PopulateRowCells(row, grid.PrimaryGrid, '̃', '̪');

                    // If the new row has no key cell, it is skipped and never added to the grid.
                    GridCell cell = ctlSidebarStrategy.GetGridCell(grid, row, (object)ColumnRole.Key, 752, 665) as GridCell;
                    if (cell == null)
                        continue;

                    cell.Value = key;
                    grid.PrimaryGrid.Rows.Add(row);
                }

                changed = true;
            }

            // Runs on every call, even when no row was added or removed, so existing rows also get
            // fresh values.
            foreach (GridElement element in grid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row != null)
                    UpdateRowCells(row);
            }

            // Columns are re-measured only when the set of rows changed.
            if (changed)
                GridStyle.AutoSizeColumns(grid.PrimaryGrid, this.Font);
        }
    }
}
