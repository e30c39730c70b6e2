namespace PortfolioCharts
{
    // The read-only setter StrategyPartControl.ActiveStrategyBinder calls on its panel (as
    // the twin AlertsPartControl.21 sets ReadOnly), which no file holds.
    internal static partial class JsonNetSerializer
    {
        internal static void SetReadOnly<T0>(T0 container, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer => container.ReadOnly = value;
    }
}
