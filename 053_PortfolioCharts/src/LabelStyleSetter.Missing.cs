namespace PortfolioCharts
{
    // The tab control's switch PortfolioDashboard's designer sets between its name and
    // selected tab (the tabs' reordering, as the designers of the other tab controls set it there), which no file holds.
    internal static partial class LabelStyleSetter
    {
        internal static void SetReorderTabsEnabled<T0>(T0 tabControl, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControl => tabControl.ReorderTabsEnabled = value;
    }
}
