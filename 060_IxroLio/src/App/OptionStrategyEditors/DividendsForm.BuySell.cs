// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
using galdaLio;

namespace App.OptionStrategyEditors
{
    internal partial class DividendsForm
    {
        internal static string GetSecurityName<T0>(T0 security, char key1, char key2) where T0 : Security
        {
            return security.Name;
        }
    }
}
