namespace FendetixClient
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using calneVo;
    using Fendetix;
    using WebSocketSharp;

    /// <summary>
    /// Socket client for dealing with fendetix
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Occurs when [quote event].
        /// </summary>
        public event EventHandler<QuoteSubscriptionData> QuoteEvent
        {
            // Handlers are stored on the shared connection fields and added without a lock, so
            // subscribing is safe from any thread.
            add { CombineHandler(ref connection.QuoteEventHandler, value); }
            remove { RemoveHandler(ref connection.QuoteEventHandler, value); }
        }

        /// <summary>
        /// Occurs when [ticker event].
        /// </summary>
        public event EventHandler<TickerSubscriptionData> TickerEvent
        {
            add { CombineHandler(ref connection.TickerEventHandler, value); }
            remove { RemoveHandler(ref connection.TickerEventHandler, value); }
        }

        /// <summary>
        /// Occurs when [trades event].
        /// </summary>
        public event EventHandler<TradesSubscriptionData> TradesEvent
        {
            add { CombineHandler(ref connection.TradesEventHandler, value); }
            remove { RemoveHandler(ref connection.TradesEventHandler, value); }
        }

        /// <summary>
        /// Occurs when [symbols updated event].
        /// </summary>
        public event EventHandler SymbolsUpdatedEvent
        {
            add { CombineHandler(ref connection.SymbolsUpdatedEventHandler, value); }
            remove { RemoveHandler(ref connection.SymbolsUpdatedEventHandler, value); }
        }

        /// <summary>
        /// Initializes the queues and state and starts the socket workers.
        /// </summary>
        /// <param name="skipCompression">if set to <c>true</c> [skip possible compression] for historical data.</param>
        public SubscriptionManager(bool skipCompression = true)
        {
            // Every queue and map is created before any worker thread starts, because the workers
            // read these fields as soon as they run.
            pendingCallbacks = new ConcurrentDictionary<string, Action<string>>();
            SubscriptionFlags = new ConcurrentDictionary<string, bool>();
            incomingMessages = new ConcurrentQueue<MessageEventArgs>();
            connection.OutgoingMessages = new ConcurrentQueue<string>();
            connection.PushQueuedRequests = new ThreadSafeBool(false);
            connection.RestartRequired = new ThreadSafeBool(false);
            InstrumentTimestamps = new ConcurrentDictionary<string, ulong>();
            connection.BookResetCountMap = new ConcurrentDictionary<string, ulong>();
            connection.QuoteResetCountMap = new ConcurrentDictionary<string, ulong>();
            IndexTimestamps = new ConcurrentDictionary<string, ulong>();
            ChannelTimestamps = new ConcurrentDictionary<string, ulong>();
            connection.QueuedQuoteEvents = new ConcurrentQueue<QuoteSubscriptionData>();
            connection.QueuedTickerEvents = new ConcurrentQueue<TickerSubscriptionData>();
            connection.QueuedOrderBookEvents = new ConcurrentQueue<BookSubscriptionData>();
            IndexQueue = new ConcurrentQueue<IndexSubscriptionData>();
            connection.QueuedTradesEvents = new ConcurrentQueue<TradesSubscriptionData>();
            PendingHistoricalRequests = new ConcurrentQueue<HistoricalDataSubscriptionParams>();
            connection.WorkingSymbol = string.Empty;

            var context = new ReceiveLoopContext { Owner = this };
            connection.SkipDataCompression = skipCompression;
            accessToken = string.Empty;
            ApiKey = string.Empty;
            // The endpoint depends on skipCompression, so the same flag that is stored on the
            // connection also picks the URL.
            context.Url = skipCompression
                ? ControlHelperB.DecodeString(typeof(ByteTables), 243689761, 6, 3)
                : ControlHelperB.DecodeString(typeof(BookSubscriptionRequest), 243689732, 0, 8);
            // The push flag is kept false while the workers start, so queued requests are not
            // pushed until it is raised.
            connection.PushQueuedRequests.SetSafely(false);

            var sendQueueThread = new Thread(Disconnect);
            sendQueueThread.Name = "Socket.Send.Queue.Worker";
            sendQueueThread.Priority = ThreadPriority.BelowNormal;
            connection.SendQueueThreadManager = sendQueueThread;
            // The send worker starts first, then the receive worker, and only then the connect
            // thread, so both queues are already being serviced when the connection opens.
            connection.SendQueueThreadManager.Start();

            var receiveQueueThread = new Thread(Connect);
            receiveQueueThread.Name = "Socket.Receive.Queue.Worker";
            receiveQueueThread.Priority = ThreadPriority.BelowNormal;
            connection.ReceiveQueueThreadManager = receiveQueueThread;

            // Listen for messages
            connection.ReceiveQueueThreadManager.Start();

            // Join blocks the constructor until the connect routine returns, so a caller only gets
            // the instance after that connect attempt has finished.
            var connectThread = new Thread(context.Connect);
            connectThread.Start();
            connectThread.Join();
        }

        /// <summary>
        /// Converts the time to epoch.
        /// </summary>
        /// <param name="dateTime">The date time.</param>
        /// <returns>System.UInt64.</returns>
        public static ulong ConvertTimeToEpoch(DateTime dateTime)
        {
            // The milliseconds are rounded before the cast. Math.Round uses banker's rounding by
            // default, so an offset of 1500.4 ms gives 1500, 1500.6 ms gives 1501, and 1500.5 ms
            // gives 1500.
            return (ulong)Math.Round((dateTime - StartedAt).TotalMilliseconds);
        }

        /// <summary>
        /// Converts the epoch time to datetime format.
        /// </summary>
        /// <param name="epoch">The epoch.</param>
        /// <returns>DateTime.</returns>
        public static DateTime ConvertEpochToTime(ulong epoch)
        {
            // SpecifyKind marks the result as UTC whatever kind StartedAt carries; the tick value
            // is not shifted. An epoch of 1500 gives StartedAt plus 1.5 seconds.
            return DateTime.SpecifyKind(StartedAt.AddMilliseconds(epoch), DateTimeKind.Utc);
        }

        /// <summary>
        /// Adds a handler to the given delegate storage without locking.
        /// </summary>
        /// <typeparam name="T">The delegate type.</typeparam>
        /// <param name="location">The delegate storage.</param>
        /// <param name="value">The handler.</param>
        private static void CombineHandler<T>(ref T location, T value) where T : Delegate
        {
            T current = location;
            T previous;
            do
            {
                previous = current;
                var combined = (T)Delegate.Combine(previous, value);
                // CompareExchange stores the combined delegate only if the field still holds
                // previous. If another thread changed it meanwhile, the loop retries with the
                // value it saw, so concurrent subscribers are never lost.
                current = Interlocked.CompareExchange(ref location, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        /// <summary>
        /// Removes a handler from the given delegate storage without locking.
        /// </summary>
        /// <typeparam name="T">The delegate type.</typeparam>
        /// <param name="location">The delegate storage.</param>
        /// <param name="value">The handler.</param>
        private static void RemoveHandler<T>(ref T location, T value) where T : Delegate
        {
            T current = location;
            T previous;
            do
            {
                previous = current;
                var remaining = (T)Delegate.Remove(previous, value);
                // Same retry loop as CombineHandler. Delegate.Remove returns null once the last
                // handler is gone, so the field can go back to null. Removing a handler that was
                // never added leaves the list unchanged.
                current = Interlocked.CompareExchange(ref location, remaining, previous);
            }
            while ((object)current != (object)previous);
        }
    }
}
