/*
 * Handles in-place editing of trade rows in the basket grid. PrepareCellEditor runs as an editor
 * opens: it refuses the edit for rows that lack a usable Trade, styles integer and double editors,
 * and for double editors sets value bounds, a display format from the security's price precision
 * and the trade's stored user price. CommitCellValue runs as an edit ends: it rejects by default,
 * clears the shared strategyState.GridRow, and accepts only a nonzero quantity or a positive
 * user-defined price. An accepted value is written to the Trade and the row is refreshed through
 * FillTradeRow.
 */
#region using

using System.Drawing;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio.Trades;
using beeUI;
using StrategyPanels;

#endregion

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket : AbstractPartControl
    {
        #region Grid New Events

        private void PrepareCellEditor(object sender, GridEditEventArgs args)
        {
            // Missing event data, editor panel or shared GridRow makes this return without
            // cancelling, so the editor opens unstyled; CommitCellValue sets strategyState.GridRow
            // to null.
            if (args == null || args.EditControl == null || args.EditControl.EditorPanel == null || strategyState.GridRow == null)
                return;

            object trade = args.GridCell.GridRow.Tag as Trade;

            // The edit is cancelled when the row tag is not a Trade, the trade has no Security,
            // ExecuteTradeAction returns true for it, or its price type is NextValid;
            // CommitCellValue repeats every check but the Security one.
            if (!(trade is Trade)
                || (trade as Trade).Security == null
                || StrategySettingsForm.ExecuteTradeAction(trade as Trade)
                || (trade as Trade).RequestPriceType == TradeLimitPrice.NextValid)
            {
                args.Cancel = true;
                return;
            }

            GridIntegerInputEditControl integerInput = args.EditControl as GridIntegerInputEditControl;

            // Integer editors get the dark theme, mouse-wheel value changes and transparent
            // borders, with no bounds or format.
            if (integerInput != null)
            {
                integerInput.BackColor = Color.FromArgb(90, 90, 90);
                integerInput.BackgroundStyle.BackColor = Color.FromArgb(90, 90, 90);
                integerInput.BackgroundStyle.BackColor2 = Color.FromArgb(90, 90, 90);
                integerInput.ForeColor = Color.White;
                integerInput.MouseWheelValueChangeEnabled = true;
                integerInput.Colors.Highlight = Color.FromArgb(26, 26, 26);
                integerInput.Colors.HighlightText = Color.FromArgb(255, 223, 127);
                integerInput.ColorScheme.AutoHideSelectedTabBorder = Color.Transparent;
                integerInput.ColorScheme.AutoHideTabBorder = Color.Transparent;
                integerInput.ColorScheme.BarDockedBorder = Color.Transparent;
                integerInput.ColorScheme.BarFloatingBorder = Color.Transparent;
                integerInput.ColorScheme.BarPopupBorder = Color.Transparent;
                integerInput.ColorScheme.ItemCheckedBorder = Color.Transparent;
                integerInput.ColorScheme.ItemDesignTimeBorder = Color.Transparent;
                integerInput.ColorScheme.ItemExpandedBorder = Color.Transparent;
                integerInput.ColorScheme.ItemHotBorder = Color.Transparent;
                integerInput.ColorScheme.ItemPressedBorder = Color.Transparent;
                integerInput.ColorScheme.MenuBorder = Color.Transparent;
                integerInput.ColorScheme.PanelBorder = Color.Transparent;
                integerInput.ColorScheme.SplitterBorder = Color.Transparent;
            }

            // An integer editor also ends here, since it is not a double editor, and so does any
            // other control type.
            GridDoubleInputEditControl doubleInput = args.EditControl as GridDoubleInputEditControl;

            if (doubleInput == null)
                return;

            doubleInput.BackColor = Color.FromArgb(90, 90, 90);
            doubleInput.BackgroundStyle.BackColor = Color.FromArgb(90, 90, 90);
            doubleInput.BackgroundStyle.BackColor2 = Color.FromArgb(90, 90, 90);
            doubleInput.ForeColor = Color.White;
            doubleInput.MouseWheelValueChangeEnabled = true;
            doubleInput.Colors.Highlight = Color.FromArgb(26, 26, 26);
            doubleInput.Colors.HighlightText = Color.FromArgb(255, 223, 127);
            doubleInput.ColorScheme.AutoHideSelectedTabBorder = Color.Transparent;
            doubleInput.ColorScheme.AutoHideTabBorder = Color.Transparent;
            doubleInput.ColorScheme.BarDockedBorder = Color.Transparent;
            doubleInput.ColorScheme.BarFloatingBorder = Color.Transparent;
            doubleInput.ColorScheme.BarPopupBorder = Color.Transparent;
            doubleInput.ColorScheme.ItemCheckedBorder = Color.Transparent;
            doubleInput.ColorScheme.ItemDesignTimeBorder = Color.Transparent;
            doubleInput.ColorScheme.ItemExpandedBorder = Color.Transparent;
            doubleInput.ColorScheme.ItemHotBorder = Color.Transparent;
            doubleInput.ColorScheme.ItemPressedBorder = Color.Transparent;
            doubleInput.ColorScheme.MenuBorder = Color.Transparent;
            doubleInput.ColorScheme.PanelBorder = Color.Transparent;
            doubleInput.ColorScheme.SplitterBorder = Color.Transparent;
            // Prices are limited to 0 through 1e12, and the up/down buttons are hidden.
            doubleInput.MinValue = 0d;
            doubleInput.MaxValue = 1e+12;
            doubleInput.ShowUpDown = false;

            // Two more digits than the security's price precision are shown; for
            // PriceDecimalDigits 2, digits is 4 and DisplayFormat becomes "0000".
            int digits = (trade as Trade).Security.PriceDecimalDigits + 2;
            // The cell is loaded with RequestUserPrice, so editing starts from the trade's stored
            // user price rather than the value shown in the cell.
            args.GridCell.GridRow.Cells[args.GridCell.GridColumn].Value = (trade as Trade).RequestUserPrice;

            doubleInput.DisplayFormat = "" + new string('0', digits);
            // NormalizeDecimalKey handles each key typed into the price editor.
            doubleInput.KeyPress += NormalizeDecimalKey;
        }

        private void CommitCellValue(object sender, GridEditEventArgs args)
        {
            // Rejecting first means every early return and unhandled column discards the edit;
            // only the two accepting branches set Cancel back to false.
            args.Cancel = true;

            // The shared row state is cleared whatever the outcome.
            strategyState.GridRow = null;

            if (args.GridCell == null || args.GridCell.GridRow == null || args.GridCell.GridColumn == null)
                return;

            object trade = args.GridCell.GridRow.Tag as Trade;

            if (!(trade is Trade))
                return;

            if (StrategySettingsForm.ExecuteTradeAction(trade as Trade))
                return;

            if ((trade as Trade).RequestPriceType == TradeLimitPrice.NextValid)
                return;

            GenericColumnTag columnTag = args.GridCell.GridColumn.Tag as GenericColumnTag;

            if (!(columnTag is GenericColumnTag))
                return;

            // The column is identified by casting GenericColumnTag.columnID to ColumnId.
            switch ((ColumnId)columnTag.columnID)
            {
                case ColumnId.Quantity:
                    if (args.EditControl.EditorValue == null)
                        break;

                    int quantity;

                    try
                    {
                        // Unboxing throws unless EditorValue is exactly an int, and the catch
                        // turns that into a rejection.
                        quantity = (int)args.EditControl.EditorValue;
                    }
                    catch
                    {
                        break;
                    }

                    // Zero is rejected, but negative quantities pass through to SetQuantity.
                    if (quantity == 0)
                        break;

                    args.Cancel = false;
                    (trade as Trade).SetQuantity(quantity);

                    // The row is redrawn from the Trade so every cell reflects the updated
                    // quantity.
                    FillTradeRow(args.GridCell.GridRow, trade as Trade);
                    break;

                case ColumnId.RequestPrice:
                    // Only trades priced as USER_DEFINED_PRICE accept a typed request price.
                    if ((trade as Trade).RequestPriceType != TradeLimitPrice.USER_DEFINED_PRICE)
                        break;

                    if (args.EditControl.EditorValue == null)
                        break;

                    double requestPrice;

                    try
                    {
                        // Unboxing throws unless EditorValue is exactly a double, and that case is
                        // rejected.
                        requestPrice = (double)args.EditControl.EditorValue;
                    }
                    catch
                    {
                        break;
                    }

                    // Zero and negative prices fail this test; 0 is rejected while 0.0001 is
                    // accepted.
                    if (requestPrice < double.Epsilon)
                        break;

                    args.Cancel = false;
                    (trade as Trade).SetRequestPrice(requestPrice);

                    // The row is redrawn from the Trade after the new price is stored.
                    FillTradeRow(args.GridCell.GridRow, trade as Trade);

                    break;

                // Edits in any other column stay cancelled, leaving the trade unchanged.
                default:
                    break;
            }
        }

        #endregion
    }
}
