namespace PortfolioCharts
{
    // The nested type ctlPortfolioMonitor.PortfolioStats hands a decoder as key
    // (typeof; no text: its table is not in the source), which no file holds; it carries nothing.
    internal sealed partial class PortfolioHistogramControl
    {
        internal sealed class StrategyValueClosure { }
    }
}
