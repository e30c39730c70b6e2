using lorreRia;
using jallaLix;
using beeHistoricalData;
using zalneBex;
using beeScripts;
using beeUI;
using dalmeRel.Properties;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using EasyScript;
using Support;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using global::System.Linq;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Order confirmation state for a watchlist item. Fields are declared in the other part.
        /// </summary>
        private sealed partial class OrderContext
        {
            /// <summary>
            /// Removes the confirmation control, asks for confirmation and sends the order to the data feed.
            /// </summary>
            /// <param name="request">
            /// Parameter which contains OrderRequest object which we want to send to Trading Platform.
            /// </param>
            internal void SubmitOrder(OrderRequest request)
            {
                OrderParameters.Visible = false;
                Host.Controls.Remove(OrderParameters);
                Host.Invalidate();
                // Update forces the repaint now, so the removed control disappears before the
                // modal confirmation opens.
                Host.Update();
                // The confirmation control is already hidden and detached, so every early return
                // below leaves the screen without it and no order is sent.
                if (request.SymbolSelection == null)
                {
                    return;
                }
                // The user can decline here; nothing is prepared or sent in that case.
                // Host.isLoaded2 is passed by reference, so the dialog can change it.
                if (!frmDataManagerIndicatorParameters2.ConfirmOrder(request, dalmeRel.Resources.DataManager.GetOrderPrice(OrderParameters, 219, 228), ref Host.isLoaded2, 'Ɋ', 566))
                {
                    return;
                }
                OrderType orderType = OrderType.LIMIT;
                // A stop order when the entered price is above the row value, otherwise a limit
                // order; an equal price stays a limit. ChartContext uses the opposite comparison.
                if (dalmeRel.Resources.DataManager.GetOrderPrice(OrderParameters, 845, 882) > dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue(Item, 707, 'ʋ'))
                {
                    orderType = OrderType.STOP;
                }
                DataFeed.SetOrderPrice(request, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue(Item, 363, 'ģ'), dalmeRel.Resources.DataManager.GetOrderPrice(OrderParameters, 90, 101), orderType);
                string message = string.Empty;
                SingleRealMarketOrder order;
                // A failed preparation is logged, shown to the user and ends the submission before
                // anything is recorded.
                if (!DataFeed.PrepareOrder(request, out order, out message))
                {
                    Logger.Main.Error(dalmeRel.Resources.DataManager.DecodeString(4, 94397745, 8) + message);
                    beeDialogs.ShowTaskError(dalmeRel.Resources.ctlChart.LoadLabel(), string.Format(dalmeRel.Resources.ctlChart.LoadText(), message, request.SymbolSelection.Name), true, null);
                    return;
                }
                // PrepareOrder can report success and still return no order; without this check
                // order.ID would throw.
                if (order == null)
                {
                    Logger.Main.Error(dalmeRel.Resources.DataManager.DecodeString(4, 94397719, 15));
                    beeDialogs.ShowTaskError(dalmeRel.Resources.ctlChart.LoadLabel(), string.Format(dalmeRel.Resources.ctlChart.LoadText(), dalmeRel.Resources.DataManager.DecodeString(8, 94397723, 15), request.SymbolSelection.Name), true, null);
                    return;
                }
                // The order ID is recorded with the requested quantity before sending, so it stays
                // recorded even when sending fails. TryAdd leaves an existing entry for the same
                // ID unchanged.
                Item.MoneyManagement.Orders.TryAdd(order.ID, request.Quantity);
                // A failed send is logged and shown, but the recorded order entry is kept.
                if (!DataFeed.SendPreparedOrder(request, order.ID, out message))
                {
                    Logger.Main.Error("Order sending: " + message);
                    beeDialogs.ShowTaskError(dalmeRel.Resources.ctlChart.LoadLabel(), string.Format(dalmeRel.Resources.ctlChart.LoadText(), message, request.SymbolSelection.Name), true, null);
                }
            }

            /// <summary>
            /// Hides and removes the confirmation control and refreshes the host.
            /// </summary>
            internal void RemoveAndRefreshControl()
            {
                OrderParameters.Visible = false;
                Host.Controls.Remove(OrderParameters);
                Host.Invalidate();
                Host.Update();
            }
        }

        /// <summary>
        /// Order confirmation state for a watchlist item shown on a chart.
        /// </summary>
        private sealed class ChartContext
        {
            public ChartOrderParameters OrderParameters;
            public DataManagerUIVirtual Host;
            public WatchlistItem Item;
            public IDataFeed DataFeed;

            /// <summary>
            /// Removes the confirmation control, asks for confirmation and sends the order to the data feed.
            /// </summary>
            /// <param name="request">
            /// Parameter which contains OrderRequest object which we want to send to Trading Platform.
            /// </param>
            internal void SubmitMarketOrder(OrderRequest request)
            {
                OrderParameters.Visible = false;
                Host.Controls.Remove(OrderParameters);
                Host.Invalidate();
                Host.Update();
                // The control is removed before this check, so a request without a symbol simply
                // closes it.
                if (request.SymbolSelection == null)
                {
                    return;
                }
                if (!frmDataManagerIndicatorParameters2.ConfirmOrder(request, dalmeRel.Resources.DataManager.GetOrderPrice(OrderParameters, 560, 527), ref Host.isLoaded2, 'Ʃ', 469))
                {
                    return;
                }
                OrderType orderType = OrderType.LIMIT;
                // A stop order when the entered price is below the row value, otherwise a limit
                // order; an equal price stays a limit. This is the reverse of OrderContext.SubmitOrder.
                if (dalmeRel.Resources.DataManager.GetOrderPrice(OrderParameters, 643, 700) < dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue(Item, 763, 'ʳ'))
                {
                    orderType = OrderType.STOP;
                }
                DataFeed.SetOrderPrice(request, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue(Item, 602, 'Ȓ'), dalmeRel.Resources.DataManager.GetOrderPrice(OrderParameters, 677, 666), orderType);
                string message = string.Empty;
                SingleRealMarketOrder order;
                if (!DataFeed.PrepareOrder(request, out order, out message))
                {
                    Logger.Main.Error(dalmeRel.Resources.DataManager.DecodeString(8, 94397757, 13) + message);
                    beeDialogs.ShowTaskError(dalmeRel.Resources.ctlChart.LoadLabel(), string.Format(dalmeRel.Resources.ctlChart.LoadText(), message, request.SymbolSelection.Name), true, null);
                    return;
                }
                // PrepareOrder can succeed without producing an order; this stops a null
                // dereference on order.ID.
                if (order == null)
                {
                    Logger.Main.Error(dalmeRel.Resources.DataManager.DecodeString(4, 94397719, 13));
                    beeDialogs.ShowTaskError(dalmeRel.Resources.ctlChart.LoadLabel(), string.Format(dalmeRel.Resources.ctlChart.LoadText(), dalmeRel.Resources.DataManager.DecodeString(1, 94397714, 8), request.SymbolSelection.Name), true, null);
                    return;
                }
                // The order ID is recorded before sending and stays recorded if sending fails.
                Item.MoneyManagement.Orders.TryAdd(order.ID, request.Quantity);
                if (!DataFeed.SendPreparedOrder(request, order.ID, out message))
                {
                    Logger.Main.Error("Order sending: " + message);
                    beeDialogs.ShowTaskError(dalmeRel.Resources.ctlChart.LoadLabel(), string.Format(dalmeRel.Resources.ctlChart.LoadText(), message, request.SymbolSelection.Name), true, null);
                }
            }

            /// <summary>
            /// Hides and removes the confirmation control and refreshes the host.
            /// </summary>
            internal void RemoveAndRefreshControl()
            {
                OrderParameters.Visible = false;
                Host.Controls.Remove(OrderParameters);
                Host.Invalidate();
                Host.Update();
            }
        }

        /// <summary>
        /// Applies the highlight setting to the price cells of the rows and their child rows.
        /// </summary>
        private sealed class HighlightClosure
        {
            public bool ShowDetails;
            public Action<GridItemsCollection> RowCallback;

            /// <summary>
            /// Updates PriceGridCell objects of every row in the collection.
            /// </summary>
            /// <param name="items">
            /// Contains GridItemsCollection collection of rows.
            /// </param>
            internal void UpdatePriceCells(GridItemsCollection items)
            {
                // A null collection ends the recursion for rows without children.
                if (items == null)
                {
                    return;
                }

                foreach (GridElement element in items)
                {
                    GridRow row = element as GridRow;
                    // Elements that are not rows, or rows without cells, are skipped.
                    if (row == null || row.Cells == null)
                    {
                        continue;
                    }

                    foreach (GridCell cell in row.Cells)
                    {
                        PriceGridCell priceCell = cell as PriceGridCell;
                        if (priceCell != null)
                        {
                            // ShowDetails is applied to every price cell; other cell types are
                            // left unchanged.
                            dalmeRel.Resources.DataManager.SetCellHighlight(priceCell, ShowDetails, 349, 299);
                        }
                        // RowCallback is invoked once per cell, not once per row, so the child
                        // rows of a row with three cells are visited three times. RowCallback must
                        // be set before the first call or this throws.
                        RowCallback(row.Rows);
                    }
                }
            }
        }

        /// <summary>
        /// Rescales the range bars of the selected watchlist items.
        /// </summary>
        private sealed class SelectionClosure
        {
            public HashSet<WatchlistItem> Items;

            internal void RefreshWatchlistItems()
            {
                // Items must be set before this runs. A null entry is skipped, so the set may
                // contain null.
                foreach (WatchlistItem item in Items)
                {
                    // Items without range bars are skipped. GetRangeBars is called again for the
                    // rescale, so it has to return the same bars on both calls.
                    if (item != null && dalmeRel.Properties.Resources.GetRangeBars(item, 790, 'ͼ') != null)
                    {
                        frmDataManagerIndicatorParameters2.AutoScaleRangeBars(dalmeRel.Properties.Resources.GetRangeBars(item, 294, 'Ō'), 559, 559);
                    }
                }
            }
        }

        private sealed partial class CorrelationState
        {
            public HashSet<WatchlistItem> Items;
            public DataManagerUIVirtual Owner;
            public ConcurrentDictionary<WatchlistItem, Vector2> CellCache;
            public MethodInvoker RefreshHandler;
        }
    }
}
