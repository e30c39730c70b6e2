namespace PortfolioCharts
{
    // The header's layout table PayoffChartControl's designer creates and fills; no piece declares it.
    internal sealed partial class PayoffChartControl
    {
        private beeUI.beeTableLayoutPanel layoutTable;
    }
}
