// Proxy wrappers that the obfuscated files call on frmIndicatorSearch: not in the source, written from
// their calls (the trailing char/int arguments are obfuscation and are ignored).
using System.IO;
using System.Windows.Forms;
using beeScriptEditor;
using beeUserFunctionManager;
using calneVo;

namespace brameDor
{
    public partial class frmIndicatorSearch
    {
        internal static void HideAndSuspend<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.Hide();
            control.SuspendLayout();
        }

        internal static void RefreshControl<T0>(T0 control, int key1, int key2) where T0 : Control => control.Refresh();

        internal static string CombinePath<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class => string.Concat(first as string, second as string);

        internal static bool IsAdminUser(int key1, char key2) => UserInfo.Admin;

        internal static void AddToTableCell<T0, T1>(T0 controls, T1 control, int column, int row, int key1, char key2) where T0 : TableLayoutControlCollection where T1 : Control
            => controls.Add(control, column, row);

        internal static void SetColumnAutoSize<T0>(T0 column, DataGridViewAutoSizeColumnMode mode, int key1, char key2) where T0 : DataGridViewColumn => column.AutoSizeMode = mode;

        internal static void SetToolsTreeVisible<T0>(T0 editor, bool visible, int key1, int key2) where T0 : torleDexScriptEditor => editor.TootlsTreepBarVisible = visible;

        internal static void BuildAutocompleteMenu(torleDexScriptEditor editor, UserFunctionManager manager, int key1, int key2) => editor.GeneraMenuAutocompletamento(manager);

        /// <summary>The path of a file the indicator lists keep beside the indicators.</summary>
        internal static string AppendInstanceName(string fileName) => Path.Combine(brameDorFolders.indicatorFolder, fileName);
    }
}
