/*
 * Replaces working orders and keeps a reference-counted set of live market-data subscriptions.
 * INT_EditOrder finds the previous order in RealMarketOrder.Notifications. An order with a sibling
 * has both legs cancelled, each request shrunk by what its cancel reported and trimmed to a shared
 * quantity, and then the pair is placed again. A lone order gets a prepared replacement passed to
 * SingleRealMarketOrder.EditOrder before the old one is cancelled and the remainder is sent.
 * Subscribe and UnSubscribe share m_SymbolIDs, whose Subscriber entries count users per selection,
 * so only the first Subscribe sends a request and only the last UnSubscribe cancels it and clears
 * cached quotes and stored callbacks.
 */
using calneVo;
using zalneBex;
using beeUI;
using IBApi;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Web.Util;
using System.Windows.Forms;
using DataFeed;
using IB.Resources;
using OrderEntry;

namespace IB
{
    /// <summary>
    /// Custom data feed implementation using IB TWS API.
    /// </summary>
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Returns false with Error set when a lookup, cancel, preparation or placement fails. Any
        /// exception is logged and also yields false with an empty OrderID. The sibling path can
        /// return true with an empty OrderID when neither leg has quantity left.
        /// </summary>
        private bool INT_EditOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = string.Empty;

            if (Request == null)
            {
                Error = $"Invalid order request";

                return false;
            }

            try
            {
                // A missing key yields a default pair whose null Value fails the type pattern, so
                // an unknown ID and an entry of another order type both end here.
                if (!(RealMarketOrder.Notifications.FirstOrDefault(o => o.Key == PreviousOrderID).Value is SingleRealMarketOrder MainQuoteParent))
                {
                    Error = string.Format(Resources.ResourceBatch.Previous_order_not_found, PreviousOrderID.ToString());

                    return false;
                }

                if (MainQuoteParent == null)
                {
                    Error = $"Invalid order to update";

                    return false;
                }

                // A filled order can no longer be amended, so the edit stops and the failure is
                // logged.
                if (MainQuoteParent.Status == OrderStatus.Filled)
                {
                    Error = string.Format(Resources.ResourceBatch.Previous_order_not_found, PreviousOrderID.ToString());
                    Logger.DFIB.Error(Error);

                    return false;
                }

                // Sibling branch: the first sibling is taken as the paired leg, and both orders
                // are cancelled and placed again together rather than edited in place.
                if (MainQuoteParent.Siblings.Count > 0)
                {
                    SingleRealMarketOrder ChildOrder = MainQuoteParent.Siblings.FirstOrDefault() as SingleRealMarketOrder;

                    // When the sibling is not a SingleRealMarketOrder, or below when it is no
                    // longer pending, the sibling list is cleared and the method calls itself, so
                    // the retry takes the single-order path further down.
                    if (ChildOrder == null)
                    {
                        MainQuoteParent.Siblings.Clear();

                        return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                    }

                    if (!SymbolSelectionFile.IsOrderPending(ChildOrder, 223, 159))
                    {
                        MainQuoteParent.Siblings.Clear();

                        return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
                    }

                    // The child is turned back into a request so its quantity can be adjusted and
                    // resubmitted with the parent's.
                    MultiLegOrderRequest castToMultiLegOrder = ProgressForm.GetOrderRequest(ChildOrder, 543, '\u025E') as MultiLegOrderRequest;

                    if (castToMultiLegOrder == null)
                    {
                        Error = "Error casting SingleRealMarketOrder to MultiLegOrderRequest";

                        return false;
                    }

                    // The parent is cancelled first, and a failed cancel aborts with the Error
                    // from INT_CancelAndWait.
                    if (!INT_CancelAndWait(PreviousOrderID, out double Cancelled, out Error))
                    {
                        return false;
                    }

                    // The reported quantity is subtracted only when the cancel completed, clamping
                    // at zero: a request of 10 with a reported -4 leaves 6, and a reported 12
                    // leaves 0.
                    if (MainQuoteParent.Status == OrderStatus.Cancelled)
                    {
                        double LeftQuantity = Request.Quantity - Math.Abs(Cancelled);

                        if (LeftQuantity <= 0)
                        {
                            Request.Quantity = 0;
                        }
                        else
                        {
                            Request.Quantity = LeftQuantity;
                        }
                    }

                    // The child goes through the same cancel and clamp, using its own request
                    // quantity.
                    if (!INT_CancelAndWait(ChildOrder.ID, out Cancelled, out Error))
                    {
                        return false;
                    }

                    if (ChildOrder.Status == OrderStatus.Cancelled)
                    {
                        double LeftChildQuantity = castToMultiLegOrder.Quantity - Math.Abs(Cancelled);

                        if (LeftChildQuantity <= 0)
                        {
                            castToMultiLegOrder.Quantity = 0;
                        }
                        else
                        {
                            castToMultiLegOrder.Quantity = LeftChildQuantity;
                        }
                    }

                    // Both legs are trimmed to the smaller absolute quantity so the pair stays
                    // equal: a parent of 6 and a child of 8 both become 6.
                    double CommonQuantity = Math.Min(Math.Abs(Request.Quantity), Math.Abs(castToMultiLegOrder.Quantity));

                    // A quantity below double.Epsilon counts as zero. The user is shown a message,
                    // and the call succeeds with an empty OrderID because nothing was placed.
                    if (Math.Abs(CommonQuantity) < double.Epsilon)
                    {
                        Logger.DFIB.Debug("No quantity left to send for the order and its sibling");
                        beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText10, ResourceBatch.LocalizedText09, true, null);

                        OrderID = Guid.Empty;
                        Error = string.Empty;

                        return true;
                    }

                    Request.Quantity = CommonQuantity;
                    castToMultiLegOrder.Quantity = CommonQuantity;

                    Guid FirstOrderID = Guid.Empty;
                    Guid SecondOrderID = Guid.Empty;

                    // The argument order depends on the bracket type, and OrderID takes the ID
                    // returned in the position where Request was passed.
                    if (MainQuoteParent.BracketOrderType == BracketOrderType.StopLoss)
                    {
                        bool PlacedAsStopLoss = PlaceTakeProfitStopLoss(castToMultiLegOrder, Request, out FirstOrderID, out SecondOrderID, out Error);

                        if (PlacedAsStopLoss)
                        {
                            OrderID = SecondOrderID;
                        }

                        return PlacedAsStopLoss;
                    }

                    bool Placed = PlaceTakeProfitStopLoss(Request, castToMultiLegOrder, out FirstOrderID, out SecondOrderID, out Error);

                    if (Placed)
                    {
                        OrderID = FirstOrderID;
                    }

                    return Placed;
                }

