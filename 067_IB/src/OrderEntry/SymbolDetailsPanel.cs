using IBApi;

namespace OrderEntry
{
    // Holder of obfuscator proxies named SymbolDetailsPanel (the class of that name is not in this part).
    internal partial class SymbolDetailsPanel
    {
        /// <summary>
        /// Selector proxy: keys giving 39 cancel a single-position PnL subscription, 40 set the
        /// TWS server log level (sent once after login).
        /// </summary>
        internal static void RunAccountRequests<T>(T client, int id, int key1, char key2) where T : EClient
        {
            if ((key1 ^ key2) == 39)
                client.cancelPnLSingle(id);
            else
                client.setServerLogLevel(id);
        }

        /// <summary>The login panel's user name box and the credentials layout holding it.</summary>
        internal struct ControlGroup
        {
            internal DevComponents.DotNetBar.Controls.TextBoxX LotSizeBox;

            internal beeUI.beeTableLayoutPanel LayoutPanel;
        }
    }
}
