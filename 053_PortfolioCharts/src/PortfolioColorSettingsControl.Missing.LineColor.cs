using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The axis line colour setter ChartPartControl3.ViewSettings calls, which no file holds.
    internal sealed partial class PortfolioColorSettingsControl
    {
        internal static void SetLineColor<T0>(T0 axis, Color color, int key1, int key2) where T0 : Axis => axis.LineColor = color;
    }
}
