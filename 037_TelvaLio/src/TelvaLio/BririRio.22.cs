/*
 * Implements part of a data feed: static tables that turn status texts, period codes and order
 * type aliases into other strings, a shared feed configuration, and caches shared by every
 * instance, next to per-instance order parameters and session state. A SignalR hub connection
 * takes its bearer token from the session state each time it connects. When the hub closes while
 * the busy flag is set, order sync and the market data feed are stopped, the thread waits two
 * seconds and the hub is connected again. StartSubscriptionsAsync attaches the market data feed
 * and order sync to the hub, then sends one command per stored order parameter key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DataFeed;
using calneVo;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.Http.Connections.Client;
using TelvaLio.Resources;
using OrderEntry;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Maps status texts to identifiers prefixed with BS_. Lookups must match the text exactly,
        /// including case and the dash in the note to trader entry. Enumeration follows the default
        /// string comparer, not the order written here.
        /// </summary>
        internal static readonly SortedDictionary<string, string> ExchangeCodes = new SortedDictionary<string, string>()
        {
            {"All modifications and withdrawals. Opt-out replacement", "BS_AllModificationWithdrawal" },
            {"Checked and accepted", "BS_Checked" },
            {"Forwarded to market", "BS_Forwarded" },
            {"Unknown", "BS_Rejected" },
            {"Cancelled at broker", "BS_Cancelled" },
            {"Cancellation failed", "BS_Cancellation_Failed" },
            {"Cancellation requested", "BS_Cancellation_Requested" },
            {"Note to Trader – Rejected cancellation", "BS_Note_To_Trader_Rejected_Cancellation" },
            {"Cancellation resulted in a partial cancellation", "BS_Cancellation_Resulted_In Partial_Cancellation" },

            {"Non efficient market", "BS_NonEfficientMarket" },
            {"Not traded", "BS_NotTraded" },

            {"Opening auction", "BS_Opening_auction" },
            {"Opening Auction Factory Hours", "BS_Opening_Auction_Factory_Hours" },
            {"Closing Auction", "BS_Closing_Auction" },
            {"Mixed Auction", "BS_Mixed_Auction" },
            {"Closing trade", "BS_Closing_Trade" },

            {"On hold", "BS_On_Hold" },

            {"Partially traded", "BS_Partially_Traded" },
            {"Partially traded and remaining volume cancelled", "BS_Partially_Traded_And_Remaining_Cancelled" },

            {"Broker Replacement Made", "BS_Replacement_Made" },
            {"Suspended", "BS_Suspended" },

            {"Traded", "BS_Traded" },
            {"Terminated", "BS_Terminated" },

            {"Order review", "BS_Orderreview" },
            {"Order review not accepted", "BS_Orderreview_Notaccepted" }
        };

        /// <summary>
        /// Only codes 1, 5, 10 and 15 have names, so any other code finds no entry.
        /// </summary>
        private static readonly SortedDictionary<int, string> PeriodNames =
            new SortedDictionary<int, string>
            {
                {
                    1,
                    "Good Till Cancel"
                },
                {
                    5,
                    "Good Till Date"
                },
                {
                    10,
                    "Fill or Kill"
                },
                {
                    15,
                    "Fill & Kill"
                },
            };

        /// <summary>
        /// Many-to-one: "OCO" and "SynStopLimit" both give "OCO Syn", and "OSO" and "SynStop" both
        /// give "OSO Syn", so a target cannot be mapped back to a single alias. Keys compare
        /// case-sensitively.
        /// </summary>
        private static readonly Dictionary<string, string> AliasMap =
            new Dictionary<string, string>
            {
                {
                    "Stop",
                    "Stop Market"
                },
                {
                    "StopLimit",
                    "Stop Limit"
                },
                {
                    "OCO",
                    "OCO Syn"
                },
                {
                    "SynStopLimit",
                    "OCO Syn"
                },
                {
                    "OSO",
                    "OSO Syn"
                },
                {
                    "SynStop",
                    "OSO Syn"
                },
            };

        /// <summary>
        /// One configuration is shared by all instances. The feature flags are combined with
        /// bitwise OR, so each one can be tested on its own.
        /// </summary>
        private static readonly DataFeedConfig Config = new DataFeedConfig()
        {
            Features = DatafeedFeatures.HistoryStocks |
                       DatafeedFeatures.HistoryForex |
                       DatafeedFeatures.HistoryMetals |
                       DatafeedFeatures.HistoryContracts |
                       DatafeedFeatures.HistoryIndices |
                       DatafeedFeatures.HistoryEtf |
                       DatafeedFeatures.TransactionDownload |
                       DatafeedFeatures.SelfDevelopedStreaming |
                       DatafeedFeatures.PortfolioFilter |
                       DatafeedFeatures.TransactionBlockingAbilityStream,
            HistoryDefaultBarsCount = 250,
            HistoryParallelHistoryCount = 4,
            HistoryTimeout = 60000
        };

        /// <summary>
        /// Entries outlive a reconnect: StartSubscriptionsAsync sends every key to the hub again
        /// after the connection comes back.
        /// </summary>
        internal readonly ConcurrentDictionary<string, BrokerOrderParameters> OrderParameters =
            new ConcurrentDictionary<string, BrokerOrderParameters>();

        /// <summary>
        /// GetAccessToken reads this on every connection attempt, so it must be assigned before the
        /// hub connects.
        /// </summary>
        private SessionState connectionInfo;

        #region Lock 

        /// <summary>
        /// The members in this region are static, so every instance of the class shares them.
        /// </summary>
        private static readonly object syncRoot = new object();
        private static readonly ConcurrentDictionary<string, SymbolSelection> symbolSelections =
            new ConcurrentDictionary<string, SymbolSelection>();
        internal static readonly InstrumentModelsCache InstrumentCache = new InstrumentModelsCache();
        private static readonly HashSet<string> ActiveAccountNames = new HashSet<string>();
        private static readonly HashSet<string> ActiveSymbols = new HashSet<string>();

        #endregion

        private static readonly ConcurrentDictionary<string, List<string>> AccountCache =
            new ConcurrentDictionary<string, List<string>>();

        internal static ErrorMessageModel LastError;
        private static readonly string[] EndpointUrls = {"trd-secapp", "Symbols/GetSymbol"};
        private static readonly string ConfigKey = string.Concat(
            new string(Path.GetInvalidFileNameChars()),
            new string(Path.GetInvalidPathChars()),
            "");

        /// <summary>
        /// HandleConnectionError reconnects only while this reads true; when it is false, a closed
        /// hub stays closed.
        /// </summary>
        private readonly ThreadSafeBool busyFlag = new ThreadSafeBool();
        private static readonly HashSet<DateTime> tradingDays = new HashSet<DateTime>();

        private static readonly ThreadSafeBool busyFlag2 = new ThreadSafeBool(true);

        private HubConnection hubConnection;

        private static SymbolSelectionCache selectionCache;
        private static Dictionary<string, int> symbolIndexes = new Dictionary<string, int>();

        private DialogHelpers.HandlerCache uiResources;

        private void RefreshView()
        {
            RunLoginWorkflow(uiResources.Enabled);
        }

        private void ConfigureConnection(HttpConnectionOptions options)
        {
            // The provider is called on each connection attempt, so a token stored in
            // connectionInfo later is picked up on reconnect without building new options.
            options.AccessTokenProvider = GetAccessToken;
        }

        private Task<string> GetAccessToken()
        {
            // Hands over the stored token as it is, already completed; nothing here renews it.
            return Task.FromResult(connectionInfo.AccessToken);
        }

        private Task HandleConnectionError(Exception e)
        {
            // The busy flag is read as a bool here; false means the close is accepted without
            // reconnecting.
            if (!busyFlag)
            {
                return Task.CompletedTask;
            }

            if (e != null)
            {
                global::zalneBex.Logger.Get("BririRio").Error("Reconnect from on closed: ", e);
            }
            else
            {
                global::zalneBex.Logger.Get("BririRio").Info("Closed & reconnecting stream");
            }

            // Both consumers are stopped before ConnectHub so that neither keeps using the closed
            // connection.
            OrderSync.Stop();
            MarketDataFeed.Disconnect();
            // Blocks the calling thread for two seconds, so ConnectHub runs before this handler
            // returns its completed task.
            Task.Delay(2000).Wait();
            ConnectHub();

            return Task.CompletedTask;
        }

        private async Task StartSubscriptionsAsync()
        {
            try
            {
                MarketDataFeed.Connect(this, hubConnection);
                OrderSync.StartSync(this, hubConnection);
                // Commands are awaited one at a time. If one throws, the catch below ends the
                // loop, and the keys after it are not sent.
                foreach (var pair in OrderParameters)
                {
                    var task = hubConnection.InvokeAsync(CommandOrder, pair.Key);
                    await task;
                }
            }
            catch (Exception exception)
            {
                // The exception is only logged, so the returned task still completes without a
                // fault.
                global::zalneBex.Logger.Get("BririRio").Error(exception);
            }
        }

        /// <summary>
        /// The string fields start as empty strings rather than null.
        /// </summary>
        internal sealed class SessionState
        {
            public int Attempts;
            public string Host = string.Empty;
            public string Account = string.Empty;
            public string AccessToken = string.Empty;
            public string Secret = string.Empty;
        }

        /// <summary>
        /// The three string fields start as null.
        /// </summary>
        internal sealed class ChainKey
        {
            public string Code;
            public string Label;
            public string Detail;
        }
    }
}
