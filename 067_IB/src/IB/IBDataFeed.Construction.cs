/*
 * Sets up the IB data feed and the state the rest of this partial class uses to track API
 * requests, subscriptions, orders, history and connection status. The constructor restores user
 * settings first; if they are corrupt, it deletes the settings file and carries on. It then
 * creates the API client socket with this object as its callback receiver and builds the symbol
 * subscriber maps. After that it loads the tick cache and edited symbols, publishes the static
 * instance and registers the order parameter serializer. The remaining methods cover disclaimers
 * and the login panel.
 */
using calneVo;
using zalneBex;
using IBApi;
using DataFeed;
using IB.Resources;
using OrderEntry;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TimeZoneConverter;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Starts at -1, so it holds no request ID until one is stored.
        /// </summary>
        internal int m_accountSummaryRequestID = -1;
        internal readonly ConcurrentDictionary<int, int> m_accountSummaryCompleted = new ConcurrentDictionary<int, int>();
        internal readonly Dictionary<int, Dictionary<string, List<StringBundle>>> m_accountSummary = new Dictionary<int, Dictionary<string, List<StringBundle>>>();
        internal readonly ConcurrentDictionary<string, string> m_accounts = new ConcurrentDictionary<string, string>();
        private readonly ThreadSafeBool m_managedAccountsReceived = new ThreadSafeBool(false);
        private readonly ConcurrentQueue<ContractDetailsRequest> m_contractIDChainRequests = new ConcurrentQueue<ContractDetailsRequest>();
        private readonly ConcurrentDictionary<int, ContractDetailsRequest> m_detailsRequests = new ConcurrentDictionary<int, ContractDetailsRequest>();
        private readonly ConcurrentQueue<ContractDetailsRequest> m_futuresChainRequests = new ConcurrentQueue<ContractDetailsRequest>();
        private readonly ConcurrentDictionary<int, MinTickData> m_minTickRequests = new ConcurrentDictionary<int, MinTickData>();
        private readonly ConcurrentQueue<ContractDetailsRequest> m_optionsChainRequests = new ConcurrentQueue<ContractDetailsRequest>();
        private readonly ConcurrentQueue<ContractDetailsRequest> m_ticksChainRequests = new ConcurrentQueue<ContractDetailsRequest>();
        /// <summary>
        /// This signal object is passed to the client socket in the constructor, so assigning a new
        /// one later does not change the socket already created.
        /// </summary>
        public EReaderSignal Signal = new ByteStore();
        private readonly ThreadSafeBool m_connectionInitiated = new ThreadSafeBool(false);
        private readonly ThreadSafeBool m_reconnecting = new ThreadSafeBool(false);
        private readonly ThreadSafeBool m_connected = new ThreadSafeBool(false);
        private readonly ConcurrentDictionary<string, OpenPosition> portfolio = new ConcurrentDictionary<string, OpenPosition>();
        private SymbolSelectionCache m_editedSymbols = new SymbolSelectionCache();
        private readonly ConcurrentDictionary<int, SingleRealMarketOrder> m_orderMap = new ConcurrentDictionary<int, SingleRealMarketOrder>();
        private readonly ConcurrentDictionary<int, OrderRequest> m_orderRequests = new ConcurrentDictionary<int, OrderRequest>();
        private readonly ConcurrentDictionary<int, IBApi.OrderState> m_marginsRequests = new ConcurrentDictionary<int, IBApi.OrderState>();
        private readonly ConcurrentDictionary<int, int> m_openOrdersIDs = new ConcurrentDictionary<int, int>();
        private readonly ConcurrentDictionary<string, int> m_positionSubscriptions = new ConcurrentDictionary<string, int>();
        private readonly ThreadSafeBool CurrentTimeRequested = new ThreadSafeBool(false);
        private readonly ConcurrentDictionary<string, List<OptionChainElement>> m_chainCache = new ConcurrentDictionary<string, List<OptionChainElement>>();
        private readonly ThreadSafeBool m_receivedErrorCode504 = new ThreadSafeBool(false);
        private readonly ThreadSafeBool m_autoReconnectErrorShown = new ThreadSafeBool(false);
        /// <summary>
        /// Each wrapper starts at null, so no reconnect timer or message window exists until code
        /// elsewhere stores one.
        /// </summary>
        private readonly ThreadSafeObject<System.Threading.Timer> m_timerAutoReconnect = new ThreadSafeObject<System.Threading.Timer>(null);
        private readonly ThreadSafeBool m_disconnectedWindowShown = new ThreadSafeBool(false);
        private readonly ThreadSafeObject<Form> m_disconnectedMessageWindow = new ThreadSafeObject<Form>(null);
        private readonly ThreadSafeObject<Form> m_autoReconnectSuccessMessageWindow = new ThreadSafeObject<Form>(null);
        private bool m_showAutoReconnectResult = true;
        /// <summary>
        /// Starts unsignaled; each Set releases one waiting thread and then resets automatically.
        /// </summary>
        private readonly AutoResetEvent HistoryEvent = new AutoResetEvent(false);
        private readonly ConcurrentDictionary<int, DateTime> historyHeadTimeStamp = new ConcurrentDictionary<int, DateTime>();
        private ConcurrentDictionary<long, string> historyRequestsInfo = new ConcurrentDictionary<long, string>();
        private readonly ConcurrentDictionary<int, Guid> historyRequestMap = new ConcurrentDictionary<int, Guid>();
        private readonly ConcurrentDictionary<int, bool> historyKeepUpToDate = new ConcurrentDictionary<int, bool>();
        private readonly ConcurrentDictionary<int, int> historyDateTimeFormat = new ConcurrentDictionary<int, int>();
        private readonly ConcurrentDictionary<long, string> historyRequestsInfoBelow1Minute = new ConcurrentDictionary<long, string>();
        private readonly ConcurrentQueue<AsyncHistoryRequest> m_asyncHistoryRequests = new ConcurrentQueue<AsyncHistoryRequest>();
        private DateTime m_multiLegMinTradeTime = DateTime.MinValue;
        private readonly ConcurrentDictionary<int, Tick> m_quotes = new ConcurrentDictionary<int, Tick>();
        private readonly ConcurrentDictionary<int, int> m_tbtSubscriptionMap = new ConcurrentDictionary<int, int>();
        private readonly ConcurrentDictionary<int, bool> m_validQuotes = new ConcurrentDictionary<int, bool>();
        private DateTime m_lastQuoteDateTime = DateTime.MinValue;
        private readonly object m_realTimeNotificationsLocker = new object();
        /// <summary>
        /// Real-time notifications are on by default.
        /// </summary>
        private readonly ThreadSafeBool RealTimeNotifications = new ThreadSafeBool(true);
        /// <summary>
        /// Keyed by int, each entry pairs a symbol with its completion callbacks; the HashSet keeps
        /// a delegate added twice to one entry only once.
        /// </summary>
        private readonly ConcurrentDictionary<int, Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>>> m_subscriptionsCallbacks = new ConcurrentDictionary<int, Tuple<SymbolSelection, HashSet<OnSubscriptionCompletedDelegate>>>();
        private readonly ConcurrentDictionary<int, Tuple<MultiLegSymbol, HashSet<OnMultiLegSubscriptionCompletedDelegate>>> m_multilegSubscriptionsCallbacks = new ConcurrentDictionary<int, Tuple<MultiLegSymbol, HashSet<OnMultiLegSubscriptionCompletedDelegate>>>();
        /// <summary>
        /// Used as a set of pending ticks, so queuing the same tick again keeps a single entry.
        /// </summary>
        private readonly ConcurrentDictionary<Tick, int> m_ticksToNotify = new ConcurrentDictionary<Tick, int>();
        private readonly ConcurrentDictionary<MarketDepth, int> m_domToNotify = new ConcurrentDictionary<MarketDepth, int>();
        private readonly object m_ticksToNotifyLocker = new object();
        private readonly ConcurrentQueue<ContractQuote> m_portfolioDataToNotify = new ConcurrentQueue<ContractQuote>();
        private readonly ConcurrentQueue<Measurements> m_pnlDataToNotify = new ConcurrentQueue<Measurements>();
        private readonly ConcurrentDictionary<string, int> m_pnlRequests = new ConcurrentDictionary<string, int>();

        public IBDataFeed()
        {
            // Settings are loaded inside a try block, so a failure here never stops the feed from
            // being constructed.
            try
            {
                IBSettings.Default.Reload();
                // Upgrade carries values over from the previous settings version; clearing the
                // flag and saving makes it run only once.
                if (IBSettings.Default.NeedSettingsUpdate)
                {
                    IBSettings.Default.Upgrade();
                    IBSettings.Default.NeedSettingsUpdate = false;
                    IBSettings.Default.Save();
                }
            }
            catch (System.Exception ex)
            {
                // Only a configuration error wrapped as the inner exception removes the file; any
                // other exception is swallowed and construction goes on with whatever settings are
                // loaded.
                if (ex.InnerException is System.Configuration.ConfigurationErrorsException ce)
                {
                    var filename = ce.Filename;
                    AccountDetailsView.LogError(MarketOrderForm.GetLogger(270, 'ĥ'),
                        "Application settings corruption. Device-specific information has been removed so the application can restore to default: " + filename,
                        'Ϥ', 963);

                    // The settings already in memory are not reloaded here, so the deletion only
                    // affects later loads.
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                }
            }
            // Passing this as the wrapper routes every API callback to this instance.
            IB_Client = new EClientSocket(this, this.Signal);
            // SubscriberComparer decides when two SymbolSelection keys count as the same
            // subscription.
            m_SymbolIDs = new ConcurrentDictionary<SymbolSelection, Subscriber>(new SubscriberComparer());
            m_SymbolMarketDepthSubscribers = new ConcurrentDictionary<SymbolSelection, Subscriber>(new SubscriberComparer());
            m_SymbolMarketDepths = new ConcurrentDictionary<int, MarketDepth>();
            m_SubscribersMap = new SymbolSelectionCache();
            historyRequests = new ConcurrentDictionary<int, HistoryResponse>();
            // The tick cache and edited symbols are loaded only once the socket and maps exist.
            m_ticksCache = TicksCacheStorage.LoadCache();
            LoadEditedSymbols();
            // Contract details tracing is switched on just by the presence of this file in
            // Documents, checked once per construction.
            m_traceContractDetails = System.IO.File.Exists(System.IO.Path.Combine(UserFolders.Documents, @"trace_contract_details_decode_IB.txt"));
            // The static instance always points to the most recently constructed feed.
            instance = this;
            DataFeed.BrokerOrderParameters.RegisterSerializer(939039838, new IBBrokerOrderParameters.IBBrokerOrderParametersSerializer());
        }

        public void ShowDisclaimers()
        {
            var presenter = new DisclaimerPresenter();
            // The presenter is created first, but nothing is scheduled when no disclaimer is due.
            if (!OptionChainSelectionSnapshot.ShouldShowDisclaimer(644, 659))
            {
                return;
            }
            // The delegate is kept on the presenter and queued to run after
            // MATCH_SYMBOLS_INTERVAL, so the form appears later and not during this call.
            presenter.link_actShowForm = presenter.ShowForm;
            DelayedActions.AddAction(MATCH_SYMBOLS_INTERVAL, presenter.link_actShowForm);
        }

        public LoginControl GetLoginControl()
        {
            {
                                // The pacing violation window is created every time a login
                                // control is requested, before the panel is returned.
                                CreatePacingViolationWindow();
                                return new LoginPanel();
            }
        }

        public bool ValidateLoginParameters(LoginControl ctl)
        {
            // A missing control counts as invalid; any other control is cast to LoginPanel, so a
            // different LoginControl type throws InvalidCastException.
            if (ctl == null)
            {
                return false;
            }
            return ((LoginPanel)ctl).AllCredentialsSpecified();
        }
    }
}
