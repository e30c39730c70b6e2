// Not in the source: members under the names the aggregate monthly report calls them
// (Month: NumberMonthOfTheYear, TotalProfit: NetProfit, SampleSize: NumTrades).
namespace fenviLin.TradingObjects
{
    public partial class Monthly_AverageAnalysis_MarketToMarket
    {
        public int Month => NumberMonthOfTheYear;

        public double TotalProfit => NetProfit;

        public double SampleSize => NumTrades;
    }
}
