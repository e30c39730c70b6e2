// Not in the source: members under the names the aggregate monthly report calls them
// (DateFrom: the first day of the period's month, ProfitPerc: PercGain).
using System;

namespace fenviLin.TradingObjects
{
    public partial class Monthly_PeriodAnalysis_MarketToMarket
    {
        public DateTime DateFrom => new DateTime(Year, NumberMonthOfTheYear, 1);

        public double ProfitPerc => PercGain;
    }
}
