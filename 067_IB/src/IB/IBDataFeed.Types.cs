using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using calneVo;
using DataFeed;
using IBApi;
using Bar = DataFeed.Bar;

namespace IB
{
    // The feed's own request, subscription and reply holders, written from their callers in the
    // IBDataFeed pieces (not in the tree), and the IDataFeed names, config and events.
    public partial class IBDataFeed
    {
        private static int s_lastRequestId;

        /// <summary>Each request and subscription gets its own TWS request id.</summary>
        private static int NextRequestId()
        {
            return Interlocked.Increment(ref s_lastRequestId);
        }

        /// <summary>A contract details request (contract id, ticks, options or futures chain) and the replies gathered for it.</summary>
        private sealed class ContractDetailsRequest
        {
            public readonly int RequestId = NextRequestId();
            public Contract Contract;
            public SymbolSelection Symbol;
            public ContractDetailsRequestType RequestType;
            public bool ForceReqContractDetails;
            public int UnderlyingContractId;
            public int Timeout = -1;
            public int TimeoutParallel = -1;
            public long FirstReplyDelay = -1;
            public string Error;
            public readonly object Locker = new object();
            public readonly List<ContractDetails> Contracts = new List<ContractDetails>();
            public readonly List<OptionsChainSimpleResult> ChainParts = new List<OptionsChainSimpleResult>();
            public readonly ThreadSafeBool Completed = new ThreadSafeBool(false);
            public readonly ThreadSafeBool Started = new ThreadSafeBool(false);
            private readonly Stopwatch m_stopwatch = Stopwatch.StartNew();

            public ContractDetailsRequest()
            {
            }

            /// <summary>A new request (with its own id) for the same contract and purpose.</summary>
            public ContractDetailsRequest(ContractDetailsRequest other)
            {
                Contract = other.Contract;
                Symbol = other.Symbol;
                RequestType = other.RequestType;
                ForceReqContractDetails = other.ForceReqContractDetails;
                UnderlyingContractId = other.UnderlyingContractId;
                Timeout = other.Timeout;
                TimeoutParallel = other.TimeoutParallel;
            }

            public int ContractsCount
            {
                get { lock (Locker) return Contracts.Count; }
            }

            public long GetElapsedMSec()
            {
                return m_stopwatch.ElapsedMilliseconds;
            }

            public void RestartStopwatch()
            {
                m_stopwatch.Restart();
            }

            /// <summary>
            /// Waits until the request is completed. The request's timeout counts from the last
            /// reply, so a long answer arriving piece by piece is not cut off; it starts only once
            /// the dispatcher has sent the request. False on timeout, or when the dispatcher slot
            /// given no longer holds this request.
            /// </summary>
            public bool Wait(ThreadSafeObject<ContractDetailsRequest> slot = null)
            {
                while (!Completed.Value)
                {
                    if (slot != null && slot.Value != this)
                        return false;
                    int limit = Timeout;
                    if (Started.Value && limit > 0 && GetElapsedMSec() > limit)
                        return false;
                    Thread.Sleep(10);
                }
                return true;
            }
        }

        /// <summary>Minimum tick rules of one symbol on one exchange.</summary>
        internal sealed class MinTickData
        {
            public string SID;
            public string Exchange;
            public int PriceMagnifier;
            public readonly List<int> RulesID = new List<int>();
        }

        /// <summary>A market data or depth subscription, counted per selection.</summary>
        private sealed class Subscriber
        {
            public readonly int id;
            public readonly Guid Uuid;
            public int Subscribers = 1;
            public int TickByTickId;
            public int NumRows;

            public Subscriber()
            {
                id = NextRequestId();
                Uuid = Guid.NewGuid();
            }

            public Subscriber(Subscriber other)
            {
                id = other.id;
                Uuid = other.Uuid;
                Subscribers = other.Subscribers;
                TickByTickId = other.TickByTickId;
                NumRows = other.NumRows;
            }
        }

        /// <summary>A market data subscription of a combination (multi-leg) contract.</summary>
        private sealed class MultiLegSubscriber
        {
            public readonly int id = NextRequestId();
            public readonly Guid Uuid = Guid.NewGuid();
            public MultiLegSymbol Symbol;
            public Contract Contract;
            public int Subscribers = 1;
        }

