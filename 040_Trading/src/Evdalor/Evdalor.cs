/*
 * Provides the identity, configuration, account helpers and event subscriptions of a data feed
 * that a host uses through IDataFeed. Fixed names and a static feature set describe the feed to
 * the host. The account helpers build, list and parse account strings around one default
 * BrokerOrderParameters held in m_defaultAccount. Each public event keeps its subscribers in a
 * private delegate field and changes that field with a compare-and-swap loop, so handlers can be
 * added or removed from several threads without a lock. GetAccountDetailsControl reads positions
 * and a snapshot from the trading session field declared further down, when that session is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using DataFeed;
using zalneBex;
using Evdalor.Common.Resource;
using Trading.Helpers;

namespace Evdalor
{
    #region Config, Settings and specs

    /// <summary>
    /// Holds object cfg specific to the datafeed.
    /// </summary>
    public partial class Evdalor : IDataFeed
    {

        /// <summary>
        /// The one account that GetAllAccounts and GetAllAccountStrings report. It starts as null,
        /// and while it stays null both methods return a list holding a single null entry.
        /// </summary>
        internal BrokerOrderParameters m_defaultAccount = null;

        /// <summary>
        /// DATAFEED_NAME.
        /// </summary>
        public const string DATAFEED_NAME = "Evdalor";

        /// <summary>
        /// SHORT_DATAFEED_NAME.
        /// </summary>
        public const string SHORT_DATAFEED_NAME = "Evdalor";

        /// <summary>
        /// ALL_DATAFEED_NAMES.
        /// </summary>
        private static readonly string[] ALL_DATAFEED_NAMES = { DATAFEED_NAME, SHORT_DATAFEED_NAME };

        /// <summary>
        /// NOT_ASSIGNED.
        /// </summary>
        private const string NOT_ASSIGNED = "Not Assigned";

        /// <summary>
        /// "Regex String".
        /// </summary>
        private static readonly string invalidFilenameRegex = "[" + ((char)34).ToString() + "<>|:*?\\\\/]";

        /// <summary>
        /// Default Features of Evdalor
        /// </summary>
        private static readonly DataFeed.DatafeedFeatures m_features = DataFeed.DatafeedFeatures.AccountDetails;

        /// <summary>
        /// IDataFeed. Configurations: broker accounts, quotes with equity depth, historical data and trading.
        /// </summary>
        private static readonly DataFeedConfig M_CONFIG = new DataFeedConfig
        {
            Features = m_features | DatafeedFeatures.Realtime | DatafeedFeatures.DOM | DatafeedFeatures.HistoricalData | DatafeedFeatures.Trade,
        };
        #endregion Config, Settings and specs

        #region Events
        /// <summary>
        /// Backing delegates for the public events below. Each is null until a handler is added and
        /// goes back to null when its last handler is removed, so raising one needs a null check on
        /// a local copy of the field.
        /// </summary>
        private NewQuoteHandler newQuoteHandler;
        private UpdateMarketDepthHandler updateMarketDepthHandler;
        private OrderStatusNotificationHandler orderStatusHandler;
        private PortfolioChangedDelegate portfolioChangedHandler;
        private EventHandler loggedInHandler;
        private EventHandler logOutHandler;
        private OnUpdateHistoricalDataDelegate historicalDataHandler;
        private NewMultiLegQuoteHandler multiLegQuoteHandler;
        private UpdateMultiLegMarketDepthHandler multiLegMarketDepthHandler;

        public AccountsDetailsControl GetAccountDetailsControl()
        {
            // Builds a new control on every call. When m_tradingSocket is null, both
            // null-conditional calls give null, so the control gets null positions and a null
            // snapshot instead of an exception being thrown here.
            return new AccountTabsControl(this.m_tradingSocket?.GetPositions(), this.m_tradingSocket?.GetSnapshot());
        }
        public List<string> GetAccounts(string deposit)
        {
            // Gives the same result as GetAllAccountStrings: a new list with exactly one entry.
            return GetAllAccountStrings();
        }

        /// <summary>
        /// Wraps the account string in the bracketed format and also writes the wrapped text back
        /// into the caller's object, so the argument changes as a side effect.
        /// </summary>
        public string GetAccountString(BrokerOrderParameters parameters)
        {
            // A null argument gives an empty string and changes nothing.
            if (parameters == null) return string.Empty;

            // Example: AccountString "X" becomes "[<Evdalor><1><X>;IB]". Calling this again on
            // the same object wraps the already-wrapped value a second time.
            string account = string.Format("[<{0}><1><{1}>;IB]", "Evdalor", parameters.AccountString);

            // The write-back happens before the return, so the caller's parameters.AccountString
            // and the returned string hold the same text.
            parameters.AccountString = account;

            return account;
        }

        public List<BrokerOrderParameters> GetAllAccounts()
        {
            // Always a one-element list, whose element is m_defaultAccount even when that field is
            // null.
            return new List<BrokerOrderParameters> { m_defaultAccount };
        }

        public List<string> GetAllAccountStrings()
        {
            List<string> accounts = new List<string>();
            // The null-conditional access adds a null entry rather than skipping it, so the count
            // stays at one whether or not a default account is set.
            accounts.Add(m_defaultAccount?.AccountString);

            return accounts;
        }
        /// <summary>
        /// Parses an account string of the form "[Globale]Account". For example, "[Globale] ACC1"
        /// gives Account "ACC1" and AccountString "Globale] ACC1". A null or empty input returns
        /// null right away.
        /// </summary>
        public BrokerOrderParameters GetBrokerOrderParametersFromAccountString(string accountString)
        {
            if (string.IsNullOrEmpty(accountString))
                return null;

            // Only opening brackets are removed, because closing brackets act as the field
            // separator in the Split below.
            accountString = accountString.Replace("[", string.Empty);
            string[] split = accountString.Split(']');

            // Input with no closing bracket, such as "Globale", splits into a single piece and
            // returns null.
            if (split?.Length < 2)
                return null;
            
            // The first piece, trimmed, must equal "Globale" exactly. The == operator on strings
            // compares ordinally and is case-sensitive, so "globale" is rejected.
            if (split[0].Trim() != "Globale")
                return null;
			
            // Pieces after a second closing bracket are ignored. AccountString stores the
            // bracket-stripped text, not the caller's original input.
            return new BrokerOrderParameters() { Account = split[1].Trim(), AccountString = accountString  };
        }

        #endregion Brokerage Accounts

        #region Configuration

        /// <summary>
        /// Returns specific configurations about the data feed.
        /// </summary>
        public DataFeedConfig CONFIG
        {
            // Returns the single static configuration built once when the type initializes. Its
            // Features combine AccountDetails with Realtime, DOM, HistoricalData and Trade.
            get { return M_CONFIG; }
        }

        #endregion Configuration

        #region Data Feed Names

        /// <summary>
        /// Returns DATAFEED_NAME. 
        /// </summary>
        public string DataFeedName
        {
            // Same constant that ToString returns.
            get { return DATAFEED_NAME; }
        }

        /// <summary>
        /// Returns SHORT_DATAFEED_NAME.
        /// </summary>
        public string ShortDataFeedName
        {
            // Holds the same text as DataFeedName.
            get { return SHORT_DATAFEED_NAME; }
        }

        /// <summary>
        /// Returns ALL_DATAFEED_NAMES. 
        /// </summary>
        public IList<string> AllDataFeedNames
        {
            // Returns the shared static array itself, which holds the same name twice. The array
            // has a fixed size, so Add or Remove through IList throws NotSupportedException, while
            // a write through the indexer changes the array for every instance.
            get { return ALL_DATAFEED_NAMES; }
        }

        #endregion Data Feed Names

        #region Events

        /// <summary>
        /// Invokes the DataFeed.NewQuoteHandler event.
        /// </summary>
        public event NewQuoteHandler OnNewQuote
        {
            // Lock-free add: read the field, build a combined delegate, and store it only if the
            // field still holds what was read. If another thread changed it in between,
            // CompareExchange returns that other value, the comparison fails and the loop retries
            // with the fresh value.
            add
            {
                NewQuoteHandler previous, current;
                do
                {
                    previous = newQuoteHandler;
                    // Delegates are immutable, so Combine returns a new delegate and never changes
                    // a list that another thread may be invoking. With a null previous it returns
                    // value itself, and adding the same handler twice keeps two entries that both
                    // run.
                    current = (NewQuoteHandler)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref newQuoteHandler, current, previous) != previous);
            }
            // Mirrors add with the same retry loop. Delegate.Remove drops the last occurrence of
            // value, leaves the field unchanged when value is not subscribed, and returns null
            // after the only handler is removed.
            remove
            {
                NewQuoteHandler previous, current;
                do
                {
                    previous = newQuoteHandler;
                    current = (NewQuoteHandler)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref newQuoteHandler, current, previous) != previous);
            }
        }

        /// <summary>
        /// Invokes the DataFeed.UpdateMarketDepthHandler event.
        /// </summary>
        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            // Same compare-and-swap pattern as OnNewQuote, applied to updateMarketDepthHandler.
            add
            {
                UpdateMarketDepthHandler previous, current;
                do
                {
                    previous = updateMarketDepthHandler;
                    current = (UpdateMarketDepthHandler)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref updateMarketDepthHandler, current, previous) != previous);
            }
            remove
            {
                UpdateMarketDepthHandler previous, current;
                do
                {
                    previous = updateMarketDepthHandler;
                    current = (UpdateMarketDepthHandler)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref updateMarketDepthHandler, current, previous) != previous);
            }
        }
        /// <summary>
        /// Invoked when an order is updated
        /// </summary>
        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            // Same retry loop as OnNewQuote, so order-status subscriptions made at the same time
            // from different threads are not lost.
            add
            {
                OrderStatusNotificationHandler previous, current;
                do
                {
                    previous = orderStatusHandler;
                    current = (OrderStatusNotificationHandler)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref orderStatusHandler, current, previous) != previous);
            }
            remove
            {
                OrderStatusNotificationHandler previous, current;
                do
                {
                    previous = orderStatusHandler;
                    current = (OrderStatusNotificationHandler)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref orderStatusHandler, current, previous) != previous);
            }
        }
        /// <summary>
        /// Invoked when a portfolio value is updated
        /// </summary>
        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            // Same pattern, over portfolioChangedHandler.
            add
            {
                PortfolioChangedDelegate previous, current;
                do
                {
                    previous = portfolioChangedHandler;
                    current = (PortfolioChangedDelegate)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref portfolioChangedHandler, current, previous) != previous);
            }
            remove
            {
                PortfolioChangedDelegate previous, current;
                do
                {
                    previous = portfolioChangedHandler;
                    current = (PortfolioChangedDelegate)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref portfolioChangedHandler, current, previous) != previous);
            }
        }

        /// <summary>
        /// Invoked when the datafeed login is succeeded.
        /// </summary>
        public event EventHandler OnLogin
        {
            // Same pattern, over loggedInHandler.
            add
            {
                EventHandler previous, current;
                do
                {
                    previous = loggedInHandler;
                    current = (EventHandler)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref loggedInHandler, current, previous) != previous);
            }
            remove
            {
                EventHandler previous, current;
                do
                {
                    previous = loggedInHandler;
                    current = (EventHandler)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref loggedInHandler, current, previous) != previous);
            }
        }

        /// <summary>
        /// Invoked when the datafeed is logged out successfully
        /// </summary>
        public event EventHandler OnLogOut
        {
            // Same pattern, over logOutHandler. This field shares the EventHandler type with
            // loggedInHandler, so each accessor has to name its own field.
            add
            {
                EventHandler previous, current;
                do
                {
                    previous = logOutHandler;
                    current = (EventHandler)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref logOutHandler, current, previous) != previous);
            }
            remove
            {
                EventHandler previous, current;
                do
                {
                    previous = logOutHandler;
                    current = (EventHandler)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref logOutHandler, current, previous) != previous);
            }
        }

        /// <summary>
        /// Invokes the DataFeed.OnUpdateHistoricalDataDelegate event.
        /// </summary>
        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            // Same pattern, over historicalDataHandler.
            add
            {
                OnUpdateHistoricalDataDelegate previous, current;
                do
                {
                    previous = historicalDataHandler;
                    current = (OnUpdateHistoricalDataDelegate)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref historicalDataHandler, current, previous) != previous);
            }
            remove
            {
                OnUpdateHistoricalDataDelegate previous, current;
                do
                {
                    previous = historicalDataHandler;
                    current = (OnUpdateHistoricalDataDelegate)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref historicalDataHandler, current, previous) != previous);
            }
        }

        /// <summary>
        /// Invokes the DataFeed.NewMultiLegQuoteHandler event.
        /// </summary>
        public event NewMultiLegQuoteHandler OnMultiLegNewQuote
        {
            // Same pattern, over multiLegQuoteHandler.
            add
            {
                NewMultiLegQuoteHandler previous, current;
                do
                {
                    previous = multiLegQuoteHandler;
                    current = (NewMultiLegQuoteHandler)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref multiLegQuoteHandler, current, previous) != previous);
            }
            remove
            {
                NewMultiLegQuoteHandler previous, current;
                do
                {
                    previous = multiLegQuoteHandler;
                    current = (NewMultiLegQuoteHandler) Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref multiLegQuoteHandler, current, previous) != previous);
            }
        }

        /// <summary>
        /// Invokes the DataFeed.UpdateMultiLegMarketDepthHandler event.
        /// </summary>
        public event UpdateMultiLegMarketDepthHandler OnMultiLegUpdateMarketDepth
        {
            // Same pattern, over multiLegMarketDepthHandler.
            add
            {
                UpdateMultiLegMarketDepthHandler previous, current;
                do
                {
                    previous = multiLegMarketDepthHandler;
                    current = (UpdateMultiLegMarketDepthHandler)Delegate.Combine(previous, value);
                } while (Interlocked.CompareExchange(ref multiLegMarketDepthHandler, current, previous) != previous);
            }
            remove
            {
                UpdateMultiLegMarketDepthHandler previous, current;
                do
                {
                    previous = multiLegMarketDepthHandler;
                    current = (UpdateMultiLegMarketDepthHandler)Delegate.Remove(previous, value);
                } while (Interlocked.CompareExchange(ref multiLegMarketDepthHandler, current, previous) != previous);
            }
        }
        #endregion Events

        #region Methods

        #region Datafeed set up voids

        /// <summary>
        /// Trading session that GetAccountDetailsControl reads. It may be null, which the
        /// null-conditional calls there allow.
        /// </summary>
        private BrokerSession m_tradingSocket;
        private MarketDataFeed m_datafeedSocket;
        /// <summary>
        /// Static, so every Evdalor instance in the process shares one cache. The dictionary
        /// handles its own key operations under concurrency, and each value is a list of
        /// PriceSnapshot stored under a string key.
        /// </summary>
        static ConcurrentDictionary<string, List<PriceSnapshot>> m_cachedTicksMaps = new ConcurrentDictionary<string, List<PriceSnapshot>>();

        /// <summary>
        /// Static readonly fixes only the reference. The dictionary's contents can still change,
        /// and every instance shares them.
        /// </summary>
        internal static readonly Dictionary<string, EvdalorUnderlyingSearchData> UNDERLYINGS_DATA = new Dictionary<string, EvdalorUnderlyingSearchData>();

        private static readonly char[] nameFieldsSeparators;
        private static ConcurrentDictionary<string, SymbolSelection> m_symbolsCache;

        /// <summary>
        /// Returns the instance of the standard Log Pattern for this datafeed.
        /// </summary>
        public Logger GetLoggerInstance()
        {
            // The logger name comes from resource 306, with "Evdalor" used as the fallback text.
            return Logger.DFEvdalor;
        }

        /// <summary>
        /// Returns version of datafeed implementation the host expects.
        /// </summary>
        public int GetProtocolVersion()
        {
            // Always returns 1, the protocol version this implementation reports to the host.
            return 1;
        }

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>DataFeed Name.</returns>
        public override string ToString()
        {
            // Matches DataFeedName, so string conversion and the name property show the same text.
            return DATAFEED_NAME;
        }
        #endregion Datafeed setting up voids

        #endregion Methods
    }
}
