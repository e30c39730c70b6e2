/*
 * Handles cell editing for a watchlist grid. HandleCellActivating ends any edit in the cell being
 * left and disposes a floating price text box once it has lost focus. HandleGridEdit starts every
 * edit as cancelled and allows it only when the editor value passes that column's check. It then
 * copies the value into the row's RowTag, and for Bid, Ask and Last it also updates the price cell
 * and may resubscribe profit/loss. HandleCellValueChanged copies user notes from the notes column
 * into the same tag.
 */
using beeCorrelation;
using lorreRia;
using beeHistoricalData;
using zalneBex;
using beeUI;
using dalmeRel.Properties;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {

        #region watchlist etc events

        private void HandleCellActivating(object sender, DevComponents.DotNetBar.SuperGrid.GridCellActivatingEventArgs e)
        {
            // Ends the edit still open in the cell being left, before the new cell becomes active.
            if (e.OldActiveCell != null)
            {
                e.OldActiveCell.EndEdit();
            }

            // The price text box is torn down only when it does not have focus, so one still being
            // typed in survives the activation change.
            if (priceTextBox2 != null && !priceTextBox2.Focused)
            {
                // hasChanges is raised only when the box was still live; a box that was already
                // disposed is dropped without marking changes.
                if (!priceTextBox2.IsDisposed)
                {
                    hasChanges = true;
                }

                priceTextBox2.Dispose();
                // Clearing the field makes later activations skip this block until a new text box
                // is assigned.
                priceTextBox2 = null;
            }
        }

        private void HandleGridEdit(object sender, GridEditEventArgs e)
        {
            // Edits are denied by default, so every early return below leaves the edit rejected
            // and only explicit Cancel = false accepts it.
            e.Cancel = true;

            var row = e.GridCell.GridRow;
            if (row == null)
                return;

            var tagx = row.Tag as RowTag;
            // Rows without a RowTag accept edits only in the limit-price-order column.
            if (tagx == null)
            {
                if (e.GridCell == FindCell(row, ColumnId.LimitPriceOrder))
                {
                    e.Cancel = false;
                }
                return;
            }

            if (e.GridCell == FindCell(row, ColumnId.Quantity))
            {
                if (e.EditControl.EditorValue == null)
                {
                    return;
                }

                double value = 0;
                try
                {
                    value = Convert.ToDouble(e.EditControl.EditorValue);
                }
                catch
                {
                    return;
                }

                // NaN and zero are rejected, while a negative quantity is stored as its magnitude,
                // so -5 becomes 5 in both the tag and the cell.
                if (double.IsNaN(value) || Math.Abs(value) < double.Epsilon)
                {
                    return;
                }

                e.Cancel = false;
                tagx.Quantity = Math.Abs(value);
                e.GridCell.Value = Math.Abs(value);
            }
            else if (e.GridCell == FindCell(row, ColumnId.Bid))
            {
                if (e.EditControl.EditorValue == null)
                {
                    return;
                }

                double dValue = 0;

                try
                {
                    // This direct cast succeeds only for a boxed double; a boxed int or a string
                    // throws and the edit is rejected.
                    dValue = (double)e.EditControl.EditorValue;
                }
                catch
                {
                    return;
                }

                // Zero and negative prices are rejected here, unlike Quantity, which takes the
                // absolute value; -1.2 is refused.
                if (dValue < double.Epsilon)
                {
                    return;
                }

                e.Cancel = false;

                new DataFeed.Tick(tagx.ChartSelection.SymbolSelection, 0d, DateTime.Now, 0d, 0d, dValue, 0d, 0d);

                var priceCell = FindCell(row, ColumnId.Bid) as PriceGridCell;
                // Only the displayed value is rounded: with DecimalDigits 4, an entry of 1.23456
                // shows 1.2346 while tagx.Bid keeps 1.23456.
                priceCell.Value = Math.Round(dValue, tagx.DecimalDigits);
                priceCell.SetEdited();

                tagx.Bid = dValue;

                // Profit/loss is resubscribed with the new price only when a calculation mode is
                // active.
                if (tagx.PLMode != ProfitLossCalcMode.None)
                {
                    SubscribeProfitLoss(row, true);
                }
            }
            else if (e.GridCell == FindCell(row, ColumnId.Ask))
            {
                if (e.EditControl.EditorValue == null)
                {
                    return;
                }

                double dValue = 0;

                try
                {
                    // Ask follows the same type, sign and rounding rules as Bid.
                    dValue = (double)e.EditControl.EditorValue;
                }
                catch
                {
                    return;
                }

                if (dValue < double.Epsilon)
                {
                    return;
                }

                e.Cancel = false;

                new DataFeed.Tick(tagx.ChartSelection.SymbolSelection, 0d, DateTime.Now, 0d, dValue, 0d, 0d, 0d);

                var priceCell = FindCell(row, ColumnId.Ask) as PriceGridCell;
                priceCell.Value = Math.Round(dValue, tagx.DecimalDigits);
                priceCell.SetEdited();

                tagx.Ask = dValue;

                if (tagx.PLMode != ProfitLossCalcMode.None)
                {
                    SubscribeProfitLoss(row, true);
                }
            }
            else if (e.GridCell == FindCell(row, ColumnId.Last))
            {
                if (e.EditControl.EditorValue == null)
                {
                    return;
                }

                double dValue = 0;

                try
                {
                    // Last uses the same exact-double cast and rejects zero or negative values.
                    dValue = (double)e.EditControl.EditorValue;
                }
                catch
                {
                    return;
                }

                if (dValue < double.Epsilon)
                {
                    return;
                }

                e.Cancel = false;

                new DataFeed.Tick(tagx.ChartSelection.SymbolSelection, dValue, DateTime.Now, 0d, 0d, 0d, 0d, 0d);

                var priceCell = FindCell(row, ColumnId.Last) as PriceGridCell;
                priceCell.Value = Math.Round(dValue, tagx.DecimalDigits);
                priceCell.SetEdited();

                tagx.Last = dValue;

                // Like the bid and ask branches, this resubscribes only when a mode is set and
                // returns when PLMode is None.
                if (tagx.PLMode == ProfitLossCalcMode.None)
                {
                    return;
                }

                SubscribeProfitLoss(row, true);
            }
            else if (e.GridCell == FindCell(row, ColumnId.STPLossProportion))
            {
                if (e.EditControl.EditorValue == null)
                {
                    return;
                }

                double value=0;
                try
                {
                    // The stop-loss proportion must be a boxed double above zero; it is stored in
                    // the tag's RangePercent.
                    value = (double)e.EditControl.EditorValue;
                }
                catch
                {
                    return;
                }

                if (value < double.Epsilon)
                {
                    return;
                }

                e.Cancel = false;
                tagx.RangePercent = value;
            }
            else
            {
                // Columns not listed above accept any edit without checking it.
                e.Cancel = false;
            }
        }

        private void HandleCellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            var row = e.GridCell.GridRow;
            if (row == null)
                return;

            var tag00 = row.Tag as RowTag;
            // Changes in rows without a RowTag are ignored.
            if (tag00 == null)
                return;

            if (e.GridCell == FindCell(row, ColumnId.UserNotes))
            {
                // The as cast stores null when the cell value is not a string.
                tag00.UserNotes = e.GridCell.Value as string;
                row.RowHeight = 0;
            }
        }

        #endregion

    }  
}
