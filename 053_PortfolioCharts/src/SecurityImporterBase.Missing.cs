using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The enabled test CashFlowChartPanel.AxisScale makes on each series before it scales an
    // axis (as the plain series.Enabled test of its second pass), which no file holds.
    internal abstract partial class SecurityImporterBase
    {
        internal static bool IsSeriesEnabled<T0>(T0 series, int key1, int key2) where T0 : Series => series.Enabled;
    }
}
