/*
 * Wraps single member accesses on charts, grid edit events, menu items, trades, strategies and
 * framework services as static calls, each returning the wrapped result directly. None of the
 * methods keeps state or depends on another, so callers can use them in any order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace ForwardTestUi
{
    internal static partial class ChartHelper
    {
        [SecuritySafeCritical]
        internal static void SetVisibleInLegend<T0>(T0 p, bool s, char t, int @as) where T0 : DataPointCustomProperties
        {
            p.IsVisibleInLegend = s;
        }

        [SecuritySafeCritical]
        internal static AppDomain GetCurrentAppDomain(short p, char s)
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// Loads an assembly from a raw image and a symbol-store image held in memory, applying the
        /// given security context source, into the current application domain.
        /// </summary>
        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] p, byte[] s, SecurityContextSource t, short @as, int az)
        {
            return Assembly.Load(p, s, t);
        }

        /// <summary>
        /// For example, -2.5 yields 2.5, and NaN stays NaN.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetAbsoluteValue(double p, short s, char t)
        {
            return Math.Abs(p);
        }

        [SecuritySafeCritical]
        internal static CultureInfo GetInvariantCulture(char p, int s)
        {
            return CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Only the first colour of the background is read, so a second gradient colour is ignored.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color GetBackgroundColor<T0>(T0 p, char s, short t) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            return p.Color1;
        }

        [SecuritySafeCritical]
        internal static GridCell GetGridCell<T0>(T0 p, int s, char t) where T0 : GridEditEventArgs
        {
            return p.GridCell;
        }

        [SecuritySafeCritical]
        internal static IGridCellEditControl GetEditControl<T0>(T0 p, int s, int t) where T0 : GridEditEventArgs
        {
            return p.EditControl;
        }

        /// <summary>
        /// Setting the flag to true asks the code that raised the event to stop the pending action.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetCancel<T0>(T0 p, bool s, char t, short @as) where T0 : CancelEventArgs
        {
            p.Cancel = s;
        }

        [SecuritySafeCritical]
        internal static object GetTag<T0>(T0 p, char s, char t) where T0 : ToolStripItem
        {
            return p.Tag;
        }

        [SecuritySafeCritical]
        internal static int GetInterval<T0>(T0 p, short s, int t) where T0 : PeriodicityPair
        {
            return p.Interval;
        }

        [SecuritySafeCritical]
        internal static string GetSecurityName<T0>(T0 p, char s, short t) where T0 : galdaLio.Security
        {
            return p.Name;
        }

        [SecuritySafeCritical]
        internal static Guid GetTradeObjectId<T0>(T0 p, short s, char t) where T0 : Trade
        {
            return p.ObjectID;
        }

        /// <summary>
        /// The component must not be used after this call.
        /// </summary>
        [SecuritySafeCritical]
        internal static void DisposeComponent<T0>(T0 p, int s, int t) where T0 : Component
        {
            p.Dispose();
        }

        /// <summary>
        /// Path.GetTempFileName creates an empty file with a unique name in the user's temp folder
        /// and returns its full path, and throws IOException if no file can be created.
        /// </summary>
        [SecuritySafeCritical]
        internal static string GetStoragePath(short p, char s)
        {
            return Path.GetTempFileName();
        }

        /// <summary>
        /// The double cast makes a non-string argument throw InvalidCastException, while null
        /// passes through as a null path; the result is whatever SaveToFile returns.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool SaveStrategyToFile<T0, T1>(T0 p, T1 s, bool t, bool @as, bool az, int ba, char bb) where T0 : StrategyContext where T1 : class
        {
            return p.SaveToFile((string)(object)s, t, @as, az);
        }

        /// <summary>
        /// Task.Delay throws ArgumentOutOfRangeException for a negative value other than -1, which
        /// waits forever.
        /// </summary>
        [SecuritySafeCritical]
        internal static Task CreateDelayTask(int p, short s, int t)
        {
            return Task.Delay(p);
        }
    }
}
