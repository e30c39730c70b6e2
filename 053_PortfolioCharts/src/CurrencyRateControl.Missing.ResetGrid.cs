// The grid wrapper GridPartControl.GridRefresh calls on CurrencyRateControl before it drops rows, which no file holds.
namespace PortfolioCharts
{
    internal sealed partial class CurrencyRateControl
    {
        // clears the container's rows, as its twin CtlSimpleChain.ResetGridContainer (047)
        internal static void ResetSuperGrid<T0>(T0 container, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer => container.Rows.Clear();
    }
}
