/*
 * Turns raw socket text into typed market and account events. ProcessMessage first reads only the
 * channel name, then deserializes the same text again into the response type for that channel.
 * Account data raises events directly, and the other channels go to a Publish method or a Dispatch
 * call. Each Publish method, unless called with isApi set, only queues its data while
 * subscriptionState.IsRunning is true. Otherwise it records the newest timestamp, and for indexes
 * the price, per name in a keyed map, then invokes the handler.
 */
using zalneBex;
using Logger = zalneBex.Logger;
using Fendetix;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        // process incoming messages
        private bool ProcessMessage(string v)
        {
            // Only this outer catch returns false; exceptions raised while dispatching are caught
            // by the inner catch, logged, and the method still returns true.
            try
            {
                SubscriptionDecoder sd = null;

                // Malformed or non-object JSON is turned into a null decoder instead of an
                // exception, so it falls into the channel check below.
                try
                {
                    sd = JsonConvert.DeserializeObject<SubscriptionDecoder>(v);
                }

                catch
                {
                    sd = null;
                }

                // False here means the text had no usable channel; nothing is deserialized further
                // or published.
                if (sd == null || sd.Parameters == null || string.IsNullOrEmpty(sd.Parameters.Channel))
                    return false;

                try
                {
                    // A "user." message can carry orders, trades and positions together; each
                    // array is checked and delivered on its own, in array order, and the method
                    // returns true even if all three are null.
                    if (sd != null && sd.Parameters != null && sd.Parameters.Channel.StartsWith("user."))
                    {
                        var responseObject = JsonConvert.DeserializeObject<UserChangesSubscriptionResponse>(v);

                        if (responseObject != null && responseObject.Parameters != null && responseObject.Parameters.Data != null && responseObject.Parameters.Data.Orders != null)
                        {
                            FendetixOpenOrder[] openOrders = responseObject.Parameters.Data.Orders;

                            for (var z = 0; z < openOrders.Length; z++)
                            {
                                var tempObject = openOrders[z];

                                // The handler is copied to a local on each pass so the null check
                                // and the call use the same delegate; with no subscriber the loop
                                // just runs to the end without doing anything.
                                var OnOrderEvent = subscriptionState.OpenOrderReceived;
                                if (OnOrderEvent == null)
                                    continue;

                                OnOrderEvent(this, tempObject);
                            }
                        }

                        if (responseObject != null && responseObject.Parameters != null && responseObject.Parameters.Data != null && responseObject.Parameters.Data.Trades != null)
                        {
                            FendetixTrade[] trades = responseObject.Parameters.Data.Trades;

                            for (var z = 0; z < trades.Length; z++)
                            {
                                var temp = trades[z];

                                var onFilledEvent = subscriptionState.TradeReceived;
                                if (onFilledEvent == null)
                                    continue;

                                onFilledEvent(this, temp);
                            }
                        }

                        if (responseObject != null && responseObject.Parameters != null && responseObject.Parameters.Data != null && responseObject.Parameters.Data.Positions != null)
                        {
                            var positionItems = responseObject.Parameters.Data.Positions;

                            for (var i = 0; i < positionItems.Length; i++)
                            {
                                var positionItemTemp = positionItems[i];

                                // Positions are raised through this class's own PositionUpdated
                                // event, not through a handler held in subscriptionState.
                                var positionEvent = PositionUpdated;
                                if (positionEvent == null)
                                    continue;

                                positionEvent(this, positionItemTemp);
                            }
                        }

                        return true;
                    }

                    if (sd != null && sd.Parameters != null && sd.Parameters.Channel.StartsWith("quote."))
                    {
                        var response = JsonConvert.DeserializeObject<QuoteSubscriptionResponse>(v);

                        // The null-conditional chain passes null when the message lacks parameters
                        // or data, and PublishQuotes returns at once on null.
                        PublishQuotes(response?.Parameters?.Data);

                        return true;
                    }

                    if (sd != null && sd.Parameters != null && sd.Parameters.Channel.StartsWith("ticker."))
                    {
                        var response = JsonConvert.DeserializeObject<TickerSubscriptionResponse>(v);

                        PublishTickers(response?.Parameters?.Data);

                        return true;
                    }

                    if (sd != null && sd.Parameters != null && sd.Parameters.Channel.StartsWith("book."))
                    {
                        var response = JsonConvert.DeserializeObject<BookSubscriptionResponse>(v);

                        PublishBooks(response?.Parameters?.Data);

                        return true;
                    }

                    if (sd != null && sd.Parameters != null && sd.Parameters.Channel.StartsWith("fendetix_price_index"))
                    {
                        var response = JsonConvert.DeserializeObject<IndexSubscriptionResponse>(v);

                        // Passing false as isApi means index updates are queued while the
                        // subscription is running, like the other Publish paths.
                        PublishIndexes(response?.Parameters?.Data, false);

                        return true;
                    }

                    // Each trade in the array is handed to DispatchTrades separately with false as
                    // its flag, so a message with three trades makes three calls.
                    if (sd != null && sd.Parameters != null && sd.Parameters.Channel.StartsWith("trades"))
                    {
                        var response = JsonConvert.DeserializeObject<TradesSubscriptionResponse>(v);

                        if (response != null && response.Parameters != null && response.Parameters.Data != null)
                        {
                            var data = response.Parameters.Data;

                            for (var i = 0; i < data.Length; i++)
                            {
                                var temp = data[i];
                                DispatchTrades(temp, false);
                            }
                        }

                        return true;
                    }


                    if (sd != null && sd.Parameters != null && sd.Parameters.Channel.StartsWith("chart.trades."))
                    {
                        var response = JsonConvert.DeserializeObject<HistoricalDataSubscriptionResponse>(v);

                        DispatchHistoricalData(response?.Parameters, false);

                        return true;
                    }

                    // Channels that match none of the prefixes are ignored but still count as
                    // handled.
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);

                return false;
            }

            return true;
        }

        /// <summary>
        /// With isApi false and IsRunning true, the data is only queued: no timestamp is stored and
        /// quoteHandler is not invoked. With isApi true the queue is skipped and the data is
        /// published at once.
        /// </summary>
        private void PublishQuotes(QuoteSubscriptionData v, bool isApi = false)
        {
            if (v == null)
                return;

            if (!isApi && subscriptionState.IsRunning.Value)
            {
                subscriptionState.QuoteQueue.Enqueue(v);
                return;
            }

            if (string.IsNullOrEmpty(v.InstrumentName))
                return;

            // The update lambda replaces the stored value no matter what it was, so the last quote
            // processed wins even if its timestamp is older than the one already stored.
            if (v.Timestamp != null)
                subscriptionState.LastSequenceNumbers.AddOrUpdate(v.InstrumentName, v.Timestamp.Value, (key, oldvalue) => v.Timestamp.Value);

            var quoteEvent = quoteHandler;

            quoteEvent?.Invoke(this, v);
        }

        private void PublishTickers(TickerSubscriptionData v, bool isApi = false)
        {
            if (v == null)
                return;

            if (!isApi && subscriptionState.IsRunning.Value)
            {
                subscriptionState.TickerQueue.Enqueue(v);
                return;
            }

            if (string.IsNullOrEmpty(v.InstrumentName))
                return;

            // Ticker timestamps are kept in LastTradeIds, keyed by instrument name, with the same
            // last-write-wins update.
            if (v.Timestamp != null)
                subscriptionState.LastTradeIds.AddOrUpdate(v.InstrumentName, v.Timestamp.Value, (key, oldvalue) => v.Timestamp.Value);

            tickerHandler?.Invoke(this, v);
        }

        private void PublishBooks(BookSubscriptionData v, bool isApi = false)
        {
            if (v == null)
                return;

            if (!isApi && subscriptionState.IsRunning.Value)
            {
                // Books use the client's own bookQueue and bookTimestamps instead of maps held in
                // subscriptionState.
                bookQueue.Enqueue(v);
                return;
            }

            if (string.IsNullOrEmpty(v.InstrumentName))
                return;

            if (v.Timestamp != null)
                bookTimestamps.AddOrUpdate(v.InstrumentName, v.Timestamp.Value, (key, oldvalue) => v.Timestamp.Value);

            bookHandler?.Invoke(this, v);
        }

        private void PublishIndexes(IndexSubscriptionData v, bool isApi = false)
        {
            if (v == null)
                return;

            if (!isApi && subscriptionState.IsRunning.Value)
            {
                subscriptionState.IndexQueue.Enqueue(v);
                return;
            }

            // Index updates are keyed by IndexName rather than InstrumentName; an update without a
            // name is dropped after the queue check, so while running it is still queued.
            if (string.IsNullOrEmpty(v.IndexName))
                return;

            // Price and timestamp are stored independently, so an update carrying only one of them
            // leaves the other map's entry for that index unchanged.
            if (v.Price != null)
                indexPrices.AddOrUpdate(v.IndexName, v.Price.Value, (key, oldvalue) => v.Price.Value);

            if (v.Timestamp != null)
                indexTimestamps.AddOrUpdate(v.IndexName, v.Timestamp.Value, (key, oldvalue) => v.Timestamp.Value);

            // The event fires even when both price and timestamp were null, as long as the index
            // name is present.
            subscriptionState.IndexReceived?.Invoke(this, v);
        }
    }
}
