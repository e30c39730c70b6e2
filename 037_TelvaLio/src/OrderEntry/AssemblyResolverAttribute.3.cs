/*
 * Each helper forwards a single call or property access to a framework or library object, so
 * callers can reach these members through generic, constraint-checked methods. The helpers are
 * independent: none stores state, and they can be called in any order. Values typed as generic
 * parameters are cast through object to their concrete types before use.
 */
namespace OrderEntry
{
    internal sealed partial class AssemblyResolverAttribute : System.Attribute
    {
        [System.Security.SecuritySafeCritical]
        internal static string FormatString<T0, T1>(T0 e, T1 m, short u, char @as)
        where T0 : class
        {
            System.IConvertible bw = default(System.IConvertible);
            // The first argument is the format string and the second is its only argument, so "{0}
            // lots" with 5 yields "5 lots". Holding the result as IConvertible and casting it back
            // works because string implements that interface.
            bw = string.Format((string)(object)e, m);
            return (string)(object)bw;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlHeight<T0>(T0 e, int m, short u, int @as)
        where T0 : System.Windows.Forms.Control
        {
            e.Height = m;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetButtonImage<T0, T1>(T0 e, T1 m, char u, int @as)
        where T0 : DevComponents.DotNetBar.ButtonX
        where T1 : System.Drawing.Image
        {
            e.Image = m;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTabItemColor<T0>(T0 e, DevComponents.DotNetBar.eTabItemColor m, char u, int @as)
        where T0 : DevComponents.DotNetBar.SuperTabItem
        {
            e.PredefinedColor = m;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperTabControlPanel GetSelectedPanel<T0>(T0 e, short m, char u)
        where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return e.SelectedPanel;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridRows<T0>(T0 e, char m, int u)
        where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            return e.Rows;
        }

        [System.Security.SecuritySafeCritical]
        internal static long SeekStream<T0>(T0 e, long m, System.IO.SeekOrigin u, int @as, int br)
        where T0 : System.IO.Stream
        {
            // Seek returns the new absolute position, so an offset of -8 from SeekOrigin.End on a
            // 100-byte stream returns 92.
            return e.Seek(m, u);
        }

        [System.Security.SecuritySafeCritical]
        internal static double ReadDoubleValue<T0>(T0 e, short m, char u)
        where T0 : System.IO.BinaryReader
        {
            // Reads eight bytes as a little-endian double and advances the reader by eight bytes.
            return e.ReadDouble();
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Configuration.SettingsBase SynchronizeSettings<T0>(T0 e, short m, int u)
        where T0 : System.Configuration.SettingsBase
        {
            // Returns a wrapper whose property access is synchronized, rather than changing the
            // settings object that was passed in.
            return System.Configuration.SettingsBase.Synchronized(e);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsLater(System.DateTime e, System.DateTime m, char u, char @as)
        {
            // The comparison is strict, so two equal times return false.
            return e > m;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpect100Continue(bool e, short m, short u)
        {
            // This is a process-wide setting for service points, not one tied to a single request.
            System.Net.ServicePointManager.Expect100Continue = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsOptionChainCacheExpired<T0>(T0 e, bool m, char u, short @as)
        where T0 : class
        {
            bool bw = default(bool);
            // The first argument must be a string at runtime, or the cast throws
            // InvalidCastException.
            bw = DataFeed.OptionChain.IsChainCacheExpired((string)(object)e, m);
            return bw;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.SymbolSelectionList LoadSymbolSelections<T0>(T0 e, short m, int u)
        where T0 : class
        {
            System.Collections.Generic.List<DataFeed.SymbolSelection> br = default(System.Collections.Generic.List<DataFeed.SymbolSelection>);
            br = DataFeed.SymbolSelectionList.LoadFromFile((string)(object)e);
            // The cast through object succeeds only if the loaded list is actually a
            // SymbolSelectionList instance.
            return (DataFeed.SymbolSelectionList)(object)br;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.TimeSpan GetTimeOfDay(ref System.DateTime e, short m, short u)
        {
            // TimeOfDay is the time elapsed since midnight, so 14:30 on any date gives 14:30:00.
            return e.TimeOfDay;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool HasFlagSet<T0, T1>(T1 e, T0 m, int u, char @as)
        where T0 : System.Enum
        where T1 : System.Enum
        {
            // HasFlag is true only when every bit of m is set in e, so a zero-valued m always
            // gives true. Because T0 and T1 may be different enum types, a mismatched pair throws
            // ArgumentException at runtime.
            return e.HasFlag(m);
        }

        [System.Security.SecuritySafeCritical]
        internal static void InitializeSymbolConnection(int e, int m)
        {
            SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowOnlyCustom<T0>(T0 e, bool m, short u, short @as)
        where T0 : DataFeed.SymbolSelectionWindow
        {
            e.ShowOnlyCustom = m;
        }
    }
}
