using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    // String decoder: the table it reads is not in the source, so it returns no text.
    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        internal static string DecodeString(int id, object key1, object key2, int key3)
        {
            return "";
        }

        // Key types the string decoders are called with.
        internal sealed class RealizedColumn
        {
        }
        internal sealed class k
        {
        }
    
        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridItems(DevComponents.DotNetBar.SuperGrid.GridContainer container)
        {
            return container.Rows;
        }
}
}
