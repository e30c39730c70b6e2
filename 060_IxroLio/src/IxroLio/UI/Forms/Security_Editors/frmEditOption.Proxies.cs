using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditOption : MetroForm
    {
        internal static void InvalidateControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.Invalidate();
        }

        internal static void SetText<T0, T1>(T0 control, T1 text, int key1, char key2) where T0 : Control where T1 : class
        {
            control.Text = text as string;
        }
    
        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGrid(DevComponents.DotNetBar.SuperGrid.SuperGridControl grid)
        {
            return grid.PrimaryGrid;
        }
}
}
