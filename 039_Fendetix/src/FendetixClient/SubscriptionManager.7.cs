/*
 * Sends subscribe and unsubscribe requests for index, ticker and book channels over
 * connection.socket, and routes incoming trade and historical data to event handlers. Each request
 * follows the same order. It serializes the request, registers a callback in pendingCallbacks
 * under the request's MessageID, queues the message, and then calls WaitForResponse with a counter
 * that the callback increments. While connection.IsUserAried is set, live data is held back
 * instead of being raised: trades go to connection.mTradesQueue and historical results go to
 * PendingHistoricalRequests. SocketOnOpen uses the same request pattern to send a
 * UserChangesSubscriptionRequest.
 */
using zalneBex;
using Fendetix;
using System;
using System.Threading;

namespace FendetixClient
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Delivers one trade update. Passing isHistory = true skips the deferral check, so the
        /// update is handled at once even while IsUserAried is set.
        /// </summary>
        private void SendOnChartDataAvailable(TradesSubscriptionData e, bool isHistory = false)
        {
            if (e == null) return;

            if (!isHistory && connection.IsUserAried)
            {
                // A deferred update returns before the timestamp bookkeeping below, so
                // ChannelTimestamps changes only when an update is actually delivered.
                connection.mTradesQueue.Enqueue(e);
                return;
            }

            // An update without an instrument name or timestamp is still raised but leaves
            // ChannelTimestamps alone. The update factory ignores the stored value, so the last
            // delivered timestamp wins rather than the largest: a stored 200 followed by an update
            // at 150 leaves 150.
            if (!string.IsNullOrEmpty(e.InstrumentName) && e.Timestamp.HasValue)
                ChannelTimestamps.AddOrUpdate(e.InstrumentName, e.Timestamp.Value,
                    (key, exitingVal) => e.Timestamp.Value);

            // With no subscribers attached, the update is dropped without error.
            connection.TradesData?.Invoke(this, e);
        }


        /// <summary>
        /// Validation runs before the deferral check, so a null item, an empty channel or missing
        /// data is neither queued nor raised.
        /// </summary>
        private void SendOnHistoricalData(HistoricalDataSubscriptionParams e, bool isHistory = false)
        {
            if (e == null) return;
            if (string.IsNullOrEmpty(e.Channel)) return;
            if (e.Data == null) return;

            if (!isHistory && connection.IsUserAried)
            {
                // Historical results are held in this manager's own PendingHistoricalRequests, not
                // in a queue on connection.
                PendingHistoricalRequests.Enqueue(e);
                return;
            }

            HistoricalDataReceived?.Invoke(this, e);
        }


        /// <summary>
        /// Runs when the socket opens. The callback ignores the reply text and only bumps reqID, so
        /// any reply to this MessageID ends the wait.
        /// </summary>
        private void SocketOnOpen()
        {
            try
            {
                var reqID = 0L;
                var _request = new UserChangesSubscriptionRequest();
                var authMessage = ToSafeString(_request);
                // If serialization yields nothing, the method returns before registering a
                // callback, so no entry is left in pendingCallbacks.
                if (string.IsNullOrEmpty(authMessage)) return;

                var callback = new Action<string>(u => { Interlocked.Increment(ref reqID); });
                // The callback is registered before the message is queued, so a reply that arrives
                // quickly can find its handler. AddOrUpdate replaces any earlier callback stored
                // under the same MessageID.
                pendingCallbacks.AddOrUpdate(_request.MessageID, callback, (key, exitingVal) => callback);
                connection.socket.Enqueue(authMessage);
                // reqID starts at 0 and the callback raises it to 1. It is passed by reference so
                // that WaitForResponse sees the change made on the callback's thread.
                WaitForResponse(ref reqID);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed open request is never reported
                // to the caller.
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes to the perpetual index channel for symbol and waits for the reply.
        /// fendetixError is left null on an empty symbol, on a serialization failure or on an
        /// exception, so null does not prove the request succeeded.
        /// </summary>
        public void GetBookShortNameInstruments(string symbol, out FendetixError fendetixError)
        {
            fendetixError = null;
            try
            {
                // A lambda cannot capture an out parameter, so the callback writes this local
                // instead. The local is copied to fendetixError only after the wait returns.
                FendetixError error = null;
                if (string.IsNullOrEmpty(symbol)) return;
                var reqID = 0L;
                var _request = new IndexSubscriptionRequest();
                // The channel name comes from formatting FendetixChannels.perpetual with the
                // symbol.
                _request.Parameters.Channels = new[] {string.Format(FendetixChannels.perpetual, symbol)};
                var message = ToSafeString(_request);
                if (string.IsNullOrEmpty(message)) return;
                var callback = new Action<string>(u =>
                {
                    error = DeserializeAndProcessSubsriptionPerpetualIndexMessage(u, symbol);
                    Interlocked.Increment(ref reqID);
                });
                pendingCallbacks.AddOrUpdate(_request.MessageID, callback, (key, exitingVal) => callback);
                connection.socket.Enqueue(message);
                WaitForResponse(ref reqID);

                fendetixError = error;
                Logger.DFFendetix.DebugFormat("Index subscription {0}: {1}", symbol,
                    error == null ? "succeeded" : "failed");
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Mirror of GetBookShortNameInstruments that sends an IndexUnSubscriptionRequest. A null
        /// fendetixError also results from an empty sym, a serialization failure or an exception,
        /// not only from a reply without error.
        /// </summary>
        public void UnGetBookShortNameInstruments(string sym, out FendetixError fendetixError)
        {
            fendetixError = null;
            try
            {
                FendetixError error = null;
                if (string.IsNullOrEmpty(sym)) return;
                var reqID = 0L;
                var _request = new IndexUnSubscriptionRequest();
                // Unlike the book and ticker unsubscriptions, this one uses a separate format,
                // FendetixChannels.unperpetual, rather than the format used to subscribe.
                _request.Parameters.Channels = new[] {string.Format(FendetixChannels.unperpetual, sym)};
                var message = ToSafeString(_request);
                if (string.IsNullOrEmpty(message)) return;
                var callback = new Action<string>(u =>
                {
                    // ProcessPerpetualUnSubscribe receives only the reply text, not the symbol.
                    error = ProcessPerpetualUnSubscribe(u);
                    Interlocked.Increment(ref reqID);
                });
                pendingCallbacks.AddOrUpdate(_request.MessageID, callback, (key, exitingVal) => callback);
                connection.socket.Enqueue(message);
                WaitForResponse(ref reqID);

                fendetixError = error;
                Logger.DFFendetix.DebugFormat("Index unsubscription {0}: {1}", sym,
                    error == null ? "succeeded" : "failed");
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes to the ticker channel and blocks until the reply callback runs. The reply and
        /// the symbol are passed to DeserializeAndProcessSubscribe, whose result becomes
        /// fendetixError.
        /// </summary>
        public void SubscribeMarketData(string symbol, out FendetixError fendetixError)
        {
            fendetixError = null;
            try
            {
                FendetixError error = null;
                if (string.IsNullOrEmpty(symbol)) return;
                var reqID = 0L;
                var _request = new TickerSubscriptionRequest();
                _request.Parameters.Channels = new[] {string.Format(FendetixChannels.Ticker, symbol)};
                var message = ToSafeString(_request);
                if (string.IsNullOrEmpty(message)) return;
                var callback = new Action<string>(u =>
                {
                    error = DeserializeAndProcessSubscribe(u, symbol);
                    Interlocked.Increment(ref reqID);
                });
                pendingCallbacks.AddOrUpdate(_request.MessageID, callback, (key, exitingVal) => callback);
                connection.socket.Enqueue(message);
                WaitForResponse(ref reqID);

                fendetixError = error;
                Logger.DFFendetix.DebugFormat("Ticker subscription {0}: {1}", symbol,
                    error == null ? "succeeded" : "failed");
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Same flow as SubscribeMarketData, but with a BookSubscriptionRequest and the
        /// FendetixChannels.Book format; both methods share the DeserializeAndProcessSubscribe
        /// handler.
        /// </summary>
        public void SubscribeMarketDataForBook(string symbol, out FendetixError fendetixError)
        {
            fendetixError = null;
            try
            {
                FendetixError error = null;
                if (string.IsNullOrEmpty(symbol)) return;
                var reqID = 0L;
                var _request = new BookSubscriptionRequest();
                _request.Parameters.Channels = new[] {string.Format(FendetixChannels.Book, symbol)};
                var message = ToSafeString(_request);
                if (string.IsNullOrEmpty(message)) return;
                var callback = new Action<string>(u =>
                {
                    error = DeserializeAndProcessSubscribe(u, symbol);
                    Interlocked.Increment(ref reqID);
                });
                pendingCallbacks.AddOrUpdate(_request.MessageID, callback, (key, exitingVal) => callback);
                connection.socket.Enqueue(message);
                WaitForResponse(ref reqID);

                fendetixError = error;
                Logger.DFFendetix.DebugFormat("Book subscription {0}: {1}", symbol,
                    error == null ? "succeeded" : "failed");
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Book unsubscription. Its reply goes to ProcesSubscriptionBook, which receives no symbol,
        /// unlike the ticker unsubscription handler.
        /// </summary>
        public void UnSubscribeMarketDataBook(string symbol, out FendetixError fendetixError)
        {
            fendetixError = null;
            try
            {
                FendetixError error = null;
                if (string.IsNullOrEmpty(symbol)) return;
                var reqID = 0L;
                var _request = new BookUnSubscriptionRequest();
                // The unsubscribe channel formats FendetixChannels.Book with the symbol, the same
                // way the subscribe call does, so the two names match.
                _request.Parameters.Channels = new[]
                {
                    string.Format(FendetixChannels.Book, symbol)
                };
                var message = ToSafeString(_request);
                if (string.IsNullOrEmpty(message)) return;
                var callback = new Action<string>(u =>
                {
                    error = ProcesSubscriptionBook(u);
                    Interlocked.Increment(ref reqID);
                });
                pendingCallbacks.AddOrUpdate(_request.MessageID, callback, (key, exitingVal) => callback);
                connection.socket.Enqueue(message);
                WaitForResponse(ref reqID);

                fendetixError = error;
                // The log line reports "succeeded" whenever error is null, including when the
                // callback found no error in the reply.
                Logger.DFFendetix.DebugFormat("Book unsubscription {0}: {1}", symbol,
                    error == null ? "succeeded" : "failed");
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Ticker unsubscription. The reply and the symbol go to DeserializeAndProcessUnSubscribe.
        /// The out value is null on an empty symbol, a serialization failure or an exception.
        /// </summary>
        public void UnSubscribeMarketData(string symbol, out FendetixError fendetixError)
        {
            fendetixError = null;
            try
            {
                FendetixError error = null;
                if (string.IsNullOrEmpty(symbol)) return;
                var reqID = 0L;
                var _request = new TickerUnSubscriptionRequest();
                // The ticker unsubscribe builds its channel by formatting FendetixChannels.Ticker
                // with the symbol, as the subscribe call does.
                _request.Parameters.Channels = new[]
                {
                    string.Format(FendetixChannels.Ticker, symbol)
                };
                var message = ToSafeString(_request);
                if (string.IsNullOrEmpty(message)) return;
                var callback = new Action<string>(u =>
                {
                    error = DeserializeAndProcessUnSubscribe(u, symbol);
                    Interlocked.Increment(ref reqID);
                });
                pendingCallbacks.AddOrUpdate(_request.MessageID, callback, (key, exitingVal) => callback);
                connection.socket.Enqueue(message);
                WaitForResponse(ref reqID);

                fendetixError = error;
                Logger.DFFendetix.DebugFormat("Ticker unsubscription {0}: {1}", symbol,
                    error == null ? "succeeded" : "failed");
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller sees fendetixError as
                // null, just as on success.
                Logger.DFFendetix.Error(ex);
            }
        }
    }
}
