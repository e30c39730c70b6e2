/*
 * Handles incoming subscription messages. Each message is first parsed into a SubscriptionDecoder
 * to read its channel, then matched against a fixed series of channel prefixes, and the first
 * match decides which response type the same JSON is parsed into again. User-change data raises
 * order, trade and position events for each item directly. Quote, ticker, book and index data go
 * through the Dispatch methods, which share one pattern. While the connection's IsPaused flag
 * reads true they put the item on a queue, and otherwise they record the item's timestamp in a
 * per-name dictionary and raise the matching event.
 */
using calneVo;
using zalneBex;
using Fendetix;
using Newtonsoft.Json;
using System;

namespace FendetixClient
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Returns false only when the message yields no decoder with a usable channel, or when an
        /// exception escapes the outer try. Any matched or unmatched channel returns true, even if
        /// the branch's own parsing failed and was logged.
        /// </summary>
        private bool HandleMessage(string e)
        {
            try
            {
                SubscriptionDecoder subscriptionDecoder = null;
                // A parse failure here means the text is not a subscription message, so it becomes
                // a false return rather than a logged error.
                try
                {
                    subscriptionDecoder = JsonConvert.DeserializeObject<SubscriptionDecoder>(e);
                }
                catch
                {
                    subscriptionDecoder = null;
                }

                // The type test also rejects null, so a "null" JSON body or an empty
                // deserialization result ends here.
                if (!(subscriptionDecoder is SubscriptionDecoder) || subscriptionDecoder.Parameters == null ||
                    InstrumentBuilder.IsEmptyText<string>(subscriptionDecoder.Parameters.Channel, 20, 123))
                    return false;

                // The branches are tested in this order and only the first matching prefix is
                // handled. A channel matching two prefixes is therefore routed by whichever test
                // comes first.
                if (AssemblyResolveHandler.TextStartsWith<string, string>(subscriptionDecoder.Parameters.Channel, OrderAmountCalculator.DecodeString(14L, null, 8, 351902567), 'G', 96))
                {
                    try
                    {
                        // The raw string is parsed a second time into the specific response type.
                        // The decoder above only supplied the channel.
                        UserChangesSubscriptionResponse userChangesSubscriptionResponse = JsonConvert.DeserializeObject<UserChangesSubscriptionResponse>(e);
                        if (userChangesSubscriptionResponse != null && userChangesSubscriptionResponse.Parameters != null)
                        {
                            if (userChangesSubscriptionResponse.Parameters.Data != null)
                            {
                                // Orders, trades and positions are each checked separately, so a
                                // message carrying only positions still raises position events.
                                // None of these three goes through the pause queue.
                                if (userChangesSubscriptionResponse.Parameters.Data.Orders != null)
                                {
                                    FendetixOpenOrder[] orders = userChangesSubscriptionResponse.Parameters.Data.Orders;
                                    for (int i = 0; i < orders.Length; i++)
                                    {
                                        FendetixOpenOrder o = orders[i];
                                        // Order and trade events belong to the connection, while
                                        // PositionUpdated belongs to this class, so subscribers
                                        // must attach to both objects.
                                        connection.OrderUpdated?.Invoke(this, o);
                                    }
                                }
                                if (userChangesSubscriptionResponse.Parameters.Data.Trades != null)
                                {
                                    FendetixTrade[] trades = userChangesSubscriptionResponse.Parameters.Data.Trades;
                                    for (int i = 0; i < trades.Length; i++)
                                    {
                                        FendetixTrade trade = trades[i];
                                        connection.TradeUpdated?.Invoke(this, trade);
                                    }
                                }
                                if (userChangesSubscriptionResponse.Parameters.Data.Positions != null)
                                {
                                    FendetixPositionItem[] positions = userChangesSubscriptionResponse.Parameters.Data.Positions;
                                    for (int i = 0; i < positions.Length; i++)
                                    {
                                        FendetixPositionItem position = positions[i];
                                        PositionUpdated?.Invoke(this, position);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in this branch is reported and swallowed. Events already
                        // raised for earlier items of the same message are not undone.
                        LogHelper.ReportError<Exception, Logger>(AssemblyResolveHandler.GetLogger('ĭ', 375), ex, 'ι', 937);
                    }
                }
                else if (AssemblyResolveHandler.TextStartsWith<string, string>(subscriptionDecoder.Parameters.Channel, Fendetix.Properties.Resources.DecodeString(7, null, 356906592), 'ϩ', 974))
                {
                    try
                    {
                        QuoteSubscriptionResponse quoteSubscriptionResponse = JsonConvert.DeserializeObject<QuoteSubscriptionResponse>(e);
                        // A missing Parameters or Data becomes null, which DispatchQuote ignores.
                        DispatchQuote(quoteSubscriptionResponse is QuoteSubscriptionResponse ? quoteSubscriptionResponse.Parameters?.Data : null);
                    }
                    catch (Exception ex2)
                    {
                        LogHelper.ReportError<Exception, Logger>(AssemblyResolveHandler.GetLogger('M', 23), ex2, 'Ǌ', 474);
                    }
                }
                else if (AssemblyResolveHandler.TextStartsWith<string, string>(subscriptionDecoder.Parameters.Channel, InstrumentBuilder.LookupString(0, 787916171, 3, typeof(TradingGetMarginsParams)), 'Ŀ', 280))
                {
                    try
                    {
                        TickerSubscriptionResponse tickerSubscriptionResponse = JsonConvert.DeserializeObject<TickerSubscriptionResponse>(e);
                        DispatchTicker(tickerSubscriptionResponse is TickerSubscriptionResponse ? tickerSubscriptionResponse.Parameters?.Data : null);
                    }
                    catch (Exception ex3)
                    {
                        LogHelper.ReportError<Exception, Logger>(AssemblyResolveHandler.GetLogger('j', 48), ex3, 'ʒ', 642);
                    }
                }
                else if (AssemblyResolveHandler.TextStartsWith<string, string>(subscriptionDecoder.Parameters.Channel, SessionHelper.DecodeString(typeof(SubscriptionManager.SystemTime), 243689694, 6, 1), 'ǐ', 503))
                {
                    try
                    {
                        BookSubscriptionResponse bookSubscriptionResponse = JsonConvert.DeserializeObject<BookSubscriptionResponse>(e);
                        DispatchBook(bookSubscriptionResponse != null ? bookSubscriptionResponse.Parameters?.Data : null);
                    }
                    catch (Exception ex4)
                    {
                        LogHelper.ReportError<Exception, Logger>(AssemblyResolveHandler.GetLogger('ȡ', 635), ex4, 'ɻ', 619);
                    }
                }
                else if (AssemblyResolveHandler.TextStartsWith<string, string>(subscriptionDecoder.Parameters.Channel, GenericHelper.DecodeString(487253891, 6, 4, typeof(SessionSetHeartbeatResponse)), 'Đ', 311))
                {
                    try
                    {
                        IndexSubscriptionResponse indexSubscriptionResponse = JsonConvert.DeserializeObject<IndexSubscriptionResponse>(e);
                        DispatchIndex(indexSubscriptionResponse is IndexSubscriptionResponse ? indexSubscriptionResponse.Parameters?.Data : null);
                    }
                    catch (Exception ex5)
                    {
                        LogHelper.ReportError<Exception, Logger>(AssemblyResolveHandler.GetLogger('Θ', 962), ex5, 'ß', 207);
                    }
                }
                else if (AssemblyResolveHandler.TextStartsWith<string, string>(subscriptionDecoder.Parameters.Channel, HashProvider.DecodeString(1108905926, 18, 7), 'ǫ', 460))
                {
                    try
                    {
                        TradesSubscriptionResponse tradesSubscriptionResponse = JsonConvert.DeserializeObject<TradesSubscriptionResponse>(e);
                        if (tradesSubscriptionResponse != null && tradesSubscriptionResponse.Parameters != null && tradesSubscriptionResponse.Parameters.Data != null)
                        {
                            TradesSubscriptionData[] trades = tradesSubscriptionResponse.Parameters.Data;
                            for (int i = 0; i < trades.Length; i++)
                            {
                                TradesSubscriptionData trade = trades[i];
                                // Each trade is dispatched on its own, in array order, with false
                                // as the second argument.
                                DispatchTrade(trade, false);
                            }
                        }
                    }
                    catch (Exception ex6)
                    {
                        // This branch and the next two log through Logger.DFFendetix directly
                        // instead of ReportError.
                        Logger.DFFendetix.Error(ex6);
                    }
                }
                else if (subscriptionDecoder.Parameters.Channel.StartsWith(GenericHelper.DecodeString(487253920, 4, 8, typeof(SessionHelloParams))))
                {
                    try
                    {
                        HistoricalDataSubscriptionResponse historicalDataSubscriptionResponse = JsonConvert.DeserializeObject<HistoricalDataSubscriptionResponse>(e);
                        // The whole Parameters object is passed here, not its Data member as in
                        // the other branches.
                        DispatchHistoricalData(historicalDataSubscriptionResponse is HistoricalDataSubscriptionResponse ? historicalDataSubscriptionResponse.Parameters : null, false);
                    }
                    catch (Exception ex7)
                    {
                        Logger.DFFendetix.Error(ex7);
                    }
                }
                // A channel that matches none of the prefixes also reaches this line, so true does
                // not mean the message was handled.
                return true;
            }
            catch (Exception ex8)
            {
                Logger.DFFendetix.Error(ex8);
                return false;
            }
        }

        /// <summary>
        /// A null item is dropped without queuing. When force is true the pause check is skipped,
        /// so the item is delivered even while the connection is paused.
        /// </summary>
        private void DispatchQuote(QuoteSubscriptionData e, bool force = false)
        {
            if (e == null)
                return;

            if (!force && AssemblyResolveHandler.ReadThreadSafeFlag<ThreadSafeBool>(connection.IsPaused, 238, '×'))
            {
                // A queued item has not yet updated InstrumentTimestamps or raised QuoteUpdated.
                // Both happen only when it is dispatched later.
                connection.QuoteQueue.Enqueue(e);
                return;
            }

            // An item without a name or timestamp is still raised as an event but leaves the
            // dictionary untouched.
            if (!string.IsNullOrEmpty(e.InstrumentName) && e.Timestamp.HasValue)
                InstrumentTimestamps.AddOrUpdate(e.InstrumentName, e.Timestamp.Value, (it, from) => e.Timestamp.Value);

            connection.QuoteUpdated?.Invoke(this, e);
        }

        private void DispatchTicker(TickerSubscriptionData e, bool force = false)
        {
            if (e == null)
                return;

            // The ticker path mirrors DispatchQuote, but queues on connection.TickerQueue and
            // records into connection.TickerTimestamps.
            if (!force && AssemblyResolveHandler.ReadThreadSafeFlag<ThreadSafeBool>(connection.IsPaused, 97, 'X'))
            {
                connection.TickerQueue.Enqueue(e);
                return;
            }

            if (!string.IsNullOrEmpty(e.InstrumentName) && e.Timestamp.HasValue)
                connection.TickerTimestamps.AddOrUpdate(e.InstrumentName, e.Timestamp.Value, (it, from) => e.Timestamp.Value);

            connection.TickerUpdated?.Invoke(this, e);
        }

        private void DispatchBook(BookSubscriptionData e, bool force = false)
        {
            if (e == null)
                return;

            // The book path queues on the connection's BookQueue but raises this class's
            // BookUpdated.
            if (!force && AssemblyResolveHandler.ReadThreadSafeFlag<ThreadSafeBool>(connection.IsPaused, 968, 'ϱ'))
            {
                connection.BookQueue.Enqueue(e);
                return;
            }

            if (!string.IsNullOrEmpty(e.InstrumentName) && e.Timestamp.HasValue)
                connection.BookTimestamps.AddOrUpdate(e.InstrumentName, e.Timestamp.Value, (it, from) => e.Timestamp.Value);

            BookUpdated?.Invoke(this, e);
        }

        private void DispatchIndex(IndexSubscriptionData e, bool force = false)
        {
            if (e == null)
                return;

            // Paused index items go to this class's IndexQueue, not a queue on the connection.
            if (!force && AssemblyResolveHandler.ReadThreadSafeFlag<ThreadSafeBool>(connection.IsPaused, 549, 'Ȝ'))
            {
                IndexQueue.Enqueue(e);
                return;
            }

            // Price and timestamp are stored independently. An item with a price but no timestamp
            // updates only IndexPrices, so the two dictionaries can hold values from different
            // messages for the same index name.
            if (!string.IsNullOrEmpty(e.IndexName) && (e.Price != null))
                IndexPrices.AddOrUpdate(e.IndexName, e.Price.Value, (string it, double from) => e.Price.Value);

            // As with the other dictionaries, the newest dispatched value replaces the stored one
            // regardless of order.
            if (!string.IsNullOrEmpty(e.IndexName) && e.Timestamp.HasValue)
                IndexTimestamps.AddOrUpdate(e.IndexName, e.Timestamp.Value, (it, from) => e.Timestamp.Value);

            // The event fires even when neither dictionary changed, for example when IndexName is
            // empty.
            IndexUpdated?.Invoke(this, e);
        }
    }
}
