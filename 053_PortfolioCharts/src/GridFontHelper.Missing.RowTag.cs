namespace PortfolioCharts
{
    // The row's tag StrategyPartControl.ActiveStrategyBinder reads its security from (as
    // the twin AlertsPartControl.22), which no file holds.
    internal static partial class GridFontHelper
    {
        internal static object GetTag<T0>(T0 element, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.Tag;
    }
}
