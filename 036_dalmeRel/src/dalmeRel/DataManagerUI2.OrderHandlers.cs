/*
 * Nested helpers of DataManagerUI2 for highlighting price cells in the grid and for turning an
 * order-parameters panel into a submitted order. Each order handler holds the panel, the owning
 * control, the data feed and the row's tag, all set from outside before use. A submit method first
 * hides the panel, removes it from the owner and redraws, then asks ConfirmOrder for approval and
 * sends the order through the feed. On success the returned order ID and its quantity go into the
 * tag's Orders map; on failure the error is shown in a dialog and logged.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using beeUI;
using System.Collections.Generic;
using zalneBex;
using System.Collections.Concurrent;
using calneVo;
using lorreRia;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist
    {

        private sealed partial class GridCollectionState {
            /// <summary>
            /// Null items is a no-op, and rows without cells are skipped. Each PriceGridCell gets
            /// the HighlightPrices highlight, and Apply is then called with that row's child rows
            /// once per price cell found.
            /// </summary>
            internal void UpdatePriceCells(GridItemsCollection items) {
                if (items == null)
                    return;
                foreach (GridElement element in items) {
                    GridRow row = element as GridRow;
                    if (row == null || row.Cells == null)
                        continue;
                    foreach (GridCell cell in row.Cells) {
                        PriceGridCell priceCell = cell as PriceGridCell;
                        if (priceCell != null) {
                            Resources.DataManager.SetCellHighlight(priceCell, HighlightPrices, 558, 600);
                            Apply(row.Rows);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The four fields are public and never null-checked, so the creator must assign all of
        /// them before any method runs.
        /// </summary>
        private sealed class BuyOrderHandler {
            public ChartMarketOrderParameters OrderParameters;
            public DataManagerUI2 Owner;
            public IDataFeed Feed;
            public RowTag Tag;

            /// <summary>
            /// The panel is detached and the owner redrawn before confirmation, so the dialog
            /// appears over a repainted view. Side is forced to Buy, and the quantity is read from
            /// the detached panel. If ConfirmOrder returns false, nothing is sent.
            /// </summary>
            internal void SubmitBuyOrder(OrderRequest e) {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Refresh();
                ChartSelectionForm.RefreshAndShow(Owner, 368, 337);
                e.Side = Side.Buy;
                e.Quantity = OrderParameters.Quantity;
                Guid orderId = Guid.Empty;
                string error = string.Empty;
                if (!frmDataManagerIndicatorParameters2.ConfirmOrder(e, 0d, ref Owner.isLoading, 'Η', 1003))
                    return;
                // Only a successful PlaceOrder records the order ID in the row's Orders. Otherwise
                // the formatted message, carrying the feed's error and the symbol name, is both
                // shown and logged.
                if (Feed.PlaceOrder(e, out orderId, out error)) {
                    Tag.Orders.TryAdd(orderId, e.Quantity);
                    return;
                }
                string message = string.Format(Resources.CommonWatchlistScanner.GetResourceString15(), error, Tag.ChartSelection.SymbolSelection.Name);
                beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString16(), message, true, null);
                Logger.Main.Error(message);
            }

            /// <summary>
            /// Closes the panel without placing an order and repaints the owner at once through
            /// Invalidate plus Update.
            /// </summary>
            internal void RefreshChartControl() {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Invalidate();
                Owner.Update();
            }
        }

        private sealed class HeaderResources {
            public ChartMarketOrderParameters OrderParameters;
            public DataManagerUI2 Owner;
            public IDataFeed Feed;
            public RowTag Tag;

            /// <summary>
            /// Same flow as SubmitBuyOrder with Side set to Sell. Confirmation comes before the
            /// out-parameter locals are declared.
            /// </summary>
            internal void SubmitSellOrder(OrderRequest e) {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Refresh();
                ChartSelectionForm.RefreshAndShow(Owner, 109, 76);
                e.Side = Side.Sell;
                e.Quantity = OrderParameters.Quantity;
                if (!frmDataManagerIndicatorParameters2.ConfirmOrder(e, 0d, ref Owner.isLoading, 'Έ', 1012))
                    return;
                Guid orderId = Guid.Empty;
                string error = string.Empty;
                if (Feed.PlaceOrder(e, out orderId, out error)) {
                    Tag.Orders.TryAdd(orderId, e.Quantity);
                    return;
                }
                string message = string.Format(Resources.CommonWatchlistScanner.GetResourceString15(), error, Tag.ChartSelection.SymbolSelection.Name);
                beeDialogs.ShowTaskError(Resources.CommonWatchlistScanner.GetResourceString16(), message, true, null);
                Logger.Main.Error(message);
            }

            internal void RefreshChartControl() {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Invalidate();
                Owner.Update();
            }
        }

        private sealed class ChartPanelState {
            public ChartOrderParameters OrderParameters;
            public DataManagerUI2 Owner;
            public RowTag Tag;
            public IDataFeed Feed;

            /// <summary>
            /// Unlike the market handlers, this one returns silently when no symbol is selected,
            /// after the panel has already been removed. ConfirmOrder receives the panel's price
            /// instead of zero.
            /// </summary>
            internal void PlaceOrderRequest(OrderRequest e) {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Refresh();
                ChartSelectionForm.RefreshAndShow(Owner, 111, 78);
                if (e.SymbolSelection == null)
                    return;
                if (!frmDataManagerIndicatorParameters2.ConfirmOrder(e, Resources.DataManager.GetOrderPrice(OrderParameters, 91, 100), ref Owner.isLoading, '2', 78))
                    return;
                // The order type comes from comparing the panel price with the row price. With a
                // row price of 100, a panel price of 105 gives STOP, while 100 or 95 stays LIMIT.
                OrderType orderType = OrderType.LIMIT;
                if (Resources.DataManager.GetOrderPrice(OrderParameters, 376, 327) > Properties.Resources.GetRowPrice(Tag, 409, 'ƥ'))
                    orderType = OrderType.STOP;
                Feed.SetOrderPrice(e, Properties.Resources.GetRowPrice(Tag, 907, 'η'), Resources.DataManager.GetOrderPrice(OrderParameters, 553, 534), orderType);
                SingleRealMarketOrder order;
                string error = string.Empty;
                // Sending happens in two phases. PrepareOrder builds the order, and a prepare
                // failure or a null order each log and show an error, then stop.
                if (!Feed.PrepareOrder(e, out order, out error)) {
                    Logger.Main.Error(Resources.DataManager.DecodeString(4, 94397745, 0) + error);
                    beeDialogs.ShowTaskError(Resources.ctlChart.LoadLabel(), string.Format(Resources.ctlChart.LoadText(), error, ChartSelectionForm.GetSymbolNameOrSector(e.SymbolSelection, 266, 'ń')), true, null);
                    return;
                }
                if (order == null) {
                    Logger.Main.Error(Resources.DataManager.DecodeString(6, 94397717, 14));
                    beeDialogs.ShowTaskError(Resources.ctlChart.LoadLabel(), string.Format(Resources.ctlChart.LoadText(), Resources.DataManager.DecodeString(6, 94397717, 0), e.SymbolSelection.Name), true, null);
                    return;
                }
                // The ID is recorded before SendPreparedOrder runs. A failed send only logs and
                // shows the error, so the entry remains in Orders.
                Tag.Orders.TryAdd(order.ID, e.Quantity);
                if (!Feed.SendPreparedOrder(e, order.ID, out error)) {
                    Logger.Main.Error(frmDataManagerIndicatorParameters2.DecryptString(4, 1661188445, 8) + error);
                    beeDialogs.ShowTaskError(Resources.ctlChart.LoadLabel(), string.Format(Resources.ctlChart.LoadText(), error, e.SymbolSelection.Name), true, null);
                }
            }

            internal void RefreshChartControl() {
                OrderParameters.Visible = false;
                Owner.Controls.Remove(OrderParameters);
                Owner.Invalidate();
                Owner.Update();
            }
        }

        private sealed partial class OrderContext {
            /// <summary>
            /// Carries the same four references as ChartPanelState, with the panel typed as
            /// ChartOrderParameters rather than the market-order panel.
            /// </summary>
            public ChartOrderParameters OrderParameters;
            public DataManagerUI2 Owner;
            public RowTag Tag;
            public IDataFeed Feed;
        }
    }
}
