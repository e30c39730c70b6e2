/*
 * Static helpers for BookSettingsPanel, each forwarding to exactly one framework, control or API
 * member. They cover file and assembly lookup, delegate removal, stream and setting reads, grid,
 * panel and input properties, combo-leg fields, and disposal. Each method returns or sets just
 * what that one call yields, so callers get the library's behaviour, exceptions included. The
 * helpers hold no state and need no call order. The generic constraints only fix the type on which
 * the wrapped member is resolved.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IBApi;

namespace SymbolGrid
{
  internal sealed partial class BookSettingsPanel : UserControl
  {
    [System.Security.SecuritySafeCritical]
    internal static Assembly LoadEntryAssembly(short keyA, int keyB)
    {
      // GetEntryAssembly returns null when the process was not started from a managed executable,
      // so callers must allow for a null result.
      return Assembly.GetEntryAssembly();
    }

    [System.Security.SecuritySafeCritical]
    internal static bool CheckFileExists<TPath>(TPath path, char keyA, char keyB) where TPath : class
    {
      // The double cast compiles for any reference type but throws InvalidCastException at run
      // time unless path is a string or null. File.Exists returns false for null, for bad paths
      // and on access errors rather than throwing.
      return File.Exists((string)(object)path);
    }

    [System.Security.SecuritySafeCritical]
    internal static Delegate RemoveDelegate<TSource, TValue>(TSource source, TValue value, int keyA, short keyB)
      where TSource : Delegate
      where TValue : Delegate
    {
      // Delegate.Remove drops the last occurrence of value's invocation list from source. The
      // result is null if nothing remains, and source comes back unchanged if value is null or not
      // found.
      return Delegate.Remove(source, value);
    }

    [System.Security.SecuritySafeCritical]
    internal static double AbsoluteDouble(double value, char keyA, short keyB)
    {
      // Math.Abs leaves NaN as NaN and maps -0.0 and negative infinity to their positive forms.
      return Math.Abs(value);
    }

    [System.Security.SecuritySafeCritical]
    internal static IEnumerator GetCollectionEnumerator<TCollection>(TCollection collection, int keyA, int keyB)
      where TCollection : CollectionBase
    {
      return collection.GetEnumerator();
    }

    [System.Security.SecuritySafeCritical]
    internal static bool ReadFilteringFlag<TColumn>(TColumn column, char keyA, char keyB)
      where TColumn : GridColumn
    {
      return column.IsFilteringEnabled;
    }

    [System.Security.SecuritySafeCritical]
    internal static ItemStyle ReadPanelStyle<TPanel>(TPanel panel, char keyA, short keyB)
      where TPanel : PanelEx
    {
      return panel.Style;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetPanelBorder<TPanel>(TPanel panel, System.Windows.Forms.BorderStyle style, short keyA, char keyB)
      where TPanel : System.Windows.Forms.Panel
    {
      panel.BorderStyle = style;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetIncrement<TInput>(TInput input, double increment, int keyA, short keyB)
      where TInput : DoubleInput
    {
      input.Increment = increment;
    }

    [System.Security.SecuritySafeCritical]
    internal static byte[] ReadStreamBytes<TStream>(TStream stream, char keyA, int keyB)
      where TStream : MemoryStream
    {
      return stream.ToArray();
    }

    [System.Security.SecuritySafeCritical]
    internal static string ReadComboAction<TLeg>(TLeg leg, int keyA, short keyB)
      where TLeg : ComboLeg
    {
      return leg.Action;
    }

    [System.Security.SecuritySafeCritical]
    internal static string ReadDesignatedLocation<TLeg>(TLeg leg, short keyA, int keyB)
      where TLeg : ComboLeg
    {
      return leg.DesignatedLocation;
    }

    [System.Security.SecuritySafeCritical]
    internal static Stream OpenResponseStream<TResponse>(TResponse response, int keyA, int keyB)
      where TResponse : WebResponse
    {
      return response.GetResponseStream();
    }

    [System.Security.SecuritySafeCritical]
    internal static object ReadSetting<TSettings, TName>(TSettings settings, TName name, char keyA, int keyB)
      where TSettings : SettingsBase
      where TName : class
    {
      // Same cast rule as CheckFileExists: name must be a string or null. The setting comes back
      // boxed as object for the caller to cast.
      return settings[(string)(object)name];
    }

    [System.Security.SecuritySafeCritical]
    internal static string[] SplitText<TText>(TText text, char[] separators, StringSplitOptions options, char keyA, short keyB)
      where TText : class
    {
      // Example: "a,,b" split on ',' gives ["a","","b"] with StringSplitOptions.None but ["a","b"]
      // with RemoveEmptyEntries.
      return ((string)(object)text).Split(separators, options);
    }

    [System.Security.SecuritySafeCritical]
    internal static int CountExpiries<TChain>(TChain chain, char keyA, short keyB)
      where TChain : OptionChain
    {
      return chain.ExpiriesCount;
    }

    [System.Security.SecuritySafeCritical]
    internal static void CloseConnection<TConnection>(TConnection connection, int keyA, char keyB)
      where TConnection : SQLiteConnection
    {
      connection.Dispose();
    }

    [System.Security.SecuritySafeCritical]
    internal static void DisposeHandle<THandle>(THandle handle, short keyA, short keyB)
      where THandle : WaitHandle
    {
      // Once disposed, the handle must not be waited on or signalled again.
      handle.Dispose();
    }
  }
}
