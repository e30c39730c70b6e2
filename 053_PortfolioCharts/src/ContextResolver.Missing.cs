using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The strategy's underlying PortfolioGridControl2.CellToolTips leaves out of its
    // legs, read through this class as its twin CastHelper.GetUnderlying (Proxies.Missing.2) reads it; no file holds it.
    internal static partial class ContextResolver
    {
        internal static Underlying GetUnderlying<T0>(T0 context, int key1, int key2) where T0 : StrategyContext => context.MainUnderlying;
    }
}
