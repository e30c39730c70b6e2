/*
 * Handles clicks for the asset grid, applying order-amount and level edits to its strategy rows.
 * The amount handlers and ApplyRowValues first take the object held in settings.ownerCharts, then
 * clear it and currentRow, so a pending selection is used only once, whichever path follows. Each
 * row's StrategySnapshot comes from GetElementTag. Writes go to both the snapshot and the matching
 * grid cell, then ApplyRowBinding refreshes the row and UpdateTotalsText refreshes the totals.
 * Bulk edits open a panel update before the row loop and end it with EndDataUpdate in a finally
 * block, so the grid leaves update mode even if a row throws.
 */
using System;
using System.Windows.Forms;
using DataFeed.Selections;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using beeUI;
namespace App.Charting
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        private void OnSplitAmountClick(object c, EventArgs e)
        {
            object selected;
            selected = this.settings.ownerCharts;
            this.settings.ownerCharts = null;
            currentRow = null;
            // Without the NextOrderAmount column there is nowhere to write, so the handler stops
            // before counting rows.
            var column = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(superGrid, AssetGridPanel.ColumnKind.NextOrderAmount, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel(superGrid, 124, '\u007F'), 594, 570) as GridColumn;
            if (column == null) return;
            // The first pass only counts rows that are active or real-market enabled. The write
            // loop uses the same filter, so the divisor matches the number of rows that receive a
            // share.
            int count = 0;
            foreach (GridRow row in lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel(superGrid, 881, 'Ͳ').Rows)
            {
                if (row == null) continue;
                var snapshot = lorriTix.Resources.Forms.MainForm.Common.GetElementTag(row, 'ż', 293) as StrategySnapshot;
                if (snapshot == null || !(snapshot.Active || snapshot.RealMarketEnabled)) continue;
                count++;
            }
            // With no qualifying row, a message form is shown and nothing changes. This also keeps
            // the later division from ever dividing by zero.
            if (count < 1)
            {
                PairChartControl.CreateForm<string, string, IWin32Window>(
                lorriTix.Resources.Forms.FrmRealMarketSettings.GetLabelText(),
                lorriTix.Resources.Forms.FrmRealMarketSettings.GetHeaderText(), true, null, 792, 838);
                return;
            }
            double amount;
            // The dialog starts from the selected snapshot's amount, or from 0 when the selection
            // is not a snapshot.
            if (selected is StrategySnapshot current) amount = current.RealMarketNextOrderAmount; else amount = 0d;
            double share;
            // Cancelling the dialog returns without touching any row, and the using block disposes
            // the form on either path.
            using (var form = new FrmSplitAmount(amount))
                if (lorriTix.Resources.Forms.frmSpreadSymbols.ShowDialogResult(form, 224, 'Û') == DialogResult.OK) amount = lorriTix.Resources.Forms.FrmRealMarketSettings_it.GetAmount(form, 'ͅ', 788); else return;
            // Amounts that fail the price check are rejected. The Epsilon test also rejects zero
            // and negative amounts.
            if (!SpreadUtilities.IsPriceValid(amount, 591, 'ɒ') || amount < double.Epsilon) return;
            // The split is even: for example, 1000 over 4 qualifying rows writes 250 to each.
            share = amount / count;
            lorriTix.Resources.Controls.ctlCointegrationResult_it.BeginPanelUpdate(lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel(superGrid, 149, '\u0096'), 68, 'r');
            try
            {
                foreach (GridRow row in lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel(superGrid, 17, '\u0012').Rows)
                {
                    if (row == null) continue;
                    var snapshot = lorriTix.Resources.Forms.MainForm.Common.GetElementTag(row, 'ȹ', 608) as StrategySnapshot;
                    if (snapshot == null || !(snapshot.Active || snapshot.RealMarketEnabled)) continue;
                    snapshot.RealMarketNextOrderAmount = share;
                    row.Cells[column].Value = share;
                    ApplyRowBinding(row);
                }
                UpdateTotalsText();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so rows updated before the failure keep their
                // new amount.
                Logger.Overspread.Error(ex);
            }
            finally
            {
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void OnRecomputeClick(object c, EventArgs e)
        {
            object selected;
            selected = this.settings.ownerCharts;
            this.settings.ownerCharts = null;
            currentRow = null;
            var column = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetGridColumn(superGrid, AssetGridPanel.ColumnKind.NextOrderAmount, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel(superGrid, 415, 'Ɯ'), 531, 635) as GridColumn;
            if (column == null) return;
            // Only a snapshot selection can act as the source whose amount is copied.
            var source = selected as StrategySnapshot;
            if (source == null) return;
            double amount = source.RealMarketNextOrderAmount;
            // An invalid or non-positive source amount shows a message and leaves every row
            // unchanged.
            if (!SpreadUtilities.IsPriceValid(amount, 629, 'ɨ') || amount <= double.Epsilon)
            {
                PairChartControl.CreateForm<string, string, IWin32Window>(
                lorriTix.Resources.Forms.FrmRealMarketSettings.GetLabelText(),
                lorriTix.Resources.Forms.FrmRealMarketSettings.GetCaptionText(), true, null, 419, 509);
                return;
            }
            lorriTix.Resources.Controls.ctlCointegrationResult_it.BeginPanelUpdate(lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel(superGrid, 781, '̎'), 194, 'ô');
            try
            {
                foreach (GridRow row in lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel(superGrid, 359, 'Ť').Rows)
                {
                    if (row == null) continue;
                    var snapshot = lorriTix.Resources.Forms.MainForm.Common.GetElementTag(row, '\u0081', 216) as StrategySnapshot;
                    // Unlike the split, this loop overwrites every other row that has a snapshot,
                    // whatever its Active or RealMarketEnabled state. The source is skipped by
                    // reference.
                    if (snapshot == null || snapshot == source) continue;
                    snapshot.RealMarketNextOrderAmount = amount;
                    lorriTix.Resources.Forms.frmInvalidData.GetRowCells(row, 167, 206)[column].Value = amount;
                    ApplyRowBinding(row);
                }
                UpdateTotalsText();
            }
            catch (Exception ex)
            {
                // As in the split, a failure part-way leaves earlier rows already changed.
                Logger.Overspread.Error(ex);
            }
            finally
            {
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// These four handlers hold no logic of their own; each delegates to one row-check or
        /// filter method.
        /// </summary>
        private void OnRefreshClick(object c, EventArgs e)
        {
            CheckRows();
        }

        private void OnExportClick(object c, EventArgs e)
        {
            UncheckRows();
        }

        private void OnResetClick(object c, EventArgs e)
        {
            EnableFilter();
        }

        private void OnCloseClick(object c, EventArgs e)
        {
            DisableFilter();
        }

        private void ApplyRowValues(object c, EventArgs e)
        {
            // Both pending values are read and cleared before the null checks, so even an early
            // return consumes the selection.
            var snapshot = this.settings.ownerCharts as StrategySnapshot;
            var row = this.currentRow;
            this.settings.ownerCharts = null;
            this.currentRow = null;
            if (snapshot == null) return;
            if (row == null) return;
            // Fixed values are applied: buy at -2, sell at 2, flat at 0 and rebalance at 20. The
            // cells below are then filled from the snapshot, so the snapshot and the grid show the
            // same numbers.
            snapshot.BuyLevel = -2d;
            snapshot.SellLevel = 2d;
            snapshot.FlatLevel = 0d;
            snapshot.RebalancePercent = 20d;
            var buyCell = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(superGrid, row, AssetGridPanel.ColumnKind.BuyLevel, 430, 'Ƅ');
            var sellCell = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(superGrid, row, AssetGridPanel.ColumnKind.SellLevel, 429, 'Ƈ');
            var flatCell = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(superGrid, row, AssetGridPanel.ColumnKind.FlatLevel, 546, 'Ȉ');
            var rebalanceCell = lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.FindGridCell(superGrid, row, AssetGridPanel.ColumnKind.RebalancePercent, 671, 'ʵ');
            lorriTix.Resources.Controls.Columns_it.SetCellValue(buyCell, snapshot.BuyLevel, 602, 627);
            sellCell.Value = snapshot.SellLevel;
            flatCell.Value = snapshot.FlatLevel;
            rebalanceCell.Value = snapshot.RebalancePercent;
            // Only this row's cells changed, so only this row is redrawn.
            row.InvalidateRender();
        }
    }
}
