// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
using galdaLio;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview
    {
        internal static string GetCurrencySymbol<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            return security.CurrencySymbol;
        }
    }
}