                // Single-order path: the replacement is built from the request before anything is
                // cancelled, so a failure here leaves the previous order untouched.
                if (!PrepareOrder(Request, out SingleRealMarketOrder newParentOrder, out Error))
                {
                    Logger.DFIB.Error(Error);

                    return false;
                }

                if (newParentOrder == null)
                {
                    Error = "Unable to create new order";
                    Logger.DFIB.Error(Error);

                    return false;
                }

                // OrderID is set as soon as the replacement exists, so it stays set when a later
                // step returns false. Only the catch block clears it.
                OrderID = newParentOrder.ID;

                // SingleRealMarketOrder.EditOrder receives both orders before the previous one is
                // cancelled. A false result stops the edit before any cancel is sent.
                if (!SingleRealMarketOrder.EditOrder(this, MainQuoteParent, newParentOrder))
                {
                    return false;
                }

                if (!INT_CancelAndWait(PreviousOrderID, out double CancelledQuantity, out Error))
                {
                    return false;
                }

                // As in the sibling branch, the cancelled quantity reduces what is sent. When none
                // is left, the user is notified and the call still returns true without sending
                // the replacement.
                if (MainQuoteParent.Status == OrderStatus.Cancelled)
                {
                    double LeftToSend = Request.Quantity - Math.Abs(CancelledQuantity);

                    if (LeftToSend <= 0)
                    {
                        Logger.DFIB.Debug("Unable to convert order from order type to sibling");
                        beeDialogs.ShowTaskMessage(ResourceBatch.LocalizedText10, string.Format(ResourceBatch.LocalizedText08, MainQuoteParent.ID, LeftToSend), true, null);

                        Error = string.Empty;

                        return true;
                    }

                    Request.Quantity = LeftToSend;
                }

                // The reduced request is sent under the ID of the prepared replacement order.
                return SendPreparedOrder(Request, newParentOrder.ID, out Error);
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                Error = ex.Message;
                OrderID = Guid.Empty;

