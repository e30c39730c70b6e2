// The grid lookup of an alert panel's container (as frmHedgeSettings.GetSuperGrid), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class HedgeSettingsForm2
    {
        internal static DevComponents.DotNetBar.SuperGrid.SuperGridControl GetSuperGrid<T0>(T0 element, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement => element.SuperGrid;
    }
}
