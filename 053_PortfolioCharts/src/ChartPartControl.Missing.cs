namespace PortfolioCharts
{
    // The once-only flag ChartPartControl.designer's AttachResourceResolver tests and sets
    // under its lock, which no piece declares.
    internal sealed partial class ChartPartControl
    {
        private static bool isLoaded;
    }
}
