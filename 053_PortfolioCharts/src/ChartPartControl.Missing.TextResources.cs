namespace PortfolioCharts
{
    // The decoder-key type ChartPartControl.fixed hands a decoder (typeof; it
    // carries nothing), which no file holds.
    internal sealed partial class ChartPartControl
    {
        internal sealed class ChartTextResources { }
    }
}
