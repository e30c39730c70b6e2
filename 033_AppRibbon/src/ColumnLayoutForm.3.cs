/*
 * Keeps the child grid under a given row in step with the items a data feed reports as connected.
 * SyncConnectedItems finds the first GridPanel among the row's children and compares the items
 * stored in its rows' Tags against the feed's current list. It removes rows for items that are
 * gone, appends rows for new ones, and then calls BindItemToRow on every tagged row so the name,
 * symbol and state cells are rewritten. Columns are auto-sized only when rows were added or
 * removed. Rows are matched to items solely through their Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System.Linq;
using brameDor;
using brameDor.Properties;


namespace App.Ribbon
{
    internal sealed partial class ColumnLayoutForm : MetroForm
    {
        private void SyncConnectedItems(GridRow recoverPanel, DataFeed.IDataFeed df)
        {
            if (recoverPanel == null)
                return;
            if (df == null)
                return;

            // find the first child grid of the row
            GridPanel grid = null;
            foreach (GridElement el in recoverPanel.Rows)
            {
                if (el is GridPanel)
                {
                    grid = (GridPanel)el;
                    break;
                }
            }

            if (grid == null)
                return;

            // The result is typed object, and the set differences below read it through `as
            // List<DataFeed.ConnectedItemInfo>`, so the diff relies on the feed returning that
            // list type.
            object newItems = df.GetConnectedItems();

            // collect the items currently shown in the grid
            List<DataFeed.ConnectedItemInfo> currentItems = new List<DataFeed.ConnectedItemInfo>();
            foreach (GridElement r in grid.Rows)
            {
                GridRow eleRow = r as GridRow;

                if (eleRow == null)
                    continue;

                object connectionItemObject = eleRow.Tag as DataFeed.ConnectedItemInfo;
                if (connectionItemObject == null)
                    continue;

                currentItems.Add(connectionItemObject as DataFeed.ConnectedItemInfo);
            }

            // get the new items
            object copyCurItemsToRemove = newItems;
            bool notNewFoundRow = false;

            // Except compares with the item type's default equality and yields distinct items. For
            // example, feed {A,B,C} against grid {B,D} gives new {A,C} here, and {D} to remove on
            // the next statement.
            var newlyItems = ((newItems as List<DataFeed.ConnectedItemInfo>).Except(currentItems as List<DataFeed.ConnectedItemInfo>)).ToList();

            // items shown in the grid that are no longer connected
            copyCurItemsToRemove = (currentItems as List<DataFeed.ConnectedItemInfo>).Except(newItems as List<DataFeed.ConnectedItemInfo>).ToList();


            // if there any not connected in the collection, delete the corresponding row  
            if ((copyCurItemsToRemove != null) && ((copyCurItemsToRemove as List<DataFeed.ConnectedItemInfo>).Count > 0))
            {
                // The flag records that the row set changed, so columns are re-sized at the end.
                notNewFoundRow = true;
                // add the rows to be removed
                List<GridRow> toRemove = new List<GridRow>();
                // Matching rows are collected first and removed in a separate loop, so grid.Rows
                // is not modified while it is being enumerated.
                foreach (GridElement r in grid.Rows)
                {
                    GridRow eleRow = r as GridRow;

                    if (eleRow == null)
                        continue;

                    object connectionItemObject = eleRow.Tag as DataFeed.ConnectedItemInfo;
                    if (connectionItemObject == null)
                        continue;

                    if ((copyCurItemsToRemove as List<DataFeed.ConnectedItemInfo>).Contains(connectionItemObject as DataFeed.ConnectedItemInfo))
                        toRemove.Add(r as GridRow);
                }

                // remove the rows
                foreach (var gr in toRemove) grid.Rows.Remove(gr);
            }

            // and add the new items
            while ((newlyItems != null) && ((newlyItems as List<DataFeed.ConnectedItemInfo>).Count > 0))
            {
                // The loop is entered only when at least one new item exists. The break below
                // makes it run at most once, so it acts as an if.
                notNewFoundRow = true;
                // add the new ones
                foreach (var dataFeedInfo in newlyItems as List<DataFeed.ConnectedItemInfo>)
                {
                    GridRow newRow = new GridRow();
                    FormGlobalLayout.AddGenericColumnTag(newRow, grid);
                    // Setting the Tag is what lets the later loops, and the next sync, recognise
                    // this row as an item row.
                    newRow.Tag = dataFeedInfo as DataFeed.ConnectedItemInfo;

                    grid.Rows.Add(newRow as GridRow);

                }

                break;

            }

            // refresh the cells of every row
            foreach (GridElement el in grid.Rows)
            {
                // Every tagged row is rebound, not only new ones. This means existing items also
                // get their state values refreshed on each sync.
                GridRow eleRow = el as GridRow;
                if (eleRow == null)
                    continue;

                DataFeed.ConnectedItemInfo plug = eleRow.Tag as DataFeed.ConnectedItemInfo;
                if (plug == null)
                    continue;

                // update the row cells
                BindItemToRow(eleRow, plug as DataFeed.ConnectedItemInfo);
            }

            //resize the table to fit all content
            if (notNewFoundRow)
            {
                // A sync that only refreshes cell values leaves column widths unchanged.
                beeUI.GridStyle.AutoSizeColumns(grid, this.Font);
            }

        }

        /// <summary>
        /// Walks the columns of the row's own panel and uses the columnID in each column's
        /// GenericColumnTag to pick which item property fills that cell. Columns without such a
        /// tag, or with other IDs, are left untouched.
        /// </summary>
        private static void BindItemToRow(GridRow actRow, DataFeed.ConnectedItemInfo plInfo)
        {
            if (actRow == null)
                return;
            if (plInfo == null)
                return;

            foreach (GridColumn col in actRow.GridPanel.Columns)
            {
                beeUI.GenericColumnTag tag = col.Tag as beeUI.GenericColumnTag;
                if (tag == null)
                    continue;

                switch ((ColumnId)tag.columnID)
                {
                    case ColumnId.connectionItemName:
                        actRow.Cells[col].Value = plInfo.Name;
                        break;
                    case ColumnId.source:
                        actRow.Cells[col].Value = plInfo.Symbol;
                        break;
                    case ColumnId.connectionItemData:
                        {
                            // GetState is called on each bind, so this cell reflects the item's
                            // state at the time of the sync.
                            actRow.Cells[col].Value = plInfo.GetState();
                            break;
                        }
                }
            }
        }
    }
}
