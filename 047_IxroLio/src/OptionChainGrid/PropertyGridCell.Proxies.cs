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
    }
}
