/*
 * Event handlers that bulk-edit a grid of pair settings: one splits an amount the user enters
 * evenly across the active or real-market rows, one copies the selected row's next-order amount
 * onto every other row, and one resets the selected row's levels to fixed defaults. Each handler
 * first reads the pending selection from the host and then clears it, so a selection serves a
 * single action. Row edits write both the PairSettings attached to the row and the visible cell,
 * then recalculate the row through UpdateRowValues. The two bulk edits run inside a grid data
 * update that is closed in a finally block.
 */
namespace Cointegration
{
    internal sealed partial class PairsGridControl : System.Windows.Forms.UserControl
    {
        private void RefreshPairRows(object c, System.EventArgs e)
        {
            // Captures the pending selection, then clears it on the host, so the selection is used
            // up even when this handler returns early.
            PairSettings selected = gridHost.SelectedSettings;
            gridHost.SelectedSettings = null;
            gridHost.SelectedRow = null;
            // Without the next-order-amount column there is no cell to write, so the handler does
            // nothing.
            DevComponents.DotNetBar.SuperGrid.GridColumn column = lorriTix.Resources.Classes.AssetInternalPosition.GetColumn<beeUI.beeSuperGrid, DevComponents.DotNetBar.SuperGrid.GridPanel, object>(gridHost.Grid, ColumnId.NextOrderAmount, lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.Grid, 483, 504), 458, 'ƭ') as DevComponents.DotNetBar.SuperGrid.GridColumn;
            if (column == null)
            {
                return;
            }

