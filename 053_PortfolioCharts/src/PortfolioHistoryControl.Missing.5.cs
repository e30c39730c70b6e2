namespace PortfolioCharts
{
    // The nested types PayoffChartControl.Designer's decoder calls take as their keys (typeof),
    // which no file holds; they carry nothing.
    internal sealed partial class PortfolioHistoryControl
    {
        internal sealed class DateKeyFilter
        {
        }
    }
}
