using System.Drawing;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The clip rectangle's reads and the chart's second background colour
    // SimulationChartPanel paints with (its keys' XOR picks: 42 the height it skips an empty area on, 43 the top it draws its
    // border from), and the int StrategyPartControl.WorkflowMenus writes its column layout with, which no file holds.
    internal sealed partial class PayoffSettingsPanel
    {
        internal static int GetRectangleValue(ref Rectangle rectangle, int key1, int key2)
        {
            switch ((key1 ^ key2) - 42)
            {
                case 0:
                    return rectangle.Height;
                case 1:
                    return rectangle.Y;
                default:
                    return 0;
            }
        }

        internal static Color GetChartBackColor(Chart chart, int key1, int key2) => chart.BackSecondaryColor;

        internal static void WriteValue(BinaryWriter writer, int value, int key1, int key2) => writer.Write(value);
    }
}
