// Holder classes of this part that are not in the source, written from their uses: the socket client's shared state
// (FendetixSocketClient.subscriptionState: credentials, run flag, message queues, last timestamps, handler lists) and
// SymbolMapper's cached description; the feed's shared caches (Fendetix.positionStore: subscription counts per symbol, queued
// actions and order updates, positions, and the feed's event handler lists); DataGetCurrenciesResponse.LogError (logs a failed currencies reply); and classes that
// the code names only as a string decoder's key (typeof argument), with no members.
using System;
using System.Collections.Concurrent;
using System.Threading;
using calneVo;
using Fendetix;
using WebSocketSharp;

namespace App.Trading
{
    /// <summary>A known currency as SymbolMapper.FindCurrency returns it (Checksum is the currency's id).</summary>
    internal sealed partial class StringResolver
    {
        internal int Checksum;
        internal string Name;
        internal string Symbol;

        internal sealed class FeedState
        {
            internal Thread WorkerThread;
            internal ThreadSafeBool IsRunning;
            internal string ConnectionUrl;
            internal string SessionToken;
            internal string LastMessage;
            internal ConcurrentDictionary<string, bool> ActiveSubscriptions;
            internal ConcurrentDictionary<string, ulong> LastSequenceNumbers;
            internal ConcurrentDictionary<string, ulong> LastTradeIds;
            internal ConcurrentQueue<QuoteSubscriptionData> QuoteQueue;
            internal ConcurrentQueue<TickerSubscriptionData> TickerQueue;
            internal ConcurrentQueue<IndexSubscriptionData> IndexQueue;
            internal ConcurrentQueue<TradesSubscriptionData> TradesQueue;
            internal ConcurrentQueue<HistoricalDataSubscriptionParams> HistoricalQueue;
            internal EventHandler Connected;
            internal EventHandler<ErrorEventArgs> Error;
            internal EventHandler<IndexSubscriptionData> IndexReceived;
            internal EventHandler<HistoricalDataSubscriptionParams> HistoricalDataReceived;
            internal EventHandler<FendetixOpenOrder> OpenOrderReceived;
            internal EventHandler<FendetixTrade> TradeReceived;
        }
    }

    /// <summary>The feed's symbol selection (SymbolBuilder, ApiExplorerForm and the feed's CreateDOM use it as one).</summary>
    internal sealed partial class TradingSessionSelection : DataFeed.SymbolSelection
    {
        internal sealed class SymbolState
        {
            internal string Description;
        }
    }

    internal sealed partial class PortfolioBook
    {
        internal sealed class SharedCaches
        {
            internal readonly ConcurrentDictionary<string, int> OrderIdIndexes = new ConcurrentDictionary<string, int>();
            internal readonly ConcurrentDictionary<string, int> InstrumentIndexes = new ConcurrentDictionary<string, int>();
            internal readonly ConcurrentQueue<Action> PendingActions = new ConcurrentQueue<Action>();
            internal readonly ConcurrentQueue<FendetixOpenOrder> PendingOrders = new ConcurrentQueue<FendetixOpenOrder>();
            internal readonly ConcurrentQueue<FendetixOpenOrder> OpenOrderQueue = new ConcurrentQueue<FendetixOpenOrder>();
            internal readonly ConcurrentDictionary<string, FendetixPositionItem> PositionItems = new ConcurrentDictionary<string, FendetixPositionItem>();
            internal ConcurrentDictionary<string, FendetixPositionItem> Positions => PositionItems;
            internal DataFeed.NewQuoteHandler NewQuote;
            internal DataFeed.NewMultiLegQuoteHandler NewMultiLegQuote;
            internal DataFeed.PortfolioChangedDelegate PortfolioChanged;
            internal DataFeed.OnUpdateHistoricalDataDelegate HistoricalDataUpdated;
            internal EventHandler Updated;
        }
    }

    internal sealed partial class ControlHelper
    {
        internal sealed class HelperState { }
    }

    internal sealed partial class OptionChainForm
    {
        internal sealed class SortSelectors { }
    }

    internal sealed partial class ChartOrderPanel
    {
        internal sealed class ResourceAnchor { }
    }
}

namespace Fendetix
{
    internal sealed partial class DataGetCurrenciesResponse
    {
        internal static void LogError(FendetixError error, string name) =>
            zalneBex.Logger.DFFendetix.ErrorFormat(App.Trading.ConstantStrings.Error, name, error == null ? null : error.Message);
    }
}
