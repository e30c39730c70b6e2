using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The strategy's disposed test the portfolio window's importers, security factory
    // and SimulationSettingsPanel make before touching a strategy (IsReady its negation); no file holds it.
    internal static partial class StrategyHelpers
    {
        internal static bool GetIsDisposed<T0>(T0 context, char key1, int key2) where T0 : StrategyContext => context.IsDisposed;

        internal static bool IsDisposed<T0>(T0 context, char key1, int key2) where T0 : StrategyContext => context.IsDisposed;

        internal static bool IsInvalid(StrategyContext context, char key1, int key2) => context.IsDisposed;

        internal static bool IsExcluded(StrategyContext context, char key1, int key2) => context.IsDisposed;

        internal static bool IsReady(StrategyContext context, char key1, int key2) => !context.IsDisposed;
    }
}
