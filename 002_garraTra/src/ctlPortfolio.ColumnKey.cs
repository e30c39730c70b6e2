namespace garraTra
{
    public partial class ctlPortfolio
    {
        /// <summary>
        /// The column ids of the portfolio grid (GenericColumnTag.columnID), as its code names them: first the
        /// thirteen columns BuildColumns creates, in the order of Holding.GetCellValue; then the names the column
        /// chooser (BuildColumnChoices) and IsColumnVisible use.
        /// </summary>
        internal enum ColumnKey
        {
            Feed, Symbol, Name, Quantity, AveragePrice, Bid, Ask, Price, DailyProfit, TotalProfit, ProfitLoss, ProfitPercent, Account,
            ticker, close, changeValue, changePercentage, volume, netAdv, netDec, quantity, entryPrice, profitLoss, dailyProfit, commission, duration,
            Color, Broker, AccountCurrency, PositionBalance
        }
    }
}
