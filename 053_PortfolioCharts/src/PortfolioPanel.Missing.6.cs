namespace PortfolioCharts
{
    // The grid's update start StrategyPartControl.ActiveStrategyBinder calls (as the twin
    // AlertsPartControl.21 calls BeginDataUpdate), which no file holds.
    internal sealed partial class PortfolioPanel
    {
        internal static void BeginGridUpdate<T0>(T0 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.BeginDataUpdate();
    }
}
