using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The future's parent underlying (as the twin PortfolioChartControl reads it), the chart's legends and a
    // decoder-key type PortfolioChartControl3.2 calls; no file holds them.
    internal static partial class FontFactory
    {
        internal static Underlying GetCurrentFuture<T0>(T0 future, int key1, int key2) where T0 : UnderlyingFuture => future.Underlying;

        internal static LegendCollection GetLegends<T0>(T0 chart, char key1, char key2) where T0 : Chart => chart.Legends;

        internal sealed class FontEntry
        {
        }
    }
}
