// Ids of the requests the client sends to TWS (the protocol's numbering), for the requests the code
// makes.
namespace IBApi
{
    public enum OutgoingMessages
    {
        RequestMarketData = 1,
        CancelMarketData = 2,
        PlaceOrder = 3,
        CancelOrder = 4,
        RequestAccountData = 6,
        RequestExecutions = 7,
        RequestIds = 8,
        RequestContractData = 9,
        RequestMarketDepth = 10,
        CancelMarketDepth = 11,
        ChangeServerLog = 14,
        RequestAllOpenOrders = 16,
        RequestManagedAccounts = 17,
        RequestHistoricalData = 20,
        CancelHistoricalData = 25,
        RequestCurrentTime = 49,
        ReqCalcImpliedVolat = 54,
        RequestMarketDataType = 59,
        RequestPositions = 61,
        RequestAccountSummary = 62,
        CancelAccountSummary = 63,
        StartApi = 71,
        RequestPositionsMulti = 74,
        CancelPositionsMulti = 75,
        RequestSecurityDefinitionOptionalParameters = 78,
        RequestMatchingSymbols = 81,
        RequestHeadTimestamp = 87,
        RequestMarketRule = 91,
        ReqPnLSingle = 94,
        CancelPnLSingle = 95,
        ReqHistoricalTicks = 96,
        ReqTickByTickData = 97,
        CancelTickByTickData = 98,
        ReqCompletedOrders = 99
    }
}
