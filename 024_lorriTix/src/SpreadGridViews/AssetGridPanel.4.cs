/*
 * Context-menu handlers for the asset grid that write Real Market amounts or default trading
 * levels into both each row's PairSettingsSnapshot (held in GridRow.Tag) and the matching grid
 * cells. Every handler that uses currentItem and currentRow copies them into locals first and then
 * clears both fields, so each menu action uses the captured row only once. Bulk updates run inside
 * BeginDataUpdate/EndDataUpdate, refresh each changed row, then refresh the summary, and log any
 * exception instead of letting it escape. The four toolbar handlers only forward to the check and
 * flag helpers.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace SpreadGridViews
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        /// <summary>
        /// Splits one total amount evenly across every row that is active or has Real Market
        /// enabled. The rows are counted before the dialog opens so the per-row share is known
        /// before any row changes.
        /// </summary>
        private void ApplySplitAmount(object c, EventArgs e)
        {
            Object selectedItem = currentItem;

            // The fields are cleared before any early return below, so a cancelled or failed
            // action still uses up the captured selection.
            currentItem = null;
            currentRow = null;

            GridColumn amountColumn = lorriTix.Resources.Forms.MainForm.Common_it.FindColumn(superGrid, (object)ColumnId.RealMarketAmount, superGrid.PrimaryGrid) as GridColumn;

            // Without the amount column no cell can be written, so the handler does nothing.
            if (amountColumn == null)
            {
                return;
            }

            int count = 0;

            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;

                if (row == null)
                {
                    continue;
                }

                PairSettingsSnapshot settings = row.Tag as PairSettingsSnapshot;

                if (settings == null)
                {
                    continue;
                }

                // A row is skipped only when it is both inactive and Real Market disabled. If
                // either flag is set, the row counts.
                if (!settings.IsActive && !settings.RealMarketEnabled)
                {
                    continue;
                }

                count++;
            }

            // With no qualifying rows the amount cannot be divided, and count stays above zero
            // from here on.
            if (count < 1)
            {
                lorriTix.Resources.Controls.ctlCointegrationMonitor_it.ShowMessage(lorriTix.Resources.Forms.FrmRealMarketSettings.GetWarningCaption(), lorriTix.Resources.Forms.FrmRealMarketSettings.GetNoRowsMessage(), true, null);

                return;
            }

            double totalAmount;

            // The dialog is pre-filled with the clicked row's current amount, or 0 when no
            // snapshot was captured.
            if (selectedItem is PairSettingsSnapshot)
            {
                totalAmount = (selectedItem as PairSettingsSnapshot).RealMarketTotalAmount;
            }
            else
            {
                totalAmount = 0;
            }

            using (DataFeed.Selections.FrmSplitAmount amountForm = new DataFeed.Selections.FrmSplitAmount(totalAmount))
            {
                if (amountForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                totalAmount = lorriTix.ctlSpreadViewComplete.GetSplitAmount(amountForm);
            }

            if (!lorriTix.Resources.Controls.CtlPairsPortfolio_it.IsValidNumber(totalAmount))
            {
                return;
            }

            // Zero, negative and near-zero totals are dropped silently. Invalid numbers are also
            // dropped without a message.
            if (totalAmount < double.Epsilon)
            {
                return;
            }

            // For example, a total of 1000 over 4 qualifying rows gives 250 per row.
            double amountPerRow = totalAmount / count;

            superGrid.PrimaryGrid.BeginDataUpdate();

            try
            {
                foreach (GridElement element in superGrid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;

                    if (row == null)
                    {
                        continue;
                    }

                    PairSettingsSnapshot settings = row.Tag as PairSettingsSnapshot;

                    if (settings == null)
                    {
                        continue;
                    }

                    // This filter must stay the same as the counting loop above. Otherwise the
                    // shares would no longer add up to the entered total.
                    if (!settings.IsActive && !settings.RealMarketEnabled)
                    {
                        continue;
                    }

                    // The snapshot and the cell are both set so that the model and the display
                    // agree before RefreshRow runs.
                    settings.RealMarketTotalAmount = amountPerRow;

                    row.Cells[amountColumn].Value = amountPerRow;

                    RefreshRow(row);
                }

                RefreshSummary();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                // EndDataUpdate runs in finally, so the grid leaves update mode even when a row
                // refresh throws.
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Copies the clicked row's Real Market amount to every other row that has a snapshot,
        /// whatever its active or enabled flags.
        /// </summary>
        private void ApplyToSelectedRows(object c, EventArgs e)
        {
            Object selectedItem = currentItem;

            currentItem = null;
            currentRow = null;

            GridColumn amountColumn = lorriTix.Resources.Forms.MainForm.Common_it.FindColumn(superGrid, (object)ColumnId.RealMarketAmount, superGrid.PrimaryGrid) as GridColumn;

            if (amountColumn == null)
            {
                return;
            }

            double amount;

            if (selectedItem is PairSettingsSnapshot)
            {
                amount = ((PairSettingsSnapshot)selectedItem).RealMarketTotalAmount;
            }
            else
            {
                // Without a captured snapshot there is no source amount, so the handler returns
                // without any message.
                return;
            }

            if (!lorriTix.Resources.Controls.CtlPairsPortfolio_it.IsValidNumber(amount))
            {
                lorriTix.Resources.Controls.ctlCointegrationMonitor_it.ShowMessage(lorriTix.Resources.Forms.FrmRealMarketSettings.GetWarningCaption(), lorriTix.Resources.Forms.FrmRealMarketSettings.GetInvalidAmountMessage(), true, null);

                return;
            }

            // BeginDataUpdate is called only on the valid path, before the try block, so every
            // EndDataUpdate in finally has a matching begin.
            if (!(amount <= double.Epsilon))
            {
                superGrid.PrimaryGrid.BeginDataUpdate();
            }
            else
            {
                lorriTix.Resources.Controls.ctlCointegrationMonitor_it.ShowMessage(lorriTix.Resources.Forms.FrmRealMarketSettings.GetWarningCaption(), lorriTix.Resources.Forms.FrmRealMarketSettings.GetInvalidAmountMessage(), true, null);

                return;
            }

            try
            {
                foreach (GridElement element in superGrid.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;

                    if (row == null)
                    {
                        continue;
                    }

                    PairSettingsSnapshot settings = row.Tag as PairSettingsSnapshot;

                    if (settings == null)
                    {
                        continue;
                    }

                    // The source row is skipped by reference comparison. Its value already equals
                    // the amount.
                    if (settings == selectedItem as PairSettingsSnapshot)
                    {
                        continue;
                    }

                    settings.RealMarketTotalAmount = amount;

                    row.Cells[amountColumn].Value = amount;

                    RefreshRow(row);
                }

                RefreshSummary();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// The four toolbar handlers below do nothing but forward to CheckAll, UncheckAll,
        /// SetFlagOn and SetFlagOff.
        /// </summary>
        private void OnRefreshClick(object c, EventArgs e)
        {
            CheckAll();
        }

        private void OnReloadClick(object c, EventArgs e)
        {
            UncheckAll();
        }

        private void OnExportClick(object c, EventArgs e)
        {
            SetFlagOn();
        }

        private void OnClearClick(object c, EventArgs e)
        {
            SetFlagOff();
        }

        /// <summary>
        /// Resets the clicked row to fixed levels: buy -2, sell 2, flat 0 and rebalance 20.
        /// </summary>
        private void RenderRows(object c, EventArgs e)
        {
            PairSettingsSnapshot settings = currentItem;
            GridRow row = currentRow;

            currentItem = null;
            currentRow = null;

            // Both the snapshot and the row must have been captured. If either is missing, nothing
            // is changed.
            if (settings == null)
            {
                return;
            }

            if (row == null)
            {
                return;
            }

            settings.BuyLevel = -2;

            settings.SellLevel = 2;

            settings.FlatLevel = 0;

            settings.RebalancePercent = 20;

            GridCell buyCell = GridCellHelper.GetCell(superGrid, row, (object)ColumnId.BuyLevel);
            GridCell sellCell = GridCellHelper.GetCell(superGrid, row, (object)ColumnId.SellLevel);
            GridCell flatCell = GridCellHelper.GetCell(superGrid, row, (object)ColumnId.FlatLevel);
            GridCell rebalanceCell = GridCellHelper.GetCell(superGrid, row, (object)ColumnId.RebalancePercent);

            // The cells are filled from the snapshot after it is updated, so the displayed values
            // match the stored ones.
            buyCell.Value = settings.BuyLevel;

            sellCell.Value = settings.SellLevel;

            flatCell.Value = settings.FlatLevel;

            rebalanceCell.Value = settings.RebalancePercent;

            // InvalidateRender redraws only this row. Unlike the bulk handlers, RefreshRow and
            // RefreshSummary are not called here.
            row.InvalidateRender();
        }
    }
}
