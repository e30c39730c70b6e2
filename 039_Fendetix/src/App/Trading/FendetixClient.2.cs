/*
 * Lets callers on any thread register handlers for index, quote, ticker, trade, book, historical
 * and closed notifications, and builds a client whose constructor starts its worker threads and
 * connects. Each add/remove pair swaps a multicast delegate field with a compare-and-swap retry
 * loop instead of a lock, so several threads can subscribe or unsubscribe at once. Some handler
 * fields sit on the client itself and others on the shared connection state, which the constructor
 * creates before any thread starts. The constructor returns only after the connecting worker's
 * Connect call has finished on its own thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using WebSocketSharp;
using calneVo;
using Fendetix;

namespace App.Trading
{
    sealed partial class FendetixClient : IDisposable
    {
        /// <summary>
        /// Adds the handler without a lock. It combines the handler with the value it last read and
        /// stores the result only if the field still holds that value. If another thread changed
        /// the field in between, CompareExchange returns the newer value and the loop retries from
        /// it. For example, if two threads add B and C at once to a field holding A, one exchange
        /// fails, combines again against A+B, and the field ends as A+B+C with no handler lost.
        /// Combining with a null field yields the handler alone.
        /// </summary>
        public void AddIndexUpdatedHandler(EventHandler<IndexSubscriptionData> handler)
        {
            EventHandler<IndexSubscriptionData> current = indexDataHandler;
            EventHandler<IndexSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<IndexSubscriptionData> combined = (EventHandler<IndexSubscriptionData>)Delegate.Combine(previous, handler);
                // CompareExchange returns what the field held before the call. When that equals
                // previous, the swap happened and the loop ends.
                current = Interlocked.CompareExchange(ref indexDataHandler, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Uses the same retry loop as the add method, but with Delegate.Remove. Remove drops the
        /// last occurrence of the handler from the invocation list, leaves the list unchanged if
        /// the handler is absent, and yields null when the last handler goes.
        /// </summary>
        public void RemoveIndexUpdatedHandler(EventHandler<IndexSubscriptionData> handler)
        {
            EventHandler<IndexSubscriptionData> current = indexDataHandler;
            EventHandler<IndexSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<IndexSubscriptionData> remaining = (EventHandler<IndexSubscriptionData>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref indexDataHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Quote handlers, unlike index handlers, live on the shared connection state, so the
        /// exchange works by reference on that object's field.
        /// </summary>
        public void AddQuoteUpdatedHandler(EventHandler<QuoteSubscriptionData> handler)
        {
            EventHandler<QuoteSubscriptionData> current = connection.QuoteHandler;
            EventHandler<QuoteSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<QuoteSubscriptionData> combined = (EventHandler<QuoteSubscriptionData>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref connection.QuoteHandler, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveQuoteUpdatedHandler(EventHandler<QuoteSubscriptionData> handler)
        {
            EventHandler<QuoteSubscriptionData> current = connection.QuoteHandler;
            EventHandler<QuoteSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<QuoteSubscriptionData> remaining = (EventHandler<QuoteSubscriptionData>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref connection.QuoteHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Ticker handlers use this client's own TickerReceived field with the same retry pattern.
        /// </summary>
        public void AddTickerUpdatedHandler(EventHandler<TickerSubscriptionData> handler)
        {
            EventHandler<TickerSubscriptionData> current = TickerReceived;
            EventHandler<TickerSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<TickerSubscriptionData> combined = (EventHandler<TickerSubscriptionData>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref TickerReceived, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveTickerUpdatedHandler(EventHandler<TickerSubscriptionData> handler)
        {
            EventHandler<TickerSubscriptionData> current = TickerReceived;
            EventHandler<TickerSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<TickerSubscriptionData> remaining = (EventHandler<TickerSubscriptionData>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref TickerReceived, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Trade handlers are kept on the connection state, like quotes and books.
        /// </summary>
        public void AddTradesUpdatedHandler(EventHandler<TradesSubscriptionData> handler)
        {
            EventHandler<TradesSubscriptionData> current = connection.TradesHandler;
            EventHandler<TradesSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<TradesSubscriptionData> combined = (EventHandler<TradesSubscriptionData>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref connection.TradesHandler, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveTradesUpdatedHandler(EventHandler<TradesSubscriptionData> handler)
        {
            EventHandler<TradesSubscriptionData> current = connection.TradesHandler;
            EventHandler<TradesSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<TradesSubscriptionData> remaining = (EventHandler<TradesSubscriptionData>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref connection.TradesHandler, remaining, previous);
            }
            while (current != previous);
        }

        public void AddBookUpdatedHandler(EventHandler<BookSubscriptionData> handler)
        {
            EventHandler<BookSubscriptionData> current = connection.BookHandler;
            EventHandler<BookSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<BookSubscriptionData> combined = (EventHandler<BookSubscriptionData>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref connection.BookHandler, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveBookUpdatedHandler(EventHandler<BookSubscriptionData> handler)
        {
            EventHandler<BookSubscriptionData> current = connection.BookHandler;
            EventHandler<BookSubscriptionData> previous;
            do
            {
                previous = current;
                EventHandler<BookSubscriptionData> remaining = (EventHandler<BookSubscriptionData>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref connection.BookHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Historical handlers receive HistoricalDataSubscriptionParams as their event data and are
        /// kept in a field of this client.
        /// </summary>
        public void AddHistoricalUpdatedHandler(EventHandler<HistoricalDataSubscriptionParams> handler)
        {
            EventHandler<HistoricalDataSubscriptionParams> current = historicalDataHandler;
            EventHandler<HistoricalDataSubscriptionParams> previous;
            do
            {
                previous = current;
                EventHandler<HistoricalDataSubscriptionParams> combined = (EventHandler<HistoricalDataSubscriptionParams>)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref historicalDataHandler, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveHistoricalUpdatedHandler(EventHandler<HistoricalDataSubscriptionParams> handler)
        {
            EventHandler<HistoricalDataSubscriptionParams> current = historicalDataHandler;
            EventHandler<HistoricalDataSubscriptionParams> previous;
            do
            {
                previous = current;
                EventHandler<HistoricalDataSubscriptionParams> remaining = (EventHandler<HistoricalDataSubscriptionParams>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref historicalDataHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Closed handlers are plain EventHandler delegates kept on the connection state. The loop
        /// matches the one used for the data handlers.
        /// </summary>
        public void AddClosedHandler(EventHandler handler)
        {
            EventHandler current = connection.ClosedHandler;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref connection.ClosedHandler, combined, previous);
            }
            while (current != previous);
        }

        public void RemoveClosedHandler(EventHandler handler)
        {
            EventHandler current = connection.ClosedHandler;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref connection.ClosedHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Returns the milliseconds elapsed since StartTime, rounded by Math.Round to a whole
        /// number. For example, a time 1500.6 ms after StartTime gives 1501.
        /// </summary>
        public static ulong ToUnixMilliseconds(DateTime dt) => (ulong)Math.Round((dt - StartTime).TotalMilliseconds);

        /// <summary>
        /// Reverses ToUnixMilliseconds by adding the count to StartTime, and marks the result as
        /// UTC whatever StartTime's own kind is. For example, 1501 gives StartTime plus 1.501
        /// seconds.
        /// </summary>
        public static DateTime FromUnixMilliseconds(ulong ts) => DateTime.SpecifyKind(StartTime.AddMilliseconds(ts), DateTimeKind.Utc);

        /// <summary>
        /// The live flag is stored on the connection state and picks which endpoint URL the
        /// connecting worker gets.
        /// </summary>
        public FendetixClient(bool live = true)
        {
            // The connection state and every concurrent collection are created before any thread
            // starts, so the threads started below never find them null.
            connection = new CollectionHelpers.FeedState();
            connection.Token = string.Empty;
            connectionId = string.Empty;
            pendingCallbacks = new ConcurrentDictionary<string, Action<string>>();
            connection.PossibleUpdates = new ConcurrentDictionary<string, bool>();
            connection.Deciders = new ConcurrentQueue<MessageEventArgs>();
            pendingMessages = new ConcurrentQueue<string>();
            // The running and subscribed flags use ThreadSafeBool because they are shared with the
            // threads started below.
            isRunning = new ThreadSafeBool(false);
            connection.Subscribed = new ThreadSafeBool(false);
            // The per-key timestamp and order-id maps all start empty and are keyed by string.
            lastTimestamps = new ConcurrentDictionary<string, ulong>();
            lastOrderIds = new ConcurrentDictionary<string, ulong>();
            connection.QueryTimestamps = new ConcurrentDictionary<string, ulong>();
            connection.SyncTimestamps = new ConcurrentDictionary<string, ulong>();
            connection.ApplyTimestamps = new ConcurrentDictionary<string, ulong>();

            // One queue per data kind, matching the handler types registered above.
            connection.Quotes = new ConcurrentQueue<QuoteSubscriptionData>();
            connection.Tickers = new ConcurrentQueue<TickerSubscriptionData>();
            connection.Books = new ConcurrentQueue<BookSubscriptionData>();
            connection.Indexes = new ConcurrentQueue<IndexSubscriptionData>();
            connection.Trades = new ConcurrentQueue<TradesSubscriptionData>();
            connection.Historicals = new ConcurrentQueue<HistoricalDataSubscriptionParams>();

            // Currency and instrument lookups start empty.
            currencies = new ConcurrentDictionary<string, FendetixCurrency>();
            instrumentsByCurrency = new ConcurrentDictionary<string, List<FendetixInstrument>>();
            instruments = new ConcurrentDictionary<string, FendetixInstrument>();
            authCode = string.Empty;

            // The worker keeps a reference back to this client.
            SessionWorker worker = new SessionWorker { Client = this };
            connection.IsLive = live;
            connection.Token = string.Empty;
            connectionId = string.Empty;

            // The endpoint depends on the live flag: one resource string for live, another
            // otherwise.
            worker.Url = live ? global::Fendetix.Resources.Fendetix.Ⴐ(3, 1023190261, 11L) : global::Fendetix.Resources.Fendetix.Ⴐ(0, 1023190160, 9L);

            // The running flag is set to false before either thread starts.
            isRunning.MarkAs(false);

            // Separate thread running StartHeartbeat at below-normal priority. It is stored in
            // receiveThread before Start, so the field is already set when the thread begins.
            Thread receiver = new Thread(StartHeartbeat);
            receiver.Name = ChannelNameFormatter.Ⴅ(null, 1636928496, 7);
            receiver.Priority = ThreadPriority.BelowNormal;
            receiveThread = receiver;

            receiveThread.Start();

            // Second separate thread, running StopHeartbeat, also at below-normal priority. Like
            // the first, it is started here and not joined.
            Thread dispatcher = new Thread(StopHeartbeat);
            dispatcher.Name = global::Fendetix.Resources.beeBook.Ⴅ(1, 22, 126856613);
            dispatcher.Priority = ThreadPriority.BelowNormal;
            dispatchThread = dispatcher;

            dispatchThread.Start();

            // Connect runs on its own thread, but Join blocks the constructor until Connect
            // returns, so for the caller, building the client includes connecting.
            Thread connector = new Thread(new ThreadStart(worker.Connect));
            connector.Start();
            connector.Join();
        }
    }
}
