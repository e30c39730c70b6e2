using System;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // The wrappers GridPartControl.ControlBuilding's menus (a menu item's drop-down items),
    // GridPartControl.RowCells (a grid column's group flag) and the portfolio export (the desktop folder) call, which no file holds; the
    // keys are obfuscation and are not read.
    internal sealed partial class PortfolioSettingsPanel4
    {
        internal static ToolStripItemCollection GetDropDownItems<T0>(T0 item, int key1, int key2) where T0 : ToolStripDropDownItem => item.DropDownItems;
        internal static bool GetIsGroupColumn(DevComponents.DotNetBar.SuperGrid.GridColumn column, char key1, int key2) => column.IsGroupColumn;
        internal static string GetSpecialFolderPath(Environment.SpecialFolder folder, char key1, int key2) => Environment.GetFolderPath(folder);
    }
}
