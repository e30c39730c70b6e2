/*
 * Registers a resource-resolve handler on the current application domain at most once, and
 * provides static helpers that each forward a framework call only when the XOR of their two key
 * arguments equals a fixed constant. The calls cover reflection, database connection state and
 * readers, WinForms control setup, DotNetBar tab styling, grid cell formatting, path joining,
 * delegate merging and colour luminance. When the check fails, a helper makes no call and instead
 * returns a fixed fallback (null, false, ConnectionState.Closed, 2 or 15) or does nothing. Only
 * AttachResourceResolver touches shared state, the initialization flag.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;

using DataFeed;
using calneVo;
using DevComponents.DotNetBar.Controls;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using System.Reflection;
using DevComponents.Editors;
using beeUI;
using MySql.Data.MySqlClient;

namespace SymbolSelection
{
    sealed partial class AssemblyResolver : SymbolSelectionWindow
    {
        static public void AttachResourceResolver()
        {
            // Fast path with no lock: once the handler is attached, later calls return at once.
            if (isInitialized)
                return;
            lock (typeof(AssemblyResolver))
            {
                // The flag is checked again inside the lock so that two threads passing the first
                // check cannot both subscribe the handler and make it run twice per request.
                if (!isInitialized)
                {
                    AppDomain.CurrentDomain.ResourceResolve += OnAssemblyResolve;
                    // The flag is set only after subscribing, so a thread that sees it true finds
                    // the handler already attached.
                    isInitialized = true;
                }
            }
        }

        internal static Assembly FindAssembly<T0>(T0 type, char keyA, char keyB) where T0 : Type
        {
            if ((keyA ^ keyB) != 70)
                return null;
            return type.Assembly;
        }

        internal static ConnectionState GetConnectionState<T0>(T0 connection, short keyA, short keyB) where T0 : DbConnection
        {
            if ((keyA ^ keyB) != 12)
                return ConnectionState.Closed;
            return connection.State;
        }

        internal static int GetSymbolManagerId(char keyA, short keyB)
        {
            if ((keyA ^ keyB) != 50)
                return 2;
            return UserInfo.SymbolManagerID;
        }

        internal static MySqlDataReader ExecuteCommandReader<T0>(T0 command, short keyA, int keyB) where T0 : System.Data.Common.DbCommand
        {
            if ((keyB ^ keyA) != 49)
                return null;
            // The cast throws InvalidCastException if the command returns a reader of any other
            // type.
            return (MySqlDataReader)command.ExecuteReader();
        }

        internal static void PrepareHiddenControl<T0>(T0 control, int keyA, short keyB) where T0 : Control
        {
            if ((keyA ^ keyB) != 33)
                return;
            // Creating the control first makes it exist before layout is suspended and it is
            // hidden.
            control.CreateControl();
            control.SuspendLayout();
            control.Hide();
        }

        internal static SuperTabColorTable GetTabStripColorTable<T0>(T0 tabControl, char keyA, int keyB) where T0 : SuperTabControl
        {
            if ((keyB ^ keyA) != 122)
                return null;
            return tabControl.TabStripColor;
        }

        internal static SuperTabLinearGradientColorTable GetGradientColorTable<T0>(T0 colorTable, int keyA, char keyB) where T0 : SuperTabColorTable
        {
            if ((keyA ^ keyB) != 114)
                return null;
            return colorTable.Background;
        }

        internal static void SetGradientColors<T0>(T0 gradient, Color[] colors, char keyA, short keyB) where T0 : SuperTabLinearGradientColorTable
        {
            if ((keyA ^ keyB) != 54)
                return;
            gradient.Colors = colors;
        }

        internal static void AssignTabItem<T0, T1>(T0 panel, T1 tabItem, int keyA, char keyB) where T0 : SuperTabControlPanel where T1 : SuperTabItem
        {
            if ((keyB ^ keyA) != 43)
                return;
            panel.TabItem = tabItem;
        }

        internal static void AttachControlToTab<T0, T1>(T0 tabItem, T1 control, short keyA, short keyB) where T0 : SuperTabItem where T1 : Control
        {
            if ((keyB ^ keyA) != 42)
                return;
            // The as-cast attaches null when the control is not a SuperTabControlPanel, detaching
            // any previous panel rather than throwing.
            tabItem.AttachedControl = control as SuperTabControlPanel;
        }

        internal static bool CompareSymbolSelections<T0, T1>(T0 first, T1 second, int keyA, char keyB) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            // Subtracting 118 maps the XOR result onto a selector, e.g. an XOR of 118 gives 0 and
            // tests inequality, 119 gives 1 and tests equality; any other value yields false.
            int key = (keyB ^ keyA) - 118;
            if (key == 0)
                return first != second;
            if (key == 1)
                return first == second;
            return false;
        }

        internal static bool FocusControl<T0>(T0 control, short keyA, char keyB) where T0 : Control
        {
            if ((keyA ^ keyB) != 12)
                return false;
            return control.Focus();
        }

        internal static void FormatGridCellValue<T0>(T0 args, int keyA, int keyB) where T0 : GridGetCellFormattedValueEventArgs
        {
            if ((keyB ^ keyA) != 4)
                return;
            SymbolManagerConnector.UnderlyingGrid.GetCellFormattedValue(args);
        }

        internal static string CombinePaths<T0, T1>(T1 first, T0 second, short keyA, char keyB) where T0 : class where T1 : class
        {
            if ((keyA ^ keyB) != 6)
                return null;
            // Both arguments must be strings or null: any other type throws InvalidCastException,
            // and Path.Combine throws ArgumentNullException for null.
            return Path.Combine((string)(object)first, (string)(object)second);
        }

        internal static Delegate MergeDelegates<T0, T1>(T1 source, T0 value, short keyA, int keyB) where T0 : Delegate where T1 : Delegate
        {
            // An XOR of 116 gives 0 and combines the delegates, 117 gives 1 and removes value from
            // source; anything else returns null.
            int key = (keyA ^ keyB) - 116;
            if (key == 0)
                return Delegate.Combine(source, value);
            if (key == 1)
                return Delegate.Remove(source, value);
            return null;
        }

        internal static void SetCheckBoxChecked<T0>(T0 checkBox, bool value, int keyA, short keyB) where T0 : CheckBoxX
        {
            if ((keyA ^ keyB) != 14)
                return;
            checkBox.Checked = value;
        }

        internal static int GetColorLuminance(Color color, char keyA, char keyB)
        {
            if ((keyA ^ keyB) != 71)
                return 15;
            // Luminance is an extension method on Color; 15 is returned instead when the keys do
            // not match.
            return color.Luminance();
        }
    }
}
