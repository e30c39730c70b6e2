using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The fore colour setter its designer calls on the name box, which no file holds.
    internal static partial class CtlAnalysis
    {
        internal static void SetForeColor<T0>(T0 control, Color color, int key1, char key2) where T0 : Control
        {
            control.ForeColor = color;
        }
    }
}
