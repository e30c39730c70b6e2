using System.Windows.Forms;

namespace IxroLio.UI
{
    public partial class AbstractPartControl
    {
        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, char key1, int key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }
    }
}
