using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The chart's second back colour ChartPanel.Settings sets (the gradient's bottom),
    // which no file holds.
    internal sealed partial class HistogramSettingsControl
    {
        internal static void SetChartBackSecondaryColor<T0>(T0 chart, Color color, int key1, int key2) where T0 : Chart => chart.BackSecondaryColor = color;
    }
}
