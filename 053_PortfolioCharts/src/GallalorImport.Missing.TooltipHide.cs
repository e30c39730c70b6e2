// The grid tooltip's hide, which the GridPartControl/PortfolioGridControl2 pieces call and no file
// holds; the trailing key arguments are obfuscation and are not read.
namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        internal static void HideTooltip<T0>(T0 tooltip, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperTooltip => tooltip.HideTooltip();
    }
}
