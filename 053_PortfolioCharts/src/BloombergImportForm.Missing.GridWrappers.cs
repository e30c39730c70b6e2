using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The wrappers GridPartControl.ControlBuilding's designer calls on BloombergImportForm
    // and no file holds: a grid panel switch (reading: AllowRowHeaderResize, the first switch of the twin
    // ctlStrategiesQuickAlerts.ConfigureGridPanel, where the designer lists the Allow* settings) and the detail panel style's
    // text alignment.
    internal sealed partial class BloombergImportForm
    {
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int key1, char key2) where T0 : GridPanel => panel.AllowRowHeaderResize = value;

        internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, int key1, int key2) where T0 : ItemStyle => style.Alignment = alignment;
    }
}
