namespace PortfolioCharts
{
    // The strategy's margin offset ChartPartControl.Histogram adds up (ImportHelper's
    // GetStrategyOffset, the same keys) and the realized vega ChartPointRangeForm.ChartRefresh adds to the unrealized one, which no file holds.
    internal static partial class GridFontHelper
    {
        internal static double GetStrategyOffset<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.MarginBaseline_AssetCurrency;

        internal static double GetRealizedRisk(galdaLio.Strategies.StrategyContext context, int key1, int key2) => context.RealizedVega_AssetCurrency;
    }
}
