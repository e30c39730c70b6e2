/*
 * Row commands for the asset grid: one applies optimized buy and sell levels to the pending row,
 * one sets fixed levels on every tagged row, and one applies each tagged row's own optimized
 * levels to all of them. Each handler first takes and clears the pending snapshot and row held in
 * settings.ownerCharts and currentRow. It then updates the StrategySnapshot model, writes the same
 * values into the matching grid cells and repaints the row. The two all-row passes run between
 * BeginPanelUpdate and EndDataUpdate and log any exception instead of rethrowing it.
 */
using System;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

namespace App.Charting
{
    internal sealed partial class AssetGridPanel : UserControl
    {
        private void CopyRowValues(object sender, EventArgs e)
        {
            // Both pending values are read and then cleared before any early return, so a click
            // always consumes them, and a second call without a new selection returns at the
            // snapshot check.
            StrategySnapshot snapshot = settings.ownerCharts as StrategySnapshot;
            GridContainer container = currentRow;

            settings.ownerCharts = null;
            currentRow = null;
            if (snapshot == null)
                return;

            // Only a GridRow has the cells written below; any other container ends the command
            // with the snapshot unchanged.
            GridRow row = container as GridRow;
            if (row == null)
                return;

            // A level is copied only when the check returns false; otherwise the existing value is
            // kept, so a BuyLevel of -2 stays -2 when OptimizedDownLevel fails the check.
            if (!frmOverspreadNotification.IsNotNumber(snapshot.OptimizedDownLevel, 582, 'Ȳ'))
                snapshot.BuyLevel = snapshot.OptimizedDownLevel;
            if (!frmOverspreadNotification.IsNotNumber(snapshot.OptimizedUpLevel, 274, 'Ŧ'))
                snapshot.SellLevel = snapshot.OptimizedUpLevel;
            // Flat and rebalance always get 0 and 20, whatever the optimized results, as in both
            // all-row commands.
            snapshot.FlatLevel = 0;
            snapshot.RebalancePercent = 20;

            GridCell cBuy = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.BuyLevel, 501, 'ǟ');
            GridCell cSell = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.SellLevel, 600, 'ɲ');
            GridCell cFlat = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.FlatLevel, 52, '\u001E');
            GridCell cRebalance = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.Rebalance, 456, 'Ǣ');

            // Cells are filled from the snapshot after it is updated, so the grid shows what the
            // model holds; this single-row path assigns Value directly and opens no panel update.
            cBuy.Value = snapshot.BuyLevel;
            cSell.Value = snapshot.SellLevel;
            cFlat.Value = snapshot.FlatLevel;
            cRebalance.Value = snapshot.RebalancePercent;

            row.InvalidateRender();
        }

        private void RefreshRows(object sender, EventArgs e)
        {
            settings.ownerCharts = null;
            currentRow = null;
            // The update is opened before the try, so the finally block closes it even when a row
            // throws partway through.
            ctlCointegrationResult_it.BeginPanelUpdate<GridPanel>(FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(superGrid, 81, 'R'), 558, 'Ș');
            try
            {
                CustomCollection<GridElement> rows = (CustomCollection<GridElement>)ZScoreBacktestResult.GetRows<GridContainer>(FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(superGrid, 449, 'ǂ'), 960, 964);
                foreach (GridRow row in rows)
                {
                    if (row == null)
                        continue;

                    StrategySnapshot snapshot = lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(row, 'B', 27) as StrategySnapshot;
                    if (snapshot == null)
                        continue;

                    // Every tagged row gets the same fixed levels, -2 buy and 2 sell, and its
                    // optimized levels are ignored.
                    snapshot.BuyLevel = -2;
                    snapshot.SellLevel = 2;
                    snapshot.FlatLevel = 0;
                    snapshot.RebalancePercent = 20;

                    GridCell cBuy = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.BuyLevel, 128, 'ª');
                    GridCell cSell = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.SellLevel, 576, 'ɪ');
                    GridCell cFlat = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.FlatLevel, 981, 'Ͽ');
                    GridCell cRebalance = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.Rebalance, 521, 'ȣ');

                    // Buy and sell go through SetCellValue, while flat and rebalance are assigned
                    // to Value directly.
                    Columns_it.SetCellValue<object, GridCell>(cBuy, snapshot.BuyLevel, 285, 308);
                    Columns_it.SetCellValue<object, GridCell>(cSell, snapshot.SellLevel, 69, 108);
                    cFlat.Value = snapshot.FlatLevel;
                    cRebalance.Value = snapshot.RebalancePercent;

                    row.InvalidateRender();
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining rows, rows already handled keep their new
                // values, and the error is only logged.
                Logger.Overspread.Error(ex);
            }
            finally
            {
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void ResetRows(object sender, EventArgs e)
        {
            settings.ownerCharts = null;
            currentRow = null;
            ctlCointegrationResult_it.BeginPanelUpdate<GridPanel>(FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(superGrid, 645, 'ʆ'), 295, 'đ');
            try
            {
                CustomCollection<GridElement> rows = (CustomCollection<GridElement>)ZScoreBacktestResult.GetRows<GridContainer>(FrmRealMarketSettingsHeaders_it.GetPrimaryGridPanel<SuperGridControl>(superGrid, 991, 'Ϝ'), 686, 682);
                // Elements are cast with as, so a non-row element is skipped and the pass goes on.
                foreach (GridElement element in rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;

                    StrategySnapshot snapshot = lorriTix.Resources.Forms.MainForm.Common.GetElementTag<GridElement>(row, 'ú', 163) as StrategySnapshot;
                    if (snapshot == null)
                        continue;

                    // Same rule as CopyRowValues, applied per row: each row takes its own
                    // optimized levels where the check returns false and keeps its current ones
                    // otherwise.
                    if (!frmOverspreadNotification.IsNotNumber(snapshot.OptimizedDownLevel, 840, '̼'))
                        snapshot.BuyLevel = snapshot.OptimizedDownLevel;
                    if (!frmOverspreadNotification.IsNotNumber(snapshot.OptimizedUpLevel, 154, 'î'))
                        snapshot.SellLevel = snapshot.OptimizedUpLevel;
                    snapshot.FlatLevel = 0;
                    snapshot.RebalancePercent = 20;

                    GridCell cBuy = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.BuyLevel, 138, '\u00A0');
                    GridCell cSell = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.SellLevel, 296, 'Ă');
                    GridCell cFlat = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.FlatLevel, 799, '̵');
                    GridCell cRebalance = ctlSpreadViewTechnical_it.FindGridCell<beeSuperGrid, object, GridRow>(superGrid, row, ColumnKind.Rebalance, 269, 'ħ');

                    // Here only the buy cell goes through SetCellValue; sell is assigned directly.
                    Columns_it.SetCellValue<object, GridCell>(cBuy, snapshot.BuyLevel, 188, 149);
                    cSell.Value = snapshot.SellLevel;
                    cFlat.Value = snapshot.FlatLevel;
                    cRebalance.Value = snapshot.RebalancePercent;

                    row.InvalidateRender();
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
            finally
            {
                superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Both menu handlers only forward to ExpandRows and CollapseRows and ignore the sender and
        /// event arguments.
        /// </summary>
        private void OnFirstMenuClick(object sender, EventArgs e)
        {
            ExpandRows();
        }

        private void OnSecondMenuClick(object sender, EventArgs e)
        {
            CollapseRows();
        }
    }
}
