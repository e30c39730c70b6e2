namespace PortfolioCharts
{
    // The nested types ChartPartControl2.Redraw, StrategyChartPart.InitializeComponent and the
    // portfolio report hand a decoder as keys (typeof; no text: its table is not in the source), which no file holds; they carry nothing.
    internal sealed partial class CommitmentPieChartPart
    {
        internal sealed class PercentOfTotal { }
        internal sealed class ValueAccumulator { }
        internal sealed class StrategyHolder { }
    }
}
