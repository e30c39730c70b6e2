using System;

namespace DataFeed;

/// <summary>
/// Each member is a distinct power of two so capabilities combine with | and are tested with
/// HasFlag. No member is 0, so an empty set has no name and prints as 0.
/// </summary>
[Flags]
public enum DatafeedFeatures
{
    Forex = 1,
    Realtime = 2,
    AdvancedOptionsChain = 4,
    OptionsChainSelection = 8,
    Margins = 16,
    AccountDetails = 32,
    CustomPortfolio = 64,
    CustomOrderManager = 128,
    HistoricalData = 256,
    Trade = 512,
    CustomDOM = 1024,
    InactiveOrders = 2048,
    TickHistoricalData = 8192,
    KIDs = 16384,
    MonthlyHistoricalData = 32768,
    MultiLeg = 65536,
    LoadFromBrokerRequiresChainUpdate = 131072,
    NonIntegerQuantityOrders = 262144,
    HistoricalDataRegularTradingHours = 524288,
    HistoricalDataMayDifferFromBroker = 1048576,
    OpenInterestFromRealTimeStream = 2097152,
    DOM = 4194304,
    HistoryUpdates = 8388608,
    ClusterCharts = 16777216,
    Volume = 33554432,
    LastTradeAggressor = 67108864,
    // Used by the LannoVia feed (069).
    Login = 4096,
    SymbolLookup = 134217728,
    DisplayControl = 268435456,
    AccountRouting = 536870912,
    OneWindowForAllAccounts = 1073741824,
    // Its value is not in the source: the one free bit, which no feed sets (051's option pain chart then hides its open interest items).
    OpenInterest = int.MinValue,
    // Its value is not in the source and no bit is free: it shares OpenInterest's, which no feed sets (051's open interest by expiry chart then keeps its multi-range item disabled).
    MultiRangeSlider = int.MinValue,
    // Its value is not in the source and no bit is free: it shares OpenInterest's, which no feed sets (051's open interest distribution chart then keeps its by-expiry item disabled and its last/date titles hidden).
    VolumeDistributionByExpiry = int.MinValue,
    // Their values are not in the source and no bit is free: they share OpenInterest's, which no feed sets (047's option chain then keeps its chain and quotes menu items hidden).
    Chain = int.MinValue,
    Quotes = int.MinValue,
    // Its value is not in the source and no bit is free: it shares OpenInterest's, which no feed sets (056's basket then never blocks pending trades when it flattens).
    DoNotPending = int.MinValue,
}
