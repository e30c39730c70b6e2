using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.UI
{
    public partial class AbstractPartControl : UserControl
    {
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
