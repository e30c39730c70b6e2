using System.Windows.Forms;

namespace App.OptionStrategyEditors
{
    internal sealed partial class StrategyEditorControl : UserControl
    {
        // Hidden columns are left out of a row refresh.
        internal static bool IsColumnSkipped<T0>(T0 column, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return !column.Visible;
        }
    }
}
