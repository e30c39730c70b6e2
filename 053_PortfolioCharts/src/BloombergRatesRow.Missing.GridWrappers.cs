// The alert panel's edit switch and the tooltip's body image, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class BloombergRatesRow
    {
        internal static void SetAllowEdit<T0>(T0 panel, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.AllowEdit = value;
        internal static System.Drawing.Image GetBodyImage<T0>(T0 info, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperTooltipInfo => info.BodyImage;
    }
}
