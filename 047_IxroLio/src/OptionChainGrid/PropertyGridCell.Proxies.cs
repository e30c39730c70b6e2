using System.Drawing;
using System.Windows.Forms;

namespace OptionChainGrid
{
    internal sealed partial class PropertyGridCell
    {
        internal static DevComponents.DotNetBar.SuperGrid.Style.Background GetStyleBackground<T0>(T0 style, int key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Background;
        }

        internal static void DisposeCursor<T0>(Cursor cursor, int key, char salt)
        {
            cursor.Dispose();
        }

        internal static Font GetControlFont<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.Font;
        }
    
        internal static void SetColumnSortMode(DevComponents.DotNetBar.SuperGrid.GridColumn column, DevComponents.DotNetBar.SuperGrid.ColumnSortMode mode, int key, char salt)
        {
            column.ColumnSortMode = mode;
        }

        internal static int CountTrades(galdaLio.Trades.TradeList trades, char key, int salt)
        {
            return trades.TradeCount;
        }

        internal static void BeginPanelUpdate(DevComponents.DotNetBar.SuperGrid.GridPanel panel, int key, int salt)
        {
            panel.BeginDataUpdate();
        }

        internal static System.AppDomain GetCurrentAppDomain(int key, int salt)
        {
            return System.AppDomain.CurrentDomain;
        }

        internal static Size GetFormSize(Form form, int key, char salt)
        {
            return form.Size;
        }
}
}
