using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace DataFeed
{
    // The callbacks of IDataFeed and its helpers, with the signatures their callers and handlers use.

    public delegate void NewQuoteHandler(Tick tick);

    public delegate void NewMultiLegQuoteHandler(MultiLegTick tick);

    public delegate void UpdateMarketDepthHandler(MarketDepth marketDepth);

    public delegate void UpdateMultiLegMarketDepthHandler(MultiLegMarketDepth marketDepth);

    public delegate void OrderStatusNotificationHandler(IDataFeed sender, RealMarketOrder order);

    public delegate void PortfolioChangedDelegate(SymbolSelection symbol);

    public delegate void OnSubscriptionCompletedDelegate(SymbolSelection selection, SubscriptionConnectionResult result);

    public delegate void OnMultiLegSubscriptionCompletedDelegate(MultiLegSymbol selection, SubscriptionConnectionResult result);

    public delegate void OnGetSymbolsWithOpenPositionCompletedDelegate(IDataFeed feed, Guid requestId, List<SymbolSelection> symbols);

    public delegate void OnGetOpenPositionBySymbolAsyncCompletedDelegate(IDataFeed feed, Guid requestId, OpenPosition position);

    public delegate void OnGetAllOpenPositionsAsyncCompletedDelegate(IDataFeed feed, Guid requestId, ConcurrentDictionary<SymbolSelection, OpenPosition> positions);

    public delegate void OnUpdateHistoricalDataDelegate(Guid requestId, DateTime time, double open, double high, double low, double close, double volume, long ticksAggregated);

    public delegate void OnGetHistoryAsyncCompletedDelegate(IDataFeed feed, Guid requestId, List<Bar> bars, string error);

    public delegate void OnGetImpliedVolatilityHistoryDelegate(IDataFeed feed, Guid requestId, bool success, string error, Dictionary<DateTime, double> history);

    public delegate void OnModifyOrderCompleteDelegate(Guid previousOrderId, bool success, Guid orderId, string error);

    public delegate void ChainDownloadProgressDelegate(int value, int maximum, string text, string caption, Guid? requestId);

    public partial class RealMarketOrderEvents
    {
        public delegate void OnOrderStatusChangedDelegate(RealMarketOrderEvents sender, RealMarketOrder order, OrderStatus status);

        public delegate void OnOrderIDChangedDelegate(Guid oldId, Guid newId);
    }
}

namespace DataFeed
{
    public partial class DataManager
    {
        public delegate void OnDataManagerEventDelegate(string message);
    }

    public partial class ctlBaseOrderManager
    {
        public delegate void OnOpenDOMDelegate(object sender, SymbolSelection symbol);
    }
}
