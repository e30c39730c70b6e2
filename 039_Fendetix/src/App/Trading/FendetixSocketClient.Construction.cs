/*
 * Builds the client's shared state, starts its background threads and connects, and gives
 * lock-free ways to add and remove event listeners, plus conversions between DateTime and whole
 * milliseconds from Epoch. The constructor fills the concurrent dictionaries and queues, some in
 * its own fields and some on subscriptionState. It then starts one thread running Reconnect and
 * one running Disconnect, and last runs ReceiveContext.ConnectSocket on a third thread and waits
 * for it. Each listener method swaps a delegate field with an Interlocked.CompareExchange retry
 * loop, so listeners can be changed from any thread without a lock.
 */
using calneVo;
using beeSettings;
using Fendetix;
using Fendetix.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class FendetixSocketClient : IDisposable
    {
        #region Helper Methods

        /// <summary>
        /// Rounds to the nearest millisecond after `Epoch`. A date earlier than `Epoch` gives a negative
        /// double, which is not valid input for the ulong cast. Example: 1.5 ms after `Epoch` gives 2.
        /// </summary>
        public static ulong ThreadNamer(DateTime dateTime) => (ulong)Math.Round((dateTime - Epoch).TotalMilliseconds);

        /// <summary>
        /// This is the inverse of ThreadNamer. The result is always marked Utc, whatever kind `Epoch`
        /// has, so callers should pass values measured from `Epoch` in UTC.
        /// </summary>
        public static DateTime CharBuffers(ulong ticks) => DateTime.SpecifyKind(Epoch.AddMilliseconds(ticks), DateTimeKind.Utc);

        #endregion Helper Methods

        #region Constructor & Methods

        /// <summary>
        /// Calling with no argument selects the test URL. The constructor does not return until
        /// ConnectSocket has finished on its own thread, because of the Join at the end. The
        /// Reconnect and Disconnect threads keep running after that.
        /// </summary>
        public FendetixSocketClient(bool useTest = true)
        {
            // This is created before anything else because most of the following lines assign
            // members of subscriptionState.
            subscriptionState = new StringResolver.FeedState();
            // accessToken and clientSecret are set to empty again further down. These early assignments keep them
            // non-null before any other setup runs.
            accessToken = String.Empty;
            clientSecret = String.Empty;
            // This is a thread-safe map from string keys to callbacks that take a string, and it
            // starts empty.
            callbacks = new ConcurrentDictionary<string, Action<string>>();
            // The collections on subscriptionState must exist before the worker threads start, because those
            // threads may read them as soon as they run.
            subscriptionState.ActiveSubscriptions = new ConcurrentDictionary<string, bool>();
            // Incoming WebSocketSharp message arguments and outgoing strings each get a
            // ConcurrentQueue, so one thread can enqueue while another dequeues without a lock.
            incomingMessages = new ConcurrentQueue<MessageEventArgs>();
            outgoingMessages = new ConcurrentQueue<string>();
            // The connection and running flags both start false. isConnected is set to false again
            // below, which leaves its value unchanged.
            isConnected = new ThreadSafeBool(false);
            subscriptionState.IsRunning = new ThreadSafeBool(false);
            // The sequence, trade-id and timestamp maps below all key ulong values by string and
            // start empty.
            subscriptionState.LastSequenceNumbers = new ConcurrentDictionary<string, ulong>();
            subscriptionState.LastTradeIds = new ConcurrentDictionary<string, ulong>();
            bookTimestamps = new ConcurrentDictionary<string, ulong>();
            indexTimestamps = new ConcurrentDictionary<string, ulong>();
            bookTimestamps2 = new ConcurrentDictionary<string, ulong>();
            // There is one queue per data kind, and each is first in, first out, so items leave in
            // the order they were enqueued.
            subscriptionState.QuoteQueue = new ConcurrentQueue<QuoteSubscriptionData>();
            subscriptionState.TickerQueue = new ConcurrentQueue<TickerSubscriptionData>();
            bookQueue = new ConcurrentQueue<BookSubscriptionData>();
            subscriptionState.IndexQueue = new ConcurrentQueue<IndexSubscriptionData>();
            subscriptionState.TradesQueue = new ConcurrentQueue<TradesSubscriptionData>();
            subscriptionState.HistoricalQueue = new ConcurrentQueue<HistoricalDataSubscriptionParams>();
            // instrumentsByCurrency holds plain List values. The dictionary is concurrent but each
            // List is not, so code that changes a list in place must coordinate its own access.
            currencies = new ConcurrentDictionary<string, FendetixCurrency>();
            instrumentsByCurrency = new ConcurrentDictionary<string, List<FendetixInstrument>>();
            instruments = new ConcurrentDictionary<string, FendetixInstrument>();
            subscriptionState.LastMessage = String.Empty;
            // context keeps a reference back to this client. Its Url is filled in two steps later
            // and must be set before ConnectSocket runs.
            ReceiveContext context = new ReceiveContext() { Socket = this };
            isTestNet = useTest;
            accessToken = String.Empty;
            clientSecret = String.Empty;
            // The setting's Value is read once here, so a later change to the setting does not
            // change the string already stored in context.Url.
            context.Url = useTest ? Fendetixsetting.FendetixWebsocketUrl_Test.Value : Fendetixsetting.FendetixWebsocketUrl_Real.Value;
            isConnected.Value = false;
            // Threads created this way are foreground threads, so this one and the Disconnect
            // thread keep the process alive until their methods return. BelowNormal priority lets
            // the scheduler run other work ahead of them.
            Thread _requestProcThread = new Thread(Reconnect)
            {
                Name = "FendetixConnection.RequestThreadFunc",
                Priority = ThreadPriority.BelowNormal
            };
            // The field is assigned before Start, so code on the new thread that reads
            // workerThread sees this Thread object.
            workerThread = _requestProcThread;
            workerThread.Start();
            // The thread named MessageThreadFunc runs Disconnect. Its Thread object is kept on
            // subscriptionState.WorkerThread rather than in a field of this class.
            Thread _messageProcThread = new Thread(Disconnect)
            {
                Name = "FendetixConnection.MessageThreadFunc",
                Priority = ThreadPriority.BelowNormal
            };
            subscriptionState.WorkerThread = _messageProcThread;
            subscriptionState.WorkerThread.Start();
            // ConnectSocket starts only after both worker threads have been started. Join makes
            // the constructing thread wait for it, and an exception thrown inside ConnectSocket
            // stays on procThread rather than reaching the caller of the constructor.
            Thread procThread = new Thread(context.ConnectSocket);
            procThread.Start();
            procThread.Join();
        }

        #endregion Constructor & Methods

        /// <summary>
        /// Adds v to subscriptionState.IndexReceived without a lock. The loop reads the current
        /// delegate, builds a combined one, and asks CompareExchange to store it only if the field
        /// still holds what was read. If another thread changed the field first, CompareExchange
        /// returns the newer value and the loop retries with it. Example: this thread reads null,
        /// another installs h1, the exchange fails and returns h1, and the next pass stores h1 plus
        /// v. Combining with null gives v alone, and adding v twice registers it twice.
        /// </summary>
        public void AddIndexHandler(EventHandler<IndexSubscriptionData> v)
        {
            EventHandler<IndexSubscriptionData> eventHandler = subscriptionState.IndexReceived;
            EventHandler<IndexSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<IndexSubscriptionData> value = (EventHandler<IndexSubscriptionData>)Delegate.Combine(eventHandler2, v);
                // CompareExchange returns the value the field held before the call. That value
                // equals eventHandler2 exactly when the store happened.
                eventHandler = Interlocked.CompareExchange(ref subscriptionState.IndexReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Removes the last registered occurrence of v from IndexReceived using the same retry
        /// loop. If v is not registered, Delegate.Remove returns the list unchanged and the
        /// exchange stores the same delegate. Removing the only listener leaves null.
        /// </summary>
        public void RemoveIndexHandler(EventHandler<IndexSubscriptionData> v)
        {
            EventHandler<IndexSubscriptionData> eventHandler = subscriptionState.IndexReceived;
            EventHandler<IndexSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<IndexSubscriptionData> value = (EventHandler<IndexSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref subscriptionState.IndexReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// The same pattern is used here for quoteHandler, a field of this class rather than of
        /// subscriptionState. A null v leaves the list as it was.
        /// </summary>
        public void AddQuoteHandler(EventHandler<QuoteSubscriptionData> v)
        {
            EventHandler<QuoteSubscriptionData> eventHandler = quoteHandler;
            EventHandler<QuoteSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<QuoteSubscriptionData> value = (EventHandler<QuoteSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref quoteHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// This is the counterpart of AddQuoteHandler. Removing a v that was added twice takes out
        /// only one copy.
        /// </summary>
        public void RemoveQuoteHandler(EventHandler<QuoteSubscriptionData> v)
        {
            EventHandler<QuoteSubscriptionData> eventHandler = quoteHandler;
            EventHandler<QuoteSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<QuoteSubscriptionData> value = (EventHandler<QuoteSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref quoteHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Ticker listeners live in tickerHandler. The loop ends on its first pass when no other
        /// thread wrote the field in between.
        /// </summary>
        public void AddTickerHandler(EventHandler<TickerSubscriptionData> v)
        {
            EventHandler<TickerSubscriptionData> eventHandler = tickerHandler;
            EventHandler<TickerSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TickerSubscriptionData> value = (EventHandler<TickerSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref tickerHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// This removes from tickerHandler. The object cast makes the loop test compare references,
        /// which is the same test CompareExchange uses to decide whether it stored.
        /// </summary>
        public void RemoveTickerHandler(EventHandler<TickerSubscriptionData> v)
        {
            EventHandler<TickerSubscriptionData> eventHandler = tickerHandler;
            EventHandler<TickerSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TickerSubscriptionData> value = (EventHandler<TickerSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref tickerHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Trades listeners are kept in tradesHandler with the same compare-and-retry steps.
        /// </summary>
        public void AddTradesHandler(EventHandler<TradesSubscriptionData> v)
        {
            EventHandler<TradesSubscriptionData> eventHandler = tradesHandler;
            EventHandler<TradesSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TradesSubscriptionData> value = (EventHandler<TradesSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref tradesHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// This removes from tradesHandler. It does not fail when no listener is registered,
        /// because Delegate.Remove with a null source returns null.
        /// </summary>
        public void RemoveTradesHandler(EventHandler<TradesSubscriptionData> v)
        {
            EventHandler<TradesSubscriptionData> eventHandler = tradesHandler;
            EventHandler<TradesSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TradesSubscriptionData> value = (EventHandler<TradesSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref tradesHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Book listeners are kept in bookHandler. Each pass builds a new delegate instead of
        /// changing the old one, so a thread that raises the event with a copy it read earlier
        /// still calls the old list.
        /// </summary>
        public void AddBookHandler(EventHandler<BookSubscriptionData> v)
        {
            EventHandler<BookSubscriptionData> eventHandler = bookHandler;
            EventHandler<BookSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BookSubscriptionData> value = (EventHandler<BookSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref bookHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// This removes from bookHandler with the same steps as RemoveIndexHandler.
        /// </summary>
        public void RemoveBookHandler(EventHandler<BookSubscriptionData> v)
        {
            EventHandler<BookSubscriptionData> eventHandler = bookHandler;
            EventHandler<BookSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BookSubscriptionData> value = (EventHandler<BookSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref bookHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry pattern, applied to the historical data event on subscriptionState. The field is passed by
        /// ref, so it must stay a field and not become a property.
        /// </summary>
        public void AddHistoricalHandler(EventHandler<HistoricalDataSubscriptionParams> v)
        {
            EventHandler<HistoricalDataSubscriptionParams> eventHandler = subscriptionState.HistoricalDataReceived;
            EventHandler<HistoricalDataSubscriptionParams> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<HistoricalDataSubscriptionParams> value = (EventHandler<HistoricalDataSubscriptionParams>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref subscriptionState.HistoricalDataReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        public void RemoveHistoricalHandler(EventHandler<HistoricalDataSubscriptionParams> v)
        {
            // This removes from subscriptionState.HistoricalDataReceived with the same retry steps
            // as the other Remove methods.
            EventHandler<HistoricalDataSubscriptionParams> eventHandler = subscriptionState.HistoricalDataReceived;
            EventHandler<HistoricalDataSubscriptionParams> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<HistoricalDataSubscriptionParams> value = (EventHandler<HistoricalDataSubscriptionParams>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref subscriptionState.HistoricalDataReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Adds a listener for the non-generic event kept in connectedHandler.
        /// </summary>
        public void AddGeneralHandler(EventHandler v)
        {
            EventHandler eventHandler = connectedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, v);
                // A null v leaves connectedHandler as it was, and the exchange still succeeds on
                // the first pass.
                eventHandler = Interlocked.CompareExchange(ref connectedHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Despite its name, this method removes a listener from connectedHandler. It is the counterpart of
        /// AddGeneralHandler.
        /// </summary>
        public void IntConstants(EventHandler v)
        {
            EventHandler eventHandler = connectedHandler;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, v);
                // Removing from an empty connectedHandler gives null again, and the loop ends on
                // its first pass if no other thread wrote the field.
                eventHandler = Interlocked.CompareExchange(ref connectedHandler, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }
    }
}
