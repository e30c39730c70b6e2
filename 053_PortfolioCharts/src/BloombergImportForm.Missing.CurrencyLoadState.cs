namespace PortfolioCharts
{
    // The nested type HedgeSummaryPanel.ChartSettings (SaveChartToFile) hands its string decoder as a key, which no file holds; the decoder's table is
    // not in the source, so the type holds nothing.
    internal sealed partial class BloombergImportForm
    {
        internal sealed class CurrencyLoadState
        {
        }
    }
}
