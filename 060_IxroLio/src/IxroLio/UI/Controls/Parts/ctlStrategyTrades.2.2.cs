/*
 * Keeps a trade grid in step with a list of Trade objects and refreshes the cell contents of its
 * rows. SyncTradeRows matches rows to trades through each row's Tag. It drops rows whose trade is
 * no longer listed, adds rows for trades not yet shown, and then repopulates every row. INT_Redraw
 * repopulates the existing rows without adding or removing any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using beeUI;

using renlaVel;
using zalneBex;
using System.Resources;
using IxroLio.UI.Resources;
using galdaLio.Trades;

namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : IxroLio.UI.AbstractPartControl
    {
        #region Publics

        #region Overrides

        protected override void INT_Redraw()
        {
            if (GridControl == null)
                return;

            try
            {
                // The refresh runs between BeginDataUpdate and EndDataUpdate. EndDataUpdate sits
                // in finally so it still runs after a failing row's exception has been logged.
                this.GridControl.PrimaryGrid.BeginDataUpdate();

                foreach (var row in GridControl.PrimaryGrid.Rows)
                {
                    GridRow gridRow = row as GridRow;
                    if (gridRow != null)
                        PopulateTradeRow(gridRow);
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Iceberg.Error(e);
            }
            finally
            {
                this.GridControl.PrimaryGrid.EndDataUpdate();
            }
        }

        protected override void INT_AutoSize()
        {
            GridStyle.AutoSizeColumns(GridControl, this.Font);
        }

        #endregion
        #region Privates

        private void SyncTradeRows(List<Trade> pTrades)
        {
            // A null or empty list clears every row and returns early, so the save button keeps
            // whatever state it had.
            if (pTrades == null || pTrades.Count() < 1)
            {
                GridControl.PrimaryGrid.Rows.Clear();
                return;
            }

            // Working copy: each trade already shown is struck off, leaving only trades to add.
            // For trades {A,B,C} and rows tagged A and D, row D is removed and rows for B and C
            // are added.
            List<Trade> newTrades = new List<Trade>(pTrades);
            IList<GridRow> listRemoveRows = new List<GridRow>();

            foreach (var gridRow in GridControl.PrimaryGrid.Rows)
            {
                GridRow row = gridRow as GridRow;
                if (!(row is GridRow))
                    continue;

                Trade trow = row.Tag as Trade;
                if (!(trow is Trade))
                {
                    listRemoveRows.Add(row as GridRow);
                    continue;
                }

                if (!pTrades.Contains(trow))
                {
                    listRemoveRows.Add(row as GridRow);
                    continue;
                }

                // Remove strikes one occurrence, so a trade listed twice but shown once gets a
                // second row.
                newTrades.Remove(trow);
            }

            // Remove rows
            foreach (var grow in listRemoveRows)
                GridControl.PrimaryGrid.Rows.Remove(grow);

            // Add new rows
            foreach (Trade trade in newTrades)
            {
                if (trade == null) continue;

                GridRow newRow = new GridRow();
                // Each new row gets one empty cell per column, which the pass below fills.
                foreach (GridColumn column in GridControl.PrimaryGrid.Columns)
                    newRow.Cells.Add(new GridCell());
                newRow.Tag = trade;
                GridControl.PrimaryGrid.Rows.Add(newRow);
            }

            foreach (var row in GridControl.PrimaryGrid.Rows)
            {
                GridRow gridRow = row as GridRow;
                if (gridRow != null)
                    PopulateTradeRow(gridRow);
            }

            // The save button is enabled only while CurrentTrade is set.
            if (CurrentTrade != null)
            {
                this.bSaveTrgListToDB.Enabled = true;
                return;
            }

            this.bSaveTrgListToDB.Enabled = false;
        }

        #endregion
        #endregion
    }
}
