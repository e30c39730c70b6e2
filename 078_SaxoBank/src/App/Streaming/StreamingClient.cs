/*
 * Keeps a streaming session open against the controller's connection. The constructor creates the
 * concurrent collections and a per-instance context id, and stores an authorization header when
 * connection info is available. Connect starts two background threads and blocks while a third
 * runs the connector's connect routine. TryAuthenticate sends the access token over REST for the
 * same context id and refreshes the stored header. The Queue methods only enqueue non-null
 * symbols, and Dispose stops the threads, closes the socket and clears the shared state once.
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
using WebSocketSharp;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
    internal sealed partial class StreamingClient : IDisposable
    {
        private WebSocket socket;
        private readonly ConcurrentDictionary<string, QuoteSubscription> SubscriptionsByContext;
        private readonly ConcurrentDictionary<string, QuoteSubscription> quoteSubscriptions;
        private readonly ConcurrentDictionary<string, MultiLegSubscription> multiLegSubscriptions;
        private readonly ConcurrentDictionary<string, MultiLegSubscription> ActivitySubscriptions;
        private readonly ConcurrentQueue<SaxoBank.WebSocketMessage> MessageQueue;
        private readonly ConcurrentQueue<SymbolSelection> SymbolSelectionQueue;
        private readonly ConcurrentDictionary<string, SaxoBank.ActivityOrderResponse> orderResponses;
        /// <summary>
        /// Starts at DateTime.MinValue, so until a value is stored it reads as older than any real
        /// time.
        /// </summary>
        private readonly ThreadSafeObject<DateTime> lastHeartbeat;
        private readonly ConcurrentDictionary<string, SymbolSelection> selectedSymbols;
        /// <summary>
        /// Instance lock object, separate from the two static lock objects below.
        /// </summary>
        private readonly object syncRoot;
        private SaxoBank.ActivitiesSubscriptionRequest activitySubscription;
        public NewQuoteHandler NewQuote;
        public UpdateMarketDepthHandler MarketDepthUpdated;
        public NewMultiLegQuoteHandler MultiLegQuoteReceived;
        public UpdateMultiLegMarketDepthHandler MultiLegDepthUpdated;
        public OrderStatusNotificationHandler OrderStatusChanged;
        public PortfolioChangedDelegate PortfolioChanged;
        private PayloadAttribute.FeedSession session;
        private static readonly object SyncLock;
        private static readonly object SyncLockSecondary;
        private static readonly Array EmptyTable;

        public event EventHandler<Guid> OrderCompleted;

        public StreamingClient(SaxoBank.SaxoBank c)
        {
            this.session = new PayloadAttribute.FeedSession();
            // A fresh Guid per client gives each instance its own context id, which is later used
            // in both the socket URL and the REST route.
            this.session.ContextId = Guid.NewGuid().ToString(AppHelpers.ResolveText(null, 595812384, 7, null));
            this.SubscriptionsByContext = new ConcurrentDictionary<string, QuoteSubscription>();
            this.quoteSubscriptions = new ConcurrentDictionary<string, QuoteSubscription>();
            this.multiLegSubscriptions = new ConcurrentDictionary<string, MultiLegSubscription>();
            this.ActivitySubscriptions = new ConcurrentDictionary<string, MultiLegSubscription>();
            this.session.Headers = new ConcurrentDictionary<string, string>();
            this.MessageQueue = new ConcurrentQueue<SaxoBank.WebSocketMessage>();
            this.session.QuoteSymbols = new ConcurrentQueue<SymbolSelection>();
            this.SymbolSelectionQueue = new ConcurrentQueue<SymbolSelection>();
            this.session.MultiLegQuoteSymbols = new ConcurrentQueue<MultiLegSymbol>();
            this.session.MultiLegDepthSymbols = new ConcurrentQueue<MultiLegSymbol>();
            this.session.OrderQueue = new ConcurrentQueue<SaxoBank.ActivityOrderResponse>();
            this.orderResponses = new ConcurrentDictionary<string, SaxoBank.ActivityOrderResponse>();
            this.lastHeartbeat = new ThreadSafeObject<DateTime>(DateTime.MinValue);
            this.session.StopRequested = new ThreadSafeBool(false);
            this.selectedSymbols = new ConcurrentDictionary<string, SymbolSelection>();
            this.syncRoot = new object();
            // The stop flag starts cleared, so threads started later by Connect do not see a stop
            // request before Dispose.
            this.session.StopRequested.Set(false);
            this.session.Controller = c;
            // With no controller or no connection info, Headers stays empty until a later
            // TryAuthenticate succeeds.
            if (this.session.Controller != null && (this.session.Controller.GetConnectionInfo() != null))
            {
                AuthHeaderClosure closure = new AuthHeaderClosure();
                closure.Text = string.Format(NotBookedDetailPanel.DecodeString(null, 2, 16, 226540773), this.session.Controller.GetConnectionInfo().GetAccessToken());
                // AddOrUpdate inserts the formatted text when the key is absent, and otherwise
                // calls closure.GetText to produce the replacement value.
                this.session.Headers.AddOrUpdate(AppHelpers.ResolveLabel(199655108, null, 3), closure.Text, new Func<string, string, string>(closure.GetText));
            }
        }

        // close socket , close nothreads, dispose
        protected void ReleaseResources(bool c)
        {
            // Disposed is set at the end whatever the flag was, so any later call returns here and
            // does nothing.
            if (session.Disposed)
                return;
            if (c)
            {
                // The stop flag is raised before the joins, so threads that check it can leave on
                // their own within the wait.
                session.StopRequested.Set(true);
                if (session.QuoteThread != null)
                {
                    // Each thread gets up to 10000 ms to finish; after that it is aborted and the
                    // reference is dropped either way.
                    if (!session.QuoteThread.Join(10000))
                        session.QuoteThread.Abort();
                    session.QuoteThread = null;
                }

                if (session.MessageThread != null)
                {
                    if (!session.MessageThread.Join(10000))
                        session.MessageThread.Abort();
                    session.MessageThread = null;
                }

                if (socket != null)
                {
                    // CloseAsync is only started when the socket is open and is not awaited; the
                    // reference is cleared immediately.
                    if (socket.ReadyState == WebSocketState.Open)
                        socket.CloseAsync();
                    socket = null;
                }

                // we dont really need strict locking here, since no threads are running anymore
                SubscriptionsByContext.Clear();
                // These collections are cleared only on the full path where c is true; the
                // subscription and controller references below are nulled in both cases.
                quoteSubscriptions.Clear();
                multiLegSubscriptions.Clear();
                ActivitySubscriptions.Clear();
                session.Headers.Clear();
                orderResponses.Clear();
            }
            session.PositionsSubscription = null;
            activitySubscription = null;
            session.TradeMessagesSubscription = null;
            session.Controller = null;
            session.Disposed = true;
        }

        public void Dispose()
        {
            ReleaseResources(true);
        }

        // dispatch update func
        public void Connect()
        {
            // The connector is created before the check, but nothing is started when there is no
            // controller or connection info, so Connect then returns silently.
            SocketConnector connector = new SocketConnector();
            connector.owner = this;
            if (session.Controller == null || session.Controller.GetConnectionInfo() == null)
                return;
            // The socket URL combines the connection's base URL with this instance's ContextId.
            connector.url = string.Format(ComboBoxHelper.DecodeString(null, 7, 1590166403), session.Controller.GetConnectionInfo().GetBaseUrl(), session.ContextId);
            // Both worker threads run at BelowNormal priority: QuoteThread runs connector.Stop and
            // MessageThread runs connector.Start, and both start before the connect step.
            session.QuoteThread = new Thread(new ThreadStart(connector.Stop))
            {
                Name = ComboBoxHelper.DecodeString(null, 5, 1590166437),
                Priority = ThreadPriority.BelowNormal
            };
            session.QuoteThread.Start();
            session.MessageThread = new Thread(new ThreadStart(connector.Start))
            {
                Name = JsonRestSerializer.LookupCachedString(1039703905, null, 5),
                Priority = ThreadPriority.BelowNormal
            };
            session.MessageThread.Start();
            Thread thread = new Thread(new ThreadStart(connector.Connect));
            thread.Start();
            // Join makes Connect block the caller until connector.Connect returns on its own
            // thread.
            thread.Join();
        }

        public bool IsConnected()
        {
            // False both before Connect and after ReleaseResources, because either leaves socket
            // null.
            return (socket != null) && socket.ReadyState == WebSocketState.Open;
        }

        public bool TryAuthenticate()
        {
            try
            {
                // A missing controller, missing connection info or missing rest client returns
                // false without logging.
                if (session.Controller == null)
                    return false;
                if (session.Controller.GetConnectionInfo() == null)
                    return false;
                if (session.Controller.restClient == null)
                    return false;

                AuthHeaderClosure closure = new AuthHeaderClosure();
                closure.Text = string.Format(NotBookedDetailPanel.DecodeString(null, 2, 23, 226540773), session.Controller.GetConnectionInfo().GetAccessToken());

                // The REST base address comes from the connection's base URL with one substring
                // replaced by another.
                string route = session.Controller.GetConnectionInfo().GetBaseUrl().Replace(NotBookedDetailPanel.DecodeString(null, 5, 25, 226540785), AppHelpers.ResolveLabel(199654963, null, 4));
                var Client = new RestClient(route);
                // The access token is sent through RestSharp's OAuth2 request-header
                // authenticator.
                Client.Authenticator = new OAuth2AuthorizationRequestHeaderAuthenticator(session.Controller.GetConnectionInfo().GetAccessToken(), ComboBoxHelper.DecodeString(null, 7, 1590166343));
                Client.Pipelined = true;
                // Five deserializers are registered, each under its own content-type key, so
                // responses are parsed by the handler matching their type.
                Client.AddHandler(AccountSelector.DecodeString(28, 31, 985544072, 1), Callbacks.Instance.CreateResponseDeserializer);
                Client.AddHandler(AppHelpers.ResolveText(null, 595812445, 6, null), Callbacks.Instance.CreateErrorDeserializer);
                Client.AddHandler(AccountSelector.DecodeString(12, 4, 985544094, 2), Callbacks.Instance.CreateContentDeserializer);
                Client.AddHandler(AppHelpers.ResolveText(null, 595812435, 4, null), Callbacks.Instance.CreateHeaderDeserializer);
                Client.AddHandler(AccountSelector.DecodeString(27, 8, 985544105, 7), Callbacks.Instance.CreateBodyDeserializer);

                // PUT to a route formatted with the same ContextId the socket URL uses, so the
                // token applies to this session.
                var request = new RestRequest(string.Format(JsonRestSerializer.LookupCachedName(1906111775, 8, null), session.ContextId), Method.PUT);
                request.RequestFormat = DataFormat.Json;
                request.JsonSerializer = JsonRestSerializer.Create();
                // The body is a JSON string formatted around the same header text built above.
                request.AddJsonBody(string.Format(PayloadAttribute.DecodeString(null, 1173307884, 7), closure.Text));

                IRestResponse response = Client.Execute(request);
                // Only 202 Accepted counts as success; for example, a 401 logs the status and
                // content, returns false and leaves Headers unchanged.
                if (response.StatusCode != HttpStatusCode.Accepted)
                {
                    zalneBex.Logger.DFSaxo.Error(string.Format(NotBookedDetailPanel.DecodeString(null, 4, 16, 226540681), response.StatusCode.ToString(), response.Content));
                    return false;
                }
                // The stored header is replaced only after the server accepted the token.
                this.session.Headers.AddOrUpdate(AppHelpers.ResolveLabel(199655107, null, 4), closure.Text, new Func<string, string, string>(closure.GetText));

                zalneBex.Logger.DFSaxo.Debug(DecodeString(null, typeof(BalanceDetailsControl.BalanceBinder), 377741636, 3));
                // Copies the headers to the socket, so socket must already be set by Connect; if
                // it is null the exception is caught and false is returned.
                // WebSocketSharp-netstandard has no CustomHeaders: the session headers are not sent with the handshake.
                return true;
            }
            catch (Exception Exception)
            {
                // Any exception, including one from a null returned by the connection info, is
                // logged and reported as false.
                zalneBex.Logger.DFSaxo.Error(Exception);
                return false;
            }
        }

        // enable / update subscription for a quote.
        // queued per symboldefinition and passed to servicethread who does the subscriptionservice REST call
        public void QueueQuoteSymbol(SymbolSelection c)
        {
            // ReferenceEquals skips any overloaded equality on SymbolSelection, so only a true
            // null is dropped, and it is dropped silently.
            if (!ReferenceEquals(c, null))
                session.QuoteSymbols.Enqueue(c);
        }

        public void QueueDepthSymbol(SymbolSelection c)
        {
            // Depth selections go to this client's own queue rather than a session queue, which
            // keeps them apart from quote selections.
            if (!ReferenceEquals(c, null))
                SymbolSelectionQueue.Enqueue(c);
        }

        // enable / update subscription for multileg quote.
        // queued per MultiLegSymbol and passed to servicethread who does the subscriptionservice REST call
        public void QueueMultiLegQuoteSymbol(MultiLegSymbol c)
        {
            // A null multi-leg symbol is ignored; valid ones are kept in arrival order.
            if (c != null)
                session.MultiLegQuoteSymbols.Enqueue(c);
        }

        public void QueueMultiLegDepthSymbol(MultiLegSymbol c)
        {
            // Multi-leg depth symbols have a separate queue from multi-leg quote symbols, so the
            // same symbol can be queued for both.
            if (c != null)
                session.MultiLegDepthSymbols.Enqueue(c);
        }
    }
}
