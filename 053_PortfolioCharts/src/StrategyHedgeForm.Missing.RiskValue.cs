// The upside break-even wrapper (its twin line reads strategyContext.UpsideBreakEven), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class StrategyHedgeForm
    {
        internal static double GetRiskValue<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.UpsideBreakEven;
    }
}
