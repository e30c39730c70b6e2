using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;

namespace App.OptionStrategyEditors
{
    internal sealed partial class OptionEditorForm : MetroForm
    {
        internal static bool IsControlDisposed<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            return control.IsDisposed;
        }
    
        internal static object GetTag(DevComponents.DotNetBar.SuperGrid.GridRow row)
        {
            return row.Tag;
        }
}
}
