using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The axis line colour ChartPartControl.Styling, PortfolioCharts.bd and
    // PortfolioHistoryControl.Settings set through this class, which no file holds.
    internal sealed partial class PortfolioSimulationWizard
    {
        internal static void SetAxisLineColor<T0>(T0 axis, Color color, int key1, int key2) where T0 : Axis => axis.LineColor = color;
    }
}
