/*
 * Handles mouse events on the watchlist grid by resolving each clicked row's WatchlistItem and the
 * column's id from its GenericColumnTag. A single click opens the periodicity or interval menu,
 * and, when the submit button is checked and an account is selected, either updates the bid or ask
 * cell editor or builds a market order for the Sell or Buy column, asks for confirmation and
 * places it through the account's feed. A double click starts editing a quantity, stop-loss or
 * take-profit cell, opens the same menus, or asks to create a chart. Both handlers store the row
 * and item in currentRow and currentItem before opening a menu.
 */
#region references

using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using lorreRia;
using dalmeRel.Resources;
using Side = DataFeed.Side;
using WatchlistItem = lorreRia.WatchlistItem;
#endregion

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region events

        private void OnGridCellClick(object e, GridCellClickEventArgs m)
        {
            #region right mouse button

            // isLoaded is cleared on every click, so it makes the handler ignore at most one
            // right-click.
            if (m.MouseEventArgs.Button == MouseButtons.Right && isLoaded)
            {
                isLoaded = false;
                return;
            }

            isLoaded = false;
            #endregion
            #region get gridCells

            if (m == null) return;
            if (m.GridCell == null) return;
            if (m.GridPanel == null) return;
            if (m.GridCell.GridRow == null) return;
            if (m.GridPanel.Columns == null) return;

            #endregion

            #region are we selecting dataManager item?

            var WL = m.GridCell.GridRow.Tag as WatchlistItem;
            if (WL == null) return;

            var Tag = m.GridCell.GridColumn.Tag as GenericColumnTag;
            if (Tag == null) return;

            ColumnId columnId;
            try
            {
                // Any exception from this cast ends the click handling silently.
                columnId = (ColumnId)Tag.columnID;
            }
            catch
            {
                return;
            }

            // The periodicity and interval branches do not return, so execution carries on into
            // the order section, where these ids match no case of the switch.
            if (columnId == ColumnId.Periodicity)
            {
                currentRow = m.GridCell.GridRow;
                currentItem = WL;
                ShowPeriodicityMenu(WL);
            }

            if (columnId == ColumnId.Interval)
            {
                currentRow = m.GridCell.GridRow;
                currentItem = WL;
                ShowIntervalMenu(WL);
            }
            #endregion

            #region order placements

            // Orders are only placed while submitButton is checked, and only when the row has a
            // symbol and the selected account has a feed and broker order parameters.
            if (!submitButton.Checked) return;
            if (WL.ChartSelection == null) return;
            if (WL.ChartSelection.SymbolSelection == null) return;
            if (accountComboBox.SelectedItem == null) return;

            var account = accountComboBox.SelectedItem as AccountBinding;
            if (account == null) return;
            if (account.Feed == null) return;

            var orderParameters = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);
            if (orderParameters == null) return;

            OrderRequest orderRequest = null;
            switch (columnId)
            {
                case ColumnId.Bid:
                    UpdateGridCellEditor(m.GridCell, WL.Bid, Side.Sell);
                    break;

                case ColumnId.Ask:
                    UpdateGridCellEditor(m.GridCell, WL.Ask, Side.Buy);
                    break;

                case ColumnId.Sell:
                {
                    // The broker parameters are set on the result of CreateCopy, not on the row's
                    // own SymbolSelection.
                    var symbol = WL.ChartSelection?.SymbolSelection?.CreateCopy();
                    if (symbol != null)
                        symbol.BrokerOrderParameters = orderParameters;
                    var ChartSymbolPrice = WL.Bid;
                    // The quantity comes from priceTextBox, rounded and negated for a sell;
                    // Math.Round rounds halves to even, so 2.6 gives -3 and 2.5 gives -2.
                    orderRequest = account.Feed.GetDefaultMarketOrder(symbol, -1 * (int)Math.Round(priceTextBox.CurrentValue));
                    // The bid is passed as the reference price; if the user declines, orderRequest
                    // becomes null and nothing is sent.
                    if (!FrmOrderConfirmation.AskOrderConfirm(orderRequest, ChartSymbolPrice, ref isLoaded2))
                        orderRequest = null;
                    break;
                }

                case ColumnId.Buy:
                {
                    var symbol = WL.ChartSelection?.SymbolSelection?.CreateCopy();
                    if (symbol != null)
                        symbol.BrokerOrderParameters = orderParameters;
                    var ChartSymbolPrice = WL.Ask;
                    orderRequest = account.Feed.GetDefaultMarketOrder(symbol, (int)Math.Round(priceTextBox.CurrentValue));
                    if (!FrmOrderConfirmation.AskOrderConfirm(orderRequest, ChartSymbolPrice, ref isLoaded2))
                        orderRequest = null;
                    break;
                }
            }

            // Bid and Ask clicks only update the cell editor and leave orderRequest null, so they
            // end here.
            if (orderRequest == null) return;

            // send this order request off
            Guid orderId;
            string error;
            // A successful placement, or a failure with no error text, ends quietly; only a
            // failure with a message reaches the error dialog.
            if (account.Feed.PlaceOrder(orderRequest, out orderId, out error)) return;
            if (String.IsNullOrEmpty(error)) return;

            // The message is built from a resource format string with the feed's error and the
            // symbol name.
            error = String.Format(CommonWatchlistScanner.GetResourceString15(), error,
                                  WL.ChartSelection.SymbolSelection.Name);
            beeDialogs.ShowTaskError(CommonWatchlistScanner.GetResourceString16(), error, true, null);
            #endregion
        }

        /// <summary>
        /// double click starts cell edit, opens the period menus or creates a chart
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        private void OnGridCellDoubleClick(object e, GridCellDoubleClickEventArgs m)
        {
            // Unlike the single-click handler, a null event argument is handled here through the
            // null-conditional check.
            if (m?.GridCell == null) return;
            if (m.GridPanel == null) return;
            if (m.GridPanel.Columns == null) return;

            // front watchlist
            WatchlistItem WL = m.GridCell.GridRow?.Tag as WatchlistItem;
            if (WL == null) return;

            var Tag = m.GridCell.GridColumn?.Tag as GenericColumnTag;
            if (Tag == null) return;

            ColumnId columnId;
            try
            {
                columnId = (ColumnId)Tag.columnID;
            }
            catch
            {
                // Unlike a single click, a failed cast falls back to the Symbol id, which reaches
                // the default branch and asks for a new chart.
                columnId = ColumnId.Symbol;
            }

            switch (columnId)
            {
                case ColumnId.Quantity:
                case ColumnId.StopLoss:
                case ColumnId.TakeProfit:
                    m.GridCell.BeginEdit(true);
                    return;

                case ColumnId.Periodicity:
                    currentRow = m.GridCell.GridRow;
                    // currentItem is read again from the row's Tag, which is the same object as
                    // WL.
                    currentItem = currentRow.Tag as WatchlistItem;
                    ShowPeriodicityMenu(currentItem);
                    return;

                case ColumnId.Interval:
                    currentRow = m.GridCell.GridRow;
                    currentItem = currentRow.Tag as WatchlistItem;
                    ShowIntervalMenu(currentItem);
                    return;

                default:
                {
                    // Rows without a chart selection are ignored on double click.
                    if (WL.ChartSelection == null) break;
                    FireOnCreateNewChartAskConfirm(WL.ChartSelection);
                    break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnGridCellActivating(object e, GridCellActivatingEventArgs m)
        {
            if (m == null) return;

            // Ends any edit still open in the previously active cell before another cell becomes
            // active.
            var oldCell = m.OldActiveCell;
            if (oldCell != null)
                oldCell.EndEdit();
        }

        #endregion
    }
}
