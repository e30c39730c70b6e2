/*
 * Static helpers, each forwarding to exactly one member read, member write or library call on its
 * first argument and returning any result unchanged. Each generic parameter is constrained to the
 * library type whose member is used, so callers pass that type or a subclass. No state is shared
 * between the methods, and they may be called in any order.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using IBApi;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridForm : SymbolSelectionWindow
    {
        internal static string GetExecutionTimeString<T0>(T0 execution, short check1, char check2) where T0 : Execution
        {
            return execution.Time;
        }

        internal static void SetLimitPrice<T0>(T0 order, double price, short check1, char check2) where T0 : Order
        {
            order.LmtPrice = price;
        }

        /// <summary>
        /// The explicit decimal-to-int cast truncates toward zero, so 3.9m gives 3 and -3.9m gives
        /// -3. A value outside the int range throws OverflowException instead of wrapping.
        /// </summary>
        internal static int DecimalToInt(decimal value, char check1, short check2)
        {
            return (int)value;
        }

        /// <summary>
        /// Each argument is cast through object to string, so a non-string reference throws
        /// InvalidCastException, while null passes through as a null string. The arguments reach
        /// OpenDialog in parameter order, even though the second parameter uses T2 and the third
        /// uses T1.
        /// </summary>
        internal static string ShowOpenDialog<T0, T1, T2>(T0 first, T2 second, T1 third, char check1, short check2) where T0 : class where T1 : class where T2 : class
        {
            return Globals.OpenDialog((string)(object)first, (string)(object)second, (string)(object)third);
        }

        internal static void SetBarClose<T0>(T0 bar, double close, int check1, short check2) where T0 : BarInterface
        {
            bar.Close = close;
        }

        internal static long GetTickTime<T0>(T0 tick, char check1, char check2) where T0 : HistoricalTickLast
        {
            return tick.Time;
        }

        internal static DateTime GetExpiry<T0>(T0 selection, char check1, int check2) where T0 : OptionChainTradingClassExpirySelection
        {
            return selection.Expiry;
        }

        /// <summary>
        /// The same cast rule applies here: the argument must be a string or null, or an
        /// InvalidCastException is thrown before any file is read.
        /// </summary>
        internal static OptionChain LoadOptionChain<T0>(T0 fileName, int check1, short check2) where T0 : class
        {
            return OptionChain.LoadFromFile((string)(object)fileName);
        }

        /// <summary>
        /// The as cast yields null when the tab strip color is not a SuperTabColorTable, so callers
        /// must check the result for null.
        /// </summary>
        internal static SuperTabColorTable GetTabStripColor<T0>(T0 control, short check1, int check2) where T0 : SuperTabControl
        {
            return control.TabStripColor as SuperTabColorTable;
        }

        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, short check1, int check2) where T0 : GroupPanel
        {
            panel.DisabledBackColor = color;
        }

        internal static void SetDialogResult<T0>(T0 form, DialogResult result, char check1, int check2) where T0 : Form
        {
            form.DialogResult = result;
        }

        internal static void SetLeft<T0>(T0 pattern, DevComponents.DotNetBar.SuperGrid.Style.LinePattern linePattern, char check1, short check2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
        {
            pattern.Left = linePattern;
        }

        internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, short check1, int check2) where T0 : SuperGridControl
        {
            grid.ExpandButtonType = type;
        }

        /// <summary>
        /// The as cast returns null when the cell's row is not a GridRow.
        /// </summary>
        internal static GridRow GetGridRow<T0>(T0 cell, short check1, int check2) where T0 : GridCell
        {
            return cell.GridRow as GridRow;
        }

        /// <summary>
        /// WaitOne with no timeout blocks the calling thread until the handle is signaled, so a
        /// returned value is always true. Calling it on the UI thread freezes the form until then.
        /// </summary>
        internal static bool WaitForHandle<T0>(T0 handle, int check1, short check2) where T0 : WaitHandle
        {
            return handle.WaitOne();
        }

        internal static bool IsExpanded<T0>(T0 panel, int check1, int check2) where T0 : ExpandablePanel
        {
            return panel.Expanded;
        }

        internal static void SetExpandOnTitleClick<T0>(T0 panel, bool value, char check1, char check2) where T0 : ExpandablePanel
        {
            panel.ExpandOnTitleClick = value;
        }

        internal static ItemStyle GetTitleStyle<T0>(T0 panel, short check1, char check2) where T0 : ExpandablePanel
        {
            return panel.TitleStyle;
        }
    }
}
