/*
 * Handles single and double clicks on cells of the watchlist grid. Each handler reads the row's
 * RowTag and the column's GenericColumnTag, casts the column id to ColumnId and acts on it.
 * Periodicity and bars-count cells store the clicked row in selectedRow2 and rowTag before opening
 * their menu. When addButton is checked, a single click on a trade column opens a price editor for
 * limit columns or builds, confirms and places a market order. A double click starts editing an
 * editable cell or the symbol cell of an untagged row, and any other column stores the row's chart
 * selection in chartSelection.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using lorreRia;
using beeUI;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        private void OnCellClick(object e, GridCellClickEventArgs m)
        {
            // the context menu handles right clicks once the form is loaded
            if (m.MouseEventArgs.Button == MouseButtons.Right && dataManagerState.IsLoaded)
                return;

            if (m == null || m.GridCell == null || m.GridPanel == null)
                return;
            if (m.GridCell.GridRow == null || m.GridPanel.Columns == null)
                return;

            var tag = m.GridCell.GridRow.Tag as lorreRia.RowTag;
            var s = m.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (s == null)
                return;

            // The column tag stores a numeric id, and the ColumnId cast decides every branch
            // below.
            ColumnId id = (ColumnId)s.columnID;
            if (id == ColumnId.Periodicity)
            {
                selectedRow2 = m.GridCell.GridRow;
                rowTag = tag;
                ShowPeriodicityMenu(rowTag);
            }
            // Neither menu branch returns, so execution still reaches the trading checks, but
            // these ids match no trade column and no order is built for them.
            if (id == ColumnId.BarsCount)
            {
                selectedRow2 = m.GridCell.GridRow;
                rowTag = tag;
                ShowBarsCountMenu(rowTag);
            }

            // trading from the grid is only active while the button is checked
            if (!addButton.Checked)
                return;
            if (tag == null || tag.ChartSelection == null || tag.ChartSelection.SymbolSelection == null)
                return;

            var account = watchlistComboBox.SelectedItem as AccountItem;
            if (account == null || account.Feed == null)
                return;

            // A trade goes ahead only when the feed resolved from the row's chart selection is the
            // selected account's feed, so an account cannot trade a symbol that comes from a
            // different feed.
            var feed = AvailableDataFeeds.GetByChartSelection(tag.ChartSelection);
            if (feed == null || feed != account.Feed)
                return;

            BrokerOrderParameters orderParam = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);
            if (orderParam == null)
                return;

            OrderRequest order = null;
            // Limit columns only open a price editor seeded with the bid or ask, so order stays
            // null and the method returns before placing anything.
            if (id == ColumnId.SellLimit)
                ShowPriceEditor(m.GridCell, tag.Bid, Side.Sell);
            if (id == ColumnId.BuyLimit)
                ShowPriceEditor(m.GridCell, tag.Ask, Side.Buy);

            if (id == ColumnId.SellMarket)
            {
                // The account's order parameters are set on the result of CreateCopy, not on the
                // row's own SymbolSelection.
                var symbol = tag.ChartSelection?.SymbolSelection?.CreateCopy();
                if (symbol != null)
                    symbol.BrokerOrderParameters = orderParam;
                double price = tag.Bid;
                double quantity = tag.FastTradingQuantity;
                // A sell is a negative quantity: a FastTradingQuantity of 100 gives -100 here and
                // +100 for a buy.
                order = account.Feed.GetDefaultMarketOrder(symbol, -1d * quantity);
                // If the user declines the confirmation, order is cleared and the null check below
                // stops the method.
                if (!FrmOrderConfirmation.AskOrderConfirm(order, price, ref isLoading))
                    order = null;
            }
            if (id == ColumnId.BuyMarket)
            {
                var symbol = tag.ChartSelection?.SymbolSelection?.CreateCopy();
                if (symbol != null)
                    symbol.BrokerOrderParameters = orderParam;
                double price = tag.Ask;
                double quantity = tag.FastTradingQuantity;
                order = account.Feed.GetDefaultMarketOrder(symbol, quantity);
                if (!FrmOrderConfirmation.AskOrderConfirm(order, price, ref isLoading))
                    order = null;
            }

            if (order == null)
                return;

            Guid orderId = Guid.Empty;
            string error = string.Empty;
            // On success the method returns. On failure a dialog appears only when the feed
            // reported a non-empty error message.
            if (account.Feed.PlaceOrder(order, out orderId, out error))
                return;

            if (!string.IsNullOrEmpty(error))
            {
                // The feed's error text and the symbol name are inserted into a resource format
                // string for the dialog.
                error = string.Format(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString15(), error, tag.ChartSelection.SymbolSelection.Name);
                beeUI.beeDialogs.ShowTaskError(dalmeRel.Resources.CommonWatchlistScanner.GetResourceString16(), error, true, null);
            }
        }

        /// <summary>
        /// Double clicks edit cells or open menus rather than trade, so they do not check addButton
        /// or the account.
        /// </summary>
        private void OnCellDoubleClick(object e, GridCellDoubleClickEventArgs m)
        {
            if (m == null || m.GridCell == null || m.GridPanel == null || m.GridPanel.Columns == null)
                return;

            var s = m.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            lorreRia.RowTag tag = m.GridCell.GridRow.Tag as lorreRia.RowTag;

            // a row without a tag is the row for entering a new symbol
            if (tag == null)
            {
                // On an untagged row only the symbol cell can be edited. Every other cell in that
                // row ignores the double click.
                if (s != null && (ColumnId)s.columnID == ColumnId.Symbol)
                    m.GridCell.BeginEdit(true);
                return;
            }

            if (s == null)
                return;

            ColumnId id = (ColumnId)s.columnID;
            switch (id)
            {
                // These columns hold user-editable values, so the double click opens the cell's
                // editor.
                case ColumnId.SellLimit:
                case ColumnId.BuyLimit:
                case ColumnId.Quantity:
                case ColumnId.Description:
                case ColumnId.UserNotes:
                case ColumnId.Comment:
                    m.GridCell.BeginEdit(true);
                    break;
                case ColumnId.Periodicity:
                    selectedRow2 = m.GridCell.GridRow;
                    rowTag = selectedRow2.Tag as lorreRia.RowTag;
                    ShowPeriodicityMenu(rowTag);
                    break;
                case ColumnId.BarsCount:
                    selectedRow2 = m.GridCell.GridRow;
                    rowTag = selectedRow2.Tag as lorreRia.RowTag;
                    ShowBarsCountMenu(rowTag);
                    break;
                default:
                    // Any other column records the row's chart selection in the shared
                    // chartSelection field.
                    chartSelection = tag.ChartSelection;
                    break;
            }
        }
    }
}
