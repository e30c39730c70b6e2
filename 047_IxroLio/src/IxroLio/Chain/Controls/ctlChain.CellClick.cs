/*
 * Handles left-clicks on the option chain grid, acting only when editing is allowed and an
 * underlying is set. On a row without a tag, a strike-column click in the primary grid toggles the
 * filters. On a row tagged with a call/put option pair, the clicked column picks the action. Bid
 * and ask columns step the call or put quantity by one order block, pass the option through
 * FireOnAddOption and then FireOnSetOptionQuantity, show the new value and raise changedHandler.
 * Simulation columns add the option and forward its prices to the strategy, and position columns
 * hand the row to other row handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        private void OnGridCellClick(object sender, GridCellClickEventArgs e)
        {
            // Exits when editing is disabled, no underlying is set, the right button was used, or
            // the cell, its column or its row is missing; clicks in columns without a
            // GenericColumnTag are ignored too.
            if (!CanEdit) return;
            if (underlying == null) return;
            if (e.MouseEventArgs.Button == MouseButtons.Right) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridColumn == null) return;
            if (e.GridCell.GridRow == null) return;
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag ColumnTag)) return;
            // The tag's columnID is cast straight to ChainColumns, so column IDs must match that
            // enum's values.
            ChainColumns c = (ChainColumns)ColumnTag.columnID;

            // A row without a tag carries no option pair, so only a strike-column click in the
            // primary grid does anything here.
            if (e.GridCell.GridRow.Tag == null)
            {
                if (e.GridPanel != superGrid.PrimaryGrid) return;
                if (c != ChainColumns.Strike) return;
                OnFiltersToggled(sender, EventArgs.Empty);
                return;
            }

            // Option rows must carry both a call (Item1) and a put (Item2); if either is null, no
            // column does anything.
            Tuple<Option, Option> op = e.GridCell.GridRow.Tag as Tuple<Option, Option>;
            if (op == null) return;
            if (op.Item1 == null || op.Item2 == null) return;

            GridRow row = e.GridCell.GridRow;
            // Both quantity cells are looked up once; if one is null, the new quantity is still
            // sent on but not shown in the grid.
            GridCell cCell = superGrid.GetCell(row, ChainColumns.CALL_QTY) as GridCell;
            GridCell pCell = superGrid.GetCell(row, ChainColumns.PUT_QTY) as GridCell;

            switch (c)
            {
                case ChainColumns.CALL_ASK:
                    {
                        // The step is one block, which is 1 unless the symbol's block size passes
                        // IsValidPrice; with a cell value of 2 and a block size of 100, the ask
                        // click gives 102.
                        double currBlockQuantity = 1;
                        if (op.Item1.Symbol != null && op.Item1.Symbol.OrdersQuantityBlockSize.IsValidPrice())
                        {
                            currBlockQuantity = op.Item1.Symbol.OrdersQuantityBlockSize;
                        }
                        double Qrt = superGrid.GetDoubleCell(row, ChainColumns.CALL_QTY, 0) + currBlockQuantity;
                        // The result of the add is passed on to FireOnSetOptionQuantity, so the
                        // add has to run first.
                        var added = FireOnAddOption(row, op.Item1);
                        FireOnSetOptionQuantity(row, op.Item1, added, Qrt);
                        if (cCell != null)
                        {
                            cCell.Value = Qrt;
                        }
                        changedHandler?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                case ChainColumns.CALL_BID:
                    {
                        double currBlockQuantity = 1;
                        if (op.Item1.Symbol != null && op.Item1.Symbol.OrdersQuantityBlockSize.IsValidPrice())
                        {
                            currBlockQuantity = op.Item1.Symbol.OrdersQuantityBlockSize;
                        }
                        // The bid click subtracts one block with no lower bound, so a quantity of
                        // 0 with a block size of 1 becomes -1.
                        double Qrt = superGrid.GetDoubleCell(row, ChainColumns.CALL_QTY, 0) - currBlockQuantity;
                        var added = FireOnAddOption(row, op.Item1);
                        FireOnSetOptionQuantity(row, op.Item1, added, Qrt);
                        if (cCell != null)
                        {
                            cCell.Value = Qrt;
                        }
                        changedHandler?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                case ChainColumns.CallAddForSimulation:
                    {
                        // ManuallyAdded is set only when the result is an Option, so a null result
                        // is skipped by the type check.
                        var result = FireOnAddOption(row, op.Item1);
                        if (result is Option)
                        {
                            result.ManuallyAdded = true;
                        }
                        // Prices are forwarded even when the add returned no Option; TradingClass
                        // is null when the call has no symbol.
                        strategy.FireOnOptionSetPrices(underlying.Symbol.Identifier, op.Item1.Series, op.Item1.Strike, op.Item1.ExpiryDate, op.Item1.Symbol?.TradingClass, op.Item1.Bid, op.Item1.Ask, op.Item1.Last);
                        return;
                    }
                // The call and put position columns hand the whole row to different handlers:
                // ProcessRowByCell for calls and DispatchRow for puts.
                case ChainColumns.CreateCallPosition:
                    ProcessRowByCell(row);
                    return;
                case ChainColumns.CreatePutPosition:
                    DispatchRow(row);
                    return;
                // The put columns mirror the call columns but read Item2 and PUT_QTY and write to
                // pCell.
                case ChainColumns.PUT_ASK:
                    {
                        double currBlockQuantity = 1;
                        if (op.Item2.Symbol != null && op.Item2.Symbol.OrdersQuantityBlockSize.IsValidPrice())
                        {
                            currBlockQuantity = op.Item2.Symbol.OrdersQuantityBlockSize;
                        }
                        double Qrt = superGrid.GetDoubleCell(row, ChainColumns.PUT_QTY, 0) + currBlockQuantity;
                        var added = FireOnAddOption(row, op.Item2);
                        FireOnSetOptionQuantity(row, op.Item2, added, Qrt);
                        if (pCell != null)
                        {
                            pCell.Value = Qrt;
                        }
                        changedHandler?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                case ChainColumns.PUT_BID:
                    {
                        double currBlockQuantity = 1;
                        if (op.Item2.Symbol != null && op.Item2.Symbol.OrdersQuantityBlockSize.IsValidPrice())
                        {
                            currBlockQuantity = op.Item2.Symbol.OrdersQuantityBlockSize;
                        }
                        double Qrt = superGrid.GetDoubleCell(row, ChainColumns.PUT_QTY, 0) - currBlockQuantity;
                        var added = FireOnAddOption(row, op.Item2);
                        FireOnSetOptionQuantity(row, op.Item2, added, Qrt);
                        if (pCell != null)
                        {
                            pCell.Value = Qrt;
                        }
                        changedHandler?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                case ChainColumns.PutAddForSimulation:
                    {
                        var result = FireOnAddOption(row, op.Item2);
                        if (result is Option)
                        {
                            result.ManuallyAdded = true;
                        }
                        strategy.FireOnOptionSetPrices(underlying.Symbol.Identifier, op.Item2.Series, op.Item2.Strike, op.Item2.ExpiryDate, op.Item2.Symbol?.TradingClass, op.Item2.Bid, op.Item2.Ask, op.Item2.Last);
                        return;
                    }
                // Any other column, such as the quantity or strike columns on an option row, is
                // ignored.
                default:
                    return;
            }
        }
    }
}
