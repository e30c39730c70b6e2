/*
 * Sends request/response calls to the trading service over a WebSocket and waits for each reply:
 * index price names, the instrument list, open positions and order cancellation. Each call follows
 * the same sequence. It checks that the WebSocket from connection.Ⴈ is open, serializes a request
 * with ToSafeString, registers the handler's callback in pendingCallbacks under the request's
 * MessageID, and only then queues the text in pendingMessages. It then blocks in WaitForResponse
 * on a counter owned by the handler. Failures are logged and swallowed, so callers see null or an
 * unchanged cache rather than an exception.
 */
using zalneBex;
using Fendetix;
using System;
using System.Collections.Generic;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixClient : IDisposable
    {
        /// <summary>
        /// Seeds the indexPrices map with one entry per index name the server returns, each
        /// starting at NaN. Nothing is returned; on a closed socket, an empty message or an invalid
        /// reply the map is simply left as it was.
        /// </summary>
        private void SendGetIndexPriceNames()
        {
            try
            {
                IndexPriceNamesHandler handler = new IndexPriceNamesHandler();
                if (connection.Ⴈ != null)
                {
                    WebSocket webSocket = connection.Ⴈ;
                    if (webSocket.ReadyState == WebSocketState.Open)
                    {
                        // Both fields are reset before the callback is registered, so a reply from
                        // an earlier call cannot already count as a valid result for this one.
                        handler.IsValid = false;
                        handler.InvocationCount = 0L;
                        FendetixGetIndexPriceNamesRequest request = new FendetixGetIndexPriceNamesRequest();
                        string message = ToSafeString(request);
                        if (!LoginForm2.IsNullOrEmptyText<string>(message, 1008, 922))
                        {
                            handler.Names = null;
                            handler.Callback = new Action<string>(handler.HandleIndexPriceNames);
                            // The callback is registered before the message is queued, so a reply
                            // that arrives at once still finds its handler by MessageID. If the ID
                            // is already present, handler.GetCallback decides which delegate is
                            // kept.
                            pendingCallbacks.AddOrUpdate(request.MessageID, handler.Callback, new Func<string, Action<string>, Action<string>>(handler.GetCallback));
                            pendingMessages.Enqueue(message);
                            // The counter is passed by reference, so WaitForResponse reads the
                            // handler's own field rather than a copy taken at call time.
                            WaitForResponse(ref handler.InvocationCount);
                            if (handler.IsValid)
                            {
                                ProgressForm.LogDebugFormat<Logger, object, object, string>(FendetixOrderRequest.GetFendetixLogger(620, 519), ControlEventBinder.Ⴄ(typeof(OrderBookPanel), 4, 2059983920), handler.IsValid, handler.Names != null ? handler.Names.Length : 0, 901, 913);
                                if (handler.Names != null)
                                {
                                    // Each name passes through two helper calls before it becomes
                                    // the key. New keys get NaN. For existing keys, the shared
                                    // AuthHandlers.ScaleValue delegate computes the stored value;
                                    // the ??= form creates that delegate once and caches it in the
                                    // static field for later calls.
                                    foreach (string name in handler.Names)
                                        indexPrices.AddOrUpdate(EmbeddedAssemblyResolver.ResourceAssemblyLoader.ToLowerString<string>(OptionSelectionWindow.ႳႰ<string>(name, 'Ϙ', 903), 971, 1016), double.NaN, AuthHandlers.ScaleValue ?? (AuthHandlers.ScaleValue = new Func<string, double, double>(AuthHandlers.Instance.ScaleAmount)));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Refreshes the instrument caches. Currencies and index price names are loaded first, each
        /// blocking on its own reply, and then the instrument list is requested. The caches are
        /// rebuilt and RefreshInstruments is called only when the reply is valid. Otherwise the
        /// previous contents stay in place.
        /// </summary>
        public void LoadInstruments()
        {
            try
            {
                InstrumentsHandler handler = new InstrumentsHandler();
                this.LoadCurrencies();
                this.SendGetIndexPriceNames();
                handler.Instruments = new List<FendetixInstrument>();
                if (connection.Ⴈ != null)
                {
                    WebSocket webSocket = connection.Ⴈ;
                    if (webSocket.ReadyState == WebSocketState.Open)
                    {
                        handler.IsValid = false;
                        handler.CompletionCount = 0L;
                        DataGetInstrumentsRequest request = new DataGetInstrumentsRequest();
                        // The currency filter is a fixed value taken from the resource helper, not
                        // a parameter, so every call asks for the same instrument set.
                        request.Parameters.Currency = Fendetix.Resources.Fendetix.Ⴐ(2, 1023190791, 8L);
                        string message = ToSafeString(request);
                        if (!LoginForm2.IsNullOrEmptyText<string>(message, 955, 977))
                        {
                            handler.Callback = new Action<string>(handler.HandleInstruments);
                            pendingCallbacks.AddOrUpdate(request.MessageID, handler.Callback, new Func<string, Action<string>, Action<string>>(handler.GetCallback));
                            pendingMessages.Enqueue(message);
                            WaitForResponse(ref handler.CompletionCount);
                            if (handler.IsValid)
                            {
                                ProgressForm.LogDebugFormat<Logger, object, object, string>(FendetixOrderRequest.GetFendetixLogger(84, 63), Fendetix.Resources.Fendetix.Ⴐ(6, 1023190905, 3L), handler.IsValid, handler.Instruments != null ? handler.Instruments.Count : 0, 687, 699);
                                // The per-index grouping is cleared only after a valid reply, so a
                                // failed or timed-out request never leaves it empty. The
                                // instruments map is not cleared, so names missing from a new
                                // reply keep their old entries.
                                this.instrumentsByCurrency.Clear();
                                foreach (FendetixInstrument item in handler.Instruments)
                                {
                                    InstrumentFallback lookup = new InstrumentFallback();
                                    lookup.Fallback = item;
                                    InstrumentGroupState group = new InstrumentGroupState();
                                    if (lookup.Fallback == null)
                                        continue;
                                    // Instruments without a PriceIndex cannot be grouped and are
                                    // dropped entirely, so they never reach the instruments map
                                    // either.
                                    if (LoginForm2.IsNullOrEmptyText<string>(lookup.Fallback.PriceIndex, 389, 495))
                                        continue;
                                    // Instruments of these two types are skipped before grouping
                                    // and before being added to the name map.
                                    if (ProgressForm.AreStringsEqual<string, string>(lookup.Fallback.InstrumentType, BookNativeMethods.Ⴗ(11L, 'É', 551953415, 7), 178, '«') || ProgressForm.AreStringsEqual<string, string>(lookup.Fallback.InstrumentType, EmbeddedAssemblyResolver.DecryptString(752558462, 3, 6L, typeof(AuthLogoutResponse)), 763, 'ˢ'))
                                        continue;

                                    group.Instruments = new List<FendetixInstrument>();
                                    // AddOrUpdate returns whichever list ends up stored under the
                                    // key. The item is then appended to that stored list, not to
                                    // the new local one, unless the local list was the one
                                    // inserted.
                                    group.Instruments = this.instrumentsByCurrency.AddOrUpdate(lookup.Fallback.PriceIndex, group.Instruments, new Func<string, List<FendetixInstrument>, List<FendetixInstrument>>(group.Resolve));
                                    group.Instruments.Add(lookup.Fallback);
                                    // The item is already grouped at this point, so an instrument
                                    // with no name still appears under its price index but cannot
                                    // be looked up by name.
                                    if (LoginForm2.IsNullOrEmptyText<string>(lookup.Fallback.InstrumentName, 724, 702))
                                        continue;

                                    this.instruments.AddOrUpdate(lookup.Fallback.InstrumentName, lookup.Fallback, new Func<string, FendetixInstrument, FendetixInstrument>(lookup.Resolve));
                                }

                                this.RefreshInstruments();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Returns the server's position list for a currency and an optional kind. Returns null,
        /// not an empty list, when the socket is missing or closed, the currency is empty,
        /// serialization yields nothing, the reply is invalid or an exception occurs.
        /// </summary>
        private List<FendetixPositionItem> FetchPositions(string currency, string kind)
        {
            try
            {
                PositionsHandler handler = new PositionsHandler();
                handler.Positions = new List<FendetixPositionItem>();
                if (connection.Ⴈ != null)
                {
                    WebSocket webSocket = connection.Ⴈ;
                    if (webSocket.ReadyState == WebSocketState.Open)
                    {
                        if (!LoginForm2.IsNullOrEmptyText<string>(currency, 102, 12))
                        {
                            handler.IsValid = false;
                            handler.CompletionCount = 0L;
                            AccountGetPositionsRequest request = new AccountGetPositionsRequest();
                            request.Parameters.Currency = currency;
                            request.Parameters.Kind = kind;
                            string message = ToSafeString(request);
                            if (!LoginForm2.IsNullOrEmptyText<string>(message, 425, 451))
                            {
                                handler.Callback = new Action<string>(handler.HandlePositions);
                                pendingCallbacks.AddOrUpdate(request.MessageID, handler.Callback, new Func<string, Action<string>, Action<string>>(handler.GetCallback));
                                pendingMessages.Enqueue(message);
                                WaitForResponse(ref handler.CompletionCount);
                                if (handler.IsValid)
                                {
                                    // The debug log records currency, kind, validity and count.
                                    // The count is 0 when the list is null, so logging itself
                                    // cannot throw on a missing list.
                                    ChannelNameBuilder.ႠႠ<Logger, string>(FendetixOrderRequest.GetFendetixLogger(8, 99), Fendetix.Resources.beeBook.Ⴅ(6, 14, 126856652), new object[] { currency, kind, handler.IsValid, handler.Positions != null ? handler.Positions.Count : 0 }, 960, 'Σ');
                                    return handler.Positions;
                                }
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// A null kind is passed through unchanged into the request's Kind parameter.
        /// </summary>
        public List<FendetixPositionItem> GetPositions(string currency)
        {
            return this.FetchPositions(currency, null);
        }

        /// <summary>
        /// Returns the order reported by the cancel reply, or null. error is set to null first, so
        /// every early exit and the exception path leave it null. It is only overwritten after a
        /// wait has completed.
        /// </summary>
        public FendetixOpenOrder CancelOrder(string orderId, out FendetixError error)
        {
            error = null;
            try
            {
                CancelOrderHandler handler = new CancelOrderHandler();
                handler.Error15 = null;
                if (connection.Ⴈ != null)
                {
                    WebSocket webSocket = connection.Ⴈ;
                    if (webSocket.ReadyState == WebSocketState.Open)
                    {
                        if (!LoginForm2.IsNullOrEmptyText<string>(orderId, 43, 65))
                        {
                            handler.Order = null;
                            handler.CompletionCount = 0L;
                            TradingCancelOrderRequest request = new TradingCancelOrderRequest();
                            request.Parameters.OrderID = orderId;
                            string message = ToSafeString(request);
                            if (!LoginForm2.IsNullOrEmptyText<string>(message, 280, 370))
                            {
                                handler.Callback = new Action<string>(handler.HandleCancelOrder);
                                pendingCallbacks.AddOrUpdate(request.MessageID, handler.Callback, new Func<string, Action<string>, Action<string>>(handler.GetCallback));
                                pendingMessages.Enqueue(message);
                                // Unlike the other calls, no validity flag is checked after the
                                // wait. Whatever Order and Error15 hold when WaitForResponse
                                // returns is handed back, and both can be null.
                                WaitForResponse(ref handler.CompletionCount);
                                // The log picks one of two fixed texts depending on whether an
                                // order came back.
                                ProgressForm.LogDebugFormat<Logger, object, object, string>(FendetixOrderRequest.GetFendetixLogger(957, 982), ChannelNameBuilder.ႨႭ('ã', 1298078186, typeof(LoginForm2), 4), orderId, handler.Order != null ? Fendetix.Resources.Fendetix.Ⴐ(2, 1023190975, 2L) : Fendetix.Resources.Fendetix.Ⴐ(1, 1023190852, 5L), 112, 100);
                                error = handler.Error15;
                                return handler.Order;
                            }
                        }
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
                return null;
            }
        }
    }
}
