/*
 * Static pass-through helpers for the panel: each method forwards to a single member of a text
 * reader, web request, collection, SQLite command, HTTP form content, component, settings object,
 * broker order type, time zone lookup or stopwatch, and returns any result unchanged. Generic
 * arguments typed only as class are cast through object to string, so a non-string argument throws
 * InvalidCastException while null passes through. The methods keep no state and need no call
 * order.
 */
using System.ComponentModel;
using System.Collections;

using DataFeed;
using IBApi;

namespace OrderEntry {
    internal sealed partial class SymbolSelectionPanel : System.Windows.Forms.UserControl {
        [System.Security.SecuritySafeCritical]
        internal static string ReadNextLine<T0>(T0 b, short c, short e) where T0 : System.IO.TextReader {
            // ReadLine returns null at end of input rather than throwing.
            return b.ReadLine();
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetRequestMethod<T0, T1>(T0 b, T1 c, char e, char f) where T0 : System.Net.WebRequest where T1 : class {
            b.Method = (string)(object)c;
        }
        [System.Security.SecuritySafeCritical]
        internal static IDictionaryEnumerator GetHashtableEnumerator<T0>(T0 b, short c, int e) where T0 : System.Collections.Hashtable {
            // Hashtable enumeration follows bucket order, not insertion order, and changing the
            // table while enumerating makes the enumerator throw.
            return b.GetEnumerator();
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Data.SQLite.SQLiteParameterCollection GetCommandParameters<T0>(T0 b, char c, int e) {
            // The generic type is unconstrained, so this cast throws InvalidCastException unless b
            // is an SQLiteCommand.
            return ((System.Data.SQLite.SQLiteCommand)(object)b).Parameters;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetAccount<T0, T1>(T0 b, T1 c, char e, char f) where T0 : BrokerOrderParameters where T1 : class {
            b.Account = (string)(object)c;
        }
        [System.Security.SecuritySafeCritical]
        internal static bool AreGuidsDifferent(System.Guid b, System.Guid c, int e, short f) {
            // Guids compare by value over all their bytes, so two separately created Guids with
            // equal contents count as not different.
            return b != c;
        }
        [System.Security.SecuritySafeCritical]
        internal static void AddContentPart<T0, T1, T2>(T0 b, T1 c, T2 e, char f, int k) where T0 : System.Net.Http.MultipartFormDataContent where T1 : System.Net.Http.HttpContent where T2 : class {
            // The string becomes the form field name of the added part.
            b.Add(c, (string)(object)e);
        }
        [System.Security.SecuritySafeCritical]
        internal static void DisposeComponent<T0>(T0 b, char c, int e) where T0 : System.ComponentModel.Component {
            // Disposing a Component also removes it from its site's container and raises its
            // Disposed event.
            b.Dispose();
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Collections.IEnumerator GetXmlNodeEnumerator<T0>(T0 b, int c, char e) where T0 : System.Xml.XmlNodeList {
            return b.GetEnumerator();
        }
        [System.Security.SecuritySafeCritical]
        internal static bool EndsWithText<T0, T1>(T0 b, T1 c, char e, char f) where T0 : class where T1 : class {
            // The one-argument EndsWith compares using the current culture, and a null suffix
            // throws ArgumentNullException.
            return ((string)(object)b).EndsWith((string)(object)c);
        }
        [System.Security.SecuritySafeCritical]
        internal static void SaveSettings<T0>(T0 b, int c, short e) where T0 : System.Configuration.SettingsBase {
            b.Save();
        }
        [System.Security.SecuritySafeCritical]
        internal static BrokerOrderParameters CloneOrderParameters<T0>(T0 b, int c, int e) where T0 : BrokerOrderParameters {
            return BrokerOrderParameters.CreateCopyOrEmpty(b);
        }
        [System.Security.SecuritySafeCritical]
        internal static string GetOrderId<T0>(T0 b, int c, int e) where T0 : SingleRealMarketOrder {
            object orderId = b.OrderID;
            // The as cast yields null when OrderID holds a non-string value, such as a boxed
            // number, instead of throwing.
            return orderId as string;
        }
        [System.Security.SecuritySafeCritical]
        internal static bool ReadBracketFlag<T0>(T0 b, int c, char e) where T0 : OrderRequest {
            return b.HasBrackets;
        }
        [System.Security.SecuritySafeCritical]
        internal static MultiLegSymbol GetMultiLegSymbol<T0>(T0 b, short c, char e) where T0 : MultiLegOrderRequest {
            return b.MultiLeg;
        }
        [System.Security.SecuritySafeCritical]
        internal static System.TimeZoneInfo ConvertToTimeZone<T0>(T0 b, short c, int e) where T0 : class {
            // TZConvert accepts both IANA and Windows zone ids and throws
            // TimeZoneNotFoundException for an unknown id.
            return TimeZoneConverter.TZConvert.GetTimeZoneInfo((string)(object)b);
        }
        [System.Security.SecuritySafeCritical]
        internal static decimal GetTotalQuantity<T0>(T0 b, short c, short e) where T0 : IBApi.Order {
            return b.TotalQuantity;
        }
        [System.Security.SecuritySafeCritical]
        internal static void RestartTimer<T0>(T0 b, char c, int e) where T0 : System.Diagnostics.Stopwatch {
            // Restart stops the stopwatch, zeroes its elapsed time and starts it again, whereas
            // Reset would leave it stopped.
            b.Restart();
        }
    }
}
