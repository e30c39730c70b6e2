// Members of the SaxoBank feed that its pieces use and the tree does not hold, written from their
// callers: the fields the constructors fill and the IDataFeed members no piece implements.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using App.Streaming;
using calneVo;
using DataFeed;
using zalneBex;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;

    public partial class SaxoBank : IDataFeed
    {
        private static readonly string[] ConfigKeys;
        private static readonly DataFeedConfig feedConfig;
        private static readonly Regex parsePattern;

        internal List<AccountDetails> accounts;
        internal ThreadSafeBool isInitialized;
        internal ThreadSafeBool isInitialized2;
        internal ThreadSafeObject<DateTime> lastRefresh;
        internal AuthFlow connectionManager;
        internal ConcurrentDictionary<string, RealMarketOrder> orders;
        internal List<ExchangeDescription> exchanges;
        internal List<CountryDescription> countries;
        internal ConcurrentDictionary<AssetType, List<SearchInstrumentsDescription>> instrumentsByAssetType;
        internal ThreadSafeBool Preloaded;
        internal InstrumentCache Subscriptions;
        internal StreamingClient connection;
        internal PortfolioChangedDelegate portfolioChangedHandler;
        private EventHandler logInHandler;
        private EventHandler logOutHandler;
        private OnUpdateHistoricalDataDelegate historicalDataHandler;

        internal List<AccountDetails> Accounts { get { return accounts; } }
        internal RestSharp.RestClient RestClient { get { return restClient; } }
        internal ClientDetailsResponse Client { get { return clientDetails; } }

        /// <summary>The feed's log (the pieces name it both ways).</summary>
        internal zalneBex.Logger Logger { get { return zalneBex.Logger.DFSaxo; } }
        private zalneBex.Logger logger { get { return zalneBex.Logger.DFSaxo; } }

        /// <summary>The feed whose reference data was last synced into the symbols database.</summary>
        internal static string InfoProvider;

        internal static void SetInfoProvider(string feedName)
        {
            InfoProvider = feedName;
        }

        internal AuthFlow GetConnectionInfo()
        {
            return connectionManager;
        }

        public DataFeedConfig CONFIG
        {
            get { return feedConfig; }
        }

        internal static string DataFeedName
        {
            get { return nameof(SaxoBank); }
        }

        string IDataFeed.DataFeedName
        {
            get { return DataFeedName; }
        }

        public string ShortDataFeedName
        {
            get { return nameof(SaxoBank); }
        }

        public IList<string> AllDataFeedNames
        {
            get { return new List<string> { DataFeedName }; }
        }

        public void ShowDisclaimers()
        {
        }

        public LoginControl GetLoginControl()
        {
            return new LoginPanel();
        }

        public bool IsConnected()
        {
            return restClient != null && connection != null;
        }

        public int GetProtocolVersion()
        {
            return 1;
        }

        public Logger GetLoggerInstance()
        {
            return Logger.DFSaxo;
        }

        public event EventHandler OnLogin
        {
            add { logInHandler += value; }
            remove { logInHandler -= value; }
        }

        public event EventHandler OnLogOut
        {
            add { logOutHandler += value; }
            remove { logOutHandler -= value; }
        }

        public event NewQuoteHandler OnNewQuote
        {
            add { ConnectionHolder.NewQuote += value; }
            remove { ConnectionHolder.NewQuote -= value; }
        }

        public event UpdateMarketDepthHandler OnUpdateMarketDepth
        {
            add { ConnectionHolder.UpdateMarketDepth += value; }
            remove { ConnectionHolder.UpdateMarketDepth -= value; }
        }

        public event OrderStatusNotificationHandler OnOrderStatusNotification
        {
            add { orderStatusHandler += value; }
            remove { orderStatusHandler -= value; }
        }

        public event PortfolioChangedDelegate OnPortfolioChanged
        {
            add { portfolioChangedHandler += value; }
            remove { portfolioChangedHandler -= value; }
        }

        public event OnUpdateHistoricalDataDelegate OnUpdateHistoricalData
        {
            add { historicalDataHandler += value; }
            remove { historicalDataHandler -= value; }
        }
    }

    /// <summary>The lock the bar cache pieces share around the database.</summary>
    internal static class SyncLocks
    {
        internal static readonly object Lock = new object();
    }

    internal static class StringExtensions
    {
        /// <summary>The text with its first letter lowered.</summary>
        internal static string LowerFirstChar(this string text)
        {
            return string.IsNullOrEmpty(text) ? text : char.ToLowerInvariant(text[0]) + text.Substring(1);
        }
    }
}
