// The column layout's open/save error texts, which the GridPartControl/PortfolioGridControl2 pieces
// call and no file holds; the trailing key arguments are obfuscation and are
// not read. The resource table these texts come from is not in the source, so each gives no text.
namespace IxroLio.Portfolio.Resources.Controls
{
    internal static partial class ctlPortfolio
    {
        internal static string GetSaveLayoutErrorText() => string.Empty;
        internal static string PortfolioOpen() => string.Empty;
        internal static string PortfolioSave() => string.Empty;
        internal static string Missing() => string.Empty;
        internal static string GetParent() => string.Empty;
    }
}
