using System.Threading;
using IBApi;

namespace OrderEntry
{
    // Holder of obfuscator helpers named ItemGridControl; its string table is not in the source,
    // so its decoders return no text.
    internal partial class ItemGridControl
    {
        /// <summary>The dispatcher's client socket and its sending thread.</summary>
        internal sealed class ConnectionState2
        {
            internal EClientSocket clientSocket;
            internal Thread workerThread;
        }

        internal static string ReadResourceName(int key1, char key2, int key3, long key4)
        {
            return string.Empty;
        }

        internal static string ReadResourceString(int key1, int key2, int key3)
        {
            return string.Empty;
        }
    }
}
