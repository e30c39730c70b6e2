// The strategies grid's file-name formats and save-error texts, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read. The resource table these texts come from is not in the
// source, so each gives no text.
namespace IxroLio.Portfolio.Resources.Controls
{
    internal static partial class ctlStrategiesGrid
    {
        internal static string FileNameFormat() => string.Empty;
        internal static string IndexedFileNameFormat() => string.Empty;
        internal static string SaveErrorCaption() => string.Empty;
        internal static string SaveErrorText() => string.Empty;
    }
}
