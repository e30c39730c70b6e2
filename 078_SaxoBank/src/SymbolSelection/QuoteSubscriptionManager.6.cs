/*
 * Turns streamed order activity and trade-message JSON from the broker connection into updates of
 * local orders and shown trade messages. ProcessOrderResponse queues notifications until the
 * client is initialized. After that it stores the latest notification per order id in the active
 * subscription, copies fill amount, average price and mapped status onto the matching order in the
 * client's manager, and raises OrderStatusNotification when anything changed. HandleTradeMessages
 * parses a JSON array and reads each element first as a generic trade message to learn its type,
 * then as the type-specific class, and passes the result to ShowTradeMessage. Both methods log
 * exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using zalneBex;
using calneVo;
using DataFeed;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SaxoBank;

namespace SymbolSelection
{
    internal sealed partial class QuoteSubscriptionManager : IDisposable
    {
        /// <summary>
        /// Applies one order activity notification to the client's matching order; any exception is
        /// logged, so a bad notification never reaches the caller.
        /// </summary>
        void ProcessOrderResponse(ActivityOrderResponse orderNotification)
        {
            try
            {
                // Without a client, its order manager or a notification there is nothing to
                // update, so the call returns silently.
                if (saxoClient == null || saxoClient.manager == null || orderNotification == null)
                    return;

                // The order id is the key for both the subscription's order map and the manager
                // lookup, so blank ids are dropped.
                if (String.IsNullOrWhiteSpace(orderNotification.OrderID))
                    return;

                // Before initialization, notifications go to PendingActivities instead of being
                // applied, so nothing is written onto orders that may not be set up yet.
                if (!saxoClient.initialized.Value)
                {
                    PendingActivities.Enqueue(orderNotification);
                    return;
                }

                // The update delegate returns the incoming notification, so the map holds the
                // newest notification for this id whether or not one was already stored.
                ActivityOrderResponse localOrder = activeSubscription.Orders.AddOrUpdate(orderNotification.OrderID, orderNotification,
                    (key, existingval) =>
                    {
                        return orderNotification;
                    });

                if (localOrder != null)
                {
                    if (orderNotification.OrderID == localOrder.OrderID)
                    {
                        orderNotification = localOrder;

                        // Only orders the manager already knows are updated; other ids stop here
                        // after being stored in the map.
                        if (!saxoClient.manager.TryGetValue(orderNotification.OrderID, out var currentOrder))
                            return;

                        // One timestamp is taken up front, so quantity and price changes in the
                        // same call share one FilledDateTime.
                        var updateTime = Time.Now;
                        bool changed = false;

                        if (orderNotification.FilledAmount.HasValue)
                        {
                            // Fill amount is stored unsigned; for example a FilledAmount of -300
                            // becomes 300.
                            var localFilledAmount = (double)Math.Abs(orderNotification.FilledAmount.Value);
                            // double.Epsilon is the smallest positive double, so any difference at
                            // all counts as a change; an equal value leaves both the order and the
                            // changed flag untouched.
                            if (Math.Abs(localFilledAmount - currentOrder.FilledQuantity) > double.Epsilon)
                            {
                                currentOrder.FilledQuantity = localFilledAmount;
                                currentOrder.FilledDateTime = updateTime;
                                changed = true;
                            }
                        }

                        // Average price follows the same change rule as the filled amount but
                        // keeps its sign.
                        if (orderNotification.AveragePrice.HasValue)
                        {
                            var localAveragePrice = (double)orderNotification.AveragePrice.Value;
                            if (Math.Abs(localAveragePrice - currentOrder.FilledPrice) > double.Epsilon)
                            {
                                currentOrder.FilledPrice = localAveragePrice;
                                currentOrder.FilledDateTime = updateTime;
                                changed = true;
                            }
                        }

                        if (orderNotification.Status.HasValue)
                        {
                            // Statuses not listed below leave the order's status as it is.
                            switch (orderNotification.Status.Value)
                            {
                                case SaxoBank.OrderStatus.Cancelled:
                                    // The fill quantity checked here may already have been updated
                                    // above in this call: zero gives Canceled, anything else gives
                                    // PartiallyFilledCanceled.
                                    if (Math.Abs(currentOrder.FilledQuantity) < double.Epsilon)
                                    {
                                        if (currentOrder.Status != DataFeed.OrderStatus.Canceled)
                                        {
                                            currentOrder.Status = DataFeed.OrderStatus.Canceled;
                                            changed = true;
                                        }
                                    }
                                    else
                                    {
                                        if (currentOrder.Status != DataFeed.OrderStatus.PartiallyFilledCanceled)
                                        {
                                            currentOrder.Status = DataFeed.OrderStatus.PartiallyFilledCanceled;
                                            changed = true;
                                        }

                                        // The flag also covers fill quantity or price updates made
                                        // earlier in this call, so ConnectionIdChanged can fire
                                        // even when the status was already
                                        // PartiallyFilledCanceled.
                                        if (changed)
                                            ConnectionIdChanged?.Invoke(this, currentOrder.OrderId);
                                    }
                                    break;

                                case SaxoBank.OrderStatus.Expired:
                                    if (currentOrder.Status != DataFeed.OrderStatus.Expired)
                                    {
                                        currentOrder.Status = DataFeed.OrderStatus.Expired;
                                        currentOrder.RejectedReason = "Order expired";
                                        changed = true;
                                    }
                                    break;

                                // A Fill notice sets PartiallyFilled whatever the quantity; the
                                // final state is decided when FinalFill arrives.
                                case SaxoBank.OrderStatus.Fill:
                                    if (currentOrder.Status != DataFeed.OrderStatus.PartiallyFilled)
                                    {
                                        currentOrder.Status = DataFeed.OrderStatus.PartiallyFilled;
                                        changed = true;
                                    }
                                    break;

                                case SaxoBank.OrderStatus.FinalFill:
                                    // Example: 500 requested and 500 filled gives Filled, while
                                    // 300 filled of 500 gives PartiallyFilledCanceled.
                                    if (Math.Abs(currentOrder.FilledQuantity - currentOrder.RequestQuantity) < double.Epsilon)
                                    {
                                        if (currentOrder.Status != DataFeed.OrderStatus.Filled)
                                        {
                                            currentOrder.Status = DataFeed.OrderStatus.Filled;
                                            changed = true;
                                        }
                                    }
                                    else if (currentOrder.Status != DataFeed.OrderStatus.PartiallyFilledCanceled)
                                    {
                                        currentOrder.Status = DataFeed.OrderStatus.PartiallyFilledCanceled;
                                        changed = true;
                                    }
                                    break;

                                case SaxoBank.OrderStatus.NotWorking:
                                case SaxoBank.OrderStatus.Parked:
                                case SaxoBank.OrderStatus.Placed:
                                    // Working states only move an order out of Replacing or
                                    // SentToServer into Placed; orders in any other status, such
                                    // as PartiallyFilled, keep it.
                                    if (currentOrder.Status == DataFeed.OrderStatus.Replacing || currentOrder.Status == DataFeed.OrderStatus.SentToServer)
                                    {
                                        currentOrder.Status = DataFeed.OrderStatus.Placed;
                                        changed = true;
                                    }
                                    break;
                            }
                        }

                        // Subscribers are told once per notification, with the client as sender,
                        // after every field has been applied.
                        if (changed)
                            OrderStatusNotification?.Invoke(saxoClient, currentOrder);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        /// <summary>
        /// Parses a JSON array of trade messages from the feed and shows each element; any
        /// exception is logged.
        /// </summary>
        void HandleTradeMessages(ref string message)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(message))
                    return;

                ICollection<JToken> jsonToken = null;
                // Malformed JSON or a top level that is not an array makes deserialization throw;
                // the message text is logged and the type check below ends the method.
                try
                {
                    jsonToken = JsonConvert.DeserializeObject<JArray>(message);
                }
                catch
                {
                    jsonToken = null;
                    Logger.DFSaxo.Error(@": Problem with JSON message: ", message);
                }

                if (!(jsonToken is JArray))
                    return;

                // Each element is read twice: first as the base type to get MessageType, then as
                // its specific class.
                foreach (var j in jsonToken as JArray)
                {
                    object objectMessage = null;
                    try
                    {
                        objectMessage = j.ToObject<TradeMessageResponse>();
                    }
                    catch
                    {
                        // An element that can't be read as the base type is skipped, and the
                        // remaining elements are still processed.
                        continue;
                    }

                    if (!(objectMessage is TradeMessageResponse tradeMessage))
                        return;

                    // A missing MessageType returns from the method, so later elements in the same
                    // array are not shown.
                    if (tradeMessage.MessageType == null)
                        return;

                    TradeMessageType messageType = tradeMessage.MessageType.Value;
                    // Message types not listed keep the base-type object, while a failed
                    // conversion to the specific class skips the element.
                    switch (messageType)
                    {
                        case TradeMessageType.AccountDepreciation:
                            try
                            {
                                objectMessage = j.ToObject<TradeMessageResponseAccountDepreciation>();
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                        case TradeMessageType.PositionDepreciation:
                            try
                            {
                                objectMessage = j.ToObject<TradeMessageResponsePositionDepreciation>();
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                        case TradeMessageType.PriceAlert:
                            try
                            {
                                objectMessage = j.ToObject<TradeMessageResponsePriceAlert>();
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                        case TradeMessageType.TradeConfirmation:
                            try
                            {
                                objectMessage = j.ToObject<TradeMessageResponseTradeConfirmation>();
                            }
                            catch
                            {
                                continue;
                            }
                            break;
                    }

                    // ShowTradeMessage receives either the specific object or the base one, typed
                    // as TradeMessageResponse.
                    ShowTradeMessage((TradeMessageResponse)objectMessage);
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }
    }
}
