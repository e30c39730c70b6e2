using System.Windows.Forms;

namespace PortfolioCharts
{
    // The focus call its mouse-leave handler makes on the control that had
    // the focus before the chart took it, which no file holds.
    internal sealed partial class PortfolioForm
    {
        internal static bool IsFocused<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            return control.Focus();
        }
    }
}
