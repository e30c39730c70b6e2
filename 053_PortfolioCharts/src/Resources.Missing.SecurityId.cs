// The security's id (the twins set SourceSecurityID = security.ID), the alert panels' font names and the layout
// dialogs' titles, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read. The resource table these
// texts come from is not in the source, so each gives no text.
namespace IxroLio.Portfolio.Properties
{
    internal sealed partial class Resources
    {
        internal static System.Guid GetID<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.ID;
        internal static string RegularFont => string.Empty;
        internal static string TitleFont => string.Empty;
        internal static string UndefinedFont => string.Empty;
        internal static string eModelSuspended => string.Empty;
        internal static string ePText => string.Empty;
    }
}
