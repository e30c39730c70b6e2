/*
 * Static helper module whose members each forward one property read, assignment or library call,
 * covering settings, conversion, locking, chart, resource, ribbon and folder access. Generic
 * constraints let each wrapper accept any subtype of the class it targets. Nothing is stored
 * between calls.
 */
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.MyServices;
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;

namespace ChartSettings
{
    /// <summary>
    /// These attributes mark a Visual Basic module, so VB callers can use its members without
    /// naming the class.
    /// </summary>
    [HideModuleName()]
    [StandardModule()]
    internal sealed class SharedHelpers
    {
        [HelpKeyword("My.Settings")]
        internal static global::beeAnalyzer.My.MySettings AppSettings
        {
            get
            {
                // Returns the shared default settings instance, so every caller reads and writes
                // the same settings object.
                return global::beeAnalyzer.My.MySettings.Default;
            }
        }

        [SecuritySafeCritical()]
        internal static bool ConvertToBool<T0>(T0 value, short key, int salt)
        {
            // Uses Visual Basic conversion rules: the string "True" or any nonzero number gives
            // true, and an incompatible value throws InvalidCastException.
            return Conversions.ToBoolean(value);
        }

        [SecuritySafeCritical()]
        internal static void EnterMonitor<T0>(T0 lockObject, ref bool lockTaken, char key, short salt)
        {
            // lockTaken must be false on entry; it becomes true once the lock is held, so the
            // caller's finally block can call Monitor.Exit only when it is true.
            Monitor.Enter(lockObject, ref lockTaken);
        }

        [SecuritySafeCritical()]
        internal static DateTime ReadBarDate<T0>(T0 bar, char key, int salt) where T0 : DataFeed.BarInterface
        {
            return bar.Date;
        }

        [SecuritySafeCritical()]
        internal static string ReadColorName(ref Color color, int key, short salt)
        {
            return color.Name;
        }

        [SecuritySafeCritical()]
        internal static FileSystemProxy GetFileSystem<T0>(T0 computer, int key, char salt) where T0 : ServerComputer
        {
            return computer.FileSystem;
        }

        [SecuritySafeCritical()]
        internal static float ReadRectangleY(ref RectangleF rectangle, short key, short salt)
        {
            return rectangle.Y;
        }

        [SecuritySafeCritical()]
        internal static object GetResourceObject<T0, T1, T2>(T0 manager, T1 name, T2 culture, char key, int salt)
            where T0 : ResourceManager
            where T1 : class
            where T2 : CultureInfo
        {
            // The name is converted with VB string rules; a null culture means the current UI
            // culture.
            return manager.GetObject(Conversions.ToString(name), culture);
        }

        [SecuritySafeCritical()]
        internal static void SetBorderWidth<T0>(T0 properties, int width, int key, short salt) where T0 : DataPointCustomProperties
        {
            properties.BorderWidth = width;
        }

        [SecuritySafeCritical()]
        internal static double ReadOrderQuantity<T0>(T0 order, char key, int salt) where T0 : fenviLin.TradingObjects.Order
        {
            return order.Quantita;
        }

        [SecuritySafeCritical()]
        internal static object AddObjects<T0, T1>(T1 left, T0 right, int key, int salt)
        {
            // Late-bound addition: two numbers add after widening, so 2 plus 3.5 gives 5.5, and
            // two strings concatenate.
            return Operators.AddObject(left, right);
        }

        [SecuritySafeCritical()]
        internal static void SuspendDockLayout<T0>(T0 dockSite, char key, int salt) where T0 : DockSite
        {
            // The caller must later call ResumeLayout, or layout of the dock site stays suspended.
            dockSite.SuspendLayout();
        }

        [SecuritySafeCritical()]
        internal static SubItemsCollection GetRibbonItems<T0>(T0 ribbonBar, char key, short salt) where T0 : RibbonBar
        {
            return ribbonBar.Items;
        }

        [SecuritySafeCritical()]
        internal static string GetDocumentsFolder(int key, int salt)
        {
            return calneVo.UserFolders.Documents;
        }
    }
}
