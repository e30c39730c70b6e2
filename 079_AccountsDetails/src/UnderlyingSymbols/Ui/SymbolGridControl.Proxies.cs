/*
 * Static generic helpers for the symbol grid control, each forwarding a single call to a WinForms,
 * DotNetBar, SQLite, WebClient or XRemoting object, either returning a value or setting a
 * property. They hold no state and need no call order. The trailing char, short and int arguments
 * change behavior only in ConfigurePanel, where they pick which panel property receives the flag.
 */
using XRemoting.Data;
using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Drawing;
using System.Net;

using System.Data.SQLite;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;


namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {

        [System.Security.SecuritySafeCritical]
        internal static double GetFieldAsDouble<T0>(T0 field, int key1, char key2) where T0 : XRemoting.Data.Field
        {
            return field.GetAsDouble();
        }

        [System.Security.SecuritySafeCritical]
        internal static void DownloadFile<T0, T1, T2>(T0 client, T1 address, T2 fileName, char key1, int key2) where T0 : System.Net.WebClient where T1 : class where T2 : class
        {
            // Both generic arguments are cast through object to string, so a non-string instance
            // throws InvalidCastException before any download starts, while null passes the cast.
            client.DownloadFile((string)((object)address), (string)((object)fileName));
        }

        [System.Security.SecuritySafeCritical]
        internal static Size GetFormSize<T0>(T0 form, char key1, short key2) where T0 : Form
        {
            return form.Size;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelAlignment<T0>(T0 label, System.Drawing.ContentAlignment alignment, short key1, int key2) where T0 : System.Windows.Forms.Label
        {
            label.TextAlign = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetDoubleInputValue<T0>(T0 input, short key1, short key2) where T0 : DoubleInput
        {
            return input.Value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ConfigurePanel<T0>(T0 panel, bool value, short key1, char key2) where T0 : ExpandablePanel
        {
            // The XOR of the two keys minus 20 picks the target: key1 5 with key2 17 gives 20,
            // case 0, setting Expanded; key1 5 with key2 16 gives 21, case 1, setting
            // HideControlsWhenCollapsed; any other result leaves the panel unchanged.
            switch ((key2 ^ key1) - 20)
            {
                case 0:
                    panel.Expanded = value;
                    break;
                case 1:
                    panel.HideControlsWhenCollapsed = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, int key1, short key2) where T0 : NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetControlHeight<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            return control.Height;
        }

        [System.Security.SecuritySafeCritical]
        internal static SQLiteTransaction BeginConnectionTransaction<T0>(SQLiteConnection connection, int key1, int key2)
        {
            // The SQLite connection has to be open before a transaction can begin; the caller owns
            // the returned transaction and must commit or dispose it.
            return connection.BeginTransaction();
        }

        [System.Security.SecuritySafeCritical]
        internal static void RequestBalance<T0, T1>(T1 manager, T0 account, short key1, char key2) where T0 : class where T1 : BalanceManager
        {
            // The account is cast through object to string, so it must be a string or null, or the
            // cast throws InvalidCastException before GetBalance runs.
            manager.GetBalance((string)((object)account));
        }

        [System.Security.SecuritySafeCritical]
        internal static SQLiteParameterCollection GetCommandParameters<T0>(SQLiteCommand command, char key1, int key2)
        {
            return command.Parameters;
        }

        [System.Security.SecuritySafeCritical]
        internal static ColumnHeaderVisualStyles GetColumnHeaderStyles<T0>(T0 styles, short key1, int key2) where T0 : DefaultVisualStyles
        {
            return styles.ColumnHeaderStyles;
        }

        [System.Security.SecuritySafeCritical]
        internal static GroupHeaderVisualStyles GetGroupHeaderStyles<T0>(T0 styles, char key1, short key2) where T0 : DefaultVisualStyles
        {
            return styles.GroupHeaderStyles;
        }

        [System.Security.SecuritySafeCritical]
        internal static DateTime AddTimeSpan(ref DateTime value, TimeSpan span, char key1, short key2)
        {
            // DateTime is immutable, so value is left unchanged even though it is passed by ref;
            // the sum is returned, and Add throws ArgumentOutOfRangeException if the result falls
            // outside the DateTime range.
            return value.Add(span);
        }
    }
}
