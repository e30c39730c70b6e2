namespace PortfolioCharts
{
    // The decoder-key types SecurityFactory.Import hands a decoder (typeof; they
    // carry nothing), which no file holds.
    internal sealed partial class ChartPartControl4
    {
        internal sealed class LabelSelectors { }

        internal sealed class StrategyClosure { }
    }
}
