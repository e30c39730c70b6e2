using IBApi;

namespace IB
{
    // Holder of obfuscator proxies named ctlBookSettings; its string table is not in the source,
    // so its decoder returns no text.
    internal partial class ctlBookSettings
    {
        internal static string ႠႥ(int key1, char key2)
        {
            return string.Empty;
        }

        internal static string DecodeString(int key1, int key2, object key3)
        {
            return string.Empty;
        }

        internal static string DecodeText(int key1, int key2, object key3)
        {
            return string.Empty;
        }

        internal static string DecryptString(int key1, int key2, object key3)
        {
            return string.Empty;
        }

        /// <summary>Cancels a positions-by-model subscription (the dispatcher's position cancel request).</summary>
        internal static void cancelPositionsMulti<T>(T client, int requestId, int key1, int key2) where T : EClient
        {
            client.cancelPositionsMulti(requestId);
        }
    }
}
