/*
 * Keeps the state for one streaming session: queues and dictionaries for symbol selections,
 * multi-leg quotes and depth, accounts and activity orders, plus a session object holding the
 * socket, worker thread, stop flag and client. The constructor creates a streaming key from a new
 * GUID and, when the client allows it, stores an authorization header. StartThreads builds a
 * MessageReceiver and runs its reconnect, retry and connect methods on separate threads.
 * Authenticate re-sends the header over REST for the streaming key, then hands the headers to the
 * socket. Teardown sets the stop flag, joins both stored threads, closes the socket and empties
 * the collections.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading;
using calneVo;
using zalneBex;
using DataFeed;
using RestSharp;
using RestSharp.Authenticators;
using SaxoBank;
using WebSocketSharp;

namespace App.SymbolSelection
{
    internal sealed partial class SubscriptionManager : IDisposable
    {
        /// <summary>
        /// Like the other dictionaries and queues, created once in the constructor and only
        /// emptied, never replaced, by Teardown, so the readonly references stay valid after
        /// disposal.
        /// </summary>
        private readonly ConcurrentDictionary<string, PriceSubscription> activeSubscriptions;
        private readonly ConcurrentDictionary<string, PriceSubscription> priceSubscriptions;
        private readonly ConcurrentDictionary<string, CachedAccount> multiLegSubscriptions;
        private readonly ConcurrentDictionary<string, CachedAccount> cachedAccounts;
        private readonly ConcurrentDictionary<string, string> customHeaders;
        private readonly ConcurrentQueue<DataFeed.SymbolSelection> symbolSelectionQueue;
        private readonly ConcurrentQueue<MultiLegSymbol> multiLegQuoteQueue;
        private readonly ConcurrentQueue<MultiLegSymbol> multiLegSymbolQueue;
        private readonly ConcurrentQueue<ActivityOrderResponse> activityOrderQueue;
        private readonly ConcurrentDictionary<string, ActivityOrderResponse> activityOrderCache;
        /// <summary>
        /// Starts at DateTime.MinValue, so it holds no real timestamp until something stores one.
        /// </summary>
        private readonly ThreadSafeObject<DateTime> lastHeartbeat;
        private Thread heartbeatThread;
        private readonly object syncLock;
        private PositionsSubscriptionRequest positionsSubscription;
        private TradeMessagesSubscriptionRequest tradeMessagesSubscription;
        /// <summary>
        /// These handlers are public fields, not events, so any holder of the manager can replace
        /// or invoke them directly.
        /// </summary>
        public NewQuoteHandler NewQuote;
        public UpdateMarketDepthHandler MarketDepthUpdated;
        public NewMultiLegQuoteHandler NewMultiLegQuote;
        public UpdateMultiLegMarketDepthHandler MultiLegDepthUpdated;
        public OrderStatusNotificationHandler OrderStatusChanged;
        public PortfolioChangedDelegate PortfolioChanged;
        /// <summary>
        /// Backing delegate for the ReconnectRequested event; the event accessors below are the
        /// only code shown that writes it.
        /// </summary>
        private EventHandler<Guid> OrderSettled;
        private bool isDisposed;
        /// <summary>
        /// Shared with MessageReceiver through its Owner link; holds the socket, worker thread,
        /// stop flag, pending selections and streaming key.
        /// </summary>
        private BenchmarkInstrumentPanel.StreamingState session;

        public event EventHandler<Guid> ReconnectRequested
        {
            add
            {
                EventHandler<Guid> currentValue;
                // Lock-free subscribe: read the current delegate, build a combined copy, and swap
                // it in only if the field still holds what was read. If another thread changed it
                // in between, CompareExchange returns that other value and the loop retries with
                // fresh data, so no handler is lost.
                while (true)
                {
                    currentValue = OrderSettled;
                    EventHandler<Guid> updatedValue = (EventHandler<Guid>) Delegate.Combine(currentValue, value);
                    if ((object) Interlocked.CompareExchange(ref OrderSettled, updatedValue, currentValue) == (object) currentValue) break;
                }
            }
            remove
            {
                EventHandler<Guid> currentValue;
                while (true)
                {
                    currentValue = OrderSettled;
                    // Delegate.Remove returns null once the last handler is removed, so the field
                    // goes back to null, not an empty delegate.
                    EventHandler<Guid> updatedValue = (EventHandler<Guid>) Delegate.Remove(currentValue, value);
                    if ((object) 
                            Interlocked.CompareExchange(ref OrderSettled, updatedValue,
                                currentValue) == (object) currentValue)
                    {
                        break;
                    }
                }
            }
        }

        public SubscriptionManager(SaxoBank.SaxoBank client)
        {
            session = new BenchmarkInstrumentPanel.StreamingState();
            // The GUID is turned into text with a format string and used as the streaming key in
            // both the socket URL and the REST path.
            Guid contextId = Guid.NewGuid();
            session.StreamingKey = contextId.ToString(ControlUtilities.DecodeTextCached(4, null, 498817628));
            activeSubscriptions = new ConcurrentDictionary<string, PriceSubscription>();
            priceSubscriptions = new ConcurrentDictionary<string, PriceSubscription>();
            multiLegSubscriptions = new ConcurrentDictionary<string, CachedAccount>();
            cachedAccounts = new ConcurrentDictionary<string, CachedAccount>();
            customHeaders = new ConcurrentDictionary<string, string>();
            session.IncomingMessages = new ConcurrentQueue<WebSocketMessage>();
            session.PendingSelections = new ConcurrentQueue<DataFeed.SymbolSelection>();
            symbolSelectionQueue = new ConcurrentQueue<DataFeed.SymbolSelection>();
            multiLegQuoteQueue = new ConcurrentQueue<MultiLegSymbol>();
            multiLegSymbolQueue = new ConcurrentQueue<MultiLegSymbol>();
            activityOrderQueue = new ConcurrentQueue<ActivityOrderResponse>();
            activityOrderCache = new ConcurrentDictionary<string, ActivityOrderResponse>();
            lastHeartbeat = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            session.StopRequested = new ThreadSafeBool(false);
            session.SubscriptionsBySymbol = new ConcurrentDictionary<string, DataFeed.SymbolSelection>();
            syncLock = new object();
            // Sets the new stop flag to false; Teardown makes the same call with true.
            SaxoBank.Resources.SaxoBank.ႤႭ<ThreadSafeBool>(session.StopRequested, false, 782, 768);
            session.Client = client;
            // The header is only added when a client and its ႭႳ() result exist; otherwise
            // customHeaders stays empty until Authenticate succeeds.
            if (session.Client != null && session.Client.ႭႳ() != null)
            {
                string authorization = string.Format(SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.Ⴗ(7, 2082455436, 22), session.Client.ႭႳ().ႭႷ());
                // AddOrUpdate replaces any value already stored under the key, so calling this
                // again just overwrites the header.
                customHeaders.AddOrUpdate(LogFactory.Ⴓ(970212159, null, 0, 20), authorization, (key, current) => authorization);
            }
        }

        /// <summary>
        /// Runs once: isDisposed makes later calls return at once. With disposing false, threads,
        /// socket and collections are left alone and only the references below are cleared.
        /// </summary>
        protected void Teardown(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }
            if (disposing)
            {
                // The stop flag is set before the joins; each thread then gets up to 10000 ms
                // before Abort is used.
                SaxoBank.Resources.SaxoBank.ႤႭ<ThreadSafeBool>(session.StopRequested, true, 711, 713);
                if (session.WorkerThread != null)
                {
                    if (!session.WorkerThread.Join(10000))
                    {
                        session.WorkerThread.Abort();
                    }
                    session.WorkerThread = null;
                }
                if (heartbeatThread != null)
                {
                    if (!heartbeatThread.Join(10000))
                    {
                        heartbeatThread.Abort();
                    }
                    heartbeatThread = null;
                }
                if (session.Socket != null)
                {
                    // The socket is only closed when Open, but the reference is dropped in every
                    // state.
                    if (session.Socket.ReadyState == WebSocketState.Open)
                    {
                        session.Socket.Close();
                    }
                    session.Socket = null;
                }
                activeSubscriptions.Clear();
                priceSubscriptions.Clear();
                multiLegSubscriptions.Clear();
                cachedAccounts.Clear();
                customHeaders.Clear();
                activityOrderCache.Clear();
            }
            // These references are cleared whether or not disposing is true.
            positionsSubscription = null;
            session.ActivitiesRequest = null;
            tradeMessagesSubscription = null;
            session.Client = null;
            isDisposed = true;
        }

        public void Dispose()
        {
            Teardown(true);
        }

        public void StartThreads()
        {
            MessageReceiver receiver = new MessageReceiver();
            receiver.Owner = this;
            // Without a client or its ႭႳ() result no thread starts, so session.WorkerThread and
            // heartbeatThread stay null and Teardown has nothing to join.
            if (session.Client == null || session.Client.ႭႳ() == null)
            {
                return;
            }
            receiver.Url = string.Format(SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.Ⴗ(1, 2082455453, 30), session.Client.ႭႳ().ႣႭ(), session.StreamingKey);
            // Stored in session so Teardown can join it; it runs below normal priority.
            Thread workerThread = new Thread(receiver.ReconnectSocket);
            workerThread.Name = SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.Ⴗ(3, 2082455475, 4);
            workerThread.Priority = ThreadPriority.BelowNormal;
            session.WorkerThread = workerThread;
            session.WorkerThread.Start();
            // ScheduleRetry runs on the thread kept in heartbeatThread, which Teardown joins
            // second.
            Thread retryThread = new Thread(receiver.ScheduleRetry);
            retryThread.Name = ArgumentChecks.Ⴜ(null, 1832063275, 7, null);
            retryThread.Priority = ThreadPriority.BelowNormal;
            heartbeatThread = retryThread;
            heartbeatThread.Start();
            // Not stored: Join makes StartThreads block until StartWebSocket returns.
            Thread connectThread = new Thread(receiver.StartWebSocket);
            connectThread.Start();
            connectThread.Join();
        }

        public bool IsConnected()
        {
            return session.Socket != null && session.Socket.ReadyState == WebSocketState.Open;
        }

        /// <summary>
        /// Returns true on a 202 reply, and also when the client check fails but the socket exists.
        /// Any exception, including a null session.Socket at the final assignment, is logged and
        /// turns into false.
        /// </summary>
        public bool Authenticate()
        {
            try
            {
                if (session.Client != null && session.Client.ႭႳ() != null && session.Client.y != null)
                {
                    string authorization = string.Format(SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.Ⴗ(4, 2082455439, 5), session.Client.ႭႳ().ႭႷ());
                    // The REST base URL comes from ႣႭ() with one substring replaced.
                    string url = session.Client.ႭႳ().ႣႭ().Replace(ArgumentChecks.Ⴅ(28819321, 5, 'w', null), GridRowBuilder.DecodeString(1287552526, 6, '\u00AD'));
                    RestClient restClient = new RestClient(url);
                    // The bearer-style header from RestSharp uses the same ႭႷ() value that forms
                    // the authorization text.
                    restClient.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(session.Client.ႭႳ().ႭႷ(), SaxoBank.Resources.Controls.AccountDetails.CtlAccountBalance.Ⴗ(4, 2082455508, 27));
                    restClient.Pipelined = true;
                    // One deserializer factory is registered for each content type the response
                    // may carry.
                    restClient.AddHandler(ControlUtilities.DecodeText(0, 1392414433, null), DeserializerFactories.Instance.CreateJsonDeserializer);
                    restClient.AddHandler(ControlUtilities.DecodeTextCached(5, null, 498817601), DeserializerFactories.Instance.CreateXmlDeserializer);
                    restClient.AddHandler(ControlUtilities.DecodeText(8, 1392414364, null), DeserializerFactories.Instance.CreateCsvDeserializer);
                    restClient.AddHandler(ControlUtilities.DecodeTextCached(6, null, 498817614), DeserializerFactories.Instance.CreateDefaultDeserializer);
                    restClient.AddHandler(ControlUtilities.DecodeText(3, 1392414341, null), DeserializerFactories.Instance.CreatePlainDeserializer);
                    // A PUT to a path built from the streaming key, so it targets the session
                    // created in the constructor.
                    RestRequest restRequest = new RestRequest(string.Format(WaitForm.DecodeCachedName(1220342097, 4, 15), session.StreamingKey), Method.PUT);
                    restRequest.RequestFormat = DataFormat.Json;
                    restRequest.JsonSerializer = SerializerFactory.ႰႷ();
                    restRequest.AddJsonBody(string.Format(WaitForm.DecodeCachedText(234861506, 'Ï', 0, 15), authorization));
                    IRestResponse restResponse = restClient.Execute(restRequest);
                    // Only 202 Accepted counts; any other status, including 200, is logged with
                    // its body and gives false before the header is touched.
                    if (restResponse.StatusCode != HttpStatusCode.Accepted)
                    {
                        LoginEnvironmentControl.LogError<object, Logger, string, object>(LogFactory.ႭႤ(753, 697), ArgumentChecks.Ⴅ(28819337, 2, '¾', null), restResponse.StatusCode.ToString(), restResponse.Content, 'ϗ', 939);
                        return false;
                    }

                    // The stored header is only refreshed after the server accepted it.
                    customHeaders.AddOrUpdate(LogFactory.Ⴓ(970212157, null, 2, 11), authorization, (key, current) => authorization);
                    Logger.DFSaxo.Debug(ArgumentChecks.Ⴅ(28819415, 3, '\u0003', null));
                }
                session.Socket.CustomHeaders = customHeaders;
                return true;
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// Adds to the session's PendingSelections queue; a null argument is dropped without error.
        /// </summary>
        public void QueueSymbolSelection(DataFeed.SymbolSelection symbol)
        {
            if (symbol != null)
            {
                session.PendingSelections.Enqueue(symbol);
            }
        }

        /// <summary>
        /// Uses the manager's own symbolSelectionQueue, not the session queue used by
        /// QueueSymbolSelection.
        /// </summary>
        public void EnqueueSymbolUpdate(DataFeed.SymbolSelection symbol)
        {
            if (symbol != null)
            {
                symbolSelectionQueue.Enqueue(symbol);
            }
        }

        /// <summary>
        /// Quotes and depth for multi-leg symbols go to two separate queues.
        /// </summary>
        public void EnqueueMultiLegQuote(MultiLegSymbol symbol)
        {
            if (symbol != null)
            {
                multiLegQuoteQueue.Enqueue(symbol);
            }
        }

        public void EnqueueMultiLegDepth(MultiLegSymbol symbol)
        {
            if (symbol != null)
            {
                multiLegSymbolQueue.Enqueue(symbol);
            }
        }
    }
}
