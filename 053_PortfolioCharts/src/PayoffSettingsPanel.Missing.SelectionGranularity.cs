// The alert panels' selection granularity, which the GridPartControl/PortfolioGridControl2 pieces call
// and no file holds; the trailing key arguments are obfuscation and are not
// read.
namespace PortfolioCharts
{
    internal sealed partial class PayoffSettingsPanel
    {
        internal static void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.SelectionGranularity = value;
    }
}
