namespace PortfolioCharts
{
    // The selection granularity StrategyPartControl.ActiveStrategyBinder sets (as the twin
    // AlertsPartControl.21), which no file holds.
    internal static partial class CastHelper
    {
        internal static void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity value, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.SelectionGranularity = value;
    }
}
