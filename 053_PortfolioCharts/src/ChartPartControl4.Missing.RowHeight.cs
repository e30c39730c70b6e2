using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The row height GridPartControl.ControlBuilding gives its grid, which no file holds.
    internal sealed partial class ChartPartControl4
    {
        internal static void SetDefaultRowHeight<T0>(T0 panel, int height, int key1, int key2) where T0 : GridPanel => panel.DefaultRowHeight = height;
    }
}
