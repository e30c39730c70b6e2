/*
 * Static generic helpers that each pass their arguments to one member of a grid, form, control,
 * data reader, logger or framework method and return what it returns. The trailing key arguments
 * are ignored except in three helpers: PrepareControl, ResolveFolderName and IsControlDisposed
 * pick their action from the XOR of the two keys. No helper keeps state of its own;
 * ForwardGetCellStyle is the only one that reads a shared object, the static grid on
 * SymbolManagerConnector.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace AccountsDetails
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static int ReadInt32Column<T0>(T0 reader, int column, short key1, short key2) where T0 : DbDataReader
        {
            // GetInt32 throws rather than returning a default when the column holds a database
            // null, so callers must check for null first.
            return reader.GetInt32(column);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTotalReturn<T0>(T0 selection, bool value, char key1, short key2)
            where T0 : DataFeed.SymbolSelection
        {
            selection.TotalReturn = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void PrepareControl<T0>(T0 control, short key1, short key2)
            where T0 : Control
        {
            // The XOR of the keys must be exactly 65 to create the control; for example key1 = 64
            // and key2 = 1 give 65. Any other pair suspends layout instead, and layout then stays
            // suspended until ResumeLayout is called on the control.
            if ((key2 ^ key1) - 65 == 0)
            {
                control.CreateControl();
            }
            else
            {
                control.SuspendLayout();
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ContainsBaseItem<T0, T1>(T1 collection, T0 item, short key1, int key2)
            where T0 : BaseItem
            where T1 : SubItemsCollection
        {
            return collection.Contains(item);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderTopWidth<T0>(T0 style, int width, char key1, char key2)
            where T0 : ElementStyle
        {
            style.BorderTopWidth = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ForwardGetCellStyle<T0>(T0 e, short key1, int key2)
            where T0 : GridGetCellStyleEventArgs
        {
            // The event arguments go to the grid held on SymbolManagerConnector, not to the grid
            // that raised the event, so that static grid must be set before cell styles are
            // requested.
            SymbolManagerConnector.UnderlyingGrid.GetCellStyle(e);
        }

        [System.Security.SecuritySafeCritical]
        internal static string ResolveFolderName<T0>(T0 path, char key1, short key2)
            where T0 : class
        {
            // The argument must be a string or null; any other class type makes this cast throw
            // InvalidCastException.
            string value = (string)(object)path;
            // A key XOR of 85 (for example 80 and 5) returns the directory part and 86 returns the
            // upper-cased path; every other value returns null.
            switch ((key2 ^ key1) - 85)
            {
                case 0:
                    return Path.GetDirectoryName(value);
                case 1:
                    // This throws on a null path, while the directory branch returns null for one.
                    // ToUpper follows the current culture.
                    return value.ToUpper();
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetColumnFilterValue<T0>(T0 column, char key1, int key2)
            where T0 : GridColumn
        {
            return column.FilterValue;
        }

        [System.Security.SecuritySafeCritical]
        internal static Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, char key1, int key2)
            where T0 : Delegate
            where T1 : Delegate
        {
            // The result is null when removal empties the invocation list, and the caller must
            // cast it back to the event's delegate type.
            return Delegate.Remove(source, value);
        }

        [System.Security.SecuritySafeCritical]
        internal static Font GetControlFont<T0>(T0 control, char key1, int key2)
            where T0 : Control
        {
            return control.Font;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, short key1, char key2)
            where T0 : GridPanel
        {
            panel.SelectionGranularity = granularity;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsNaNValue(double value, int key1, int key2)
        {
            // An equality test cannot find NaN, because NaN never equals itself, including another
            // NaN.
            return double.IsNaN(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreDatesEqual(DateTime first, DateTime second, char key1, short key2)
        {
            // DateTime equality compares ticks only, so equal local and UTC values with different
            // Kind still count as equal.
            return first == second;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsControlDisposed<T0>(T0 control, int key1, int key2)
            where T0 : Control
        {
            // Unequal keys report the control as not disposed without checking it, so only equal
            // keys give the real state.
            if ((key1 ^ key2) != 0)
            {
                return false;
            }

            return control.IsDisposed;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetStringCellValue<T0, T1, T2>(T1 grid, T0 row, T2 column, char key1, char key2)
            where T0 : GridRow
            where T1 : beeUI.beeSuperGrid
        {
            return grid.GetStringCell(row, column);
        }

        [System.Security.SecuritySafeCritical]
        internal static void ReportSymbolProgress<T0>(T0 form, int current, int total, char key1, short key2)
            where T0 : DataFeed.FrmSymbolsCreation
        {
            form.NotifyProgress(current, total);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlColumnSpan<T0, T1>(T1 panel, T0 control, int span, int key1, char key2)
            where T0 : Control
            where T1 : TableLayoutPanel
        {
            panel.SetColumnSpan(control, span);
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogError<T0, T1>(T1 logger, T0 message, short key1, short key2)
            where T1 : zalneBex.Logger
        {
            logger.Error(message);
        }
    }
}
