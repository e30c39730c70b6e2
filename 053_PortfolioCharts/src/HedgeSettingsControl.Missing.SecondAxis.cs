using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The axis ChartPartControl4's designer styles as its second (AxisY, as its
    // twin ChartPartControl.fixed sets it) and a hidden series colour (its table is not in the source: empty), which no file holds.
    internal sealed partial class HedgeSettingsControl
    {
        internal static Axis GetSecondAxis(ChartArea area, int key1, int key2) => area.AxisY;

        internal static Color ColorFromSeed(int key1, int key2) => Color.Empty;
    }
}
