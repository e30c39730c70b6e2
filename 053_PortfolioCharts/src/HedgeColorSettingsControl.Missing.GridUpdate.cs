// The alert panel's update start (its pieces end it with EndDataUpdate), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class HedgeColorSettingsControl
    {
        internal static void BeginGridUpdate<T0>(T0 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.BeginDataUpdate();
    }
}
