// The downside break-even (its upside twin reads strategyContext.UpsideBreakEven) and the strategy's file name,
// which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal static partial class KeyHelpers
    {
        internal static double GetDownsideBreakEven<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.DownsideBreakEven;
        internal static string GetStrategyFileName<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.FileName;
    }
}
