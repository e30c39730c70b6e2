/*
 * Sorts incoming index, trade and historical messages and sends blocking subscribe and unsubscribe
 * requests for index, ticker, book and user-change channels. Each Process method drops a null
 * message; unless its overprice flag is true, it puts the message on a pending queue of the
 * connection and stops there while connection.IsConnectionRequired is set. Otherwise it updates
 * the shared price and last-action dictionaries and raises the matching handler. Each request
 * method serializes a request and stores a callback under its MessageID in pendingCallbacks before
 * putting the text on pendingMessages. It then passes a local counter by reference to
 * WaitForResponse, and the callback bumps that counter.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using zalneBex;
using Fendetix;
using Newtonsoft.Json;
using Resources = Fendetix.Resources;

namespace App.Trading
{
    internal sealed partial class FendetixClient : IDisposable
    {
        /// <summary>
        /// Stores the latest price and timestamp for the index name, then raises indexDataHandler;
        /// a null message is ignored.
        /// </summary>
        private void ProcessIndexSubscription(IndexSubscriptionData msg, bool overprice = false)
        {
            if (msg == null)
            {
                return;
            }

            // Passing overprice as true skips the queue check, so the message is processed at once
            // even while the connection flag is set.
            if (!overprice)
            {
                if (connection.IsConnectionRequired.Value)
                {
                    connection.PendingIndexData.Enqueue(msg);
                    return;
                }
            }

            if (!string.IsNullOrEmpty(msg.IndexName))
            {
                if (msg.Price.HasValue)
                {
                    // The update delegate ignores the old value, so the newest message always
                    // wins, even if it carries an older price.
                    indexPrices.AddOrUpdate(msg.IndexName, msg.Price.Value,
                        (key, oldValue) => msg.Price.Value);
                }

                if (msg.Timestamp.HasValue)
                {
                    // Index timestamps go into SymbolToLastAction, keyed by index name; trade
                    // timestamps use SymbolToLastActionFollow instead.
                    connection.SymbolToLastAction.AddOrUpdate(msg.IndexName, msg.Timestamp.Value,
                        (key, oldValue) => msg.Timestamp.Value);
                }
            }

            // Raised even when the name is empty or the price and timestamp are missing, so
            // handlers must cope with partial messages.
            indexDataHandler?.Invoke(this, msg);
        }

        private void ProcessTradesSubscription(TradesSubscriptionData msg, bool overprice = false)
        {
            if (msg == null)
            {
                return;
            }

            if (!overprice)
            {
                if (connection.IsConnectionRequired.Value)
                {
                    connection.PendingTrades.Enqueue(msg);
                    return;
                }
            }

            // A timestamp is recorded only when the message has both an instrument name and a
            // timestamp; as with index data, the newest value replaces the stored one.
            if (!string.IsNullOrEmpty(msg.InstrumentName) && msg.Timestamp.HasValue)
            {
                connection.SymbolToLastActionFollow.AddOrUpdate(msg.InstrumentName, msg.Timestamp.Value,
                    (key, oldValue) => msg.Timestamp.Value);
            }

            // The trade event is raised whether or not a timestamp was stored.
            connection.NewTrades?.Invoke(this, msg);
        }

        /// <summary>
        /// Unlike the other two Process methods, this one checks the channel and the data before
        /// the queue check, so an incomplete message is dropped instead of being queued.
        /// </summary>
        private void ProcessHistoricalSubscription(HistoricalDataSubscriptionParams msg,
            bool overPrice = false)
        {
            if (msg == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(msg.Channel))
            {
                return;
            }

            if (msg.Data == null)
            {
                return;
            }

            if (!overPrice)
            {
                if (connection.IsConnectionRequired.Value)
                {
                    connection.PendingHistoricalData.Enqueue(msg);
                    return;
                }
            }

            historicalDataHandler?.Invoke(this, msg);
        }


        /// <summary>
        /// Sends the user-changes subscription and waits for a reply; the caller gets no error
        /// result, and failures only show in the log.
        /// </summary>
        private void SubscribeUserChanges()
        {
            try
            {
                long completed = 0;

                var request = new UserChangesSubscriptionRequest();

                string message = ToSafeString(request);

                if (string.IsNullOrEmpty(message))
                {
                    return;
                }

                // The reply text is ignored; the callback only advances the counter that
                // WaitForResponse watches.
                Action<string> action = m => Interlocked.Increment(ref completed);

                // The callback is registered before the message is queued, so it is already in
                // place when the reply comes back. A second request with the same MessageID would
                // replace the earlier callback.
                pendingCallbacks.AddOrUpdate(request.MessageID, action, (ii, jj) => action);

                pendingMessages.Enqueue(message);

                WaitForResponse(ref completed);
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the caller continues as if the call
                // returned normally.
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes to the price index channel of the instrument and reports any error sent back
        /// in the reply through the out parameter.
        /// </summary>
        public void SubscribeIndex(string instrument, out FendetixError error)
        {
            error = null;

            try
            {
                // An empty instrument, or a request that serializes to nothing, returns with error
                // still null, just as a success would.
                if (string.IsNullOrEmpty(instrument))
                {
                    return;
                }

                long completed = 0;

                // Builds the channel from the instrument name, e.g. "btc_usd" gives
                // "fendetix_price_index.btc_usd".
                IndexSubscriptionRequest request = new IndexSubscriptionRequest
                {
                    Parameters =
                    {
                        Channels = new[] {$"fendetix_price_index.{instrument}"},
                    }
                };

                string message = ToSafeString(request);

                if (string.IsNullOrEmpty(message))
                {
                    return;
                }

                FendetixError err1 = null;

                // The counter is incremented in finally, so a null reply or a deserialization
                // exception still counts as an answer for WaitForResponse.
                Action<string> action = m =>
                {
                    try
                    {
                        var mm = JsonConvert.DeserializeObject<IndexSubscriptionResponseData>(m);

                        if (mm == null)
                        {
                            return;
                        }

                        // Only a non-null error is copied; err1 starts out null, so the result is
                        // the same as assigning it outright.
                        if (mm.Error != null)
                        {
                            err1 = mm.Error;
                        }
                    }
                    finally
                    {
                        Interlocked.Increment(ref completed);
                    }
                };

                pendingCallbacks.AddOrUpdate(request.MessageID, action, (ii, jj) => action);

                pendingMessages.Enqueue(message);

                WaitForResponse(ref completed);

                // err1 is written by the callback and read only after the wait, so the out
                // parameter reflects whatever error the reply carried.
                error = err1;

                Logger.DFFendetix.DebugFormat(Resources.beeBook.SubscribingTo,
                    instrument, (error != null) ? Resources.Fendetix.ErrorPr : Resources.Fendetix.Ok);

            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }


        /// <summary>
        /// Uses the same channel format as SubscribeIndex, so the same instrument name undoes that
        /// subscription.
        /// </summary>
        public void UnsubscribeIndex(string instrument, out FendetixError error)
        {
            error = null;

            try
            {
                if (string.IsNullOrEmpty(instrument))
                {
                    return;
                }

                long completed = 0;

                var request = new IndexUnSubscriptionRequest
                {
                    Parameters =
                    {
                        Channels = new[] {$"fendetix_price_index.{instrument}"},
                    }
                };

                string message = ToSafeString(request);

                if (string.IsNullOrEmpty(message))
                {
                    return;
                }

                FendetixError err1 = null;

                Action<string> action = m =>
                {
                    try
                    {
                        var mm = JsonConvert.DeserializeObject<IndexSubscriptionResponseData>(m);

                        if (mm == null)
                        {
                            return;
                        }

                        // On a successful reply mm.Error is null, so err1 stays null.
                        err1 = mm.Error;
                    }
                    finally
                    {
                        Interlocked.Increment(ref completed);
                    }
                };

                pendingCallbacks.AddOrUpdate(request.MessageID, action, (ii, jj) => action);

                pendingMessages.Enqueue(message);

                WaitForResponse(ref completed);

                error = err1;

                Logger.DFFendetix.DebugFormat(Resources.Fendetix.UnsubscribingFromPlus,
                    instrument, (error != null) ? Resources.Fendetix.ErrorPr : Resources.Fendetix.Ok);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Subscribes to the ticker channel of the instrument and, like the index version, waits
        /// for the reply and returns its error.
        /// </summary>
        public void SubscribeTicker(string instrument, out FendetixError error)
        {
            error = null;

            try
            {
                if (string.IsNullOrEmpty(instrument))
                {
                    return;
                }

                long completed = 0;

                // For "btc_usd" the channel is "ticker.btc_usd.100ms"; UnsubscribeTicker builds
                // the same string.
                TickerSubscriptionRequest request = new TickerSubscriptionRequest
                {
                    Parameters =
                    {
                        Channels = new[] {$"ticker.{instrument}.100ms"},
                    }
                };

                string message = ToSafeString(request);

                if (string.IsNullOrEmpty(message))
                {
                    return;
                }

                FendetixError err1 = null;

                Action<string> action = m =>
                {
                    try
                    {
                        var mm = JsonConvert.DeserializeObject<TickerSubscriptionResponse>(m);

                        if (mm == null)
                        {
                            return;
                        }

                        err1 = mm.Error;
                    }
                    finally
                    {
                        Interlocked.Increment(ref completed);
                    }
                };

                pendingCallbacks.AddOrUpdate(request.MessageID, action, (ii, jj) => action);

                pendingMessages.Enqueue(message);

                WaitForResponse(ref completed);

                error = err1;

                Logger.DFFendetix.DebugFormat(Resources.beeBook.SubscribingTo,
                    instrument, error != null ? Resources.Fendetix.ErrorPr : Resources.Fendetix.Ok);
            }
            catch (Exception ex)
            {
                // If an exception is thrown before err1 is copied, error stays null, so the caller
                // sees no error.
                Logger.DFFendetix.Error(ex as Exception);
            }
        }

        /// <summary>
        /// Removes the ticker channel that SubscribeTicker added, using the same channel format.
        /// </summary>
        public void UnsubscribeTicker(string instrument, out FendetixError error)
        {
            error = null;

            try
            {
                if (string.IsNullOrEmpty(instrument))
                {
                    return;
                }

                long completed = 0;

                TickerUnSubscriptionRequest request = new TickerUnSubscriptionRequest
                {
                    Parameters =
                    {
                        Channels = new[] {$"ticker.{instrument}.100ms"},
                    }
                };

                string message = ToSafeString(request);

                if (string.IsNullOrEmpty(message))
                {
                    return;
                }

                FendetixError err1 = null;

                Action<string> action = m =>
                {
                    try
                    {
                        var mm = JsonConvert.DeserializeObject<TickerUnSubscriptionResponse>(m);

                        if (mm == null)
                        {
                            return;
                        }

                        err1 = mm.Error;
                    }
                    finally
                    {
                        Interlocked.Increment(ref completed);
                    }
                };

                pendingCallbacks.AddOrUpdate(request.MessageID, action, (ii, jj) => action);

                pendingMessages.Enqueue(message);

                WaitForResponse(ref completed);

                error = err1;

                // This log line uses an inline format string, while the other request methods take
                // theirs from Resources.
                Logger.DFFendetix.DebugFormat(@"UnSubscribing from {0}: {1}",
                    instrument, error != null
                        ? Resources.Fendetix.ErrorPr
                        : Resources.Fendetix.Ok);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex as Exception);
            }
        }

        /// <summary>
        /// Subscribes to the raw order book channel of the instrument, following the same register,
        /// queue and wait steps as the ticker request.
        /// </summary>
        public void SubscribeBook(string instrument, out FendetixError error)
        {
            error = null;

            try
            {
                if (string.IsNullOrEmpty(instrument))
                {
                    return;
                }

                long completed = 0;

                // For "btc_usd" the channel is "book.btc_usd.raw".
                BookSubscriptionRequest request = new BookSubscriptionRequest
                {
                    Parameters =
                    {
                        Channels = new[] {$"book.{instrument}.raw"},
                    }
                };

                string message = ToSafeString(request);

                if (string.IsNullOrEmpty(message))
                {
                    return;
                }

                FendetixError err1 = null;

                Action<string> action = m =>
                {
                    try
                    {
                        var mm = JsonConvert.DeserializeObject<BookSubscriptionResponse>(m);

                        if (mm == null)
                        {
                            return;
                        }

                        err1 = mm.Error;
                    }
                    finally
                    {
                        Interlocked.Increment(ref completed);
                    }
                };

                pendingCallbacks.AddOrUpdate(request.MessageID, action, (ii, jj) => action);

                pendingMessages.Enqueue(message);

                WaitForResponse(ref completed);

                error = err1;

                Logger.DFFendetix.DebugFormat(Resources.beeBook.SubscribingToPlus,
                    instrument, (error != null) ? Resources.Fendetix.ErrorPr : Resources.Fendetix.Ok);
            }
            catch (Exception ex)
            {
                // If the wait ends but the log call then throws, error keeps the value taken from
                // the reply.
                Logger.DFFendetix.Error(ex as Exception);
            }
        }


    }
}
