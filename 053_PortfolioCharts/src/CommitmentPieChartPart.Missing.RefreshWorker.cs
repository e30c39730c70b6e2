namespace PortfolioCharts
{
    // The nested types SimulationSettingsPanel's decoder calls take as their keys (typeof),
    // which no file holds; they carry nothing.
    internal sealed partial class CommitmentPieChartPart
    {
        internal sealed class FixedColor
        {
        }

        internal sealed class RefreshWorker
        {
        }
    }
}
