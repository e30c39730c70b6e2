using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Resources
{
    // Not in the source: the column lookup (the grid's column whose tag holds the id) and the save dialog the views call.
    internal static partial class ctlPortfolioHistoryDataChart
    {
        internal static object GetGridColumn<T0, T1, T2>(T1 grid, T2 id, T0 panel, char key1, int key2) where T0 : GridPanel where T1 : beeSuperGrid
        {
            return grid.GetColumnByID(id, panel);
        }

        internal static string ReplaceOrSaveDialog(string filter, string directory, string fileName, char key1, int key2)
        {
            return Globals.SaveDialog(filter, directory, fileName);
        }

        internal static void SetEnabled<T0>(T0 control, bool enabled, char key1, char key2) where T0 : System.Windows.Forms.Control
        {
            control.Enabled = enabled;
        }
    }
}
