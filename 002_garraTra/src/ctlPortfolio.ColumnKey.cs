namespace garraTra
{
    public partial class ctlPortfolio
    {
        /// <summary>
        /// The column ids of the portfolio grid (GenericColumnTag.columnID), as its code names them: first the
        /// ids Holding.GetCellValue serves, in its order; then the thirteen columns BuildColumns creates (Symbol and
        /// Account among the first; GetCellValue serves none of the other eleven, and no line of the first commit gives their
        /// values, so their cells stay empty); then the names the column chooser
        /// (BuildColumnChoices) and IsColumnVisible use.
        /// </summary>
        internal enum ColumnKey
        {
            Feed, Symbol, Name, Quantity, AveragePrice, Bid, Ask, Price, DailyProfit, TotalProfit, ProfitLoss, ProfitPercent, Account,
            Direction, Volume, OpenPrice, CurrentPrice, StopLoss, TakeProfit, Swap, Commission, Profit, Pips, Comment,
            ticker, close, changeValue, changePercentage, volume, netAdv, netDec, quantity, entryPrice, profitLoss, dailyProfit, commission, duration,
            Color, Broker, AccountCurrency, PositionBalance
        }
    }
}
