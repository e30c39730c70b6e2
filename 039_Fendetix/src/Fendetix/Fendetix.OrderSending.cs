/*
 * Sends a prepared order request to the connected client and fills in the request's pricing fields
 * beforehand. SendPreparedOrder checks the connection, the request type, the order looked up by
 * ID, paper-trading mode, the symbol and the amount. It then calls PlaceOrder while isEnabled is
 * false, caches the order under the returned broker ID, copies request details onto the order,
 * notifies the status handler and starts smart move and brackets. In every case it re-enables and
 * drains queued open-order updates. SetOrderPrice sets the broker order type and the limit and
 * stop prices that SendPreparedOrder reads.
 */
using App.Trading;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
        {
            FendetixClient.ByteTables req;

            Error = string.Empty;
            if (this.client == null || !this.client.IsConnected())
            {
                Error = "Fendetix client isn't connected";
                Logger.DFFendetix.Error(Error);
                return false;
            }

            // The type test also fails for a null request, so both null and non-matching request
            // types return here.
            if (!(Request is FendetixClient.ByteTables))
            {
                Error = "Order Request is NULL...";
                Logger.DFFendetix.Error(Error);
                return false;
            }

            req = Request as FendetixClient.ByteTables;

            // The cast yields null both when no order has this ID and when the order is of another
            // type.
            SingleRealMarketOrder order = RealMarketOrder.GetByID(OrderID) as SingleRealMarketOrder;

            if (order == null)
            {
                Error = "Order ID isn't from SingleRealMarketOrder type";
                Logger.DFFendetix.Error(Error);
                return false;
            }

            // Paper-trading mode marks the order NoExec but, unlike the NaN amount branch, does
            // not call the status handler.
            if (StringResolver.IsPaperTradingOnly())
            {
                Error = Resources.Fendetix.GetPaperTradingMessage();
                Logger.DFFendetix.Error(Error);
                order.SetOrderStatus(OrderStatus.NoExec, Error);
                return false;
            }

            // A missing symbol on the order is taken from the request's selection before it is
            // validated.
            if (order.Symbol == null)
            {
                order.Symbol = req.SymbolSelection;
            }

            if (order.Symbol == null || string.IsNullOrEmpty(order.Symbol.Symbol))
            {
                Error = "Failed to find corresponding symbol, the order couldn't be sent to the counterpart";
                Logger.DFFendetix.Error(Error);
                return false;
            }

            double amount = req.OrderAmount;
            // A NaN total amount means the amount could not be worked out. The order is rejected
            // with the amount's validation message, and the status handler is told, but the
            // client is never called.
            if (double.IsNaN(amount))
            {
                Error = req.ValidationMessage;
                order.SetOrderStatus(OrderStatus.NoExec, Error);
                OrderStatusNotificationHandler orderStatusChanged = this.orderStatusHandler;
                orderStatusChanged?.Invoke(this, order);
                return false;
            }

            // Stays false for the whole placement; the finally block restores it on success,
            // failure and exception alike.
            this.isEnabled.Value = false;
            try
            {
                // A null SymbolSelection counts as false for UseAmountAsQuantity.
                object obj = this.client.PlaceOrder(order.ID, order.Symbol.Symbol, req.SymbolSelection?.UseAmountAsQuantity == true, req.ContractSizeApplied, amount, req.Quantity, req.CachedLimitPrice, req.CachedStopPrice, req.BrokerOrderType, out FendetixError gerror);
                TradingBuySellResult result = obj as TradingBuySellResult;
                if (result == null)
                {
                    Error = "Failed to send the order to Fendetix";
                    // A client error with code 0 keeps the generic message.
                    if (gerror != null && gerror.Code != 0L)
                    {
                        Error = gerror.ErrorString;
                    }
                    Logger.DFFendetix.Error(Error);

                    order.SetOrderStatus(OrderStatus.NoExec, Error);
                    OrderStatusNotificationHandler orderStatusChanged = this.orderStatusHandler;
                    orderStatusChanged?.Invoke(this, order);
                    return false;
                }

                // This path returns false without changing the order status or notifying the
                // handler.
                if (result.Order == null)
                {
                    Error = "Fendetix returned no order for the request";
                    Logger.DFFendetix.Error(Error);
                    return false;
                }

                // Caching under the broker order ID happens before the handler runs and before the
                // queue drain, so queued updates for this ID can find the order. An existing entry
                // is replaced.
                this.orderCache.AddOrUpdate(result.Order.OrderID, order, (key, value) => order); // Store the order in the dictionary in a thread safe way
                order.OrderID = result.Order.OrderID;
                order.RequestDateTime = DateTime.Now;
                order.RequestSide = req.Side;
                order.RequestQuantity = req.Quantity;

                // These store the nullable LimitPrice and StopPrice set by SetOrderPrice, not the
                // cached prices passed to PlaceOrder.
                order.RequestPrice = req.LimitPrice;
                order.RequestTrigger = req.StopPrice;

                var onOrderResult = this.orderStatusHandler;    // copy this to a temporary variable to be thread safe.
                onOrderResult?.Invoke(this, order);

                // Smart move and brackets start only after the order has its broker ID and the
                // handler has seen it.
                order.StartSmartMove();
                order.StartBrackets();
                Logger.DFFendetix.DebugFormat("SendPreparedOrder - ID: {0}, MID: {1}", order.ID.ToString(), order.OrderID);
                return true;
            }
            catch (Exception ex)
            {
                // Error stays empty here and the order status is left unchanged.
                Logger.DFFendetix.Error(ex);
                return false;
            }
            finally
            {
                this.isEnabled.Value = true;
                // The first TryDequeue guards the do-while; the loop then applies every remaining
                // update until the queue is empty, skipping null entries.
                if (this.positionStore.OpenOrderQueue.TryDequeue(out FendetixOpenOrder msg))
                {
                    do
                    {
                        if (msg != null)
                        {
                            ApplyOpenOrderUpdate(this, msg);
                        }
                    }
                    while (this.positionStore.OpenOrderQueue.TryDequeue(out msg));
                }
            }
        }

        /// <summary>
        /// Options also get a signed second-currency amount. For all types, OrderType is recorded
        /// as GenericOrderType.
        /// </summary>
        public void SetOrderPrice(OrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
            if (Request?.SymbolSelection == null)
                return;

            if (Request.SymbolSelection.SecurityType.ToUpper().Equals("OPTION"))
            {
                // Buy sides get -1, so their amount is negative. For example, price 2, index price
                // 100 and quantity 3 on a Buy give 2 * 100 * 3 * -1 = -600.
                double fsign = 1;
                switch (Request.Side)
                {
                    case Side.Buy:
                    case Side.BuyMinus:
                    case Side.BuyToCover:
                    case Side.BuyToOpen:
                        fsign = -1;
                        break;
                }

                // The price falls back from OrderPrice to Price, then to the session's last price
                // when each earlier value fails validation.
                double dprice = OrderPrice;
                if (!PortfolioBook.IsValidPriceValue(dprice))
                {
                    dprice = Price;
                }
                if (!PortfolioBook.IsValidPriceValue(dprice))
                {
                    dprice = TradingSessionSelection.GetLastPrice(Request.SymbolSelection);
                }

                var tsym = SymbolMapper.FindByOptionInstrument(Request.SymbolSelection.Symbol)?.Selection?.Symbol;
                // If no mapped symbol is found, this NaN carries through the product and
                // AmountSecondCurrency becomes NaN.
                double num2 = double.NaN;
                if (!string.IsNullOrEmpty(tsym))
                {
                    num2 = this.client.GetIndexPriceByName(tsym);
                }
                Request.AmountSecondCurrency = new double?(dprice * num2 * Request.Quantity * fsign);
            }

            // Other order types leave BrokerOrderType and both prices as they were.
            switch (OrderType)
            {
                case OrderType.LIMIT:
                    Request.BrokerOrderType = agWebOrderType.agWebOrderLimit.ToString();
                    Request.LimitPrice = new double?(OrderPrice);
                    Request.StopPrice = default(double?);
                    break;

                case OrderType.STOP:
                    Request.BrokerOrderType = agWebOrderType.agWebOrderStop.ToString();
                    Request.StopPrice = new double?(OrderPrice);
                    Request.LimitPrice = default(double?);
                    break;

                case OrderType.MARKET:
                    Request.BrokerOrderType = agWebOrderType.agWebOrderMarket.ToString();
                    Request.LimitPrice = default(double?);
                    Request.StopPrice = default(double?);
                    break;
            }
            Request.GenericOrderType = new OrderType?(OrderType);
        }

        /// <summary>
        /// Delegates to the static lookup of pending orders for the symbol.
        /// </summary>
        public List<SingleRealMarketOrder> GetPendingOrders(SymbolSelection symbol) => SingleRealMarketOrder.GetPendingOrdersForSymbol(symbol);
        public ctlBasePortfolio GetPortfolioControl()
        {
            return null;
        }

    }
}
