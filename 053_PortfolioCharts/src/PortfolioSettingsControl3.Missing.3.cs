// The strategy figure CryptoPRO.Portfolio's ContextClosure.AddScaledValue adds up through PortfolioSettingsControl3, which no file holds.
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsControl3
    {
        // reading: keys XOR 16, one getter; its name says a greek and its sibling AddStrategyValue sums an _AssetCurrency figure: the strategy's delta in asset currency
        internal static double SelectGreekValue<T0>(T0 context, int key1, int key2) where T0 : StrategyContext => context.Delta_AssetCurrency;
    }
}
