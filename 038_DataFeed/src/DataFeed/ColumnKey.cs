namespace DataFeed
{
    public partial class ctlOrderManager
    {
        /// <summary>
        /// The column ids of the order manager's grid (GenericColumnTag.columnID), as its code names them.
        /// </summary>
        public enum ColumnKey
        {
            Account, Action, Amount, Asset, AssetGroup, AvgCost, AvgPrice, Beta, Comment, ConnectedImage, DataFeedName, DataFeedSymbol, Delta, Edit, ExpirationDate, FilledDateTime, FilledPrice, FilledQuantity, FilledTime, Filled_Price, Filled_Quantity, Filled_Time, ID, LastUpdate, LimitPrice, MarketOrderSize, OCO, OrderId, OrderSide, OrderStatus, OrderSymbol, Order_ID, OutcomingCount, PL, PLAmount, PLPercentual, POSITION_COUNT, Parent_ID, Position, ProcessedLots, ProcessedOrderPrice, ProcessedOrderSize, PutCall, Quantity, ROW_ID, Reason, RemainingExpiration, RequestBracketPriceLoss, RequestBrackets, RequestBracketsPriceProfit, RequestDateTime, RequestPrice, RequestQuantity, RequestQuantity2, RequestSide, RequestSymbol, RequestTime, RequestTrigger, Request_Price, Request_Quantity, Request_Time, Request_Trigger, Right, SL, SecurityType, Side, Source, Source_Symbol, Status, Stop_Loss, Strike, Symbol, TakeProfit, Take_Profit, TotalBeta, TotalCost, TotalCredit, TotalDelta, TriggerPrice, UnrealizedPL, User
        }
    }
}
