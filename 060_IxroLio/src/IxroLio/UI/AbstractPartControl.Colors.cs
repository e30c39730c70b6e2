using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.UI
{
    public partial class AbstractPartControl : UserControl
    {
        /// <summary>
        /// Colour proxy: the table that maps its keys to a colour is not in the source, so it gives no colour.
        /// </summary>
        internal static Color Ⴅ(int key1, int key2)
        {
            return Color.Empty;
        }

        /// <summary>
        /// Always White, whatever the arguments.
        /// </summary>
        internal static Color GetDefaultColor(short first, short second)
        {
            return
                Color.White;
        }
    }
}
