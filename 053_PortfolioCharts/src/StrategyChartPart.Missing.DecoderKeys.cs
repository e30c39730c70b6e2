namespace PortfolioCharts
{
    // The types StrategyChartPart.InitializeComponent's designer hands its decoders as keys
    // (typeof; no text: their table is not in the source), which no file holds; they carry nothing.
    internal sealed partial class StrategyChartPart
    {
        internal sealed class PartControlA { }
        internal sealed class PartControlB { }
    }
}
