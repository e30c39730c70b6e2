using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The hit's element type and the axis labels' colour PortfolioChartControl3.2 calls; no file holds them.
    internal partial class Simulation
    {
        internal static ChartElementType GetChartElementType<T0>(T0 hit, char key1, int key2) where T0 : HitTestResult => hit.ChartElementType;

        internal static void SetLabelForeColor<T0>(T0 style, Color color, int key1, int key2) where T0 : LabelStyle => style.ForeColor = color;
    }
}
