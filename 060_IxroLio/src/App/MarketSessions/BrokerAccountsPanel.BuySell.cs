// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace App.MarketSessions
{
    internal sealed partial class BrokerAccountsPanel
    {
        internal static bool IsInvalidValue(double value, char key1, int key2)
        {
            return IsInvalidValue(value);
        }
    }
}
