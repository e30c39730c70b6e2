namespace PortfolioCharts
{
    // A decoder-key type PortfolioView.2's designer takes, which no file holds.
    internal sealed partial class PortfolioSummaryControl
    {
    }
}
