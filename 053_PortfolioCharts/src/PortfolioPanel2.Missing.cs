namespace PortfolioCharts
{
    // The nested types PortfolioCharts.CashFlowChartControl's decoder calls take as their keys (typeof),
    // which no file holds; they carry nothing.
    sealed partial class PortfolioPanel2
    {
        internal sealed class KeySelector
        {
        }
    }
}
