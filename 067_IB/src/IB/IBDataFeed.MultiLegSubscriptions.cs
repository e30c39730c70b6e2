/*
 * Handles multi-leg symbols for the IB data feed: reference-counted unsubscription, delayed
 * restart, tick rounding, and order preparation and placement. Subscriptions are keyed by the
 * symbol's string form in m_multiLegSubscriptions. Each entry's id also keys m_multiLegsQuotes and
 * m_subscriptionsCallbacks, so a final unsubscribe clears all three maps. PlaceOrder runs
 * PrepareOrder, which validates the request, fills missing accounts, builds and registers a
 * SingleRealMarketOrder and raises orderStatusHandler, then checks the paper-trading setting
 * before calling SendPreparedOrder. Market depth, quote requests, DOM creation and previews do no
 * work here.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed;
using calneVo;
using zalneBex;
using IBApi;
using OrderEntry;
using Action = System.Action;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Lowers the subscriber count for the symbol. The subscription is torn down only when the
        /// count falls below one: the client gets EnqueueAccountUpdates with the subscription id,
        /// and the entry is removed from all three maps. A null or unknown symbol returns with no
        /// change, and any exception is logged, not thrown.
        /// </summary>
        public void UnSubscribe(MultiLegSymbol Selection)
        {
            try
            {
               if (Selection == null)
                   return;

               if (!m_multiLegSubscriptions.TryGetValue(Selection.ToString(), out var subscriber))
                   return;

                if (subscriber != null)
                {
                  subscriber.Subscribers--;
                }

                if (subscriber.Subscribers < 1)
                {
                    var client = m_clientSender;
                    if(client != null)
                        client.EnqueueAccountUpdates(subscriber.id);

                   m_multiLegSubscriptions.TryRemove(Selection.ToString(), out var _);

                  // The quote cache and callback are keyed by the subscription id, not the symbol
                  // string, so they are removed with the id read from the entry.
                  m_multiLegsQuotes.TryRemove(subscriber.id, out _);

                  m_subscriptionsCallbacks.TryRemove(subscriber.id, out _);
               }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// numRows is ignored, and onComplete, if given, is called at once with NoContent.
        /// </summary>
        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null)
            {
                onComplete(Selection, SubscriptionConnectionResult.NoContent);
            }
        }

        public void UnSubscribeMarketDepth(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        /// For an existing subscription, calls EnqueueAccountUpdates with its id at once and then
        /// schedules the notifier's SendSubscription after NO_ITEMS_INTERVAL through
        /// DelayedActions. Nothing is scheduled for a null or unsubscribed symbol, and the
        /// subscriber count is not touched.
        /// </summary>
        public void RestartSubscription(MultiLegSymbol Selection)
        {
            var notifier = new MultiLegSubscriberNotifier();
            notifier.Owner = this;
            if (Selection == null)
                return;

            // TryGetValue writes the entry straight into the notifier's subscriber field, so the
            // notifier carries it into the delayed call.
            if (!m_multiLegSubscriptions.TryGetValue(Selection.ToString(), out notifier.subscriber))
                return;

            var client = m_clientSender;
            if (client != null)
                client.EnqueueAccountUpdates(notifier.subscriber.id);

            calneVo.DelayedActions.AddAction(NO_ITEMS_INTERVAL, new Action(notifier.SendSubscription));
        }

        public void RestartMarketDepth(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        /// A symbol is valid exactly when GetMultiLegContract returns a non-null contract for it.
        /// </summary>
        public bool IsValidSymbol(MultiLegSymbol Selection)
        {
            if (GetMultiLegContract(Selection) == null)
                return false;

            return true;
        }

        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last)
        {
            return null;
        }

        /// <summary>
        /// Moves to the tick strictly above price. With minTick 0.25, 10.30 gives floor(41.2) = 41,
        /// so 10.25 + 0.25 = 10.50. A price already on a tick, such as 10.25, also gives 10.50.
        /// </summary>
        public double GetNextTick(MultiLegSymbol selection, double price)
        {
            var minTick = GetMinTick(selection, price);
            return Math.Floor(price / minTick) * minTick + minTick;
        }

        public double GetPrevTick(MultiLegSymbol selection, double price)
        {
            var minTick = GetMinTick(selection, price);
            // Moves to the tick strictly below: with minTick 0.25, 10.30 gives ceiling(41.2) = 42,
            // so 10.50 - 0.25 = 10.25, and 10.25 gives 10.00. The quotient is rounded first so a
            // price on a tick, such as 4.001 with minTick 0.001, is not pushed up a tick.
            return Math.Ceiling(Math.Round(price / minTick, 9)) * minTick - minTick;
        }

        public void QuoteRequest(MultiLegSymbol Selection)
        {
        }

      /// <summary>
      /// OrderID stays Guid.Empty on any failure. By the paper-trading check the notification is
      /// already registered and announced, so a refusal attaches the message and marks it NoExec
      /// rather than discarding it.
      /// </summary>
      public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
      {
        OrderID = Guid.Empty;
        SingleRealMarketOrder notification;
        if (!PrepareOrder(Request, out notification, out Error))
        {
          return false;
        }

        if (ctlBookSettings.IsPaperTradingOnly())
        {
          Error = DataFeed.DataFeedUtils.GetPaperTradingOnlyMessage();
          Logger.DFIB.Error(Error);
          if (notification != null)
          {
            frmLoginNotice.SetOrderMessage(notification, Error);
            notification.Status = OrderStatus.NoExec;
          }

          return false;
        }

        if (!SendPreparedOrder(Request, notification.ID, out Error))
        {
          return false;
        }

        OrderID = notification.ID;
        return true;
      }

      /// <summary>
      /// Runs no checks: Error is empty, Messages is left as passed, and the result is always true.
      /// </summary>
      [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = String.Empty;
            return true;
        }

        /// <summary>
        /// Each validation failure returns false with the same localized message, and notification
        /// stays null in those cases.
        /// </summary>
        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = String.Empty;
            if (Request == null)
            {
                Error = Resources.ResourceBatch.LocalizedText16;
                return false;
            }

            if (Request.MultiLeg == null)
            {
                Error = Resources.ResourceBatch.LocalizedText16;
                return false;
            }

            if (Request.MultiLeg.Count < 1)
            {
                Error = Resources.ResourceBatch.LocalizedText16;
                return false;
            }

            // Quantity counts as zero when its magnitude is below double.Epsilon, so negative
            // quantities pass this check.
            if (Math.Abs(Request.Quantity) < double.Epsilon)
            {
                Error = Resources.ResourceBatch.LocalizedText16;
                return false;
            }

            // Missing accounts are filled by GetAccountString, first on the request's own broker
            // parameters and then on each leg's. Legs without a symbol or parameters are skipped.
            if (Request.BrokerParameters != null && string.IsNullOrEmpty(Request.BrokerParameters.Account))
            {
                Request.BrokerParameters.Account = GetAccountString(Request.BrokerParameters);
            }

            if (Request.MultiLeg != null)
            {
                foreach (KeyValuePair<SymbolSelection, double> keyValuePair in (ConcurrentDictionary<SymbolSelection, Double>)Request.MultiLeg)
                {
                    if (keyValuePair.Key == null || keyValuePair.Key.BrokerOrderParameters == null)
                        continue;

                    if (string.IsNullOrEmpty(keyValuePair.Key.BrokerOrderParameters.Account))
                        keyValuePair.Key.BrokerOrderParameters.Account = GetAccountString(keyValuePair.Key.BrokerOrderParameters);
                }
            }

            // Each prepared order takes the current counter value, which is advanced in the same step.
            int orderId = System.Threading.Interlocked.Increment(ref m_OrderID) - 1;
            SingleRealMarketOrder xq = new SingleRealMarketOrder();
            xq.Tag = Request.Tag;
            xq.FilledPrice = 0d;
            xq.RequestQuantity = 0d;
            xq.OrderID = orderId.ToString() + ctlBookSettings.DecryptString(1, 1650087688, null);
            xq.RequestSide = Request.Side;
            xq.RequestQuantity = Request.Quantity;
            xq.RequestDateTime = DateTime.Now;
            xq.RequestPrice = Request.LimitPrice;
            xq.RequestTrigger = Request.StopPrice;
            xq.Request = Request;
            xq.Status = OrderStatus.NoStatus;
            // Symbol stays null; the legs are reached through Request, which is assigned above.
            xq.Symbol = null;
            notification = xq;
            string Account = string.Empty;
            // The notification's account comes from the first leg, in enumeration order, whose
            // broker parameters hold a non-empty account. If no leg has one, the account stays the
            // empty string; the request-level account is not consulted here.
            using (var enumerator = Request.MultiLeg.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<SymbolSelection, double> keyValuePair = enumerator.Current;
                    var selection = keyValuePair.Key;
                    var account = selection == null ? null : selection.BrokerOrderParameters == null ? null : selection.BrokerOrderParameters.Account;

                    var action = string.IsNullOrEmpty(account);
                    if (!action)
                    {
                        Account = account;
                        break;
                    }
                }
            }

            if (notification.BrokerParameters == null)
            {
              notification.BrokerParameters = new IBDataFeed.IBBrokerOrderParameters();
            }
            notification.BrokerParameters.Account = Account;
            // Registers the order under notification.ID. If that key already exists, its value is
            // replaced with this same order.
            RealMarketOrder.Notifications.AddOrUpdate(notification.ID, notification, (k, ses) => xq);
            // Copying the handler to a local first means an unsubscribe on another thread cannot
            // null it between the check and the call. With no handler, the order is still prepared
            // and true is returned.
            OrderStatusNotificationHandler ya = orderStatusHandler;
            if (ya == null)
                return true;
            ya(this, notification);
            return true;
        }
    }
}
