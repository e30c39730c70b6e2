using galdaLio;

namespace IxroLio.Portfolio.Views
{
    // The keyed security-name wrapper GridPartControl.Export calls, which no
    // file holds (the keyless one beside it, as Proxies.Missing.2's twin).
    public partial class ctlViewHistoryMesh
    {
        internal static string GetSecurityName<T0>(T0 security, int key1, int key2) where T0 : Security => security.Name;
    }
}
