/*
 * Keeps the scanner grid's top-level rows in step with the connected data feeds, with each row
 * tagged with its feed. RefreshDataFeedRows compares the feeds found on row tags against
 * DataManager.ConnectedDataFeeds, drops rows whose feed is gone and adds rows for new feeds. It
 * then refreshes the cells of every tagged row through FillRowCells, which ends by calling
 * SyncConnectedItems. Columns are resized only when rows were added or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Ribbon
{
    internal sealed partial class ColumnLayoutForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void RefreshDataFeedRows()
        {
            // Rows whose Tag is not a feed are ignored here and in every later pass.
            var gridFeeds = new HashSet<DataFeed.IDataFeed>();
            var connectedFeeds = DataFeed.DataManager.ConnectedDataFeeds.Values.ToList();

            foreach (var row in scanner.Grid.PrimaryGrid.Rows.OfType<DevComponents.DotNetBar.SuperGrid.GridRow>())
            {
                if (row.Tag is DataFeed.IDataFeed df)
                {
                    gridFeeds.Add(df);
                }
            }

            // Both differences use the feeds' equality, so connected {A,B} against grid {B,C}
            // gives added {A} and removed {C}.
            var addedFeeds = connectedFeeds.Except(gridFeeds).ToList();
            var removedFeeds = gridFeeds.Except(connectedFeeds).ToList();

            var changed = false;
            if (removedFeeds != null && removedFeeds.Count > 0)
            {
                // Matching rows are collected first and removed in a second loop, because removing
                // from Rows inside the foreach would change the collection being enumerated.
                var rowsToRemove = new List<DevComponents.DotNetBar.SuperGrid.GridRow>();

                // Removing disconnected datafeeds
                foreach (var row in scanner.Grid.PrimaryGrid.Rows.OfType<DevComponents.DotNetBar.SuperGrid.GridRow>())
                {
                    if (row.Tag is DataFeed.IDataFeed df && removedFeeds.Contains(df))
                    {
                        // The row's child rows are cleared before the row itself leaves the grid.
                        row.Rows.Clear();

                        rowsToRemove.Add(row);
                    }
                }

                foreach (var row in rowsToRemove)
                {
                    scanner.Grid.PrimaryGrid.Rows.Remove(row);
                }

                changed = true;
            }
            
            if (addedFeeds != null && addedFeeds.Count > 0)
            {    // Add New Datafeeds
                foreach (var feed in addedFeeds)
                {
                    var newRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    brameDor.FormGlobalLayout.ButtonDisplayIcon(newRow, scanner.Grid.PrimaryGrid, 503, 444);
                    // The feed goes on the Tag before BuildRowPanel runs, and the row joins the
                    // grid only once its panel is built.
                    newRow.Tag = feed;
                    BuildRowPanel(newRow, feed);
                    scanner.Grid.PrimaryGrid.Rows.Add(newRow);
                }

                changed = true;
            }

            // This pass runs on every refresh, not only after a change, so existing rows pick up
            // new subscription counts and quote times.
            foreach (var element in scanner.Grid.PrimaryGrid.Rows)
            {
                if (element is DevComponents.DotNetBar.SuperGrid.GridRow gridRow && gridRow.Tag is DataFeed.IDataFeed rowFeed)
                {
                    FillRowCells(gridRow, rowFeed);
                }
            }

            if (changed)
            {
                beeUI.GridStyle.AutoSizeColumns(scanner.Grid.PrimaryGrid, this.Font);
            }
        }

        private void FillRowCells(DevComponents.DotNetBar.SuperGrid.GridRow row, DataFeed.IDataFeed feed)
        {
            if (row == null || feed == null)
                return;
            
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in row.GridPanel.Columns)
            {
                if (column.Tag is beeUI.GenericColumnTag tag)
                {
                    // Columns without a GenericColumnTag are skipped, and ids other than the three
                    // cases below leave their cell untouched.
                    var columnId = (ColumnId2)tag.columnID;
                    switch (columnId)
                    {
                        case ColumnId2.Name:
                            row.Cells[column].Value = feed.DataFeedName;
                            break;
                        case ColumnId2.Subscriptions:
                            row.Cells[column].Value = feed.GetSubscribedCount();
                            break;
                        case ColumnId2.LastQuote:
                            DateTime lastQuote = feed.GetLastQuoteDateTime();
                            // DateTime.MinValue is taken as "no quote yet", so the cell keeps
                            // whatever value it had.
                            if (lastQuote != DateTime.MinValue)
                                row.Cells[column].Value = lastQuote.ToString("dd-MM-yyyy HH:mm:ss");
                            break;
                    }
                }
            }

            SyncConnectedItems(row, feed);
        }
    }
}
