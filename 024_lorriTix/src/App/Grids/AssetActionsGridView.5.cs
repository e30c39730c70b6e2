/*
 * Event handlers for the asset grid that bulk-edit pair settings. Each handler that edits rows
 * first reads the context held in rowState.monitor and selectedRow and then clears both, so a
 * later action starts without that context. The two amount handlers find the next-order-amount
 * column and walk every row of the primary grid. For each row they change the PairSettingsSnapshot
 * obtained through GetTag, write the same value into the cell and call ApplyRowValues, all between
 * BeginDataUpdate and EndDataUpdate, and then call RecalculateTotal once. The other handlers
 * forward to check and uncheck helpers or reset one row's levels to defaults.
 */
namespace App.Grids
{
    using System;
    using System.Windows.Forms;
    using zalneBex;
    using lorriTix.Resources.Controls;
    using lorriTix.Resources.Forms;
    using beeUI;
    using DataFeed.Selections;
    using DevComponents.DotNetBar.SuperGrid;

    internal sealed partial class AssetActionsGridView : UserControl
    {
        /// <summary>
        /// Asks for a total amount and divides it equally among the rows whose pair is not active
        /// and has real-market trading enabled. For example, a total of 900 over 3 such rows gives
        /// each row 300.
        /// </summary>
        private void SplitAmountAndApply(object c, EventArgs e)
        {
            // The selection is copied before the shared fields are cleared, because this copy is
            // still needed to prefill the dialog.
            object selected = this.rowState.monitor;
            this.rowState.monitor = null;
            this.selectedRow = null;
            // Without the next-order-amount column there is no cell to write into, so the handler
            // returns without any message.
            GridColumn column = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(this.grid, ColumnId.NextOrderAmount, ((SuperGridControl)this.grid).PrimaryGrid, 'ɜ', 544) as GridColumn;
            if (column == null)
            {
                return;
            }
            // This first pass only counts eligible rows. The update loop below applies the same
            // filter, so the share is divided over exactly the rows that receive it.
            int count = 0;
            foreach (GridRow current in ((SuperGridControl)this.grid).PrimaryGrid.Rows)
            {
                if (current is GridRow)
                {
                    PairSettingsSnapshot pair = PairsSpreadView.GetTag<GridElement>(current, '\0', 'u') as PairSettingsSnapshot;
                    if (pair != null)
                    {
                        if (pair.IsActive)
                        {
                            continue;
                        }
                        if (pair.RealMarketEnabled)
                        {
                            count++;
                        }
                    }
                }
            }
            // When no row is eligible, an error is shown and the dialog never opens. This also
            // keeps the division below from dividing by zero.
            if (count < 1)
            {
                ShowTaskError<string, IWin32Window, string>(FrmRealMarketSettings.ႼႣ(), FrmRealMarketSettings.ႳႠႠ(), true, null, 208, 229);
                return;
            }
            // The dialog starts with the selected pair's current amount, or 0 when no pair was
            // captured.
            double amount;
            if (selected == null)
            {
                amount = 0.0;
            }
            else
            {
                amount = ((PairSettingsSnapshot)selected).RealMarketNextOrderAmount;
            }
            using (FrmSplitAmount form = new FrmSplitAmount(amount))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The result is read inside the using block, while the form has not yet been
                // disposed.
                amount = ctlCointegrationMonitor.Ⴓ<FrmSplitAmount>(form, 163, '³');
            }
            if (double.IsNaN(amount))
            {
                return;
            }
            // Values below double.Epsilon, such as zero or negative amounts, end the handler
            // without changing anything.
            if (amount < double.Epsilon)
            {
                return;
            }
            double share = amount / count;
            ((SuperGridControl)this.grid).PrimaryGrid.BeginDataUpdate();
            // Exceptions during the update are logged and not rethrown. Because EndDataUpdate sits
            // in the finally block, the grid leaves update mode even after a failure.
            try
            {
                foreach (GridRow row in ((SuperGridControl)this.grid).PrimaryGrid.Rows)
                {
                    if (!(row is GridRow))
                    {
                        continue;
                    }
                    PairSettingsSnapshot pair = PairsSpreadView.GetTag<GridElement>(row, 'Ĳ', 'Ň') as PairSettingsSnapshot;
                    if (pair == null)
                    {
                        continue;
                    }
                    if (pair.IsActive)
                    {
                        continue;
                    }
                    if (!pair.RealMarketEnabled)
                    {
                        continue;
                    }
                    // Both the snapshot and the cell are written, so the model and the shown value
                    // agree before ApplyRowValues runs.
                    pair.RealMarketNextOrderAmount = share;
                    row.Cells[column].Value = share;
                    ApplyRowValues(row);
                }
                // The total is recomputed once, after all rows have been written, rather than once
                // per row.
                this.RecalculateTotal();
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
            finally
            {
                ((SuperGridControl)this.grid).PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Copies the selected pair's next-order amount to every other row that has a snapshot.
        /// Unlike the split handler, this one does not filter on the active or real-market flags.
        /// </summary>
        private void ValidateSpreadValues(object c, EventArgs e)
        {
            object selected = this.rowState.monitor;
            this.rowState.monitor = null;
            this.selectedRow = null;
            GridColumn column = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(this.grid, ColumnId.NextOrderAmount, ((SuperGridControl)this.grid).PrimaryGrid, 'Ο', 995) as GridColumn;
            if (column == null)
            {
                return;
            }
            // When no pair was captured there is no source amount, so the handler stops without a
            // message.
            if ((PairSettingsSnapshot)selected == null)
            {
                return;
            }
            double amount = ((PairSettingsSnapshot)selected).RealMarketNextOrderAmount;
            // NaN, zero and values up to double.Epsilon are rejected with an error before any row
            // is touched.
            if (double.IsNaN(amount) || amount <= double.Epsilon)
            {
                ShowTaskError<string, IWin32Window, string>(FrmRealMarketSettings.ႼႣ(), FrmRealMarketSettings.ႼႤ(), true, null, 50, 7);
                return;
            }
            ((SuperGridControl)this.grid).PrimaryGrid.BeginDataUpdate();
            try
            {
                foreach (GridRow row in ((SuperGridControl)this.grid).PrimaryGrid.Rows)
                {
                    if (!(row is GridRow))
                    {
                        continue;
                    }
                    PairSettingsSnapshot pair = PairsSpreadView.GetTag<GridElement>(row, 'ό', 'ι') as PairSettingsSnapshot;
                    if (pair == null)
                    {
                        continue;
                    }
                    // This reference comparison skips the source row, which already holds the
                    // amount.
                    if (pair == selected)
                    {
                        continue;
                    }
                    pair.RealMarketNextOrderAmount = amount;
                    row.Cells[column].Value = amount;
                    ApplyRowValues(row);
                }
                this.RecalculateTotal();
            }
            catch (Exception exception)
            {
                Logger.Overspread.Error(exception);
            }
            finally
            {
                ((SuperGridControl)this.grid).PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// These four handlers only forward to the check and uncheck helpers, which adds no extra
        /// logic.
        /// </summary>
        private void HandleActionOne(object c, EventArgs e)
        {
            this.CheckAllCells();
        }

        private void HandleActionTwo(object c, EventArgs e)
        {
            this.UncheckAllCells();
        }

        private void HandleActionThree(object c, EventArgs e)
        {
            this.CheckAllCellsByColumn();
        }

        private void HandleActionFour(object c, EventArgs e)
        {
            this.UncheckAllCellsByColumn();
        }

        /// <summary>
        /// Resets one row to fixed defaults: buy level -2, sell level 2, flat level 0 and rebalance
        /// 20. Both the captured snapshot and the captured row are required. If either is missing,
        /// the handler returns after clearing the shared context.
        /// </summary>
        private void ApplyRowDefaults(object c, EventArgs e)
        {
            object selected = this.rowState.monitor;
            GridRow row = this.selectedRow;
            this.rowState.monitor = null;
            this.selectedRow = null;
            PairSettingsSnapshot pair = selected as PairSettingsSnapshot;
            if (pair == null)
            {
                return;
            }
            if (row == null)
            {
                return;
            }
            // The snapshot is updated first, and the cells are then filled from its fields, so the
            // display matches the model.
            pair.BuyLevel = -2.0;
            pair.SellLevel = 2.0;
            pair.FlatLevel = 0.0;
            pair.RebalancePercent = 20.0;
            // Each cell is found by its column id within the captured row.
            GridCell buyCell = frmInvalidData_it.Ⴍ<object, GridRow, beeSuperGrid>(this.grid, row, ColumnId.BuyLevel, 592, 611);
            GridCell sellCell = frmInvalidData_it.Ⴍ<object, GridRow, beeSuperGrid>(this.grid, row, ColumnId.SellLevel, 662, 677);
            GridCell flatCell = frmInvalidData_it.Ⴍ<object, GridRow, beeSuperGrid>(this.grid, row, ColumnId.FlatLevel, 659, 672);
            GridCell rebalanceCell = frmInvalidData_it.Ⴍ<object, GridRow, beeSuperGrid>(this.grid, row, ColumnId.RebalancePercent, 355, 336);
            CellValueHelper.ႣႣ<object, GridCell>(buyCell, pair.BuyLevel, 840, 824);
            sellCell.Value = pair.SellLevel;
            flatCell.Value = pair.FlatLevel;
            rebalanceCell.Value = pair.RebalancePercent;
            // The row is asked to redraw so that the new values appear.
            row.InvalidateRender();
        }
    }
}
