// The alert panel title's row height, which the GridPartControl/PortfolioGridControl2 pieces call and
// no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class CashFlowSettingsControl
    {
        internal static void SetGridRowHeight<T0>(T0 title, int height, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridTitle => title.RowHeight = height;
    }
}
