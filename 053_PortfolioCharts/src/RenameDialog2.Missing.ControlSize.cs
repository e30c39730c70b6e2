using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // RenameDialog2: no file holds the class. Here only the size setter RenameDialog's designer calls; the
    // members other left-out files call through it are not written.
    internal static partial class RenameDialog2
    {
        internal static void SetControlSize<T0>(T0 control, Size size, int key1, char key2) where T0 : Control
        {
            control.Size = size;
        }
    }
}
