// The part's auto-size switch, which the closure's GridPartControl/PortfolioGridControl2 pieces call and no file
// holds (left out with the part's knot of files); the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsPanel4
    {
        internal static void SetAutoSizeAfterRedraw<T0>(T0 control, bool value, int key1, int key2) where T0 : IxroLio.UI.AbstractPartControl => control.AutoSizeAfterFullRedraw = value;
    }
}
