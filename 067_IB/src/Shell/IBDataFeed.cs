/*
 * Holds the shared state of the Interactive Brokers data feed and handles its account operations.
 * The state covers request pacing constants, contract-ID caches, history request plumbing,
 * multi-leg and subscriber maps, and the quote and order handlers. Account strings are built and
 * parsed here, and the account lists are read from m_accounts. When the EWrapper callback
 * managedAccounts arrives, it fills m_accounts, schedules OnLoginSuccess and then raises
 * m_managedAccountsReceived. The accountSummary callback collects rows under each request ID, and
 * accountSummaryEnd then marks that request complete and hands its ID to the client sender.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IBApi;
using Newtonsoft.Json;
using OrderEntry;
using System.Web;
using System.Threading;
using Settings = beeSettings.Settings;
using System.Data.SQLite;
using beeUI;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        private const int CHAIN_REQUEST_TIMEOUT = 301000;
        private const int CHAIN_REQUEST_PARALLEL_TIMEOUT = 60000;
        private const int CONTRACT_DETAILS_INTERVAL = 500;          // delay between symbols requests (contract details) to avoid tws freezes
        private const int MATCH_SYMBOLS_INTERVAL = 1000;            // delay between symbols request (match symbols) to avoid freezes/disconnections

        private const string REMOTE_CONTRACTS_CACHE_URL = "http://www.vendor.example/app/contracts_cache/";

        private const int MAX_ITEMS_PER_SELECT = 5000;

        private static SQLiteConnection m_contractsDatabase;

        /// <summary>
        /// Maps a string key to an integer contract ID; the two dictionaries below hold the same
        /// kind of key paired with an ID and a DateTime.
        /// </summary>
        private static readonly ConcurrentDictionary<string, int> m_cacheContractsIDs = new ConcurrentDictionary<string, int>();
        private static readonly ConcurrentDictionary<string, Tuple<int, DateTime>> m_cacheContractsIDsToSave = new ConcurrentDictionary<string, Tuple<int, DateTime>>();
        private static readonly ConcurrentDictionary<string, Tuple<int, DateTime>> m_remoteCacheContractsIDsToSave = new ConcurrentDictionary<string, Tuple<int, DateTime>>();
        private static readonly object m_remoteContractsDatabaseLocker = new object();
        private static readonly ThreadSafeBool m_contractsCacheReady = new ThreadSafeBool();
        /// <summary>
        /// Both contract maps are keyed by integer and are static, so every IBDataFeed instance in
        /// the process shares them.
        /// </summary>
        private static readonly ConcurrentDictionary<int, SymbolSelection> m_contractsMap = new ConcurrentDictionary<int, SymbolSelection>();
        private static readonly ConcurrentDictionary<int, Contract> m_contractsFromBroker = new ConcurrentDictionary<int, Contract>();

        private Thread m_contractDetailsThread = null;

        public const string DATAFEED_NAME = "Interactive Brokers - TWS";
        public const string SHORT_DATAFEED_NAME = "IB TWS";
        /// <summary>
        /// Holds the full name, the short name and three aliases, so a lookup against this array
        /// matches any of five spellings.
        /// </summary>
        private static readonly string[] ALL_DATAFEED_NAMES = new string[] { DATAFEED_NAME, "IB", "IBKR", "A", SHORT_DATAFEED_NAME };


        private static readonly CultureInfo USCulture = new CultureInfo("en-US");
 
        /// <summary>
        /// Marked as UTC, so adding seconds to it gives a DateTime whose Kind is Utc.
        /// </summary>
        private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly string invalidFilenameRegex;
        private static readonly DateTime UnixEpoch;

        /// <summary>
        /// The three code lists can overlap: 110 and 202 are in both the warning list and the
        /// order-error list, so a lookup in one list does not rule out the others.
        /// </summary>
        internal static readonly List<int> SystemMessageCodes = new List<int>(new int[] {
            1100, // Connectivity between IB and TWS has been lost
            1101, // Connectivity between IB and TWS has been restored-data lost
            1102, // Connectivity between IB and TWS has been restored-data maintained
            2110 // Connectivity between TWS and server is broken
        });
        internal static readonly List<int> WarningMessageCodes = new List<int>(new int[] {
            102, // Duplicate ticker id
            110, // The price does not conform to the minimum price variation for this contract
            165, // Historical market data Service query message Historical market data has returned RT Bar TimeOut (
            202, // Order Canceled - Reason:
            202, // Order Canceled - Reason:
            2100, // New account data requested from TWS.  API client has been unsubscribed from account data.
            2104, // Market data farm connection is OK
            2105, // A historical data request has been cancelled
            2108, // Market data farm connection is inactive
            2157, // Sec-def data farm connection is broken
            2158 // Sec-def data farm connection is OK
        });
        internal static readonly List<int> OrderErrorCodes = new List<int>(new int[] {
            103, // Duplicate Order ID
            105, // Order being modified does not match the original order (may be part of a pair of legged orders - use noTransmitOrders to prevent other legs from being sent )
            110, // The price does not conform to the minimum price variation for this contract
            134, // Minimum increment for this combination is 0.01
            135, // Can't find order with id = (888)
            160, // Send market depth request failed (tcp)
            161, // Cancel market depth request
            200, // No security definition has been found for the request
            201, // Order rejected - reason:
            202, // Order Canceled - Reason:
            435, // You must login to the proper account
            436, // It is not allowed to place a short sale when you have no open position in the market
            502, // Couldn't connect to TWS
            504, // Not connected
            506, // VerSupport must be an integer
            507, // Bad message length
            544, // Order size does not confirm to allowable increment.
            2102, // Unable to subscribe to account updates.
            2103 // Market data farm connection is broken
        });

        private const int REMOTE_CHAIN_READ_TIMEOUT = 5000;
        private const int ERROR_1100_AUTO_RECONNECT_INTERVAL = 30000;
        private const int ERROR_1100_AUTO_RECONNECT_MAX_RETRIES = 5;

        private IBApi.EClientSocket IB_Client;
        private Thread m_clientProcessingThread;
        private ManualResetEvent m_openOrdersEvent;
        private LoginPanel m_LoginControl;
        /// <summary>
        /// Starts at 1 for the first order ID of an instance.
        /// </summary>
        private int m_OrderID = 1;
        private readonly bool m_traceContractDetails = false;



        /// <summary>
        /// Decimal-to-int and decimal-to-long conversions throw OverflowException outside these
        /// bounds, so values can be compared against them before casting.
        /// </summary>
        private const decimal MAX_DECIMAL_TO_INT = int.MaxValue;
        private const decimal MIN_DECIMAL_TO_INT = int.MinValue;

        private const decimal MAX_DECIMAL_TO_LONG = long.MaxValue;
        private const decimal MIN_DECIMAL_TO_LONG = long.MinValue;

        /// <summary>
        /// Set to 10^28, which lies within decimal's range of about 7.9 × 10^28.
        /// </summary>
        private const decimal MAX_DECIMAL_TO_DOUBLE = 10000000000000000000000000000m;
        private const decimal MIN_DECIMAL_TO_DOUBLE = -10000000000000000000000000000m;

        private static readonly SymbolSelectionCache m_cachedSymbols = new SymbolSelectionCache();

        private NewQuoteHandler newQuoteHandler;
        private UpdateMarketDepthHandler marketDepthHandler;
        private OrderStatusNotificationHandler orderStatusHandler;

        private PortfolioChangedDelegate portfolioChangedHandler;
        private EventHandler accountUpdateEventHandler;
        private EventHandler accountEndEventHandler;
        private OnUpdateHistoricalDataDelegate historicalDataHandler;

        private const int HISTORY_REQUEST_MAX_BARS_COUNT = 7500;

        private static readonly int[] HistoryValidHours = new int[] { 4, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
        private static readonly int[] HistoryValidMinutes = new int[] { 0, 1, 5, 10, 15, 20, 30, 60 };

        private static readonly ThreadSafeBool EXIT_THREADS = new ThreadSafeBool();
        /// <summary>
        /// Counter for request IDs issued by threads that block until a history result arrives.
        /// </summary>
        private static readonly ThreadSafeLong m_threadRequestID = new ThreadSafeLong(0);//request from thread that waits for result;
        /// <summary>
        /// Each entry pairs a ChartSelection with a Guid and a flag, keyed by the request ID from
        /// m_threadHistoryRequestID.
        /// </summary>
        private static readonly ConcurrentDictionary<int, Tuple<ChartSelection, Guid, bool>> m_threadHistoryRequests = new ConcurrentDictionary<int, Tuple<ChartSelection, Guid, bool>>();//request from thread that waits for result;
        private static readonly ConcurrentDictionary<int, HistoryResponse> m_threadHistoryResults = new ConcurrentDictionary<int, HistoryResponse>();//result from sync calls
        /// <summary>
        /// AutoResetEvent releases a single waiting thread per Set and then resets itself, so each
        /// Set wakes at most one waiter.
        /// </summary>
        private static readonly AutoResetEvent m_threadHistoryEvent = new AutoResetEvent(false);
        private static readonly AutoResetEvent m_threadHistoryCompleteEvent = new AutoResetEvent(false);

        /// <summary>
        /// Unlike the static thread maps above, this map belongs to the instance.
        /// </summary>
        private readonly ConcurrentDictionary<int, HistoryResponse> historyRequests = new ConcurrentDictionary<int, HistoryResponse>();
        private Thread m_asyncHistoryThread;
        private Thread m_historyThread;
        private bool m_pacingViolationWarning = false;
        private DisclaimerForm pacingViolationWindow;

        private static readonly ConcurrentDictionary<string, Contract> m_multiLegContractCache = new ConcurrentDictionary<string, Contract>();
        private static readonly ConcurrentDictionary<string, MultiLegSubscriber> m_multiLegSubscriptions = new ConcurrentDictionary<string, MultiLegSubscriber>();
        private static readonly ConcurrentDictionary<int, MultiLegTick> m_multiLegsQuotes = new ConcurrentDictionary<int, MultiLegTick>();
        private static readonly ConcurrentDictionary<int, SingleRealMarketOrder> m_multiLegNotifyPortfolioChangeAsOrder = new ConcurrentDictionary<int, SingleRealMarketOrder>();
        private static readonly ConcurrentDictionary<int, int> m_multiLegExecDetailsOrdersID = new ConcurrentDictionary<int, int>();
        private static readonly ConcurrentDictionary<string, SingleRealMarketOrder> m_multiLegExecDetailsOrders = new ConcurrentDictionary<string, SingleRealMarketOrder>();
        private NewMultiLegQuoteHandler newMultiLegQuoteHandler;
        private UpdateMultiLegMarketDepthHandler multiLegMarketDepthHandler;

        private readonly ConcurrentDictionary<SymbolSelection, Subscriber> m_SymbolIDs = new ConcurrentDictionary<SymbolSelection, Subscriber>();
        private readonly ConcurrentDictionary<SymbolSelection, Subscriber> m_SymbolMarketDepthSubscribers = new ConcurrentDictionary<SymbolSelection, Subscriber>();
        private readonly SymbolSelectionCache m_SubscribersMap = new SymbolSelectionCache();
        private readonly ConcurrentDictionary<int, MarketDepth> m_SymbolMarketDepths = new ConcurrentDictionary<int, MarketDepth>();

        private Thread m_realTimeNotifyThread;
        private System.Threading.Timer m_timerKeepAlive;

        /// <summary>
        /// Not readonly, so the whole dictionary can be replaced, while the other static caches can
        /// only be changed in place.
        /// </summary>
        private static ConcurrentDictionary<string, MinTickData> m_ticksCache = new ConcurrentDictionary<string, MinTickData>();
        private static readonly ConcurrentDictionary<int, PriceIncrement[]> m_marketRules = new ConcurrentDictionary<int, PriceIncrement[]>();
        private Thread m_updatePortfolioThread;

        private const string REMOTE_CHAIN_CACHE_URL = "https://www.vendor.example/app/chain_cache/";

        private static readonly ConcurrentDictionary<string, int> m_currencyIDFromCurrencySymbolCache = new ConcurrentDictionary<string, int>();



        private static IBDataFeed instance;
        /// <summary>
        /// Builds a new view on every call, bound to this feed and to whatever m_clientSender holds
        /// at that moment.
        /// </summary>
        public AccountsDetailsControl GetAccountDetailsControl()
        {
            return new AccountDetailsView(this, m_clientSender);
        }
        /// <summary>
        /// Returns an empty string for null parameters. Otherwise the result reads "account name:
        /// ", the separator, a space, the name, a space, the separator, " account: ", the
        /// separator, a space and the account number. With separator S, name Bob and account U1,
        /// that gives "account name: S Bob S account: S U1".
        /// </summary>
        public string GetAccountString(BrokerOrderParameters parameters)
        {
            if (parameters == null)
            {
                return string.Empty;
            }

            return string.Format(""+ "account name: " + Settings.ACCOUNT_STRING_SEPARATOR + " " + "{0} " + Settings.ACCOUNT_STRING_SEPARATOR + " account: " + Settings.ACCOUNT_STRING_SEPARATOR + " " + "{1}", parameters.Name, parameters.Account);
        }
        /// <summary>
        /// Parses a display string back into parameters and returns null for empty, malformed or
        /// "All" input. Trace for "Main] Bob (U1": splitting on ']' gives "Main" and " Bob (U1".
        /// The first part is not "All", so the second is split on '(' into " Bob " and "U1", which
        /// yields Name "Bob" and Account "U1".
        /// </summary>
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
        {
            if (string.IsNullOrEmpty(accountString))
            {
                return null;
            }

            // Strips the leading label together with the separator and space that follow it, so
            // only the segments delimited by ']' and '(' remain.
            accountString = accountString.Replace("account name: " + Settings.ACCOUNT_STRING_SEPARATOR + " ", string.Empty);
            // Empty entries are kept, so an input that ends with ']' still yields two parts and
            // passes the length check.
            string[] parts = accountString.Split(new[] { ']' }, StringSplitOptions.None);
            if (parts == null || parts.Length < 2)
            {
                return null;//missing
            }

            // A first segment of "All" returns null, the same result as malformed input.
            if (parts[0].Trim() == "All")
            {
                return null;
            }

            // Empty entries are dropped here, so a string whose first character after the ']' is
            // '(' leaves only one part and returns null.
            parts = parts[1].Split(new[] { '(' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts == null || parts.Length < 2)
            {
                return null;//missing
            }

            return new IBBrokerOrderParameters
            {
                Account = parts[1].Replace("account: " + Settings.ACCOUNT_STRING_SEPARATOR + " ", string.Empty).Trim(),
                Name = parts[0].Trim()
            };
        }

        /// <summary>
        /// Copies the keys of m_accounts into a new list, so callers can change the result without
        /// affecting the map.
        /// </summary>
        public List<string> GetAccounts(string deposit)
        {
            List<string> accounts = new List<string>();
            accounts.AddRange(m_accounts.Keys);
            return accounts;
        }

        /// <summary>
        /// Fills each entry's Name from the value stored in m_accounts and sorts the strings with
        /// the default string comparer.
        /// </summary>
        public List<string> GetAllAccountStrings()
        {
            List<string> test = new List<string>();
            foreach (var kv in m_accounts)
            {
                IBBrokerOrderParameters parameters = new IBBrokerOrderParameters { Account = kv.Key };
                parameters.Name = kv.Value;

                test.Add(GetAccountString(parameters));
            }
            test.Sort();
            return test;
        }

        /// <summary>
        /// Builds the same parameter objects as GetAllAccountStrings, but sorts them by the result
        /// of each object's ToString.
        /// </summary>
        public List<BrokerOrderParameters> GetAllAccounts()
        {
            List<BrokerOrderParameters> test = new List<BrokerOrderParameters>();
            foreach (var kv in m_accounts)
            {
                IBBrokerOrderParameters parameters = new IBBrokerOrderParameters { Account = kv.Key };
                parameters.Name = kv.Value;
                test.Add(parameters);
            }
            return test.OrderBy(el => el.ToString()).ToList();
        }

        /// <summary>
        /// Receives a comma-separated account list and drops empty entries, so "U1,,U2" adds U1 and
        /// U2.
        /// </summary>
        public virtual void managedAccounts(string accountsList)
        {
            try
            {
                string[] accounts = accountsList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < accounts.Length; i++)
                {
                    string account = accounts[i];
                    // New accounts get an empty name. For a key that already exists, the update
                    // function returns the stored value, so a name set earlier is kept.
                    m_accounts.AddOrUpdate(account, string.Empty, (a, b) => b);
                }
                // OnLoginSuccess is only scheduled here, not run inline, and the call is skipped
                // if the parsing above throws.
                Common.SafeBeginInvoke(OnLoginSuccess);
            }
            catch (Exception exc)
            {
                // A null accountsList throws on Split and is logged here, so no accounts are
                // added.
                L.Logger.Error(exc);
            }
            finally
            {
                // Set in finally, so the flag is raised even when parsing or scheduling throws,
                // and anything waiting on it is not left blocked.
                m_managedAccountsReceived.Value = true;
            }
        }
        public virtual void accountDownloadEnd(string account)
        {
        }
        /// <summary>
        /// Keeps summary rows in a two-level map, first by request ID and then by account. Each row
        /// stores currency, tag and value. A tag received twice is appended again rather than
        /// replaced.
        /// </summary>
        public virtual void accountSummary(int reqId, string account, string tag, string value, string currency)
        {
            try
            {
                StringBundle entry = new StringBundle { SecondValue = tag, ThirdValue = value, FirstValue = currency };

                // TryGetValue leaves the out value at its default when the key is missing. The
                // explicit null assignment plus the null check also covers a key that is stored
                // with a null list.
                Dictionary<string, List<StringBundle>> accountSummaryPerAccount;
                if (!m_accountSummary.TryGetValue(reqId, out accountSummaryPerAccount))
                {
                    accountSummaryPerAccount = null;
                }
                if (accountSummaryPerAccount == null)
                {
                    accountSummaryPerAccount = new Dictionary<string, List<StringBundle>>();
                    // Creates the inner map the first time a request ID is seen, so later rows for
                    // the same request join it.
                    m_accountSummary.Add(reqId, accountSummaryPerAccount);
                }
                List<StringBundle> accountSummaryPerAccount_PerCurrency;
                if (!accountSummaryPerAccount.TryGetValue(account, out accountSummaryPerAccount_PerCurrency))
                {
                    accountSummaryPerAccount_PerCurrency = null;
                }
                if (accountSummaryPerAccount_PerCurrency == null)
                {
                    // Creates the list the first time an account appears under this request.
                    accountSummaryPerAccount_PerCurrency = new List<StringBundle>();
                    accountSummaryPerAccount.Add(account, accountSummaryPerAccount_PerCurrency);
                }
                accountSummaryPerAccount_PerCurrency.Add(entry);
            }
            catch (Exception exc)
            {
                L.Logger.Error(exc);
            }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void accountSummaryEnd(int reqId)
        {
            try
            {
                // Reads m_clientSender into a local once, so a concurrent change to the field
                // between the null check and the call cannot cause a null dereference.
                var client = m_clientSender;
                if (client != null)
                {
                    client.EnqueueTickByTick(reqId);
                }
                // Stores 1 for a new request ID, and the update function keeps the existing value,
                // so a repeated end callback changes nothing.
                m_accountSummaryCompleted.AddOrUpdate(reqId, 1, (rId, i) => i);
            }
            catch (Exception exc)
            {
                L.Logger.Error(exc);
            }
        }
        public virtual void updateAccountValue(string key, string value, string currency, string accountName)
        {
        }
        public virtual void updateAccountTime(string timestamp)
        {
        }
    }
}
