/*
 * Sends trading requests over an open WebSocket connection and blocks until each reply is handled.
 * PlaceOrder builds a buy or sell order, and GetMargins asks for the margin of a given amount and
 * price. Both methods take the same path. They check the socket and inputs, serialize a request
 * with ToSafeString and register a callback in pendingCallbacks under the request's MessageID.
 * They then enqueue the JSON on pendingMessages, wait on the handler's completion counter and read
 * Result and the error field from the handler. Any failed early check returns null with error left
 * at its default.
 */
using System;
using System.Globalization;
using zalneBex;
using Fendetix;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixClient
    {
        /// <summary>
        ///     Places a buy order for a positive contract amount, otherwise a sell order.
        /// </summary>
        /// <param name="InstrumentName">eth-19aprsub-200p, can also view active instruments via GetInstruments</param>
        /// <param name="grossMarketPrice">true = USD value           false = “coin you have selected” value</param>
        public TradingBuySellResult PlaceOrder(Guid origin, string InstrumentName, bool grossMarketPrice, bool useContractAmount, double ctAmount, double usdAmount, double? price, double? stopPrice, string OrderType, out FendetixError error)
        {
            // Held as object and narrowed with "as" on return, so a result of any other type comes
            // back as null instead of throwing.
            object httpResult = default;

            // The out parameter must be set on every path; early returns leave it at its default.
            error = default;

            try
            {
                // The handler object links this call to the reply callback; its Result and Error13
                // are read back after the wait.
                var cbsResult = new BuySellHandler();
                cbsResult.Error13 = null;

                // Checked before anything is registered, so a closed or missing socket leaves no
                // entry in pendingCallbacks.
                if (this.connection.Socket == null || this.connection.Socket.ReadyState != WebSocketState.Open)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(InstrumentName))
                {
                    return null;
                }

                // ctAmount is checked even when the USD amount is what gets sent, because its sign
                // still picks buy or sell.
                if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(ctAmount, 277, 277))
                {
                    return null;
                }

                // Only these four exact, case-sensitive strings pass; "Limit" or "STOP_MARKET"
                // returns null.
                if (OrderType != "market" && OrderType != "limit" && OrderType != "stop_limit" && OrderType != "stop_market")
                {
                    return null;
                }

                // Reset before the callback is registered, so the values read after the wait start
                // from a known empty state and a zero count.
                cbsResult.Result = null;
                cbsResult.CompletionCount = 0L;

                string json = string.Empty;
                string id = string.Empty;

                // A positive amount builds a buy and anything else falls to a sell; for example
                // ctAmount = -3 sends a sell for 3 after Math.Abs.
                if (ctAmount > 0d)
                {
                    var request = new TradingBuyRequest();
                    // The caller's Guid goes out as the order label.
                    request.Parameters.Label = origin.ToString();
                    request.Parameters.InstrumentName = InstrumentName;

                    // A buy uses the USD amount only when gross pricing is on and contract amounts
                    // are not forced; gross=true, useContractAmount=true, ctAmount=2,
                    // usdAmount=500 sends 2.
                    if (grossMarketPrice && !useContractAmount)
                    {
                        request.Parameters.Amount = Math.Abs(usdAmount);
                    }
                    else
                    {
                        request.Parameters.Amount = Math.Abs(ctAmount);
                    }

                    request.Parameters.OrderType = OrderType;

                    // A market order sets neither Price nor StopPrice. Stop types also set Trigger
                    // to "last_price".
                    if (OrderType == "limit")
                    {
                        request.Parameters.Price = price;
                    }
                    else if (OrderType == "stop_limit")
                    {
                        request.Parameters.Price = price;
                        request.Parameters.StopPrice = stopPrice;
                        request.Parameters.Trigger = "last_price";
                    }
                    else if (OrderType == "stop_market")
                    {
                        request.Parameters.StopPrice = stopPrice;
                        request.Parameters.Trigger = "last_price";
                    }

                    json = ToSafeString(request);
                    // This id becomes the key under which the reply callback is registered.
                    id = request.MessageID;
                }
                else
                {
                    var request = new TradingSellRequest();
                    request.Parameters.Label = origin.ToString();
                    request.Parameters.InstrumentName = InstrumentName;

                    // On the sell side useContractAmount is not consulted, so gross=true always
                    // sends the magnitude of usdAmount.
                    if (grossMarketPrice)
                    {
                        request.Parameters.Amount = Math.Abs(usdAmount);
                    }
                    else
                    {
                        request.Parameters.Amount = Math.Abs(ctAmount);
                    }

                    request.Parameters.OrderType = OrderType;

                    if (OrderType == "limit")
                    {
                        request.Parameters.Price = price;
                    }
                    else if (OrderType == "stop_limit")
                    {
                        request.Parameters.Price = price;
                        request.Parameters.StopPrice = stopPrice;
                        request.Parameters.Trigger = "last_price";
                    }
                    else if (OrderType == "stop_market")
                    {
                        request.Parameters.StopPrice = stopPrice;
                        request.Parameters.Trigger = "last_price";
                    }

                    json = ToSafeString(request);
                    id = request.MessageID;
                }

                // An empty serialization aborts before any callback is registered or message
                // queued.
                if (string.IsNullOrEmpty(json))
                {
                    return null;
                }

                cbsResult.Callback = new Action<string>(cbsResult.HandleBuySell);
                // The callback is registered before the JSON is enqueued, so the handler is
                // already in place by the time a reply can arrive. If the id is already present,
                // GetCallback supplies the value to store.
                this.pendingCallbacks.AddOrUpdate(id, cbsResult.Callback, cbsResult.GetCallback);
                this.pendingMessages.Enqueue(json);
                // Blocks the calling thread. The counter, reset to 0 above, is passed by reference
                // so the wait observes the handler's own field.
                WaitForResponse(ref cbsResult.CompletionCount);

                // Invariant culture logs decimals with '.' whatever the machine locale. Missing
                // prices log as "-".
                FendetixOrderRequest.GetFendetixLogger(917, 1022).DebugFormat(
                    "PlaceOrder {0} gross={1} ctAmount={2} usdAmount={3} price={4} stopPrice={5} type={6} result={7}",
                    InstrumentName,
                    grossMarketPrice,
                    ctAmount.ToString(CultureInfo.InvariantCulture),
                    usdAmount.ToString(CultureInfo.InvariantCulture),
                    price.HasValue ? price.Value.ToString(CultureInfo.InvariantCulture) : "-",
                    stopPrice.HasValue ? stopPrice.Value.ToString(CultureInfo.InvariantCulture) : "-",
                    OrderType,
                    cbsResult.Result != null ? "ok" : "no result");

                // These fields are read only after WaitForResponse returns.
                error = cbsResult.Error13;
                httpResult = cbsResult.Result;
            }
            catch (Exception ex)
            {
                // Any exception is logged and becomes a null result.
                Logger.DFFendetix.Error(ex);
                httpResult = null;
            }

            return httpResult as TradingBuySellResult;
        }


        /// <summary>
        /// Asks for the margin of an order of this amount at this price on instrument_name through
        /// the same register, enqueue and wait path as PlaceOrder.
        /// </summary>
        public TradingGetMarginsResult GetMargins(string instrument_name, double amount, double price, out FendetixError error)
        {
            object cbsResult = default;

            error = default;

            try
            {
                var cbsResult1 = new MarginState();
                cbsResult1.Error14 = null;

                if (this.connection.Socket == null || this.connection.Socket.ReadyState != WebSocketState.Open)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(instrument_name))
                {
                    return null;
                }

                // Both numbers must pass, whereas PlaceOrder checks only ctAmount.
                if (!EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(amount, 961, 961) ||
                    !EmbeddedAssemblyResolver.ResourceAssemblyLoader.IsPriceValid(price, 401, 401))
                {
                    return null;
                }

                cbsResult1.Result = null;
                cbsResult1.CompletionCount = 0L;

                // No label is sent, and amount goes out with its sign unchanged, unlike the
                // Math.Abs in PlaceOrder.
                var request = new TradingGetMarginsRequest();
                request.Parameters.InstrumentName = instrument_name;
                request.Parameters.Amount = amount;
                request.Parameters.Price = price;

                var json = ToSafeString(request);

                if (string.IsNullOrEmpty(json))
                {
                    return null;
                }

                cbsResult1.Callback = new Action<string>(cbsResult1.HandleMargins);
                // Registered under the request's MessageID before enqueueing, so the reply finds
                // its handler.
                this.pendingCallbacks.AddOrUpdate(request.MessageID, cbsResult1.Callback, cbsResult1.GetCallback);
                this.pendingMessages.Enqueue(json);
                WaitForResponse(ref cbsResult1.CompletionCount);

                FendetixOrderRequest.GetFendetixLogger(59, 80).DebugFormat("GetMargins result: {0}", cbsResult1.Result != null ? "ok" : "no result");

                error = cbsResult1.Error14;
                cbsResult = cbsResult1.Result;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                cbsResult = null;
            }

            // Returns null if the handler's result is missing or of another type.
            return cbsResult as TradingGetMarginsResult;
        }
    }
}
