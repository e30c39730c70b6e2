using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;
using zalneBex;
using DataFeed;
using Newtonsoft.Json;
using OrderEntry;

namespace TelvaLio
{
    /// <summary>
    /// BririRio datafeed
    /// </summary>
    public partial class BririRio
    {
        /// <summary>
        /// Tries to send the prepared order to the Server
        /// </summary>
        /// <param name="oRequest"></param>
        /// <param name="OrderID"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        public bool SendPreparedOrder(OrderRequest oRequest, Guid OrderID, out string Error)
        {
            // Error is set to empty first so that every early return leaves a defined value; the
            // method returns true only after the broker has returned an order number.
            Error = string.Empty;

            NewOrderRequest PreviousRequest = oRequest as NewOrderRequest;
            if (PreviousRequest == null)
            {
                Error = Resources.DialogHelpers.GetResourceText15();
                var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringKeyed(2, 'ï', 197282566, null), Error, OrderID.ToString());
                Logger.DFRalvezo.Error(logmessage);
                return false;
            }
            if (PreviousRequest.BrokerParameters == null)
            {
                Error = Resources.DialogHelpers.GetResourceText15();
                var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringKeyed(2, 'ï', 197282566, null), Error, OrderID.ToString());
                Logger.DFRalvezo.Error(logmessage);
                return false;
            }

