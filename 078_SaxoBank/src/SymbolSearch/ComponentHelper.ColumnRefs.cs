/*
 * Thin static wrappers each perform one framework call on generically typed arguments: hooking a
 * form-closed handler, setting a JSON date format, creating a web request and opening its request
 * stream, adding a listener prefix, and reading a cancellation flag. Each argument is cast through
 * object to the concrete type the call needs. A nested class holds a panel and two grid columns.
 */
namespace SymbolSearch {
    internal sealed partial class ComponentHelper : DevComponents.DotNetBar.SuperGrid.GridPanel {
        [System.Security.SecuritySafeCritical]internal static void AttachFormClosed<T0,T1>(T1 c, T0 e, short l, char o) where T0 : class where T1 : System.Windows.Forms.Form{
            // A non-handler e throws InvalidCastException here.
            c.FormClosed += (System.Windows.Forms.FormClosedEventHandler)((object)(e));
        }
        [System.Security.SecuritySafeCritical]internal static void SetDateTimeFormat<T0,T1>(T1 c, T0 e, int l, short o) where T0 : class where T1 : Newtonsoft.Json.Converters.IsoDateTimeConverter{
            c.DateTimeFormat = (string)((object)(e));
        }
        [System.Security.SecuritySafeCritical]internal static System.Net.WebRequest CreateWebRequest<T0>(T0 c, short e, int l) where T0 : class{
            // c must be a string URI; any other type fails the cast.
            System.Runtime.Serialization.ISerializable t = System.Net.WebRequest.Create((string)(object)(c));
            return (object)t as System.Net.WebRequest;
        }
        [System.Security.SecuritySafeCritical]internal static System.IO.Stream OpenRequestStream<T0>(T0 c, short e, short l) where T0 : System.Net.WebRequest{
            System.IDisposable t = c.GetRequestStream();
            return (object)t as System.IO.Stream;
        }
        [System.Security.SecuritySafeCritical]internal static void AddListenerPrefix<T0,T1>(T1 c, T0 e, char l, short o) where T0 : class where T1 : System.Net.HttpListenerPrefixCollection{
            c.Add((string)(object)(e));
        }
        [System.Security.SecuritySafeCritical]internal static bool IsTokenCancelled<T0>(T0 c, int e, short l) where T0 : System.Threading.CancellationTokenSource{
            return c.IsCancellationRequested;
        }
        /// <summary>
        /// Plain holder whose fields start null until a caller assigns them.
        /// </summary>
        internal sealed class ColumnRefs {
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn FirstColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn SecondColumn;
            internal ColumnRefs() {
            }
        }
    }
}
