// The currency symbol 053's PortfolioGridControl2.6 gives a currency
// cell of a strategy figure; it is GetPropertyCurrencySymbol's, as the twins PortfolioColorSettingsControl/PortfolioSettingsControl.GetCurrencySymbol read it.
namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        public object GetCurrencySymbol(Properties property) => GetPropertyCurrencySymbol(property);
    }
}
