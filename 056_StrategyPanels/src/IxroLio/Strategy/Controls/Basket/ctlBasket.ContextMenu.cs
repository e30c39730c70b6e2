/*
 * Handles mouse input and context commands for a grid whose rows carry trades in their tags. A
 * click on the PriceType column saves the row in strategyState.GridRow and refreshes command
 * state. OnContextCommand later reads that saved row, changes the trade's pricing, redraws the row
 * and clears the saved row. A right click on any other column stores selectedTrade and opens
 * gridContextMenu. A double click opens an edit on the Price or Quantity cell and also saves the
 * row.
 */
namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
        : IxroLio.UI.AbstractPartControl
    {

        /// <summary>
        /// Acts only on the row saved by an earlier PriceType click, and returns without change if
        /// no row is saved or its tag is not a trade.
        /// </summary>
        void OnContextCommand(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            if (strategyState.GridRow == null)
                return;
            var trade = strategyState.GridRow.Tag as galdaLio.Trades.Trade;
            if (!(trade is galdaLio.Trades.Trade))
                return;
            // contextCommand picks Mid pricing, and any other command picks user-defined pricing.
            if (e.Command == contextCommand)
            {
                trade.SetPriceType(DataFeed.TradeLimitPrice.Mid);
                global::StrategyPanels.FuturesOptionsWarningForm.SetTradeValues(trade, 0.0, 559, 513);
            }
            else
            {
                trade.SetPriceType(DataFeed.TradeLimitPrice.USER_DEFINED_PRICE);
                // The request price is set only when the security lookup returns a result. In that
                // case the lookup runs a second time to read its Mid limit price for the trade's
                // request quantity. Otherwise only the price type changes.
                if (IxroLio.Strategy.Resources.ctlBasket.GetSecurityFromTrade(trade, 'ϓ', 'Ͽ') != null)
                    trade.SetRequestPrice(IxroLio.Strategy.Resources.ctlBasket.GetSecurityFromTrade(trade, 'è', 'Ä').GetLimitPrice(DataFeed.TradeLimitPrice.Mid, 0.0, trade.RequestQuantity));
            }
            // The saved row is cleared after redrawing, so a later command without a new PriceType
            // click returns at the first check.
            FillTradeRow(strategyState.GridRow, trade);
            strategyState.GridRow = null;
        }

        void OnGridCellClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs e)
        {
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            var tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (!(tag is beeUI.GenericColumnTag))
                return;
            // A PriceType click with any mouse button saves the row. A market-priced trade is
            // skipped, and a row whose tag is not a trade is still saved.
            if ((ColumnId)tag.columnID == ColumnId.PriceType)
            {
                var trade = (e.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridElement).Tag as galdaLio.Trades.Trade;
                if (trade != null && trade.RequestPriceType == DataFeed.TradeLimitPrice.MARKET)
                    return;
                strategyState.GridRow = (DevComponents.DotNetBar.SuperGrid.GridRow)e.GridCell.GridRow;
                UpdateCommandState();
                return;
            }
            // Columns other than PriceType react only to the right mouse button.
            if (e.MouseEventArgs.Button != System.Windows.Forms.MouseButtons.Right)
                return;
            // selectedTrade becomes null when the row tag is not a trade, and the menu is shown
            // anyway.
            selectedTrade = (e.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridElement).Tag as galdaLio.Trades.Trade;
            ((System.Windows.Forms.ToolStripDropDown)gridContextMenu).Show(System.Windows.Forms.Cursor.Position);
        }

        void OnGridCellDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridCellDoubleClickEventArgs e)
        {
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            var trade = (e.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridElement).Tag as galdaLio.Trades.Trade;
            if (!(trade is galdaLio.Trades.Trade))
                return;
            // When ExecuteTradeAction returns true, no cell is made editable.
            if (global::StrategyPanels.StrategySettingsForm.ExecuteTradeAction(trade, 'Ǡ', 504))
                return;
            if (trade.RequestPriceType == DataFeed.TradeLimitPrice.MARKET)
                return;
            var tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (tag == null)
                return;
            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.Price:
                    // Price is editable only under user-defined pricing, and the cell is preloaded
                    // with RequestUserPrice before editing begins.
                    if (trade.RequestPriceType == DataFeed.TradeLimitPrice.USER_DEFINED_PRICE)
                    {
                        e.GridCell.AllowEdit = true;
                        e.GridCell.ReadOnly = false;
                        strategyState.GridRow = e.GridCell.GridRow as DevComponents.DotNetBar.SuperGrid.GridRow;
                        e.GridCell.GridRow.Cells[e.GridCell.GridColumn].Value = trade.RequestUserPrice;
                        e.GridCell.BeginEdit(true);
                    }
                    else
                    {
                        e.GridCell.AllowEdit = false;
                        e.GridCell.ReadOnly = true;
                    }
                    break;
                // Quantity is editable for any pricing type except market.
                case ColumnId.Quantity:
                    strategyState.GridRow = (DevComponents.DotNetBar.SuperGrid.GridRow)e.GridCell.GridRow;
                    e.GridCell.BeginEdit(true);
                    break;
            }
        }

    }
}
