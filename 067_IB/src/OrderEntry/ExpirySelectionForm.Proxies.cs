using IBApi;

namespace OrderEntry
{
    // Obfuscator proxies that the request dispatcher calls on ExpirySelectionForm.
    partial class ExpirySelectionForm
    {
        /// <summary>
        /// Selector proxy: keys giving 71 cancel an account summary (sent when its end arrives),
        /// 72 cancel tick-by-tick data.
        /// </summary>
        internal static void ႳႠ<T>(T client, int id, int key1, char key2) where T : EClient
        {
            if ((key1 ^ key2) == 71)
                client.cancelAccountSummary(id);
            else
                client.cancelTickByTickData(id);
        }

        /// <summary>Cancels a historical data request.</summary>
        internal static void cancelHistoricalData<T>(T client, int id, char key1, int key2) where T : EClient
        {
            client.cancelHistoricalData(id);
        }
    }
}
