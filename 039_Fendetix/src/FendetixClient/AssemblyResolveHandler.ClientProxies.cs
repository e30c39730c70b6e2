/*
 * Each static method forwards exactly one call, property read, property write or static read to
 * its target object or setting, and returns the result unchanged. Generic parameters constrained
 * only to class are cast through object to string, so callers must pass strings there. None of the
 * methods keep state of their own, so they can be called in any order.
 */
using System.Collections.Specialized;
using System.Security;
using System.Text;
using System.Threading.Tasks;

namespace FendetixClient
{
    internal sealed partial class AssemblyResolveHandler : SymbolManagerConnector.CurrencyDescription
    {
        [SecuritySafeCritical]
        internal static bool TextStartsWith<T0, T1>(T0 text, T1 prefix, char key1, short key2) where T0 : class where T1 : class
        {
            // Both arguments are cast to string, so a non-string argument throws
            // InvalidCastException. This StartsWith overload compares using the current culture,
            // not ordinally, and a null prefix throws.
            return ((string)(object)text).StartsWith((string)(object)prefix);
        }

        [SecuritySafeCritical]
        internal static bool ReadThreadSafeFlag<T0>(T0 flag, short key1, char key2) where T0 : calneVo.ThreadSafeBool
        {
            return flag.Value;
        }

        [SecuritySafeCritical]
        internal static byte[] EncodeText<T0, T1>(T1 encoding, T0 text, short key1, char key2) where T0 : class where T1 : Encoding
        {
            // Encoding.GetBytes throws ArgumentNullException for a null string.
            return encoding.GetBytes((string)(object)text);
        }

        [SecuritySafeCritical]
        internal static string ReadCollectionValue<T0, T1>(T1 collection, T0 name, int key1, short key2) where T0 : class where T1 : NameValueCollection
        {
            // Get returns null when the name is absent. When several values share one name, it
            // joins them with commas: "a" and "b" give "a,b".
            return collection.Get((string)(object)name);
        }

        [SecuritySafeCritical]
        internal static void SetPipelined<T0>(T0 client, bool value, int key1, char key2) where T0 : RestSharp.RestClient
        {
            client.Pipelined = value;
        }

        [SecuritySafeCritical]
        internal static Encoding GetAsciiEncoding(int key1, int key2)
        {
            // ASCII encoding replaces each character above 0x7F with '?', so "é" encodes to the
            // single byte 0x3F.
            return Encoding.ASCII;
        }

        [SecuritySafeCritical]
        internal static void SetSupportMultiple<T0>(T0 window, bool value, char key1, short key2) where T0 : DataFeed.SymbolSelectionWindow
        {
            window.SupportMultiple = value;
        }

        [SecuritySafeCritical]
        internal static double ReadLastTick<T0>(T0 symbol, int key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            return DataFeed.TickCache.TryGetLast(symbol);
        }

        [SecuritySafeCritical]
        internal static bool WaitForTask<T0>(T0 task, int timeout, char key1, char key2) where T0 : Task
        {
            // Wait returns false if the timeout in milliseconds passes first, and -1 waits
            // indefinitely. A faulted or cancelled task makes Wait throw AggregateException.
            return task.Wait(timeout);
        }

        [SecuritySafeCritical]
        internal static double ReadBarClose<T0>(T0 bar, short key1, int key2) where T0 : DataFeed.BarInterface
        {
            return bar.Close;
        }

        [SecuritySafeCritical]
        internal static string ReadCloseReason<T0>(T0 args, short key1, short key2) where T0 : WebSocketSharp.CloseEventArgs
        {
            return args.Reason;
        }

        [SecuritySafeCritical]
        internal static bool IsDisconnectEmailEnabled(char key1, char key2)
        {
            return beeSettings.Fendetix.NotifyDisconnectViaEMail;
        }

        [SecuritySafeCritical]
        internal static string DecodeBytes<T0>(T0 encoding, byte[] bytes, short key1, int key2) where T0 : Encoding
        {
            // GetString throws ArgumentNullException for a null array.
            return encoding.GetString(bytes);
        }

        [SecuritySafeCritical]
        internal static void SetDrawMode<T0>(T0 comboBox, System.Windows.Forms.DrawMode mode, short key1, int key2) where T0 : System.Windows.Forms.ComboBox
        {
            comboBox.DrawMode = mode;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetBorderStyle<T0>(T0 textBox, short key1, int key2) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
        {
            return textBox.Border;
        }

        [SecuritySafeCritical]
        internal static void DisconnectBook<T0>(T0 book, int key1, int key2) where T0 : DataFeed.CtlBaseBook
        {
            book.Disconnect();
        }

        [SecuritySafeCritical]
        internal static string ReadSymbolName<T0>(T0 symbol, char key1, short key2) where T0 : DataFeed.SymbolSelection
        {
            return symbol.Name;
        }
    }
}
