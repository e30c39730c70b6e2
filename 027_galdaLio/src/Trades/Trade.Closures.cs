using elbeRen;

namespace galdaLio.Trades
{
    public partial class Trade
    {
        // The requested quantity not yet filled (OptionsSeriesNodeOption sums it as the pending exposure).
        public virtual double RemainedPending => RequestQuantity - FilledQuantity;

        // The state INT_GetRealizedParts (Trade.RealizedParts.cs) hands to its parallel loop (written from that caller,
        // in the form Trade.AtNowParts.cs uses): each copy of the template calc moves one input to the value at the
        // fill, so each price difference isolates one factor.
        private sealed class OptionChainRefresher
        {
            public Trade SourceTrade;
            public double SpotPrice;
            public double Volatility2;
            public double RiskFreeRate;
            public OptionCalc TemplateCalc;
            public OptionCalc[] Calcs;

            internal void RefreshOptionChain(int index)
            {
                var calcCopy = TemplateCalc.CreateCopy();
                switch (index)
                {
                    case 0:
                        calcCopy.UnderlyingPrice = SpotPrice;
                        break;
                    case 1:
                        calcCopy.AnalysisDate = SourceTrade.FilledDateTime;
                        break;
                    case 2:
                        calcCopy.Volatility = Volatility2;
                        break;
                    case 3:
                        calcCopy.RiskFreeRate = RiskFreeRate;
                        break;
                }
                Calcs[index] = calcCopy;
            }
        }
    }
}