            // The first pass counts the rows that will receive a share: rows whose attached
            // PairSettings is active or real-market enabled. Rows without settings are ignored.
            int count = 0;
            foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in (DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<DevComponents.DotNetBar.SuperGrid.GridElement>)GridCollections.GetRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.Grid, 786, 777), 'Ĵ', 272))
            {
                if (row == null)
                {
                    continue;
                }
                PairSettings settings = BinarySerializers.GetElementTag<DevComponents.DotNetBar.SuperGrid.GridElement>(row, 181, 'Ò') as PairSettings;
                if (settings != null && (settings.IsActive || settings.RealMarketEnabled))
                {
                    count++;
                }
            }

            // With no eligible rows the split would divide by zero, so the user is told no pairs
            // qualify and nothing changes.
            if (count < 1)
            {
                GridCollections.ShowMessage<string, System.Windows.Forms.IWin32Window, string>(lorriTix.Resources.Forms.FrmRealMarketSettings.MessageTitle(), lorriTix.Resources.Forms.FrmRealMarketSettings.NoPairsText(), true, null, 'Ș', 553);
                return;
            }

            // The dialog is seeded with the selected row's current amount, or 0 when nothing was
            // selected.
            double amount = selected != null ? selected.NextOrderAmount : 0d;
            using (DataFeed.Selections.FrmSplitAmount form = new DataFeed.Selections.FrmSplitAmount(amount))
            {
                // Closing the dialog without OK leaves every row unchanged.
                if (lorriTix.Resources.Classes.AssetInternalPosition_it.ShowDialog<System.Windows.Forms.Form>(form, 523, 'ȥ') != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                amount = lorriTix.TALNOTIXResult.GetAmount<DataFeed.Selections.FrmSplitAmount>(form, 886, '̭');
            }

            // Rejects amounts that fail the price check and any amount below double.Epsilon, which
            // includes zero and negatives.
            if (!PairOrder.IsValidPriceCheck(amount, 279, 383) || amount < double.Epsilon)
            {
                return;
            }

            // Even split: for example, 1000 over 4 eligible rows gives 250 per row. The second
            // loop uses the same filter as the counting loop, so the shares add back up to the
            // entered amount.
            double share = amount / count;
            PairOrder.BeginGridUpdate<DevComponents.DotNetBar.SuperGrid.GridPanel>(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.Grid, 372, 367), 434, 'ǁ');
            try
            {
                foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in (DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<DevComponents.DotNetBar.SuperGrid.GridElement>)GridCollections.GetRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.Grid, 696, 675), 'ȧ', 515))
                {
                    if (row == null)
                    {
                        continue;
                    }
                    PairSettings settings = BinarySerializers.GetElementTag<DevComponents.DotNetBar.SuperGrid.GridElement>(row, 905, 'Ϯ') as PairSettings;
                    if (settings == null || !(settings.IsActive || settings.RealMarketEnabled))
                    {
                        continue;
                    }
                    // The settings object and the visible cell both receive the share, so the
                    // model and the display agree before UpdateRowValues recalculates the row.
                    settings.NextOrderAmount = share;
                    row.Cells[column].Value = share;
                    UpdateRowValues(row);
                }
                // The total label is refreshed once, after every row has changed.
                UpdateTotalLabel();
            }
            catch (System.Exception ex)
            {
                // A failure partway through is logged and swallowed, and rows already updated keep
                // their new amount.
                zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)gridHost.Grid).PrimaryGrid.EndDataUpdate();
            }
        }

        private void ApplyPairSelection(object c, System.EventArgs e)
        {
            // Consumes and clears the pending selection in the same way as the split handler.
            PairSettings selected = gridHost.SelectedSettings;
            gridHost.SelectedSettings = null;
            gridHost.SelectedRow = null;
            DevComponents.DotNetBar.SuperGrid.GridColumn column = lorriTix.Resources.Classes.AssetInternalPosition.GetColumn<beeUI.beeSuperGrid, DevComponents.DotNetBar.SuperGrid.GridPanel, object>(gridHost.Grid, ColumnId.NextOrderAmount, lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.Grid, 917, 910), 350, 'Ĺ') as DevComponents.DotNetBar.SuperGrid.GridColumn;
            // Needs both the amount column and a selected row to copy from.
            if (column == null || selected == null)
            {
                return;
            }

            double amount = selected.NextOrderAmount;
            // The source amount must pass the price check and be strictly above double.Epsilon;
            // otherwise the user sees an invalid-amount message and nothing is copied.
            if (!PairOrder.IsValidPriceCheck(amount, 574, 598) || amount <= double.Epsilon)
            {
                GridCollections.ShowMessage<string, System.Windows.Forms.IWin32Window, string>(lorriTix.Resources.Forms.FrmRealMarketSettings.MessageTitle(), lorriTix.Resources.Forms.FrmRealMarketSettings.InvalidAmountText(), true, null, 'ɘ', 617);
                return;
            }

            PairOrder.BeginGridUpdate<DevComponents.DotNetBar.SuperGrid.GridPanel>(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.Grid, 302, 309), 856, '̫');
            try
            {
                foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in (DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<DevComponents.DotNetBar.SuperGrid.GridElement>)GridCollections.GetRows<DevComponents.DotNetBar.SuperGrid.GridContainer>(lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetPrimaryGrid<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(gridHost.Grid, 248, 227), 'Ǚ', 509))
                {
                    if (row == null)
                    {
                        continue;
                    }
                    PairSettings settings = BinarySerializers.GetElementTag<DevComponents.DotNetBar.SuperGrid.GridElement>(row, 289, 'ņ') as PairSettings;
                    // Skips the source row by reference. Unlike the split, every other row with
                    // settings is updated whether or not it is active; with a selected amount of
                    // 500, each other row ends at 500.
                    if (settings == null || settings == selected)
                    {
                        continue;
                    }
                    settings.NextOrderAmount = amount;
                    // Writes the cell through the grid helpers so the displayed value matches the
                    // settings object.
                    lorriTix.Resources.Forms.FrmRealMarketSettings_it.GetCell<DevComponents.DotNetBar.SuperGrid.GridColumn, DevComponents.DotNetBar.SuperGrid.GridCellCollection>(lorriTix.Resources.Forms.frmSpreadGridView_it.GetRowCells<DevComponents.DotNetBar.SuperGrid.GridRow>(row, '\u0088', 160), column, 'ȋ', 'ɐ').Value = amount;
                    UpdateRowValues(row);
                }
                UpdateTotalLabel();
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
            finally
            {
                ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)gridHost.Grid).PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// These four click handlers ignore their arguments and forward to the marking and detail
        /// toggles.
        /// </summary>
        private void OnClearClick(object c, System.EventArgs e)
         => EnableMarking();
        private void OnRefreshClick(object c, System.EventArgs e)
         => DisableMarking();
        private void OnExportClick(object c, System.EventArgs e)
         => EnableDetail();
        private void OnSettingsClick(object c, System.EventArgs e)
         => DisableDetail();

        private void UpdatePairCells(object c, System.EventArgs e)
        {
            // Reads both the selected settings and its row before clearing them; if either is
            // missing there is nothing to reset.
            PairSettings selected = gridHost.SelectedSettings;
            DevComponents.DotNetBar.SuperGrid.GridRow row = gridHost.SelectedRow;
            gridHost.SelectedSettings = null;
            gridHost.SelectedRow = null;
            if (selected == null || row == null)
            {
                return;
            }

            // Resets the pair to fixed levels: buy at -2, sell at 2, flat at 0 and a 20 percent
            // rebalance.
            selected.BuyLevel = -2d;
            selected.SellLevel = 2d;
            selected.FlatLevel = 0d;
            selected.RebalancePercent = 20d;
            DevComponents.DotNetBar.SuperGrid.GridCell buyCell = MarketOrderGridView.GetGridCell<beeUI.beeSuperGrid, object, DevComponents.DotNetBar.SuperGrid.GridRow>(gridHost.Grid, row, ColumnId.BuyLevel, 'ĝ', 277);
            DevComponents.DotNetBar.SuperGrid.GridCell sellCell = MarketOrderGridView.GetGridCell<beeUI.beeSuperGrid, object, DevComponents.DotNetBar.SuperGrid.GridRow>(gridHost.Grid, row, ColumnId.SellLevel, 'Ć', 270);
            DevComponents.DotNetBar.SuperGrid.GridCell flatCell = MarketOrderGridView.GetGridCell<beeUI.beeSuperGrid, object, DevComponents.DotNetBar.SuperGrid.GridRow>(gridHost.Grid, row, ColumnId.FlatLevel, 'Ο', 919);
            DevComponents.DotNetBar.SuperGrid.GridCell rebalanceCell = MarketOrderGridView.GetGridCell<beeUI.beeSuperGrid, object, DevComponents.DotNetBar.SuperGrid.GridRow>(gridHost.Grid, row, ColumnId.RebalancePercent, '}', 117);
            // The buy cell is set through SetCellValue while the other three are assigned
            // directly; all four take the values just stored on the settings.
            lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.SetCellValue<DevComponents.DotNetBar.SuperGrid.GridCell, object>(buyCell, selected.BuyLevel, '͐', 773);
            sellCell.Value = selected.SellLevel;
            flatCell.Value = selected.FlatLevel;
            rebalanceCell.Value = selected.RebalancePercent;
            // Forces the row to redraw so the new levels show at once.
            row.InvalidateRender();
        }
    }
}
