/*
 * Refreshes one data-feed row of a grid. UpdateDatafeedRows writes the feed's name, subscribed
 * count and last quote time into the row's tagged columns, then calls SyncConnectedItems. That
 * method matches the first nested panel of the row against the feed's current connected items: it
 * removes rows whose item is gone, appends rows for new items and refills every item row. Columns
 * are resized only when rows were added or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Ribbon
{
    internal sealed partial class DataFeedGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void UpdateDatafeedRows(GridRow gridrow, DataFeed.IDataFeed datafeed)
        {
            if (gridrow == null) return;
            if (datafeed == null) return;
            //update row
            foreach (GridColumn gridcol in gridrow.GridPanel.Columns)
            {
                // Columns without a GenericColumnTag are skipped. The tag's columnID, cast to
                // ColumnId2, picks the value a cell gets, and columns with any other id are left
                // as they are.
                beeUI.GenericColumnTag tag = gridcol.Tag as beeUI.GenericColumnTag;
                if (tag == null) continue;
                switch ((ColumnId2)tag.columnID)
                {
                    case ColumnId2.Description:
                        gridrow.Cells[gridcol].Value = datafeed.DataFeedName;
                        break;

                    case ColumnId2.Active:
                        gridrow.Cells[gridcol].Value = datafeed.GetSubscribedCount();
                        break;
                    case ColumnId2.LastDateTime:
                        DateTime time = datafeed.GetLastQuoteDateTime();
                        // DateTime.MinValue means no quote yet, so the cell keeps its previous
                        // value rather than being cleared. Times are shown to the minute, without
                        // seconds.
                        if (time != DateTime.MinValue) gridrow.Cells[gridcol].Value = time.ToString("yyyy-MM-dd HH:mm");
                        break;
                }
            }
            // Child rows are synced after the row's own cells are written.
            SyncConnectedItems(gridrow, datafeed);
        }

        private void SyncConnectedItems(GridRow gridrow, DataFeed.IDataFeed datafeed)
        {
            if (gridrow == null) return;
            if (datafeed == null) return;

            GridPanel panel = null;
            // Only the first GridPanel among the row's children is used; a row without one gets no
            // child sync.
            foreach (GridElement element in gridrow.Rows)
            {
                panel = element as GridPanel;
                if (panel != null) break;
            }
            if (panel == null) return;

            //Get Connected items
            List<DataFeed.ConnectedItemInfo> links_source = datafeed.GetConnectedItems();

            //Get Connected items in a Gridrow
            List<DataFeed.ConnectedItemInfo> links_gridrow = new List<DataFeed.ConnectedItemInfo>();
            foreach (GridElement element in panel.Rows)
            {
                if (element is GridRow rowitem)
                {
                    if (rowitem.Tag is DataFeed.ConnectedItemInfo connecteditem)
                    {
                        links_gridrow.Add(connecteditem);
                    }
                }
            }

            // Except compares items by ConnectedItemInfo's equality and drops duplicates. For
            // example, source {A,B} against grid {B,C} gives target {A} and remove {C}.
            List<DataFeed.ConnectedItemInfo> links_target = links_source.Except(links_gridrow).ToList();
            List<DataFeed.ConnectedItemInfo> links_remove = links_gridrow.Except(links_source).ToList();

            bool update = false;
            if (links_remove != null)
            {
                if (links_remove.Count > 0)
                {
                    update = true;
                    // Rows are collected first and removed afterwards, so panel.Rows is not
                    // changed while it is being enumerated.
                    List<GridRow> removerows = new List<GridRow>();
                    foreach (GridElement element in panel.Rows)
                    {
                        if (element is GridRow rowitem && rowitem.Tag is DataFeed.ConnectedItemInfo connecteditem)
                        {
                            if (links_remove.Contains(connecteditem))
                            {
                                removerows.Add(rowitem);
                            }
                        }
                    }
                    foreach (GridRow rowitem in removerows)
                    {
                        panel.Rows.Remove(rowitem);
                    }
                }
            }
            if (links_target != null)
            {
                if (links_target.Count > 0)
                {
                    update = true;
                    foreach (DataFeed.ConnectedItemInfo connecteditem in links_target)
                    {
                        GridRow r = new GridRow();
                        // The new row gets its cells laid out for this panel, and its tag is set
                        // before the fill pass below.
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.PopulateRowCells(r, panel, '\u02C3', '\u02EA');
                        r.Tag = connecteditem;
                        panel.Rows.Add(r);
                    }
                }
            }

            // Every item row, old or new, is refilled on each call, so values stay current even
            // when the set of items is unchanged.
            foreach (GridElement element in panel.Rows)
            {
                if (element is GridRow rowitem)
                {
                    if (rowitem.Tag is DataFeed.ConnectedItemInfo connecteditem)
                    {
                        FillRowCells(rowitem, connecteditem);
                    }
                }
            }
            // Only adding or removing rows triggers autosizing; value refreshes alone don't resize
            // columns.
            if (update)
            {
                beeUI.GridStyle.AutoSizeColumns(panel, this.Font);
            }
        }
    }
}
