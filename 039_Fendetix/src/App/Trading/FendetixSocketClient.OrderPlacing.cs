/*
 * Sends order-placement and margin-query requests over the websocket and blocks until a reply is
 * recorded in a per-call state object. Both methods follow the same path. They check that the
 * socket is open and the inputs are valid, build a request, serialize it, register the state's
 * HandleResponse under the request's MessageID in callbacks, enqueue the payload on
 * outgoingMessages, and then call WaitForValue on the state's CompletionCount. Afterwards each
 * copies the error and result from that state, and it returns null when a check fails or when an
 * exception is caught and logged.
 */
using zalneBex;
using Logger = zalneBex.Logger;
using Fendetix;
using System;
using System.Globalization;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        /// <summary>
        /// The sign of amount picks the request kind: above zero builds a buy and anything else
        /// builds a sell. Every early return and the catch path give null while error stays null,
        /// so a null result with a null error means the request never got a reply value.
        /// </summary>
        public TradingBuySellResult PlaceOrder(Guid orderId, string instrumentName, bool useQuoteAmount, bool isInverse, double amount, double quoteAmount, double? price, double? stopPrice, string orderType, out FendetixError error)
        {
            // Assigned first so the out parameter has a value on every early return and on the
            // exception path.
            error = null;

            try
            {
                var state = new OrderState();
                state.Error5 = null;

                // A missing socket or any state other than Open ends the call before any state is
                // registered or any message is queued.
                if (socket == null || LoginPanel.GetSocketState(socket, 422, 'ǘ') != WebSocketState.Open)
                    return null;

                if (global::Fendetix.Resources.Fendetix.IsBlank(instrumentName, 761, 689))
                    return null;

                if (!PortfolioBook.IsValidPriceValue(amount, 825, 869))
                    return null;

                // The order is rejected only when all four IsStringMatch checks hold, because of
                // the && chain; one check returning false lets the order through.
                if (HistoryParametersControl.IsStringMatch(orderType, HistoryParametersControl.ResolveResourceString(4, typeof(BaseSubscriptionRequestParams), 1528077987), 'ƻ', 403)
                    && HistoryParametersControl.IsStringMatch(orderType, LoginPanel.DecodeResourceString(285622849, typeof(FendetixSocketClient.Comparers), 3), 'Í', 229)
                    && HistoryParametersControl.IsStringMatch(orderType, PortfolioBook.LookupString(null, 2116114089, 1, null), '\u001A', 50)
                    && HistoryParametersControl.IsStringMatch(orderType, StringResolver.DecodeString(null, null, 1434606585, 5), '̮', 774))
                    return null;

                // Result and CompletionCount are reset before the callback is registered, so the
                // later wait starts from zero and a missing reply leaves Result null.
                state.Result = null;
                state.CompletionCount = 0L;
                string payload;
                string messageId;

                // Example: amount 3 builds a TradingBuyRequest, while amount -3 builds a
                // TradingSellRequest. The sell branch still passes its amount through
                // SymbolMapper2.AbsoluteValue.
                if (amount > 0d)
                {
                    var buyRequest = new TradingBuyRequest();
                    // Buy and sell requests carry a label built from orderId, so updates can be
                    // traced back to the order.
                    buyRequest.Parameters.Label = TradingSessionSelection.FormatGuid(ref orderId, StringResolver.DecodeStringAlt(560869342, 'F', 5), '\u0092', 199);
                    buyRequest.Parameters.InstrumentName = instrumentName;

                    // Buy uses quoteAmount only when useQuoteAmount is set and isInverse is false.
                    // The sell branch ignores isInverse, so with both flags true a buy sends
                    // amount but a sell sends quoteAmount.
                    if (useQuoteAmount && !isInverse)
                        buyRequest.Parameters.Amount = SymbolMapper2.AbsoluteValue(quoteAmount, 669, 663);
                    else
                        buyRequest.Parameters.Amount = SymbolMapper2.AbsoluteValue(amount, 736, 746);

                    buyRequest.Parameters.OrderType = orderType;

                    // Price is copied only for the two order types matched here; for other types
                    // the request keeps its default Price.
                    if (PortfolioBook.AreStringsEqual(orderType, HistoryParametersControl.ResolveResourceString(0, typeof(UserChangesSubscriptionParams), 1528077991), 927, 'ο')
                        || PortfolioBook.AreStringsEqual(orderType, LoginPanel.DecodeResourceString(285622854, typeof(DataGetIndexPriceParameters), 4), 200, 'è'))
                        buyRequest.Parameters.Price = price;

                    // StopPrice and Trigger are set together, only for the two order types matched
                    // here.
                    if (PortfolioBook.AreStringsEqual(orderType, StringResolver.DecodeString(null, null, 1434606584, 4), 778, '̪')
                        || PortfolioBook.AreStringsEqual(orderType, LoginPanel.DecodeResourceString(285622848, typeof(FendetixSocketClient.HelloState), 2), 775, '̧'))
                    {
                        buyRequest.Parameters.StopPrice = stopPrice;
                        buyRequest.Parameters.Trigger = KeyValueGridControl.ResolveString(6, 77298078, typeof(FendetixBookControl.DelayedPriceUpdate));
                    }

                    // messageId is read from the same request that was serialized, so the callback
                    // key matches the message actually sent.
                    payload = ConvertToString(buyRequest);
                    messageId = buyRequest.MessageID;
                }
                else
                {
                    var sellRequest = new TradingSellRequest();
                    sellRequest.Parameters.Label = TradingSessionSelection.FormatGuid(ref orderId, StringResolver.DecodeStringAlt(560869342, 'F', 5), '\u0092', 199);
                    sellRequest.Parameters.InstrumentName = instrumentName;

                    if (useQuoteAmount)
                        sellRequest.Parameters.Amount = SymbolMapper2.AbsoluteValue(quoteAmount, 361, 355);
                    else
                        sellRequest.Parameters.Amount = SymbolMapper2.AbsoluteValue(amount, 793, 787);

                    sellRequest.Parameters.OrderType = orderType;

                    if (PortfolioBook.AreStringsEqual(orderType, HistoryParametersControl.ResolveResourceString(6, typeof(GetLastTradesByInstrumentNameResultItem), 1528077985), 569, 'ș')
                        || PortfolioBook.AreStringsEqual(orderType, LoginPanel.DecodeResourceString(285622850, typeof(QuoteSubscriptionParams), 0), 655, 'ʯ'))
                        sellRequest.Parameters.Price = price;

                    if (PortfolioBook.AreStringsEqual(orderType, StringResolver.DecodeString(null, null, 1434606585, 5), 168, '\u0088')
                        || PortfolioBook.AreStringsEqual(orderType, LoginPanel.DecodeResourceString(285622853, typeof(FendetixSocketClient.HttpListenerHost), 7), 841, 'ͩ'))
                    {
                        sellRequest.Parameters.StopPrice = stopPrice;
                        sellRequest.Parameters.Trigger = KeyValueGridControl.ResolveString(6, 77298078, typeof(FendetixSocketClient.CurrencyLoadState));
                    }

                    payload = ConvertToString(sellRequest);
                    messageId = sellRequest.MessageID;
                }

                // An empty payload returns before anything is added to callbacks, so no handler is
                // left registered for a message that was never sent.
                if (KeyValueGridControl.IsEmptyText(payload, 990, 948))
                    return null;

                // The callback is registered before the payload is enqueued, so a reply that
                // arrives right after sending finds its handler. If the MessageID is already
                // present, state.SelectCallback decides the value stored.
                state.Callback = new Action<string>(state.HandleResponse);
                callbacks.AddOrUpdate(messageId, state.Callback, state.SelectCallback);
                outgoingMessages.Enqueue(payload);
                // CompletionCount is passed by ref, so the wait reads the field on this state
                // object itself.
                WaitForValue(ref state.CompletionCount);

                // The debug log formats the amounts with the culture from GetCulture but formats
                // price and stopPrice with the invariant culture. Each nullable value is replaced
                // by a fixed text when it is absent, and the last argument depends on whether a
                // Result arrived.
                ControlHelper.SelectLogger(726, '˺').DebugFormat(
                    ControlHelper.DecodeString(15, 8, orderType, 706865581),
                    instrumentName,
                    useQuoteAmount,
                    amount.ToString(LoginPanel.DecodeResourceString(285622802, typeof(SymbolMapper.SymbolNameFilter), 4), KeyValueGridControl.GetCulture(772, 865)),
                    quoteAmount.ToString(LoginPanel.DecodeResourceString(285622814, typeof(DataGetInstrumentsResponse), 8), KeyValueGridControl.GetCulture(799, 890)),
                    price.HasValue
                        ? price.Value.ToString(LoginPanel.DecodeResourceString(285622801, typeof(FendetixSocketClient.AccountSummaryParser), 7), CultureInfo.InvariantCulture)
                        : LoginPanel.DecodeResourceStringWithForm(788259668, null, null, 2),
                    stopPrice.HasValue
                        ? stopPrice.Value.ToString(LoginPanel.DecodeResourceString(285622814, typeof(TradingCancelOrderResponse), 8), CultureInfo.InvariantCulture)
                        : LoginPanel.DecodeResourceStringWithForm(788259667, null, null, 5),
                    orderType,
                    state.Result != null
                        ? ChartOrderPanel.ResolveCachedText(8, 466073333, 6, typeof(DataGetIndexResult))
                        : ChartOrderPanel.ResolveCachedText(5, 466073328, 15, typeof(ApiExplorerForm.SelectionListBuilder)));

                // Error and result come from the state only after the wait; both are whatever
                // HandleResponse stored, or null if nothing was stored.
                error = state.Error5;
                return state.Result;
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, so callers only see null here.
                Logger.DFFendetix.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike PlaceOrder, GetMargins validates price as well as amount, and it passes amount
        /// unchanged with no buy/sell split and no AbsoluteValue.
        /// </summary>
        public TradingGetMarginsResult GetMargins(string instrumentName, double amount, double price, out FendetixError error)
        {
            error = null;

            try
            {
                var state = new MarginsState();
                state.Error6 = null;

                if (socket == null || LoginPanel.GetSocketState(socket, 438, 'ǈ') != WebSocketState.Open)
                    return null;

                if (global::Fendetix.Resources.Fendetix.IsBlank(instrumentName, 231, 175))
                    return null;

                if (!PortfolioBook.IsValidPriceValue(amount, 955, 999))
                    return null;

                if (!PortfolioBook.IsValidPriceValue(price, 233, 181))
                    return null;

                // Margins and CompletionCount are reset for the same reason as in PlaceOrder: the
                // wait starts from zero and a missing reply leaves null.
                state.Margins = null;
                state.CompletionCount = 0L;

                var request = new TradingGetMarginsRequest();
                request.Parameters.InstrumentName = instrumentName;
                request.Parameters.Amount = amount;
                request.Parameters.Price = price;
                // The request is serialized once and its MessageID is reused below as the callback
                // key.
                string payload = ConvertToString(request);

                if (KeyValueGridControl.IsEmptyText(payload, 452, 430))
                    return null;

                // Registering before enqueueing keeps the same ordering rule as PlaceOrder, and
                // SelectCallback settles a duplicate MessageID.
                state.Callback = new Action<string>(state.HandleResponse);
                callbacks.AddOrUpdate(request.MessageID, state.Callback, state.SelectCallback);
                outgoingMessages.Enqueue(payload);
                WaitForValue(ref state.CompletionCount);

                // The logged text only varies by whether Margins was filled; no request values are
                // included.
                ControlHelper.SelectLogger(991, 'ϳ').DebugFormat(ControlHelper.DecodeText(8, '\n', 544008355), (state.Margins != null ? ChartOrderPanel.ResolveCachedText(3, 466073342, 1, typeof(UserChangesSubscriptionParams)) : ChartOrderPanel.ResolveCachedText(7, 466073330, 13, typeof(ResourceAnchor))));
                // The error is copied from Error6 after the wait, so it reflects only what the
                // response handler stored.
                error = state.Error6;
                return state.Margins;
            }
            catch (Exception ex)
            {
                // As in PlaceOrder, an exception yields null with error still null.
                Logger.DFFendetix.Error(ex);
                return null;
            }
        }
    }
}
