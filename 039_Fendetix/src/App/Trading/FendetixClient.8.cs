/*
 * Routes each incoming subscription message by its channel to a typed handler, then passes the
 * decoded payload on to events. ProcessMessage first parses the text into a SubscriptionDecoder
 * only to read the channel. It then deserializes the same text again into the response type of the
 * first channel branch that matches. User changes, trades, index and historical payloads go
 * straight to their handlers or events. Quote, ticker and book data pass through OnQuote, OnTicker
 * and OnBook, which either queue the item on the shared connection while it is capturing, or
 * record its timestamp and raise the update event.
 */
using System;
using System.Collections.Concurrent;

using zalneBex;

using Fendetix;

using Newtonsoft.Json;

namespace App.Trading;

internal sealed partial class FendetixClient : IDisposable
{
    /// <summary>
    /// Returns false only when the message has no readable channel or an unexpected exception
    /// escapes the outer block. An unmatched channel, or a branch whose handler fails, still
    /// returns true.
    /// </summary>
    private bool ProcessMessage(string message)
    {
        try
        {
            SubscriptionDecoder decoder = null;
            try
            {
                // Malformed JSON is caught here, so the method returns false below rather than
                // logging an error.
                decoder = JsonConvert.DeserializeObject<SubscriptionDecoder>(message);
            }
            catch
            {
                decoder = null;
            }

            // A message without parameters or with an empty channel is not a subscription message,
            // and the caller gets false.
            if (decoder == null || decoder.Parameters == null || LoginForm2.IsNullOrEmptyText(decoder.Parameters.Channel, 397, 487))
            {
                return false;
            }

            // Branches are tested in order and only the first match runs, so a channel that passes
            // two tests is handled by the earlier branch.
            if (CollectionHelpers.StartsWithText(decoder.Parameters.Channel, ControlEventBinder.DecodeString(typeof(SessionSetHeartbeatRequestParams), 2, 2059984070), 855, '\u033C'))
            {
                // Each branch has its own catch, so a bad payload or a throwing event handler is
                // logged and the method still returns true.
                try
                {
                    object response = JsonConvert.DeserializeObject<UserChangesSubscriptionResponse>(message);
                    // The pattern test is false when deserialization yields null, so an empty
                    // payload raises no events.
                    if (response is UserChangesSubscriptionResponse changes && changes.Parameters != null && changes.Parameters.Data != null)
                    {
                        // Events fire in a fixed order: all orders, then all trades, then all
                        // positions, each in array order. A null array is skipped.
                        if (changes.Parameters.Data.Orders != null)
                        {
                            FendetixOpenOrder[] orders = changes.Parameters.Data.Orders;
                            for (int index = 0; index < orders.Length; index++)
                            {
                                // Order and position updates go through the connection's events,
                                // while trades use this client's own TradeReceived.
                                connection.OrderUpdated?.Invoke(this, orders[index]);
                            }
                        }

                        if (changes.Parameters.Data.Trades != null)
                        {
                            FendetixTrade[] trades = changes.Parameters.Data.Trades;
                            for (int index = 0; index < trades.Length; index++)
                            {
                                TradeReceived?.Invoke(this, trades[index]);
                            }
                        }

                        if (changes.Parameters.Data.Positions != null)
                        {
                            FendetixPositionItem[] positions = changes.Parameters.Data.Positions;
                            for (int index = 0; index < positions.Length; index++)
                            {
                                connection.PositionUpdated?.Invoke(this, positions[index]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }
            else if (CollectionHelpers.StartsWithText(decoder.Parameters.Channel, "quote.", 805, '\u034E'))
            {
                try
                {
                    object response = JsonConvert.DeserializeObject<QuoteSubscriptionResponse>(message);
                    // A missing payload is passed on as null, and OnQuote then returns at once.
                    OnQuote(response is QuoteSubscriptionResponse quoteResponse ? quoteResponse.Parameters?.Data : null);
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }
            else if (CollectionHelpers.StartsWithText(decoder.Parameters.Channel, "ticker.", 741, '\u028E'))
            {
                try
                {
                    TickerSubscriptionResponse tickerSubscriptionResponse = JsonConvert.DeserializeObject<TickerSubscriptionResponse>(message);
                    OnTicker(tickerSubscriptionResponse != null ? tickerSubscriptionResponse.Parameters?.Data : null);
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }
            else if (CollectionHelpers.StartsWithText(decoder.Parameters.Channel, "book.", 728, '\u02B3'))
            {
                try
                {
                    BookSubscriptionResponse bookSubscriptionResponse = JsonConvert.DeserializeObject<BookSubscriptionResponse>(message);
                    OnBook(bookSubscriptionResponse != null ? bookSubscriptionResponse.Parameters?.Data : null);
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }
            else if (CollectionHelpers.StartsWithText(decoder.Parameters.Channel, "fendetix_price_index.", 768, '\u036B'))
            {
                try
                {
                    object response = JsonConvert.DeserializeObject<IndexSubscriptionResponse>(message);
                    ProcessIndexSubscription(response is IndexSubscriptionResponse indexResponse ? indexResponse.Parameters?.Data : null);
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }
            else if (CollectionHelpers.StartsWithText(decoder.Parameters.Channel, ChannelNameBuilder.DecodeChannel('\u00D8', 1298077977, typeof(OrderBookPanel.PriceApplier), 1), 367, '\u0104'))
            {
                try
                {
                    // For example, data with three entries calls ProcessTradesSubscription three
                    // times in order. If the second call throws, the third never runs and the
                    // exception is logged.
                    if (JsonConvert.DeserializeObject<TradesSubscriptionResponse>(message) is TradesSubscriptionResponse tradesSubscriptionResponse
                        && tradesSubscriptionResponse.Parameters != null
                        && tradesSubscriptionResponse.Parameters.Data != null)
                    {
                        TradesSubscriptionData[] trades = tradesSubscriptionResponse.Parameters.Data;
                        for (int index = 0; index < trades.Length; index++)
                        {
                            ProcessTradesSubscription(trades[index]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }
            else if (decoder.Parameters.Channel.StartsWith(EmbeddedAssemblyResolver.DecryptString(752558418, 1, 12L, typeof(AssemblyAccessor))))
            {
                try
                {
                    object response = JsonConvert.DeserializeObject<HistoricalDataSubscriptionResponse>(message);
                    // This branch passes the Parameters object itself rather than its Data.
                    ProcessHistoricalSubscription(response is HistoricalDataSubscriptionResponse historicalResponse ? historicalResponse.Parameters : null);
                }
                catch (Exception ex)
                {
                    Logger.DFFendetix.Error(ex);
                }
            }

            // Also reached for channels that no branch matched; those messages are ignored.
            return true;
        }
        catch (Exception ex)
        {
            Logger.DFFendetix.Error(ex);
            return false;
        }
    }

    /// <summary>
    /// Dispatches one quote, or defers it while the connection is capturing.
    /// </summary>
    private void OnQuote(QuoteSubscriptionData data, bool replay = false)
    {
        // The state object carries the message so that its GetTimestamp method can supply the
        // value when this instrument already has an entry.
        QuoteMessage state = new QuoteMessage();
        state.Subscription = data;
        if (state.Subscription == null)
        {
            return;
        }

        // While capturing, the quote is only queued: no timestamp is recorded and no event fires.
        // Passing replay as true skips this check, so a queued item is not queued a second time.
        if (!replay && ControlEventBinder.IsFlagSet(connection.IsCapturing, 500, '\u01B5'))
        {
            connection.QuoteQueue.Enqueue(state.Subscription);
            return;
        }

        // A timestamp is stored only when both the instrument name and the timestamp are present.
        // Otherwise the event still fires.
        if (!LoginForm2.IsNullOrEmptyText(state.Subscription.InstrumentName, 388, 494) && state.Subscription.Timestamp.HasValue)
        {
            // A new instrument gets Timestamp.Value; an existing one gets whatever
            // state.GetTimestamp returns.
            lastTimestamps.AddOrUpdate(state.Subscription.InstrumentName, state.Subscription.Timestamp.Value, state.GetTimestamp);
        }

        connection.QuoteUpdated?.Invoke(this, state.Subscription);
    }

    /// <summary>
    /// Follows the same flow as OnQuote, for ticker data.
    /// </summary>
    private void OnTicker(TickerSubscriptionData data, bool replay = false)
    {
        TickerMessage state = new TickerMessage();
        state.Subscription = data;
        if (state.Subscription == null)
        {
            return;
        }

        if (!replay && ControlEventBinder.IsFlagSet(connection.IsCapturing, 640, '\u02C1'))
        {
            connection.TickerQueue.Enqueue(state.Subscription);
            return;
        }

        if (!LoginForm2.IsNullOrEmptyText(state.Subscription.InstrumentName, 842, 800) && state.Subscription.Timestamp.HasValue)
        {
            // Ticker timestamps are kept in lastOrderIds, keyed by instrument name.
            lastOrderIds.AddOrUpdate(state.Subscription.InstrumentName, state.Subscription.Timestamp.Value, state.GetTimestamp);
        }

        TickerReceived?.Invoke(this, state.Subscription);
    }

    /// <summary>
    /// Follows the same flow for book data. Its timestamps go into connection.BookTimestamps, which
    /// is shared through the connection.
    /// </summary>
    private void OnBook(BookSubscriptionData data, bool replay = false)
    {
        BookMessage state = new BookMessage();
        state.Subscription = data;
        if (state.Subscription == null)
        {
            return;
        }

        if (!replay && ControlEventBinder.IsFlagSet(connection.IsCapturing, 995, '\u03A2'))
        {
            connection.BookQueue.Enqueue(state.Subscription);
            return;
        }

        if (!LoginForm2.IsNullOrEmptyText(state.Subscription.InstrumentName, 363, 257) && state.Subscription.Timestamp.HasValue)
        {
            connection.BookTimestamps.AddOrUpdate(state.Subscription.InstrumentName, state.Subscription.Timestamp.Value, state.GetTimestamp);
        }

        // Raised after the timestamp is stored, so handlers run once the map has been updated.
        connection.BookUpdated?.Invoke(this, state.Subscription);
    }
}
