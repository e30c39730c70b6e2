namespace PortfolioCharts
{
    // Written for ctlIxroLioPortfolio's closure (H053aw): a decoder-key type PortfolioView.2's designer takes, which no file holds.
    internal sealed partial class PortfolioSummaryControl
    {
    }
}