                return false;
            }
        }

        /// <summary>
        /// Disable the IB DataFeed RealTime Notifications.
        /// </summary>
        public void DisableRealTimeNotifications()
        {
            // Subscribe reads this flag when a symbol gets its first subscriber, to decide whether
            // in-memory time frames are built for it.
            RealTimeNotifications.Value = false;
        }

        /// <summary>
        /// Enable the IB DataFeed RealTime Notifications.
        /// </summary>
        public void EnableRealTimeNotifications()
        {
            RealTimeNotifications.Value = true;
        }

        /// <summary>
        /// Subscribe a symbol using IB DataFeed.
        /// </summary>
        /// <param name="Selection">The symbol to subscribe, with Exchange and CurrencyType field fill properly.</param>
        /// <param name="withPreciseVolume">Flag if request to add precise volume flag.</param>
        /// <param name="withCache">Flag if to cache on SQLite the ticks of given subscribed symbol.</param>
        /// <param name="onComplete">Call back to be called once the subscription is completed.</param>
        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true, OnSubscriptionCompletedDelegate onComplete = null)
        {
            // A null selection is reported as NOT_CONNECTED through the callback, if one is given,
            // and nothing is subscribed.
            if (Selection == null)
            {
                if (onComplete != null)
                {
                    onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                }

                return;
            }

            try
            {
                AdjustFTMIBFutures(Selection);

                if (!m_connected.Value)
                {
                    Logger.DFIB.Debug($"Unable to Subscribe {Selection.Name}@{Selection.Exchange} due Datafeed connection status");

                    if (onComplete != null)
                    {
                        onComplete(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                    }

                    return;
                }

                // The selection stored first under a name is kept; later calls with the same name
                // leave that entry unchanged.
                _ = m_SubscribersMap.AddOrUpdate(Selection.Name, Selection, (key, oldValue) => oldValue);

                m_lastQuoteDateTime = DateTime.Now;

                // A new Subscriber is offered to m_SymbolIDs. If the selection is already present,
                // the existing entry's count is incremented instead and the new object is
                // discarded, so comparing Uuids shows whether this call created the entry.
                var newItem = new Subscriber();
                Subscriber subsciber = m_SymbolIDs.AddOrUpdate(Selection, newItem, (key, oldValue) =>
                {
                    oldValue.Subscribers++;

                    return oldValue;
                });

                // A further subscriber to the same selection reuses the existing feed and gets
                // ALREADY_IN_USE without another request being sent.
                if (!subsciber.Uuid.Equals(newItem.Uuid))
                {
                    if (onComplete != null)
                    {
                        onComplete(Selection, SubscriptionConnectionResult.ALREADY_IN_USE);
                    }

                    return;
                }

                // Only the call that created the entry gets here. It sends the request with the
                // entry's ids and then reports the subscribed count against
                // MAX_REALTIME_CONNECTIONS.
                INT_Subscribe(Selection, subsciber.id, subsciber.TickByTickId);

                this.SubscribedCount(GetSubscribedCount(), MAX_REALTIME_CONNECTIONS);

                if (subsciber == newItem)
                {
                    if (RealTimeNotifications.Value)
                    {
                        _ = InMemoryBasedTimeFrameManager.BuildTimeFrames(Selection, FireOnNewQuote);
                    }
                }

                Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>> Tuple = new Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>>(Selection, new HashSet<OnSubscriptionCompletedDelegate>());

                // Callbacks are collected per subscriber id. An existing set is kept, and the
                // HashSet ignores a delegate added twice.
                Tuple = m_subscriptionsCallbacks.AddOrUpdate(subsciber.id, Tuple, (key, existing) => existing);

                Tuple?.Item2?.Add(onComplete);

                if (onComplete != null)
                {
                    onComplete(Selection, SubscriptionConnectionResult.ALREADY_IN_USE);
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Unsubscribe a symbol using IB DataFeed.
        /// </summary>
        /// <param name="Selection">The symbol to unsubscribe</param>
        public void UnSubscribe(SymbolSelection Selection)
        {
            // A null selection is ignored silently.
            if (Selection == null)
            {
                return;
            }

            try
            {
                AdjustFTMIBFutures(Selection);

                if (!m_connected.Value)
                {
                    Logger.DFIB.Debug($"Unable to UnSubscribe {Selection.Name}@{Selection.Exchange} due Datafeed connection status");

                    return;
                }

                // An unknown selection does nothing. Otherwise the count drops, and the feed stays
                // open while other users remain: two subscribers and one UnSubscribe leave a count
                // of 1 and return here.
                if (m_SymbolIDs.TryGetValue(Selection, out Subscriber Subscriber))
                {
                    Subscriber.Subscribers--;

                    if (Subscriber.Subscribers > 0)
                    {
                        return;
                    }

                    // The last user is leaving: EnqueueAccountUpdates is queued with the
                    // subscriber id, and the tick-by-tick request is cancelled only when a
                    // positive id was assigned.
                    m_clientSender?.EnqueueAccountUpdates(Subscriber.id);

                    if (Subscriber.TickByTickId > 0)
                    {
                        m_clientSender?.EnqueueCancelContract(Subscriber.TickByTickId);
                    }

                    // The cached quote, its validity flag, the symbol entry and the stored
                    // callbacks are all removed, so a later Subscribe creates a fresh Subscriber
                    // and sends a new request.
                    m_quotes.TryRemove(Subscriber.id, out Tick Tick);
                    m_validQuotes.TryRemove(Subscriber.id, out bool ValidQuote);
                    m_SymbolIDs.TryRemove(Selection, out Subscriber OutSubscriber);
                    m_subscriptionsCallbacks.TryRemove(Subscriber.id, out Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>> ToBeRemoved);
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }
    }
}