        /// <summary>A copy of the subscriptions, taken to subscribe them again after a reconnect.</summary>
        private sealed class SubscriptionsData
        {
            public readonly Dictionary<SymbolSelection, Subscriber> tempSymbolIDs = new Dictionary<SymbolSelection, Subscriber>();
            public readonly Dictionary<SymbolSelection, Subscriber> tempSymbolMarketDepthSubscribers = new Dictionary<SymbolSelection, Subscriber>();
            public readonly Dictionary<int, MarketDepth> tempSymbolMarketDepths = new Dictionary<int, MarketDepth>();
            public readonly ConcurrentDictionary<string, SymbolSelection> tempSubscribersMap = new ConcurrentDictionary<string, SymbolSelection>();

            public void Clear()
            {
                tempSymbolIDs.Clear();
                tempSymbolMarketDepthSubscribers.Clear();
                tempSymbolMarketDepths.Clear();
                tempSubscribersMap.Clear();
            }
        }

        /// <summary>State of the automatic reconnection timer: attempts left and the subscriptions to restore.</summary>
        private sealed class AutoReconnectData
        {
            public int retry = 3;
            public SubscriptionsData subscriptionData;
        }

        /// <summary>A history request queued for the asynchronous history thread.</summary>
        private sealed class AsyncHistoryRequest
        {
            public readonly Guid id = Guid.NewGuid();
            public ChartSelection Selection;
            public Guid HistoryContextID;
            public bool ImpliedVolatility;
            public OnGetHistoryAsyncCompletedDelegate onCompleted;
        }

        /// <summary>The bars of one historical data request, filled by the historicalData callbacks.</summary>
        internal sealed class HistoryResponse
        {
            public readonly int ID = NextRequestId();
            public List<Bar> Data = new List<Bar>();
            public string Error = string.Empty;
            public object Parameters;
            public readonly int StartTime = Environment.TickCount;
            public readonly ThreadSafeBool Completed = new ThreadSafeBool(false);
            public readonly ThreadSafeBool Working = new ThreadSafeBool(false);
        }

        /// <summary>One exchange's part of an options chain (securityDefinitionOptionParameter).</summary>
        private sealed class OptionsChainSimpleResult
        {
            public string Exchange;
            public string TradingClass;
            public string Multiplier;
            public HashSet<string> Expiries;
            public HashSet<double> Strikes;
        }

        private static readonly DataFeedConfig M_CONFIG = new DataFeedConfig
        {
            Features = DatafeedFeatures.Realtime | DatafeedFeatures.HistoricalData | DatafeedFeatures.TickHistoricalData | DatafeedFeatures.Trade
                | DatafeedFeatures.AccountDetails | DatafeedFeatures.DOM | DatafeedFeatures.MultiLeg | DatafeedFeatures.AdvancedOptionsChain,
            // The history settings the chart dialog and the history downloads read: the other feeds' bar count and timeout,
            // and one download at a time (the history context's own count).
            HistoryDefaultBarsCount = 250,
            HistoryParallelHistoryCount = 1,
            HistoryTimeout = 60000
        };

        public DataFeedConfig CONFIG
        {
            get { return M_CONFIG; }
        }

        public string DataFeedName
        {
            get { return DATAFEED_NAME; }
        }

        public string ShortDataFeedName
        {
            get { return SHORT_DATAFEED_NAME; }
        }

        public IList<string> AllDataFeedNames
        {
            get { return ALL_DATAFEED_NAMES; }
        }

        public event EventHandler OnLogin;
        public event EventHandler OnLogOut;
        // These events hold their listeners in the handler fields the feed raises them through.
        public event NewQuoteHandler OnNewQuote { add => newQuoteHandler += value; remove => newQuoteHandler -= value; }
        public event UpdateMarketDepthHandler OnUpdateMarketDepth { add => marketDepthHandler += value; remove => marketDepthHandler -= value; }
        public event OrderStatusNotificationHandler OnOrderStatusNotification { add => orderStatusHandler += value; remove => orderStatusHandler -= value; }
        public event PortfolioChangedDelegate OnPortfolioChanged { add => portfolioChangedHandler += value; remove => portfolioChangedHandler -= value; }
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData { add => historicalDataHandler += value; remove => historicalDataHandler -= value; }
    }
}
