namespace PortfolioCharts
{
    // The nested types PortfolioCharts.CashFlowChartControl's decoder calls take as their keys (typeof),
    // which no file holds; they carry nothing.
    internal sealed partial class StrategyGridForm
    {
        internal sealed class KeySelectorCache
        {
        }
    }
}
