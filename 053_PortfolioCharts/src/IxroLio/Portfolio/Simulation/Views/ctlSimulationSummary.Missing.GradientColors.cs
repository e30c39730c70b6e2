using System.Drawing;
using DevComponents.DotNetBar.Rendering;

namespace IxroLio.Portfolio.Simulation.Views
{
    // The tab strip background colours its constructor sets, which no
    // file holds.
    public partial class ctlSimulationSummary
    {
        internal static void SetGradientColors<T0>(T0 colorTable, Color[] colors, int key1, char key2) where T0 : SuperTabLinearGradientColorTable
        {
            colorTable.Colors = colors;
        }
    }
}
