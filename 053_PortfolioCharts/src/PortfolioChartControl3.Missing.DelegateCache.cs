namespace PortfolioCharts
{
    // The nested type CsvImport's decoder call takes as its key (typeof), which no
    // file holds; it carries nothing.
    internal sealed partial class PortfolioChartControl3
    {
        internal sealed class DelegateCache
        {
        }
    }
}
