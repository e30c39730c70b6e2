using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmShortPutExercise
    {
        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, char key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        /// <summary>Holds a menu item a control creates in its InitializeComponent.</summary>
        internal struct ToolStripMenuItemHolder
        {
            internal System.Windows.Forms.ToolStripMenuItem menuItem;
        }

        internal static void Add<T0, T1>(T0 controls, T1 control, int column, int row, char key1, int key2) where T0 : System.Windows.Forms.TableLayoutControlCollection where T1 : System.Windows.Forms.Control
        {
            controls.Add(control, column, row);
        }
    
        internal static bool IsRowVisible(DevComponents.DotNetBar.SuperGrid.GridRow row)
        {
            return row.Visible;
        }
}
}
