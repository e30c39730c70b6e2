using DevComponents.DotNetBar.SuperGrid;

namespace PortfolioCharts
{
    // The keyed row-height wrapper GridPartControl.ControlBuilding's designer calls, which
    // no file holds (as SetVirtualRowHeight(panel, height) in StrategyChartPart.ControlHolders).
    internal sealed partial class StrategyChartPart
    {
        internal static void SetVirtualRowHeight<T0>(T0 panel, int height, int key1, int key2) where T0 : GridPanel => panel.VirtualRowHeight = height;
    }
}
