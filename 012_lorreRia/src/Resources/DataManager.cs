using System;
using System.ComponentModel;
using System.Globalization;
using System.Security;

namespace lorreRia.Resources
{
    // The table behind the named texts and string ids below (Price_*, Average_*, DM_*, Status*, GetString) is not in the source: they return no text.
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class DataManager
    {
        internal static string Price_Bid => null;
        internal static string Price_Ask => null;
        internal static string Price_Last => null;
        internal static string Price_DailyProfitLoss => null;
        internal static string Average_Price => null;
        internal static string Average_Lots => null;
        internal static string DM_Caption => null;
        internal static string DM_NoChartSelection => null;
        internal static string DM_DataFeedNotOpen => null;
        internal static string DM_OpenCloseFailed => null;
        internal static string DM_MoneyMgmtSignalFailed => null;
        internal static string DM_PlaceOrderFailed => null;
        internal static string StatusNotStarted() => null;
        internal static string StatusDownloading() => null;
        internal static string StatusOk() => null;
        internal static string StatusError() => null;
        internal static string GetString(int id) => null;

        private static global::System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal DataManager()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("lorreRia.Resources.DataManager", WatchlistItemIndicators.GetTypeAssembly<Type>(typeof(DataManager), 683, 649));
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Text01
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(3, null, 1432626252), resourceCulture, 419, 437);
            }
        }

        internal static string Text02
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(0, 169006863, 2L, 6), resourceCulture, 984, 974);
            }
        }

        internal static string Text03
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(7, null, 1432626253), resourceCulture, 156, 138);
            }
        }

        internal static string Text04
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(6, 169006860, 9L, 10), resourceCulture, 643, 661);
            }
        }

        internal static string Text05
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(3, null, 1432626246), resourceCulture, 19, 5);
            }
        }

        internal static string Text06
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(3, 169006854, 6L, 21), resourceCulture, 209, 199);
            }
        }

        internal static string Text07
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(4, null, 1432626244), resourceCulture, 309, 291);
            }
        }

        internal static string Text08
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(4, 169006852, 7L, 10), resourceCulture, 651, 669);
            }
        }

        internal static string Text09
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(1, null, 1432626266), resourceCulture, 917, 899);
            }
        }

        internal static string Text10
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(5, 169006878, 14L, 16), resourceCulture, 866, 884);
            }
        }

        internal static string Text11
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(4, null, 1432626258), resourceCulture, 924, 906);
            }
        }

        internal static string Text12
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(1, 169006871, 5L, 23), resourceCulture, 646, 656);
            }
        }

        internal static string Text13
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(2, null, 1432626259), resourceCulture, 759, 737);
            }
        }

        internal static string Text14
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(5, 169006868, 0L, 19), resourceCulture, 755, 741);
            }
        }

        internal static string Text15
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(1, null, 1432626285), resourceCulture, 984, 974);
            }
        }

        internal static string Text16
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(0, 169006892, 11L, 15), resourceCulture, 404, 386);
            }
        }

        internal static string Text17
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItem.DecodeString(7, null, 1432626272), resourceCulture, 11, 29);
            }
        }

        internal static string Text18
        {
            get
            {
                return WatchlistRowStatusExtensions.GetString<string, CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, WatchlistItemAlerts.DecodeString(5, 169006882, 13L, 24), resourceCulture, 730, 716);
            }
        }

        [SecuritySafeCritical]
        static DataManager()
        {
            WatchlistRowStatusExtensions.EnsureResourceResolver();
        }

        [SecuritySafeCritical]
        internal static bool IsNullOrEmpty<T0>(T0 a, int c, short d) where T0 : class
        {
            if ((d ^ c) != 89)
                return true;
            return string.IsNullOrEmpty((string)(object)a);
        }

        [SecuritySafeCritical]
        internal static void WriteInt<T0>(T0 a, int c, short d, short e) where T0 : System.IO.BinaryWriter
        {
            if ((e ^ d) == 36)
                a.Write(c);
        }

        [SecuritySafeCritical]
        internal static string ReadString<T0>(T0 a, short c, short d) where T0 : System.IO.BinaryReader
        {
            if ((d ^ c) != 34)
                return null;
            return a.ReadString();
        }

        [SecuritySafeCritical]
        internal static System.Reflection.Assembly GetRequestingAssembly<T0>(T0 a, int c, char d) where T0 : ResolveEventArgs
        {
            if ((d ^ c) != 45)
                return null;
            return a.RequestingAssembly;
        }

        [SecuritySafeCritical]
        internal static double Abs(double a, char c, int d)
        {
            if ((c ^ d) != 81)
                return a;
            return Math.Abs(a);
        }

        [SecuritySafeCritical]
        internal static double GetProfitLoss<T0, T1>(T0 a, T1 c, double d, int e, char g) where T0 : DataFeed.OpenPosition where T1 : DataFeed.SymbolSelection
        {
            if ((e ^ g) != 108)
                return d;
            return c.GetProfitLoss(a.Quantity, a.GetRealAveragePrice(c), d);
        }

        [SecuritySafeCritical]
        internal static bool CheckNumber(double a, int c, int d)
        {
            switch ((c ^ d) - 20)
            {
                case 0:
                    return double.IsNaN(a);
                case 1:
                    return double.IsInfinity(a);
                default:
                    return true;
            }
        }

        [SecuritySafeCritical]
        internal static double Pow(double a, double c, char d, char e)
        {
            if ((d ^ e) != 72)
                return 0.6997073159996919;
            return Math.Pow(a, c);
        }

        [SecuritySafeCritical]
        internal static void AddDataAvailableHandler<T0, T1>(T1 a, T0 c, short d, int e) where T1 : DataFeed.HistoryContextEvents
        {
            if ((e ^ d) == 120)
                a.OnDataAvailable += (DataFeed.HistoryContextEvents.OnDataAvailableDelegate)(object)c;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.SuperGridControl GetSuperGrid<T0>(T0 a, int c, short d) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if ((d ^ c) != 104)
                return null;
            return a.SuperGrid;
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Color GetColor2<T0>(T0 a, int c, int d) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            if ((d ^ c) != 78)
                return default(System.Drawing.Color);
            return a.Color2;
        }

        [SecuritySafeCritical]
        internal static void SetTextColor<T0>(T0 a, System.Drawing.Color c, char d, int e) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            if ((e ^ d) == 114)
                a.TextColor = c;
        }

        [SecuritySafeCritical]
        internal static bool TestAndSet<T0>(T0 a, bool c, bool d, int e, short g) where T0 : calneVo.ThreadSafeBool
        {
            if ((e ^ g) != 55)
                return false;
            return a.TestAndSet(c, d);
        }

        [SecuritySafeCritical]
        internal static bool Contains<T0, T1>(T1 a, T0 c, short d, short e) where T0 : class where T1 : class
        {
            if ((d ^ e) != 121)
                return true;
            return ((string)(object)a).Contains((string)(object)c);
        }

        [SecuritySafeCritical]
        internal static int CompareForRealtime<T0, T1>(T0 a, T1 c, int d, char e) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            if ((d ^ e) != 57)
                return 6;
            return a.CompareForRealtime(c);
        }

        [SecuritySafeCritical]
        internal static bool IsInSession<T0>(T0 a, DateTime c, char d, short e) where T0 : DataFeed.SymbolSelection
        {
            if ((d ^ e) != 87)
                return false;
            return a.IsInSession(c);
        }

        [SecuritySafeCritical]
        internal static double GetAskPrice<T0>(T0 a, int c, short d) where T0 : DataFeed.Tick
        {
            if ((d ^ c) != 40)
                return 0.16509056402697633;
            return a.AskPrice;
        }

        [SecuritySafeCritical]
        internal static int Max(int a, int c, short d, short e)
        {
            if ((e ^ d) != 11)
                return a;
            return Math.Max(a, c);
        }

        [SecuritySafeCritical]
        internal static void RemoveValueChangedHandler<T0, T1>(T0 a, T1 c, short d, short e) where T0 : veltaNix.ValueItem
        {
            if ((d ^ e) == 88)
                a.OnValueChanged -= (veltaNix.ValueItem.OnValueChangedDelegate)(object)c;
        }

        [SecuritySafeCritical]
        internal static void SetNotes<T0, T1>(T1 a, T0 c, short d, short e) where T0 : class where T1 : veltaNix.AlertBase
        {
            if ((e ^ d) == 105)
                a.Notes = (string)(object)c;
        }

        [SecuritySafeCritical]
        internal static void SetSound<T0, T1>(T1 a, T0 c, int d, int e) where T0 : class where T1 : veltaNix.AlertBase
        {
            if ((e ^ d) == 1)
                a.Sound = (string)(object)c;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 a, short c, char d) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if ((c ^ d) != 80)
                return null;
            return a.GridPanel;
        }

        [SecuritySafeCritical]
        internal static System.Collections.IEnumerator GetEnumerator<T0>(T0 a, short c, short d) where T0 : System.Collections.CollectionBase
        {
            if ((c ^ d) != 25)
                return null;
            return a.GetEnumerator();
        }

        [SecuritySafeCritical]
        internal static bool RunScript<T0, T1>(T0 a, T1 c, char d, char e) where T0 : PrinoTec.EasyScript.Alert where T1 : beeUserFunctionManager.UserFunctionManager
        {
            if ((d ^ e) != 29)
                return false;
            return a.RunScript(c);
        }

        [SecuritySafeCritical]
        internal static string Format<T0, T1>(T0 a, T1 c, char d, int e) where T0 : class
        {
            if ((d ^ e) != 45)
                return null;
            return string.Format((string)(object)a, (object)c);
        }

        [SecuritySafeCritical]
        internal static byte[] ReadBytes<T0>(T0 a, int c, short d, short e) where T0 : System.IO.BinaryReader
        {
            if ((d ^ e) != 98)
                return null;
            return a.ReadBytes(c);
        }

        [SecuritySafeCritical]
        internal static DataFeed.Tick GetCurrentSnapshot<T0>(T0 a, int c, short d) where T0 : DataFeed.SymbolSelection
        {
            if ((d ^ c) != 104)
                return null;
            return DataFeed.TickCache.GetCurrentSnapshot(a);
        }
    }

    internal static class DataManager_StringConsts
    {
        internal const int String_Loc_11 = 11, String_Loc_12 = 12, String_Loc_22 = 22, String233 = 233, String234 = 234;
    }
}
