using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The second background colour HedgeHistoryChartPart.Settings gives its chart after
    // the first (as the twin ChartPartControl4.Layout sets BackColor, then BackSecondaryColor), which no file holds.
    internal sealed partial class HistogramSettingsControl
    {
        internal static void ApplyChartValue(Chart chart, Color color, int key1, int key2) => chart.BackSecondaryColor = color;
    }
}
