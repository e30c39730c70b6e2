using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The point-values getter HedgeHistoryPanel.Helpers reads a chart
    // point's first value through, which no file holds.
    internal sealed partial class HedgeSummaryPanel
    {
        internal static double[] GetPointValues<T0>(T0 point, int key1, int key2) where T0 : DataPoint
        {
            return point.YValues;
        }
    }
}
