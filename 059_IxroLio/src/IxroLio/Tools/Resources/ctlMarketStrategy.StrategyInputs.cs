namespace IxroLio.Tools.Resources
{
    // piece of ctlMarketStrategy.Designer.cs: the skew calculator's state holder
    internal sealed partial class ctlMarketStrategy {
        
        internal sealed class StrategyInputs {
            internal global::IxroLio.Tools.OptionSeriesLinks SeriesLinks;
            internal global::DataFeed.OptionChainTradingClassExpirySelection ExpirySelection;
            internal global::galdaLio.Strategies.StrategyContext StrategyContext;
            internal global::IxroLio.Tools.SkewnessStatus Skewness;
            internal double Amount;
            internal StrikeDirection Direction;
            internal StrikeDirection SecondaryDirection;
            
            internal StrategyInputs() {
            }
        }
    }
}
