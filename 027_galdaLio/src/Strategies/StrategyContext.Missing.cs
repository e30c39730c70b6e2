// Members of StrategyContext that a caller uses and no file holds (060 ctlStrategyPropertiesHorizontal, the
// properties strip 050's hedging views show), modelled on their siblings Realized, Realized_AssetCurrency and BrokerCosts:
// values the strategy holds, set only from inside it.
namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        public double RealizedPnlWithCosts { get; private set; }

        public double RealizedPnlWithCosts_AssetCurrency { get; private set; }
    }
}
