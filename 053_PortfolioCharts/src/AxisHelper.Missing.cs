using galdaLio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The strategy's main underlying and amount ComputeContext sums by
    // underlying, and the loss alert's reference amount PortfolioGridControl2.AlertCommands reads (its maximum risk, else its
    // commitment, as FormRenameStrategy's), which no file holds.
    internal partial class AxisHelper
    {
        internal static Security GetStrategyUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext => strategy.MainUnderlying;

        internal static double GetStrategyAmount<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext => strategy.TotalAmount;

        internal static double GetReferenceValue<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext => (key1 ^ key2) == 76 ? strategy.MaxRisk : strategy.Commitment;
    }
}