            // Without a validation code from an earlier preparation step the order is not sent, so
            // SendPreparedOrder depends on the request having been prepared first.
            if (string.IsNullOrEmpty(PreviousRequest.OrderModel.validationCode))
            {
                Error = Resources.DialogHelpers.GetResourceText15();
                var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringKeyed(2, 'ï', 197282566, null), Error, OrderID.ToString());
                Logger.DFRalvezo.Error(logmessage);
                return false;
            }

            // The local order is looked up by its Guid; if it is missing or is not a
            // SingleRealMarketOrder there is nothing to update with a status, so the method fails
            // without contacting the broker.
            SingleRealMarketOrder order = OrderEntryPanel.GetOrderById(OrderID, 165, 'Ò') as SingleRealMarketOrder;


            if (order == null)
            {
                Error = Resources.DialogHelpers.GetResourceText15();
                var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringKeyed(0, 'é', 197282564, null), Error, OrderID.ToString());
                Logger.DFRalvezo.Error(logmessage);
                return false;
            }
            // The paper trading check runs after the local order is found, so the rejection can be
            // written onto that order; no status event is raised on this path and nothing is sent.
            if (NewOrderRequest.IsPaperTradingOnly(312, 348))
            {
                Error = StringDecoder.GetPaperTradingMessage(599, 'Ʌ');
                GuardAttribute.GetDefaultLogger('ʝ', 654).Error(Error);
                order.RejectedReason = Error;
                order.Status = OrderStatus.Rejected;
                return false;
            }

            // While this is false the order sync is paused, so it cannot see the broker's new
            // order before its number is recorded below; the finally block always turns it back
            // on, on every return path and on exceptions.
            OrderSync.keepSyncing.Value = false;
            try
            {
                LastError = null;
                string auth = string.Format(AssemblyResolverAttribute.DecodeString(612441767, '\u0006', 5), AssemblyResolverAttribute.DecodeStringFromKey(null, 573628161, null, 6), PreviousRequest.BrokerParameters.Account);
                Dictionary<string, string> headers = null;
                // The headers are copied into a new dictionary, so Request gets its own instance
                // and never works on r itself.
                if (r != null)
                {
                    headers = new Dictionary<string, string>(r);
                }
                // Only a Created response counts as success; an empty string here means the call
                // failed and LastError may hold the broker's explanation.
                string response = Request(auth, headers, HttpVerb.POST, null, PreviousRequest.ToJson(), HttpStatusCode.Created); // send order request to server
                if (string.IsNullOrEmpty(response))
                {
                    // The broker's end-user message is preferred when present, and the generic
                    // resource text is used otherwise.
                    if (LastError != null && !string.IsNullOrEmpty(LastError.endUserMessage))
                    {
                        Error = LastError.endUserMessage;
                    }
                    else
                    {
                        Error = Resources.DialogHelpers.GetResourceText37();
                    }

                    order.RejectedReason = Error;
                    order.Status = OrderStatus.Rejected;
                    // Listeners are told about the rejection, unlike the failures before the
                    // request, where no order status is raised.
                    OnOrderStatus(order);
                    return false;
                }

                object RespOrder = null;
                try
                {
                    OrderResponse Response = null;
                    try
                    {
                        // A body that cannot be deserialized is logged at debug level only and
                        // then handled like a missing response below.
                        Response = JsonConvert.DeserializeObject<OrderResponse>(response);

                    }
                    catch (Exception ex)
                    {
                        Response = null;
                        Logger.DFRalvezo.Debug(ex);
                    }

                    //Check if the response is null to ensure assignment
                    if (Response != null)
                        //Check if response has a collection
                        if (Response.ordersCollection != null)
                            //check for orders
                            if (Response.ordersCollection.orders != null)
                                //Check if the order array has 1 or more orders
                                if (Response.ordersCollection.orders.Length >= 1)
                                    //Pick the first Order
                                    RespOrder = Response.ordersCollection.orders[0];

                                //No orders received
                                else
                                {
                                    Error = Resources.DialogHelpers.GetResourceText37();
                                    var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626674, null, 2), Error, OrderID.ToString(), response);
                                    Logger.DFRalvezo.Error(logmessage);
                                    order.RejectedReason = Error;
                                    order.Status = OrderStatus.Rejected;
                                    OnOrderStatus(order);
                                    return false;
                                }
                            //unable to recieved an orders object
                            else
                            {
                                Error = Resources.DialogHelpers.GetResourceText37();
                                var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626674, null, 2), Error, OrderID.ToString(), response);
                                Logger.DFRalvezo.Error(logmessage);
                                order.RejectedReason = Error;
                                order.Status = OrderStatus.Rejected;
                                OnOrderStatus(order);
                                return false;
                            }
                        //Unable to recieved an orders collection
                        else
                        {
                            Error = Resources.DialogHelpers.GetResourceText37();
                            var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626674, null, 2), Error, OrderID.ToString(), response);
                            Logger.DFRalvezo.Error(logmessage);
                            order.RejectedReason = Error;
                            order.Status = OrderStatus.Rejected;
                            OnOrderStatus(order);
                            return false;
                        }
                    //Unable to recieve an Order Response
                    else
                    {
                        Error = Resources.DialogHelpers.GetResourceText37();
                        var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626674, null, 2), Error, OrderID.ToString(), response);
                        Logger.DFRalvezo.Error(logmessage);
                        order.RejectedReason = Error;
                        order.Status = OrderStatus.Rejected;
                        OnOrderStatus(order);
                        return false;
                    }
                }
                catch (Exception exception)
                {
                    // In case something goes wrong, log the error and return false
                    Logger.DFRalvezo.Debug(exception);
                    // This path returns without setting a rejected status or raising an order
                    // status event, so the local order keeps whatever status it had.
                    Error = exception.Message;
                    return false;
                }

                // Get the order number returned from the broker
                if (!(RespOrder is OrderModel orderModel) || !orderModel.number.HasValue)
                {
                    Error = Resources.DialogHelpers.GetResourceText37();
                    var logmessage = string.Format(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626680, null, 8), Error, OrderID.ToString(), response);
                    Logger.DFRalvezo.Error(logmessage);
                    order.RejectedReason = Error;
                    order.Status = OrderStatus.Rejected;
                    OnOrderStatus(order);
                    return false;
                }

                // The account is recorded under the broker's order number before the order itself
                // is stored, so anything keyed by number can find both; a repeated number simply
                // overwrites the earlier entries.
                OrderSync.orderIdsByNumber.AddOrUpdate(orderModel.number.Value, PreviousRequest.BrokerParameters.Account, (A, B) => B);
                // From here on the local order's ID is the broker's order number as text, not the
                // Guid that was passed in.
                order.OrderID = orderModel.number.ToString();

                order.Status = OrderStatus.PendingNew;
                // The order is stored under the same number as the account entry above, and a
                // later send with the same number replaces it.
                OrderSync.ordersByNumber.AddOrUpdate(orderModel.number.Value, order, (key, existing) => order);
                Logger.DFRalvezo.InfoFormat(AssemblyResolverAttribute.DecodeString(612441752, '\u0080', 3), PreviousRequest.GetPrettyOrderString(), orderModel.number);

                OnOrderStatus(order);
                // Smart move and brackets start only once the order has a broker number and has
                // been reported as PendingNew.
                order.StartSmartMove();
                order.StartBrackets();

                return true;
            }
            catch (Exception ex)
            {
                // This outer handler catches failures outside the response parsing, such as the
                // request itself or the bookkeeping after it; it also returns without changing the
                // order's status.
                Logger.DFRalvezo.Error(ex);
                Error = ex.Message;
                return false;
            }
            finally
            {
                OrderSync.keepSyncing.Value = true;
            }
        }

        #region Broker Trading

        /// <summary>
        ///     Applies the order type and price to the order request
        /// </summary>
        public void SetOrderPrice(OrderRequest oRequest, double Price, double OrderPrice, OrderType OrderType)
        {
            // if request instance is not null 
            if (oRequest is NewOrderRequest del)
            {
                // Only LIMIT, STOP and MARKET are handled; any other type returns at once and
                // leaves the request unchanged.
                switch (OrderType)
                {
                    // switch on order type
                    case OrderType.LIMIT: // limit
                        // A limit order carries only a limit price; the stop price is cleared so
                        // that no value left from an earlier type is sent.
                        del.BrokerOrderType = StringDecoder.DecodeString(1830013498, 4, 14);
                        del.LimitPrice = OrderPrice;
                        del.StopPrice = null;
                        break;

                    case OrderType.STOP: // stop
                        del.BrokerOrderType = AssemblyResolverAttribute.DecodeString(612441936, 'D', 2);
                        del.LimitPrice = null;
                        del.StopPrice = OrderPrice;
                        break;

                    case OrderType.MARKET: // market
                        del.BrokerOrderType = AssemblyResolverAttribute.DecodeString(612441785, '!', 0);
                        del.LimitPrice = null;
                        del.StopPrice = null;
                        break;

                    default: // catch all action
                        return;
                }
                // The order model sent to the broker is kept in step with the request's type and
                // prices, so both always describe the same order.
                del.GenericOrderType = OrderType;
                del.OrderModel.type = del.BrokerOrderType;
                del.OrderModel.limitPrice = null;
                del.OrderModel.stopPrice = null;
                del.OrderModel.limitPrice = del.LimitPrice;
                del.OrderModel.stopPrice = del.StopPrice;
            }
        }

        #endregion
        #region IDataFeed Implementation - Depth of Market

        /// <summary>
        ///     Multi-leg subscriptions are not supported; the callback is told the result
        /// </summary>
        /// <param name="Selection">Symbol to be subscribed to</param>
        /// <param name="withPreciseVolume">identifies what precision volume should be given in</param>
        /// <param name="withCache">tells the feed to load tick caches as well</param>
        /// <param name="onComplete">callback for when subscription is completed</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Subscribe(MultiLegSymbol Selection, bool withPreciseVolume = true, bool withCache = true, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            // Multi-leg subscriptions always fail at once; the callback, when given, still
            // receives the failure so callers are not left waiting.
            if (onComplete != null) onComplete(Selection, SubscriptionConnectionResult.Failure);
        }

        /// <summary>
        ///     Cancels a symbol's updates
        /// </summary>
        /// <param name="Selection">Symbol to cancel updates for</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribe(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        ///     Multi-leg market depth is not supported; the callback is told the result
        /// </summary>
        /// <param name="Selection">Symbol to get market depth updates for</param>
        /// <param name="numRows">Gets the number of market depth rows to subscribe to</param>
        /// <param name="onComplete">Callback for when subscription is completed</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SubscribeMarketDepth(MultiLegSymbol Selection, int numRows, OnMultiLegSubscriptionCompletedDelegate onComplete = null)
        {
            if (onComplete != null) onComplete(Selection, SubscriptionConnectionResult.Failure);
        }

        /// <summary>
        ///     Unsubscribes from a symbol's market depth updates
        /// </summary>
        /// <param name="Selection">Symbol to get market depth updates for</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void UnSubscribeMarketDepth(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        ///     Restarts a symbol's updates
        /// </summary>
        /// <param name="Selection">Symbol to restart updates for</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartSubscription(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        ///     Restarts a symbol's market depth updates
        /// </summary>
        /// <param name="Selection">Symbol to get market depth updates for</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void RestartMarketDepth(MultiLegSymbol Selection)
        {
        }

        /// <summary>
        ///     No DOM is created for multi-leg symbols
        /// </summary>
        /// <param name="symbol">Symbol that wishes to create a DOM</param>
        /// <param name="last">Last trade's price</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public FrmBaseDOM CreateDOM(MultiLegSymbol symbol, double last)
        {
            // Callers must handle a null result, because no DOM is ever built for multi-leg
            // symbols.
            return null;
        }

        /// <summary>
        ///     Returns the given price unchanged
        /// </summary>
        /// <param name="selection">The selection of the contract being analysed</param>
        /// <param name="price">The price to find the increment for</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetNextTick(MultiLegSymbol selection, double price)
        {
            // With no tick size known for multi-leg symbols the price is returned unchanged, so
            // stepping never moves it.
            return price;
        }

        /// <summary>
        ///     Returns the given price unchanged
        /// </summary>
        /// <param name="selection">The selection of the contract being analysed</param>
        /// <param name="price">The price to find the increment for</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public double GetPrevTick(MultiLegSymbol selection, double price)
        {
            double oldValue = price;
            return oldValue;
        }

        /// <summary>
        ///     Not used for multi-leg symbols
        /// </summary>
        /// <param name="Selection">The selection of the contract being analysed</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void QuoteRequest(MultiLegSymbol Selection)
        {
        }
        #endregion

        #region Multi-Leg Trading

        /// <summary>
        ///     Not implemented in BririRio
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="OrderID"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PlaceOrder(MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            // Every multi-leg trading call returns false with an error text and, where it has an
            // ID out parameter, an empty Guid.
            OrderID = Guid.Empty;
            Error = BririRioParametersPanel.ResolveString(7, 997148139, 9);
            return false;
        }

        /// <summary>
        ///     Not implemented in BririRio
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="Error"></param>
        /// <param name="DisplayMessages"></param>
        /// <param name="Messages"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PreviewOrder(MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = BririRioParametersPanel.ResolveString(3, 997148143, 12);
            return false;
        }

        /// <summary>
        ///     Not implemented in BririRio
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="notification"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            notification = null;
            Error = BririRioParametersPanel.ResolveString(6, 997148138, 0);
            return false;
        }

        /// <summary>
        ///     Not implemented in BririRio
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="OrderID"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool SendPreparedOrder(MultiLegOrderRequest Request, Guid OrderID, out string Error)
        {
            Error = BririRioParametersPanel.ResolveString(1, 997148141, 14);
            return false;
        }

        /// <summary>
        ///     Not implemented in BririRio
        /// </summary>
        /// <param name="PreviousOrderID"></param>
        /// <param name="Request"></param>
        /// <param name="OrderID"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool ModifyOrder(Guid PreviousOrderID, MultiLegOrderRequest Request, out Guid OrderID, out string Error)
        {
            OrderID = Guid.Empty;
            Error = BririRioParametersPanel.ResolveString(5, 997148137, 4);
            return false;
        }

        /// <summary>
        ///     Not implemented in BririRio
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="Price"></param>
        /// <param name="OrderPrice"></param>
        /// <param name="OrderType"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void SetOrderPrice(MultiLegOrderRequest Request, double Price, double OrderPrice, OrderType OrderType)
        {
        }

        /// <summary>
        ///     Not implemented in BririRio, always returns an empty string
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetOrderType(MultiLegOrderRequest Request)
        {
            return string.Empty;
        }
        #endregion

    }
}
