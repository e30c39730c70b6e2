namespace PortfolioCharts
{
    // The event's cell StrategyPartControl.CellToolTips's tooltip handler reads, which
    // no file holds; the keys are obfuscation and are not read.
    internal sealed partial class PortfolioSettingsControl
    {
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 e, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellEventArgs => e.GridCell;
    }
}
