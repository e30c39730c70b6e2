using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The grid line colour setter ChartPartControl3.ViewSettings calls, which no file holds.
    internal sealed partial class PortfolioTabsControl
    {
        internal static void SetGridLineColor<T0>(T0 grid, Color color, int key1, int key2) where T0 : Grid => grid.LineColor = color;
    }
}
