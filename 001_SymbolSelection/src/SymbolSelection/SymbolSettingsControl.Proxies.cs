// Proxy wrappers that the symbol grid and the BarChart feed call on SymbolSettingsControl; the class does not hold
// them. The trailing key arguments are obfuscation and are ignored, except where one name stands for two
// operations (GetDirectoryName: XOR 100 the folder of a path, XOR 101 the upper-case text, as its callers read it).
using System;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using SymbolManagerConnector;

namespace SymbolSelection
{
    internal sealed partial class SymbolSettingsControl
    {
        // The feed warns once the subscribed symbols pass its realtime limit.
        internal static void ShowRealTimeWarning(BarChart.BarChart feed, int count, int max)
        {
            if (count <= max)
                return;
            zalneBex.Logger.DFBarChart.Warn(string.Format("{0}: {1}/{2}", feed.DataFeedName, count, max));
        }

        internal static void WaitForTask(Task task, int keyA, int keyB)
        {
            task.Wait();
        }

        // The login control decides on its own parameters.
        internal static bool ValidateLogin(DataFeed.LoginControl ctl)
        {
            return ctl.ValidateLoginParameters();
        }

        internal static string GetDirectoryName<T0>(T0 text, char keyA, int keyB) where T0 : class
        {
            switch ((keyA ^ keyB) - 100)
            {
                case 0:
                    return System.IO.Path.GetDirectoryName((string)(object)text);
                case 1:
                    return ((string)(object)text).ToUpper();
                default:
                    return null;
            }
        }

        internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, int keyA, int keyB) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        internal static double ConvertToDouble(object value, char keyA, int keyB)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        internal static CultureInfo GetInvariantCulture(int keyA, int keyB)
        {
            return CultureInfo.InvariantCulture;
        }

        internal static bool CompareDateTimes(DateTime first, DateTime second, int keyA, int keyB)
        {
            return first == second;
        }

        internal static void SetControlEnabled<T0>(T0 control, bool enabled, char keyA, int keyB) where T0 : Control
        {
            control.Enabled = enabled;
        }

        internal static string GetStringCellValue<T0, T1, T2>(T1 grid, T2 row, UnderlyingGrid.SecuritiesColumns column, char keyA, int keyB) where T1 : beeSuperGrid where T2 : GridRow
        {
            GridColumn col = grid.GetColumnByID(column, row.GridPanel);
            return col == null ? null : row.Cells[col.ColumnIndex].Value?.ToString();
        }

        internal static void SetCreationMessage<T0, T1>(T0 form, T1 message, int keyA, int keyB) where T0 : DataFeed.FrmSymbolsCreation where T1 : class
        {
            form.SetMessage(message as string);
        }

        internal static void SetCancelFilterPopup<T0>(T0 args, bool cancel, int keyA, char keyB) where T0 : GridFilterPopupOpeningEventArgs
        {
            args.Cancel = cancel;
        }

        internal static string GetAssemblyLocation<T0>(T0 assembly, int keyA, char keyB) where T0 : Assembly
        {
            return assembly.Location;
        }

        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, int keyA, int keyB) where T0 : GridPanel
        {
            panel.ExpandButtonType = type;
        }

        internal static void SetFilterMatchType<T0>(T0 panel, FilterMatchType type, int keyA, char keyB) where T0 : GridPanel
        {
            panel.FilterMatchType = type;
        }

        internal static void SetRowHeight<T0>(T0 filter, int height, char keyA, char keyB) where T0 : GridFilter
        {
            filter.RowHeight = height;
        }

        internal static bool IsControlAlive<T0>(T0 control, char keyA, int keyB) where T0 : Control
        {
            return control.IsHandleCreated && !control.IsDisposed;
        }

        internal static void AddCheckedChangedHandler<T0, T1>(T0 checkBox, T1 handler, int keyA, int keyB) where T0 : CheckBoxX where T1 : Delegate
        {
            checkBox.CheckedChanged += handler as EventHandler;
        }

        internal static System.Drawing.Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int keyA, char keyB)
        {
            return parameters.CanvasColor;
        }

        internal static System.Drawing.Font GetControlFont<T0>(T0 control, int keyA, char keyB) where T0 : Control
        {
            return control.Font;
        }
    }
}
