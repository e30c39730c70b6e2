namespace PortfolioCharts
{
    // The grid refresh PortfolioGridControl2.Redraw runs on the panel and
    // row it clears or removes, which no file holds; reading: a re-render of the element.
    internal static partial class ChartAreaPositioner
    {
        internal static void Refresh<T0>(T0 element, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.InvalidateRender();
    }
}
