using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // The row styles and the RGB colour SimulationAnalysisView's and
    // ChartPartControl4's designers read, which no file holds; the trailing keys are obfuscation.
    internal sealed partial class PortfolioSettingsPanel
    {
        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 table, int key1, int key2) where T0 : TableLayoutPanel => table.RowStyles;

        internal static Color MakeColor(int red, int green, int blue, int key1, int key2) => Color.FromArgb(red, green, blue);
    }
}
