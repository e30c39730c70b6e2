using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace PortfolioCharts
{
    // The hit element type the chart's legend
    // click tests and the canvas colour the workspace's tab strip takes, which no file holds.
    internal sealed partial class CashFlowSettingsPanel
    {
        internal static ChartElementType GetHitTestElementType<T0>(T0 hit, int key1, char key2) where T0 : HitTestResult
        {
            return hit.ChartElementType;
        }

        internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int key1, char key2)
        {
            return parameters.CanvasColor;
        }
    }
}
