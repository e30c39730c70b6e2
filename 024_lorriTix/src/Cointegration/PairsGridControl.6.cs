/*
 * Pushes trading levels from each pair's PairSettings into the Buy, Sell, Flat and Rebalance cells
 * of its grid row, either for the selected row alone or for every row of gridHost.dn's
 * PrimaryGrid. ProcessPairRows and UpdatePairGrid copy the DownLevel and UpLevel bands into the
 * buy and sell levels, while RefreshScanGrid resets every pair to fixed defaults. Each path writes
 * the PairSettings fields first and then copies those same fields into the cells, so the object
 * and the grid row stay in step. The batch methods clear the stored selection before touching
 * rows.
 */
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;

namespace Cointegration
{
    internal sealed partial class PairsGridControl : UserControl
    {
        /// <summary>
        /// Works on the single selected row only, and does nothing unless both
        /// gridHost.SelectedPair and gridHost.SelectedRow are set.
        /// </summary>
        private void ProcessPairRows(object c, EventArgs e)
        {
            PairSettings myPair = gridHost.SelectedPair;
            GridRow gr = gridHost.SelectedRow;
            if (myPair == null)
                return;
            if (gr == null)
                return;

            // take the bands as levels
            if (!NumberChecks.IsNaN(myPair.DownLevel, 797, 808))
                myPair.BuyLevel = myPair.DownLevel;
            if (!NumberChecks.IsNaN(myPair.UpLevel, 878, 859))
                myPair.SellLevel = myPair.UpLevel;
            // FlatLevel and RebalancePercent are overwritten unconditionally, whereas BuyLevel and
            // SellLevel change only when NumberChecks.IsNaN returns false for the band, so a band
            // that fails the check leaves the earlier level in place.
            myPair.FlatLevel = 0d;
            myPair.RebalancePercent = 20d;

            // get cells
            GridCell _buy = MarketOrderGridView.GetGridCell(gridHost.dn, gr, (object)ColumnId.BuyLevel, 'ȍ', 517);
            GridCell _sell = MarketOrderGridView.GetGridCell(gridHost.dn, gr, (object)ColumnId.SellLevel, 'τ', 972);
            GridCell _flat = MarketOrderGridView.GetGridCell(gridHost.dn, gr, (object)ColumnId.FlatLevel, 'Ę', 272);
            GridCell _rebalance = MarketOrderGridView.GetGridCell(gridHost.dn, gr, (object)ColumnId.RebalancePercent, 'Ǘ', 479);

            // values
            _buy.Value = myPair.BuyLevel;
            _sell.Value = myPair.SellLevel;
            _flat.Value = myPair.FlatLevel;
            _rebalance.Value = myPair.RebalancePercent;

            // The cell values are set before the row is invalidated so that its redraw shows them.
            gr.InvalidateRender();
        }

        private void RefreshScanGrid(object c, EventArgs e)
        {
            // With the selection cleared, a later ProcessPairRows call returns early until a row
            // is selected again.
            gridHost.SelectedPair = null;
            gridHost.SelectedRow = null;

            PairOrder.BeginGridUpdate(gridHost.dn.PrimaryGrid, 194, '±');
            // The try starts after BeginGridUpdate, and EndDataUpdate sits in finally so it still
            // runs when a row throws.
            try
            {
                foreach (GridElement element in gridHost.dn.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;

                    // Rows whose tag is not a PairSettings are skipped and left unchanged.
                    PairSettings myPair = BinarySerializers.GetElementTag(row, 725, 'ʲ') as PairSettings;
                    if (myPair == null)
                        continue;

                    // default levels
                    myPair.BuyLevel = -2d;
                    myPair.SellLevel = 2d;
                    myPair.FlatLevel = 0d;
                    // These fixed defaults ignore the bands, so every tagged row ends up showing
                    // -2, 2, 0 and 20 in its Buy, Sell, Flat and Rebalance cells.
                    myPair.RebalancePercent = 20d;

                    // get cells
                    GridCell _buy = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.BuyLevel, 'Φ', 942);
                    GridCell _sell = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.SellLevel, 'Ǉ', 463);
                    GridCell _flat = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.FlatLevel, 'g', 111);
                    GridCell _rebalance = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.RebalancePercent, '\u0010', 24);

                    // values
                    _buy.Value = myPair.BuyLevel;
                    _sell.Value = myPair.SellLevel;
                    _flat.Value = myPair.FlatLevel;
                    _rebalance.Value = myPair.RebalancePercent;

                    row.InvalidateRender();
                }
            }
            catch (Exception exc)
            {
                // The catch is outside the loop, so an exception in one row stops the remaining
                // rows from being updated, and the error is logged rather than rethrown.
                Logger.Overspread.Error(exc);
            }
            finally
            {
                gridHost.dn.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Same pass as RefreshScanGrid, but with ProcessPairRows' band logic applied to every
        /// tagged row; for example DownLevel -1.8 and UpLevel 2.1 give cells -1.8, 2.1, 0 and 20.
        /// </summary>
        private void UpdatePairGrid(object c, EventArgs e)
        {
            gridHost.SelectedPair = null;
            gridHost.SelectedRow = null;

            PairOrder.BeginGridUpdate(gridHost.dn.PrimaryGrid, 643, '˰');
            try
            {
                foreach (GridElement element in gridHost.dn.PrimaryGrid.Rows)
                {
                    GridRow row = element as GridRow;
                    if (row == null)
                        continue;

                    PairSettings myPair = BinarySerializers.GetElementTag(row, 475, 'Ƽ') as PairSettings;
                    if (myPair == null)
                        continue;

                    // take the bands as levels
                    if (!NumberChecks.IsNaN(myPair.DownLevel, 428, 409))
                        myPair.BuyLevel = myPair.DownLevel;
                    if (!NumberChecks.IsNaN(myPair.UpLevel, 78, 123))
                        myPair.SellLevel = myPair.UpLevel;
                    myPair.FlatLevel = 0d;
                    myPair.RebalancePercent = 20d;

                    // get cells
                    GridCell _buy = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.BuyLevel, 'X', 80);
                    GridCell _sell = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.SellLevel, 'Ξ', 918);
                    GridCell _flat = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.FlatLevel, 'Ʊ', 441);
                    GridCell _rebalance = MarketOrderGridView.GetGridCell(gridHost.dn, row, (object)ColumnId.RebalancePercent, 'v', 126);

                    // values
                    _buy.Value = myPair.BuyLevel;
                    _sell.Value = myPair.SellLevel;
                    _flat.Value = myPair.FlatLevel;
                    _rebalance.Value = myPair.RebalancePercent;

                    row.InvalidateRender();
                }
            }
            catch (Exception exc)
            {
                Logger.Overspread.Error(exc);
            }
            finally
            {
                gridHost.dn.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Both click handlers ignore their sender and event arguments and only call the filter
        /// methods.
        /// </summary>
        private void HandleClearClick(object c, EventArgs e)
        {
            EnableFilter();
        }

        private void HandleReloadClick(object c, EventArgs e)
        {
            DisableFilter();
        }
    }
}
