/*
 * Sends channel subscribe and unsubscribe requests over the socket and passes incoming trade and
 * historical-data messages to listeners. Each request method builds a request object and
 * serializes it with ConvertToString. It then registers a response callback in callbacks under the
 * request's MessageID, puts the text on outgoingMessages and calls WaitForValue on a counter owned
 * by that request's helper object, reading any error the helper holds once the wait ends. The two
 * dispatch methods either deliver data at once or, while subscriptionState.IsRunning is set and
 * immediate is false, put it in a queue on subscriptionState instead. Every request method logs
 * its exceptions and does not rethrow them.
 */
using System;
using Fendetix;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        /// <summary>
        /// Passes a trade update to tradesHandler or defers it. The data is wrapped in a
        /// TradesState because that object also supplies GetTimestamp, the update function for
        /// bookTimestamps2. A null update is dropped with no effect.
        /// </summary>
        private void DispatchTrades(TradesSubscriptionData data, bool immediate = false)
        {
            TradesState state = new TradesState();
            state.Data = data;
            bool flag = state.Data == null;
            if (!flag)
            {
                // With immediate true the queue is bypassed even while the subscription state is
                // running, so a caller passing true always reaches the delivery path and never
                // queues the item again.
                if (!immediate)
                {
                    bool flag2 = this.subscriptionState.IsRunning.Value;
                    if (flag2)
                    {
                        // Only the null check has run at this point, so an update with an empty
                        // InstrumentName is still queued; the name check applies only on direct
                        // delivery.
                        this.subscriptionState.TradesQueue.Enqueue(state.Data);
                        return;
                    }
                }
                // An update without an instrument name neither touches bookTimestamps2 nor reaches
                // tradesHandler.
                bool flag3 = string.IsNullOrEmpty(state.Data.InstrumentName);
                if (!flag3)
                {
                    // The timestamp is optional; without it the update is still raised to
                    // listeners and only the stored timestamp is left unchanged.
                    bool flag4 = state.Data.Timestamp != null;
                    if (flag4)
                    {
                        // For an instrument not yet in bookTimestamps2 the timestamp is added as
                        // given; for one already present the stored value becomes whatever
                        // state.GetTimestamp returns for the key and the old value.
                        this.bookTimestamps2.AddOrUpdate(state.Data.InstrumentName, state.Data.Timestamp.Value, new Func<string, ulong, ulong>(state.GetTimestamp));
                    }
                    // Copying the delegate to a local first means a listener removed on another
                    // thread between the null check and the call cannot cause a
                    // NullReferenceException.
                    EventHandler<TradesSubscriptionData> eventHandler = this.tradesHandler;
                    if (eventHandler != null)
                    {
                        eventHandler(this, state.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Same defer-or-deliver rule as DispatchTrades, but every check (null message, empty
        /// Channel, null Data) runs before queuing, so only complete messages are queued or raised.
        /// No timestamp is recorded here.
        /// </summary>
        private void DispatchHistoricalData(HistoricalDataSubscriptionParams data, bool immediate = false)
        {
            bool flag = data == null;
            if (!flag)
            {
                bool flag2 = string.IsNullOrEmpty(data.Channel);
                if (!flag2)
                {
                    bool flag3 = data.Data == null;
                    if (!flag3)
                    {
                        if (!immediate)
                        {
                            bool flag4 = this.subscriptionState.IsRunning.Value;
                            if (flag4)
                            {
                                this.subscriptionState.HistoricalQueue.Enqueue(data);
                                return;
                            }
                        }
                        // The listener comes from subscriptionState.HistoricalDataReceived rather
                        // than from a field of this class, and it is copied to a local for the
                        // same reason as in DispatchTrades.
                        EventHandler<HistoricalDataSubscriptionParams> eventHandler = this.subscriptionState.HistoricalDataReceived;
                        if (eventHandler != null)
                        {
                            eventHandler(this, data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a user-changes subscription request and waits for its reply. Unlike the other
        /// request methods it reports nothing to the caller: an empty serialization skips sending
        /// silently, and any exception is only logged.
        /// </summary>
        private void SubscribeUserChanges()
        {
            try
            {
                SubscriptionResetHandler handler = new SubscriptionResetHandler();
                // The counter is set to zero before the callback is created, and this same field
                // is later passed by reference to WaitForValue.
                handler.CompletionCount = 0L;
                UserChangesSubscriptionRequest userChangesSubscriptionRequest = new UserChangesSubscriptionRequest();
                string text = ConvertToString(userChangesSubscriptionRequest);
                bool flag = !string.IsNullOrEmpty(text);
                if (flag)
                {
                    handler.Callback = new Action<string>(handler.ResetCounter);
                    // The callback is stored under the request's MessageID before the message is
                    // queued, so a reply that arrives quickly already finds its handler. If an
                    // entry with the same MessageID already exists, SelectCallback decides which
                    // delegate is kept.
                    this.callbacks.AddOrUpdate(userChangesSubscriptionRequest.MessageID, handler.Callback, new Func<string, Action<string>, Action<string>>(handler.SelectCallback));
                    this.outgoingMessages.Enqueue(text);
                    // Passing by reference lets WaitForValue read the helper's own field, the one
                    // its callback can change, rather than a copy of zero.
                    WaitForValue(ref handler.CompletionCount);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes to fendetix_price_index.&lt;indexName&gt; and waits for the reply. error stays
        /// null when indexName is empty, when serialization returns an empty string, or when an
        /// exception is logged, so null alone does not prove the subscription took effect.
        /// </summary>
        public void SubscribeIndex(string indexName, out FendetixError error)
        {
            // The out parameter must be assigned before any return, including the early returns
            // and the catch path, so it is cleared first.
            error = null;
            try
            {
                BaseResponseErrorHandler handler = new BaseResponseErrorHandler();
                handler.Error3 = null;
                bool flag = string.IsNullOrEmpty(indexName);
                if (flag)
                {
                    return;
                }
                handler.CompletionCount = 0L;
                IndexSubscriptionRequest @do = new IndexSubscriptionRequest();
                // For example, indexName "btc_usd" gives the channel
                // "fendetix_price_index.btc_usd".
                @do.Parameters.Channels = new string[] { "fendetix_price_index." + indexName };
                string message = ConvertToString(@do);
                bool flag2 = string.IsNullOrEmpty(message);
                if (flag2)
                {
                    return;
                }
                // HandleResponse becomes the reply callback. Error3 is read only after
                // WaitForValue returns, so it reflects whatever the reply handling left there.
                handler.Callback = new Action<string>(handler.HandleResponse);
                this.callbacks.AddOrUpdate(@do.MessageID, handler.Callback, new Func<string, Action<string>, Action<string>>(handler.SelectCallback));
                this.outgoingMessages.Enqueue(message);
                WaitForValue(ref handler.CompletionCount);
                error = handler.Error3;
                // Logged at debug level after every completed wait, with the text reduced to
                // whether an error is present.
                zalneBex.Logger.DFFendetix.DebugFormat("WEBSOCKET_ERROR: index_price {0}: {1}", indexName, handler.Error3 == null ? "No Error" : "Has Error");
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Mirrors SubscribeIndex. The channel string is built the same way, so unsubscribing
        /// "btc_usd" targets exactly "fendetix_price_index.btc_usd". The same cases leave error
        /// null without a confirmed result: an empty name, an empty serialization or a logged
        /// exception.
        /// </summary>
        public void UnsubscribeIndex(string indexName, out FendetixError error)
        {
            error = null;
            try
            {
                ErrorHolder holder = new ErrorHolder();
                holder.Error2 = null;
                bool flag = string.IsNullOrEmpty(indexName);
                if (flag)
                {
                    return;
                }
                holder.CompletionCount = 0L;
                IndexUnSubscriptionRequest @do = new IndexUnSubscriptionRequest();
                @do.Parameters.Channels = new string[] { "fendetix_price_index." + indexName };
                string message = ConvertToString(@do);
                bool flag2 = string.IsNullOrEmpty(message);
                if (flag2)
                {
                    return;
                }
                // Uses the same register-then-send order as the other requests, with
                // ProcessResponse as the callback and ResolveCallback settling a MessageID that is
                // already present.
                holder.Callback = new Action<string>(holder.ProcessResponse);
                this.callbacks.AddOrUpdate(@do.MessageID, holder.Callback, new Func<string, Action<string>, Action<string>>(holder.ResolveCallback));
                this.outgoingMessages.Enqueue(message);
                WaitForValue(ref holder.CompletionCount);
                error = holder.Error2;
                zalneBex.Logger.DFFendetix.DebugFormat("WEBSOCKET_ERROR: UN index_price {0}: {1}", indexName, holder.Error2 == null ? "No Error" : "Has Error");
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes to one instrument's ticker channel and waits for the reply. Error stays null
        /// on an empty name, an empty serialization or a logged exception.
        /// </summary>
        public void SubscribeTicker(string instrumentName, out FendetixError error)
        {
            error = null;
            try
            {
                ErrorResponseParser parser = new ErrorResponseParser();
                parser.ParsedError = null;
                bool flag = string.IsNullOrEmpty(instrumentName);
                if (flag)
                {
                    return;
                }
                parser.ExitCount = 0L;
                TickerSubscriptionRequest tickerSubscriptionRequest = new TickerSubscriptionRequest();
                // For example, instrumentName "BTC-PERPETUAL" gives "ticker.BTC-PERPETUAL.agg2".
                tickerSubscriptionRequest.Parameters.Channels = new string[] { "ticker." + instrumentName + ".agg2" };
                string message = ConvertToString(tickerSubscriptionRequest);
                bool flag2 = string.IsNullOrEmpty(message);
                if (flag2)
                {
                    return;
                }
                parser.Handler = new Action<string>(parser.HandleResponse);
                this.callbacks.AddOrUpdate(tickerSubscriptionRequest.MessageID, parser.Handler, new Func<string, Action<string>, Action<string>>(parser.ResolveHandler));
                this.outgoingMessages.Enqueue(message);
                // This helper's counter is named ExitCount rather than CompletionCount, but it is
                // handed to WaitForValue by reference in the same way.
                WaitForValue(ref parser.ExitCount);
                error = parser.ParsedError;
                zalneBex.Logger.DFFendetix.DebugFormat("WEBSOCKET_ERROR: ticker {0}: {1}", instrumentName, parser.ParsedError == null ? "No Error" : "Has Error");
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Removes the ticker channel, built exactly as in SubscribeTicker, so the same instrument
        /// name reaches the same "ticker.&lt;name&gt;.agg2" channel.
        /// </summary>
        public void UnsubscribeTicker(string instrumentName, out FendetixError error)
        {
            error = null;
            try
            {
                ErrorResponseInspector inspector = new ErrorResponseInspector();
                inspector.InspectedError = null;
                bool flag = string.IsNullOrEmpty(instrumentName);
                if (flag)
                {
                    return;
                }
                inspector.ExitCount = 0L;
                TickerUnSubscriptionRequest tickerUnSubscriptionRequest = new TickerUnSubscriptionRequest();
                tickerUnSubscriptionRequest.Parameters.Channels = new string[] { "ticker." + instrumentName + ".agg2" };
                string message = ConvertToString(tickerUnSubscriptionRequest);
                bool flag2 = string.IsNullOrEmpty(message);
                if (flag2)
                {
                    return;
                }
                inspector.Handler = new Action<string>(inspector.InspectResponse);
                this.callbacks.AddOrUpdate(tickerUnSubscriptionRequest.MessageID, inspector.Handler, new Func<string, Action<string>, Action<string>>(inspector.ResolveHandler));
                this.outgoingMessages.Enqueue(message);
                WaitForValue(ref inspector.ExitCount);
                error = inspector.InspectedError;
                zalneBex.Logger.DFFendetix.DebugFormat("WEBSOCKET_ERROR: ticker {0}: {1}", instrumentName, inspector.InspectedError == null ? "No Error" : "Has Error");
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes to the raw order book channel of one instrument and waits for the reply. The
        /// null-error caveats of SubscribeIndex apply here too.
        /// </summary>
        public void SubscribeBook(string instrumentName, out FendetixError error)
        {
            error = null;
            try
            {
                BookState state = new BookState();
                state.CheckedError = null;
                bool flag = string.IsNullOrEmpty(instrumentName);
                if (flag)
                {
                    return;
                }
                state.ExitCount = 0L;
                BookSubscriptionRequest bookSubscriptionRequest = new BookSubscriptionRequest();
                // For example, "ETH-PERPETUAL" gives "book.ETH-PERPETUAL.raw".
                bookSubscriptionRequest.Parameters.Channels = new string[] { "book." + instrumentName + ".raw" };
                string message = ConvertToString(bookSubscriptionRequest);
                bool flag2 = string.IsNullOrEmpty(message);
                if (flag2)
                {
                    return;
                }
                state.Handler = new Action<string>(state.CheckResponse);
                this.callbacks.AddOrUpdate(bookSubscriptionRequest.MessageID, state.Handler, new Func<string, Action<string>, Action<string>>(state.ResolveHandler));
                this.outgoingMessages.Enqueue(message);
                WaitForValue(ref state.ExitCount);
                // CheckedError is copied to error only after the wait, so any early return leaves
                // error at the null set on entry.
                error = state.CheckedError;
                zalneBex.Logger.DFFendetix.DebugFormat("WEBSOCKET_ERROR: book {0}: {1}", instrumentName, state.CheckedError == null ? "No Error" : "Has Error");
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFFendetix.Error(ex);
            }
        }
    }
}
