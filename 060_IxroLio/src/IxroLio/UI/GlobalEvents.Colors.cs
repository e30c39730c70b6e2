using System.Drawing;

namespace IxroLio.UI
{
    // Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
    public static partial class GlobalEvents
    {
        internal static Color PickStatusColor(int key1, char key2)
        {
            return Color.Empty;
        }
    }
}
