using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    // The owning-form read, the slider's lower bound and the mouse X its
    // focus, wheel and click handlers call, which no file holds.
    internal sealed partial class BloombergRateEntry
    {
        internal static Form GetParentForm<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            return control.FindForm();
        }

        internal static double GetMinimumValue<T0>(T0 slider, char key1, int key2) where T0 : NRangeSlider
        {
            return slider.Minimum;
        }

        internal static int GetMouseX<T0>(T0 e, int key1, int key2) where T0 : MouseEventArgs
        {
            return e.X;
        }
    }
}
