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
        /// Rounds to the nearest millisecond after `ct`. A date earlier than `ct` gives a negative
        /// double, which is not valid input for the ulong cast. Example: 1.5 ms after `ct` gives 2.
        /// </summary>
        public static ulong ThreadNamer(DateTime dateTime) => (ulong)Math.Round((dateTime - ct).TotalMilliseconds);

        /// <summary>
        /// This is the inverse of ThreadNamer. The result is always marked Utc, whatever kind `ct`
        /// has, so callers should pass values measured from `ct` in UTC.
        /// </summary>
        public static DateTime CharBuffers(ulong ticks) => DateTime.SpecifyKind(ct.AddMilliseconds(ticks), DateTimeKind.Utc);

        #endregion Helper Methods

        #region Constructor & Methods

        /// <summary>
        /// Starts two worker threads first and then connects. The constructor blocks until
        /// ConnectSocket returns, so building an instance waits on the network.
        /// </summary>
        public FendetixSocketClient(bool useTest = true)
        {
            dz = new StringResolver.FeedState();
            // cu and cv are set to empty again further down. These early assignments keep them
            // non-null before any other setup runs.
            cu = String.Empty;
            cv = String.Empty;
            cx = new ConcurrentDictionary<string, Action<string>>();
            // The collections on dz must exist before the worker threads start, because those
            // threads may read them as soon as they run.
            dz.ActiveSubscriptions = new ConcurrentDictionary<string, bool>();
            cy = new ConcurrentQueue<MessageEventArgs>();
            cz = new ConcurrentQueue<string>();
            db = new ThreadSafeBool(false);
            dz.IsRunning = new ThreadSafeBool(false);
            dz.LastSequenceNumbers = new ConcurrentDictionary<string, ulong>();
            dz.LastTradeIds = new ConcurrentDictionary<string, ulong>();
            dc = new ConcurrentDictionary<string, ulong>();
            dd = new ConcurrentDictionary<string, ulong>();
            de = new ConcurrentDictionary<string, ulong>();
            dz.QuoteQueue = new ConcurrentQueue<QuoteSubscriptionData>();
            dz.TickerQueue = new ConcurrentQueue<TickerSubscriptionData>();
            df = new ConcurrentQueue<BookSubscriptionData>();
            dz.IndexQueue = new ConcurrentQueue<IndexSubscriptionData>();
            dz.TradesQueue = new ConcurrentQueue<TradesSubscriptionData>();
            dz.HistoricalQueue = new ConcurrentQueue<HistoricalDataSubscriptionParams>();
            dg = new ConcurrentDictionary<string, FendetixCurrency>();
            dh = new ConcurrentDictionary<string, List<FendetixInstrument>>();
            di = new ConcurrentDictionary<string, FendetixInstrument>();
            dz.LastMessage = String.Empty;
            // The context holds a back reference to this client so ConnectSocket can hand incoming
            // traffic back to it.
            ReceiveContext context = new ReceiveContext() { Socket = this };
            dj = useTest;
            cu = String.Empty;
            cv = String.Empty;
            // The URL is chosen once, here. useTest defaults to true, so a caller that passes
            // nothing gets the test endpoint.
            context.Url = useTest ? Fendetixsetting.FendetixWebsocketUrl_Test.Value : Fendetixsetting.FendetixWebsocketUrl_Real.Value;
            // The flag is cleared before the request thread starts, so that thread never sees a
            // leftover true value.
            db.Value = false;
            // The thread named RequestThreadFunc runs Reconnect. Keep the thread names in step
            // with their entry points if either one changes.
            Thread _requestProcThread = new Thread(Reconnect)
            {
                Name = "FendetixConnection.RequestThreadFunc",
                Priority = ThreadPriority.BelowNormal
            };
            da = _requestProcThread;
            da.Start();
            // The thread named MessageThreadFunc runs Disconnect. Its Thread object is kept on
            // dz.WorkerThread rather than in a field of this class.
            Thread _messageProcThread = new Thread(Disconnect)
            {
                Name = "FendetixConnection.MessageThreadFunc",
                Priority = ThreadPriority.BelowNormal
            };
            dz.WorkerThread = _messageProcThread;
            dz.WorkerThread.Start();
            // The connection runs on its own thread, which is joined right away. The effect is a
            // synchronous connect that runs on a fresh thread.
            Thread procThread = new Thread(context.ConnectSocket);
            procThread.Start();
            procThread.Join();
        }

        #endregion Constructor & Methods

        /// <summary>
        /// Lock-free add. The new list is built from a snapshot and swapped in only if nobody
        /// changed the field in the meantime; otherwise the loop retries with the value it saw. A
        /// plain += on a field would not be atomic, so a concurrent add or remove could be lost.
        /// </summary>
        public void AddIndexHandler(EventHandler<IndexSubscriptionData> v)
        {
            EventHandler<IndexSubscriptionData> eventHandler = dz.IndexReceived;
            EventHandler<IndexSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<IndexSubscriptionData> value = (EventHandler<IndexSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dz.IndexReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Removing a handler that was never added leaves the list unchanged. Removing the last
        /// handler stores null, so callers that raise the event must check for null.
        /// </summary>
        public void RemoveIndexHandler(EventHandler<IndexSubscriptionData> v)
        {
            EventHandler<IndexSubscriptionData> eventHandler = dz.IndexReceived;
            EventHandler<IndexSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<IndexSubscriptionData> value = (EventHandler<IndexSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dz.IndexReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry pattern as AddIndexHandler, applied to the quote listener field.
        /// </summary>
        public void AddQuoteHandler(EventHandler<QuoteSubscriptionData> v)
        {
            EventHandler<QuoteSubscriptionData> eventHandler = dp;
            EventHandler<QuoteSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<QuoteSubscriptionData> value = (EventHandler<QuoteSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dp, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry pattern as RemoveIndexHandler. If the same handler was added more than once,
        /// only its last added copy is removed.
        /// </summary>
        public void RemoveQuoteHandler(EventHandler<QuoteSubscriptionData> v)
        {
            EventHandler<QuoteSubscriptionData> eventHandler = dp;
            EventHandler<QuoteSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<QuoteSubscriptionData> value = (EventHandler<QuoteSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dp, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry pattern, applied to the ticker listener field.
        /// </summary>
        public void AddTickerHandler(EventHandler<TickerSubscriptionData> v)
        {
            EventHandler<TickerSubscriptionData> eventHandler = dq;
            EventHandler<TickerSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TickerSubscriptionData> value = (EventHandler<TickerSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dq, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        public void RemoveTickerHandler(EventHandler<TickerSubscriptionData> v)
        {
            EventHandler<TickerSubscriptionData> eventHandler = dq;
            EventHandler<TickerSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TickerSubscriptionData> value = (EventHandler<TickerSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dq, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry pattern, applied to the trade listener field.
        /// </summary>
        public void AddTradesHandler(EventHandler<TradesSubscriptionData> v)
        {
            EventHandler<TradesSubscriptionData> eventHandler = dr;
            EventHandler<TradesSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TradesSubscriptionData> value = (EventHandler<TradesSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dr, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        public void RemoveTradesHandler(EventHandler<TradesSubscriptionData> v)
        {
            EventHandler<TradesSubscriptionData> eventHandler = dr;
            EventHandler<TradesSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<TradesSubscriptionData> value = (EventHandler<TradesSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dr, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry pattern, applied to the order book listener field.
        /// </summary>
        public void AddBookHandler(EventHandler<BookSubscriptionData> v)
        {
            EventHandler<BookSubscriptionData> eventHandler = ds;
            EventHandler<BookSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BookSubscriptionData> value = (EventHandler<BookSubscriptionData>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref ds, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        public void RemoveBookHandler(EventHandler<BookSubscriptionData> v)
        {
            EventHandler<BookSubscriptionData> eventHandler = ds;
            EventHandler<BookSubscriptionData> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<BookSubscriptionData> value = (EventHandler<BookSubscriptionData>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref ds, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry pattern, applied to the historical data event on dz. The field is passed by
        /// ref, so it must stay a field and not become a property.
        /// </summary>
        public void AddHistoricalHandler(EventHandler<HistoricalDataSubscriptionParams> v)
        {
            EventHandler<HistoricalDataSubscriptionParams> eventHandler = dz.HistoricalDataReceived;
            EventHandler<HistoricalDataSubscriptionParams> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<HistoricalDataSubscriptionParams> value = (EventHandler<HistoricalDataSubscriptionParams>)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dz.HistoricalDataReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        public void RemoveHistoricalHandler(EventHandler<HistoricalDataSubscriptionParams> v)
        {
            EventHandler<HistoricalDataSubscriptionParams> eventHandler = dz.HistoricalDataReceived;
            EventHandler<HistoricalDataSubscriptionParams> eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler<HistoricalDataSubscriptionParams> value = (EventHandler<HistoricalDataSubscriptionParams>)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dz.HistoricalDataReceived, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Adds a listener for the non-generic event kept in dt.
        /// </summary>
        public void AddGeneralHandler(EventHandler v)
        {
            EventHandler eventHandler = dt;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dt, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }

        /// <summary>
        /// Despite its name, this method removes a listener from dt. It is the counterpart of
        /// AddGeneralHandler.
        /// </summary>
        public void IntConstants(EventHandler v)
        {
            EventHandler eventHandler = dt;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, v);
                eventHandler = Interlocked.CompareExchange(ref dt, value, eventHandler2);
            }
			while ((object)eventHandler != eventHandler2);
        }
    }
}
