/*
 * Keeps the top-level rows of the hosted SuperGrid in step with the feeds in
 * DataManager.ConnectedDataFeeds, using each row's Tag, which holds its IDataFeed, as the key that
 * matches rows to feeds. RefreshFeedGrid collects the feeds already shown, works out set
 * differences in both directions, removes rows whose feed is no longer connected, and adds a row
 * for each newly connected feed. BuildFeedRow gives each new row a nested GridPanel with three
 * columns. Every tagged row then gets a status refresh, and columns are auto-sized only when rows
 * were added or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using DataFeed;
using brameDor;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class DataFeedGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private void BuildFeedRow(GridRow p, IDataFeed feed)
        {
            // With a null row or feed the method returns without attaching a panel.
            if ((p == null) || (feed==null)) return;
            GridPanel pannellotext = new GridPanel();
            frmConnectDataFeed.SetGridRowHeaders(pannellotext, true, 337, 289);
            frmConnectDataFeed.SetGridRowHeaders(pannellotext, true, 91, 42);
            DataManagerExt.SetRowHeaderIndexOffset(pannellotext, 1, 653, 730);
            // This Tag marks the nested panel, unlike the top-level feed rows, whose Tag is their
            // IDataFeed.
            pannellotext.Tag = GridTagKind.FeedPanel;

            // The order of this list sets the display order of the columns.
            List<GenericColumnTag> columnIDs = new List<GenericColumnTag>();
            columnIDs.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = ColumnId.Symbol, HeaderText = frmCalcoliRapidi.ႣႰ(3, 1569610471, 20) });
            columnIDs.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = ColumnId.SymbolSource, HeaderText = frmCalcoliRapidi.ႣႰ(1, 1569610474, 5) });
            columnIDs.Add(new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = ColumnId.UID, HeaderText = RibbonNew.DecodeString(11, null, 0, 1391151565) });

            RibbonIcebergStrategyVolatilityRealTimeImplied.ClearColumns(pannellotext.Columns, '\u0353', 832);
            int counter = 0;

            foreach (GenericColumnTag ct in columnIDs)
            {
                GridColumn col = ThemeSelectorControl.GetGridColumn(ct, 828, 814) as GridColumn;

                // Post-increment gives DisplayIndex values 0, 1 and 2 in list order.
                col.DisplayIndex = counter++;
                pannellotext.Columns.Add(col);
            }
            // The panel goes in as a child of the feed row, so it sits beneath that row in the
            // grid.
            p.Rows.Add(pannellotext);
        }

        private void RefreshFeedGrid()
        {
            // Rows whose Tag is not an IDataFeed are skipped, so they are never treated as added
            // or removed.
            HashSet<IDataFeed> fromDataManager = new HashSet<IDataFeed>();
            List<IDataFeed> cachedFeeds = null;
            List<IDataFeed> difference = null;
            List<IDataFeed> removed = null;
            bool changed = false;
            cachedFeeds = DataManager.ConnectedDataFeeds.Values.ToList();
            foreach (GridElement row in gridHost.SuperGrid.PrimaryGrid.Rows)
            {
                GridRow primaryGridRow1 = row as GridRow;
                if(primaryGridRow1 == null) continue;
                IDataFeed symbolcell1 = primaryGridRow1.Tag as IDataFeed;
                if(symbolcell1 == null) continue;
                fromDataManager.Add(symbolcell1);
            }

            // Find difference: added elements in dataManager
            difference = cachedFeeds.Except(fromDataManager).ToList<IDataFeed>();
            // Example: connected {A, B} and shown {B, C} give difference {A}, which is added, and
            // removed {C}, which is dropped. B stays as it is.
            removed = fromDataManager.Except(cachedFeeds).ToList<IDataFeed>();

            //remove closed symbols
            if (removed != null && removed.Count > 0)
            {
                // Matching rows are gathered first and removed after the loop, so the Rows
                // collection is not changed while it is being enumerated.
                List<GridRow> removefromfeed = new List<GridRow>();
                foreach (GridElement row in gridHost.SuperGrid.PrimaryGrid.Rows)
                {
                    GridRow primaryGridRow1 = row as GridRow;
                    if (!(primaryGridRow1 is GridRow))
                        continue;
                    IDataFeed symbolcell1 = primaryGridRow1.Tag as IDataFeed;
                    if (symbolcell1 == null)
                        continue;
                    if (!removed.Contains(symbolcell1))
                        continue;
                    // The row's child rows, including its nested panel, are cleared before the row
                    // itself is removed.
                    primaryGridRow1.Rows.Clear();
                    removefromfeed.Add(primaryGridRow1);
                }
                foreach(GridRow remove in removefromfeed)
                {
                    gridHost.SuperGrid.PrimaryGrid.Rows.Remove(remove);
                }
                changed = true;
            }

            if (difference != null && difference.Count > 0)
            {
                foreach (IDataFeed fd in difference)
                {
                    GridRow row1 = new GridRow();
                    RibbonIcebergStrategyVolatilitySkew.PopulateRowCells(row1, gridHost.SuperGrid.PrimaryGrid, 'Ε', 'μ');
                    // Setting the Tag here is what lets the next refresh see this feed as already
                    // shown, so no duplicate row is added.
                    row1.Tag = fd;

                    // Set column panel
                    BuildFeedRow(row1, fd);

                    // Add to grid
                    gridHost.SuperGrid.PrimaryGrid.Rows.Add(row1);
                }
                changed = true;
            }

            // Refresh the status of every feed row
            foreach(GridElement row in gridHost.SuperGrid.PrimaryGrid.Rows)
            {
                GridRow feedRow = row as GridRow;
                if (!(feedRow is GridRow))
                    continue;
                IDataFeed symbolcell1 = feedRow.Tag as IDataFeed;
                if(symbolcell1 == null) continue;
                // This also runs for rows added just above, so new rows get their status in the
                // same pass.
                RefreshStatus(feedRow, symbolcell1);
            }
            // A refresh that only updates status leaves column widths alone.
            if (changed) GridStyle.AutoSizeColumns(gridHost.SuperGrid.PrimaryGrid, this.Font);
        }
    }
}
