/*
 * Static helpers that each wrap a single library call: adding a MySQL parameter, reading the
 * current AppDomain or the Metro color settings, setting DotNetBar styles and grid options,
 * releasing a monitor, and logging. Most take extra numeric or char arguments that do not affect
 * the result. In GetUpperDirectory and ConfigureGridPanel, two of those arguments are combined
 * with XOR to choose which operation runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using DataFeed;
using zalneBex;
using beeUI;

namespace App.OrderEntry
{
    internal sealed partial class AccountSummary
    {
        [System.Security.SecuritySafeCritical]
        internal static MySqlParameter AddParameter<T0, T1>(T0 b, T1 f, char k, char o) where T0 : class where T1 : class
        {
            // Both arguments are cast directly, so a value of another type throws
            // InvalidCastException. The added parameter is returned so the caller can keep
            // configuring it.
            return ((MySqlParameterCollection)(object)b).Add((MySqlParameter)(object)f);
        }

        [System.Security.SecuritySafeCritical]
        internal static AppDomain GetCurrentDomain(Int16 b, Char f)
        {
            return AppDomain.CurrentDomain;
        }

        [System.Security.SecuritySafeCritical]
        internal static MetroColorGeneratorParameters GetMetroColorParameters(Int32 b, Char f)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderTop<T0>(T0 b, eStyleBorderType f, Int16 k, Int32 o) where T0 : ElementStyle
        {
            ((ElementStyle)b).BorderTop = f;
        }

        [System.Security.SecuritySafeCritical]
        internal static SuperTabCloseBox GetCloseBox<T0>(T0 b, Int32 f, Char k) where T0 : SuperTabControlBox
        {
            return ((SuperTabControlBox)b).CloseBox;
        }

        [System.Security.SecuritySafeCritical]
        internal static String GetUpperDirectory<T0>(T0 b, Int32 f, Int16 k) where T0 : class
        {
            // For example, f = 100 and k = 10 give 100 ^ 10 = 110, so the selector is 0 and the
            // directory name is returned. A result of 111 selects 1, which upper-cases the string.
            switch ((f ^ k) - 110)
            {
                case 0:
                    // Path.GetDirectoryName returns null for a root path, so a null result here
                    // does not always mean the default case was taken.
                    return Path.GetDirectoryName((String)(object)b);
                case 1:
                    return ((String)(object)b).ToUpper();
                // Any selector other than 0 or 1 falls through to this null result.
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static GridPanel GetPrimaryGridPanel<T0>(T0 b, Int16 f, Int16 k) where T0 : SuperGridControl
        {
            // The "as" cast gives null rather than throwing when PrimaryGrid is not a GridPanel.
            return (object)((SuperGridControl)b).PrimaryGrid as GridPanel;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ConfigureGridPanel<T0>(T0 b, Boolean f, Int16 k, Int16 o) where T0 : GridPanel
        {
            // For example, o = 40 and k = 4 give 40 ^ 4 = 44, so the selector is 0 and tree
            // buttons are set. A result of 45 sets tree lines, 46 sets Enter-key row movement, and
            // any other value leaves the panel unchanged.
            switch ((o ^ k) - 44)
            {
                case 0:
                    ((GridPanel)b).ShowTreeButtons = f;
                    break;
                case 1:
                    ((GridPanel)b).ShowTreeLines = f;
                    break;
                case 2:
                    ((GridPanel)b).EnterKeySelectsNextRow = f;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static GridColumn FindGridColumn<T0, T1, T2>(T0 b, T1 f, T2 k, Int32 o, Int32 p) where T0 : beeSuperGrid where T2 : GridPanel
        {
            // The column is looked up by the ID in f, within the grid panel given as k.
            GridElement t = ((beeSuperGrid)b).GetColumnByID((Object)f, (GridPanel)k);
            // Returns null when nothing is found or the element found is not a column.
            return (object)t as GridColumn;
        }

        [System.Security.SecuritySafeCritical]
        internal static Boolean IsColumnFilterable<T0>(T0 b, Char f, Int16 k) where T0 : GridColumn
        {
            return ((GridColumn)b).IsFilteringEnabled;
        }

        [System.Security.SecuritySafeCritical]
        internal static Object GetElementTag<T0>(T0 b, Char f, Int32 k) where T0 : GridElement
        {
            return ((GridElement)b).Tag;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCanvasColor<T0>(T0 b, Color f, Int16 k, Char o) where T0 : PanelEx
        {
            ((PanelEx)b).CanvasColor = f;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ReleaseLock<T0>(T0 b, Int32 f, Char k)
        {
            // The caller must already hold the lock on this same object; otherwise Monitor.Exit
            // throws SynchronizationLockException.
            Monitor.Exit((Object)b);
        }

        [System.Security.SecuritySafeCritical]
        internal static String ConcatStrings<T0, T1>(T1 b, T0 f, Char k, Char o) where T1 : class where T0 : class
        {
            // String.Concat treats a null argument as empty, so a null on either side does not
            // throw.
            Object s = String.Concat((String)(object)b, (String)(object)f);
            return s as String;
        }

        [System.Security.SecuritySafeCritical]
        internal static Boolean IsControlDisposed<T0>(T0 b, Int16 f, Char k) where T0 : Control
        {
            return b.IsDisposed;
        }

        [System.Security.SecuritySafeCritical]
        internal static Boolean IsOrderPending<T0>(T0 b, Int16 f, Char k) where T0 : RealMarketOrder
        {
            return ((RealMarketOrder)b).IsPending;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogError<T0, T1>(T0 b, T1 f, Int32 k, Int32 o) where T0 : Logger
        {
            ((Logger)b).Error((object)f);
        }
    }
}
