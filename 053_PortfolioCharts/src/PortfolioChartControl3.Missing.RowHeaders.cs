namespace PortfolioCharts
{
    // The row-header switch StrategyPartControl.ActiveStrategyBinder sets on its panel
    // (ShowRowHeaders), which no file holds.
    internal sealed partial class PortfolioChartControl3
    {
        internal static void SetRowHeadersVisible<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.ShowRowHeaders = value;
    }
}
