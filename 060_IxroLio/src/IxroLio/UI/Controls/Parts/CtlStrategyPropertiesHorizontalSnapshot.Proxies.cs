using System.Drawing;

namespace IxroLio.UI.Controls.Parts
{
    // Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
    public partial class CtlStrategyPropertiesHorizontalSnapshot
    {
        internal static Color GetStatusColor(int key1, char key2)
        {
            return Color.Empty;
        }
    }
}
