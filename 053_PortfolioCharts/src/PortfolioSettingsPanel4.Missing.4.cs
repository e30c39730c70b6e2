// The part's auto-size switch, which the GridPartControl/PortfolioGridControl2 pieces call and no file
// holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsPanel4
    {
        internal static void SetAutoSizeAfterRedraw<T0>(T0 control, bool value, int key1, int key2) where T0 : IxroLio.UI.AbstractPartControl => control.AutoSizeAfterFullRedraw = value;
    }
}
