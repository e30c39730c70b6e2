/*
 * Places and modifies orders for this feed. ModifyOrder, PlaceOrder and PlaceTakeProfitStopLoss
 * first call StringResolver.IsPaperTradingOnly, and when it returns true they log a resource
 * message as an error and fail. Placing happens in two stages. PrepareOrder validates the request,
 * builds a Created order, registers it and tells orderStatusHandler. SendPreparedOrder then sends
 * that order by its ID. The take-profit/stop-loss path prepares both legs, links each leg to the
 * other, and sends the stop loss before the take profit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Trading;
using zalneBex;
using DataFeed;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
        {
            Error = null;
            OrderID = Guid.Empty;
            // When this check is true, ProcessOrder is never reached and OrderID stays Guid.Empty.
            if (StringResolver.IsPaperTradingOnly(874, 863))
            {
                Error = global::Fendetix.Resources.Fendetix.GetPaperTradingMessage(1020, 'Ό');
                ControlHelper.SelectLogger(621, 'Ɂ').Error(Error);
                return false;
            }

            // Modification is delegated whole to ProcessOrder, which receives the previous order's
            // ID together with the new request.
            return ProcessOrder(PreviousOrderID, Request, out OrderID, out Error);
        }

        public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
        {
            // The state object carries this instance, the previous ID, the request and the
            // callback onto the worker thread.
            var state = new ModifyOrderState
            {
                Owner = this,
                OrderId = PreviousOrderID,
                Request = Request,
                Callback = OnComplete,
                CallbackId = Guid.NewGuid()
            };

            // The task is not awaited, so the fresh CallbackId goes back to the caller at once
            // while RunModifyOrder runs on the thread pool.
            Task.Run(new Action(state.RunModifyOrder));
            return state.CallbackId;
        }

        public bool PlaceOrder(OrderRequest Request, out Guid OrderID, out string Error)
        {
            // OrderID is set only after both stages succeed, so any failure leaves it as
            // Guid.Empty.
            OrderID = Guid.Empty;
            if (StringResolver.IsPaperTradingOnly(57, 12))
            {
                Error = global::Fendetix.Resources.Fendetix.GetPaperTradingMessage(599, 'ȧ');
                ControlHelper.SelectLogger(936, '΄').Error(Error);
                return false;
            }

            // Preparing already registers the order and raises the status notification, even if
            // the send below fails.
            if (!PrepareOrder(Request, out var rmo, out Error))
            {
                return false;
            }

            if (!SendPreparedOrder(Request, rmo.ID, out Error))
            {
                return false;
            }

            OrderID = rmo.ID;
            return true;
        }

        public bool PlaceTakeProfitStopLoss(OrderRequest tpRequest, OrderRequest slRequest, out Guid tpOrderID, out Guid slOrderID, out string Error)
        {
            Error = string.Empty;
            tpOrderID = slOrderID = Guid.Empty;
            // This check happens before the paper-trading check, so a missing leg fails with the
            // decoded text and nothing is logged.
            if (tpRequest == null || slRequest == null)
            {
                Error = ControlHelper.DecodeText(3, 'è', 544009013);
                return false;
            }

            if (StringResolver.IsPaperTradingOnly(788, 801))
            {
                Error = global::Fendetix.Resources.Fendetix.GetPaperTradingMessage(999, 'Η');
                ControlHelper.SelectLogger(398, 'Ƣ').Error(Error);
                return false;
            }

            // The stop loss is prepared first. If it is rejected, the take-profit request is never
            // prepared.
            if (!PrepareOrder(slRequest, out var rmo, out Error))
            {
                return false;
            }

            if (!PrepareOrder(tpRequest, out var rmataf, out Error))
            {
                return false;
            }

            rmo.BracketOrderType = BracketOrderType.StopLoss;
            rmataf.BracketOrderType = BracketOrderType.TakeProfit;

            // Each leg records the other's ID in its OcoIDs. When the key already exists,
            // ResolveFeed or ResolveSecondaryFeed produces the stored value.
            rmo.OcoIDs.AddOrUpdate(rmataf.ID, this, ResolveFeed);
            rmataf.OcoIDs.AddOrUpdate(rmo.ID, this, ResolveSecondaryFeed);

            // If the stop loss cannot be sent, the take profit is never sent, and both prepared
            // orders are marked Error.
            if (!SendPreparedOrder(slRequest, rmo.ID, out Error))
            {
                rmo.Status = rmataf.Status = OrderStatus.Error;
                return false;
            }

            // If only the take profit fails, the stop loss that was already sent is cancelled and
            // the cancel error is ignored. The take profit is marked Error.
            if (!SendPreparedOrder(tpRequest, rmataf.ID, out Error))
            {
                var tmp = string.Empty;
                CancelOrder(rmo.ID, out tmp);
                rmataf.Status = OrderStatus.Error;
                return false;
            }

            Logger.DFFendetix.DebugFormat(@"Fendetix.PlaceOCOOrders: rmo.ID: {0}, rmataf.ID: {1}", rmataf.ID.ToString(), rmo.ID.ToString());
            tpOrderID = rmataf.ID;
            slOrderID = rmo.ID;
            return true;
        }

        public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = string.Empty;

            // Only requests of this derived type are accepted. Each failed check below returns
            // false with an empty Error and a null notification.
            var f = Request as FendetixClient.ByteTables;
            if (f == null)
            {
                return false;
            }

            if (f.SymbolSelection == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(f.SymbolSelection.Symbol))
            {
                return false;
            }

            // Only an amount whose magnitude is below double.Epsilon is rejected, which in
            // practice means 0. An amount of 0.0001 passes.
            if (Math.Abs(f.OrderAmount) < double.Epsilon)
            {
                return false;
            }

            // The quantity is rounded in place on the caller's request. With 2 decimal digits,
            // 1.236 becomes 1.24. With no SymbolSelection it rounds to a whole number, so 1.236
            // becomes 1.
            Request.Quantity = Math.Round(Request.Quantity, Request.SymbolSelection != null ? Request.SymbolSelection.OrdersQuantityDecimalDigits : 0);
            notification = new SingleRealOrder(this)
            {
                Tag = Request.Tag,
                FilledPrice = 0d,
                FilledQuantity = 0d,
                OrderId = LoginPanel.DecodeResourceString(285622444, typeof(FendetixSocketClient.SubscriptionResetHandler), 8),
                RequestSide = Request.Side,
                RequestQuantity = Request.Quantity,
                RequestDateTime = KeyValueGridControl.GetCurrentTime(19, '.'),
                RequestPrice = default(double?),
                RequestTrigger = default(double?),
                Request = Request,
                Status = OrderStatus.Created,
                Symbol = Request.SymbolSelection
            };

            // The same variable holds the cached limit price first and then the cached stop price.
            // A missing value leaves the matching field null.
            var volume = f.CachedLimitPrice;
            if (volume.HasValue)
            {
                notification.RequestPrice = volume.Value;
            }

            volume = f.CachedStopPrice;
            if (volume.HasValue)
            {
                notification.RequestTrigger = volume.Value;
            }
            // The order stands in the orders' registry, where SendPreparedOrder and CancelOrder find it by its ID.
            RealMarketOrder.Notifications[notification.ID] = notification;

            // Copying the handler to a local means that an unsubscribe between the null check and
            // the call cannot null it out. The handler runs after registration, so it can already
            // look up the order by its ID.
            OrderStatusNotificationHandler handler = orderStatusHandler;
            if (handler != null)
            {
                handler(this, notification);
            }

            return true;
        }

        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = string.Empty;
            return true;
        }
    }
}
