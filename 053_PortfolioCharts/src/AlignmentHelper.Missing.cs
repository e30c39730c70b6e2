using System.Windows.Forms;

namespace PortfolioCharts
{
    // The digits format and the grid's visibility PortfolioPartControl
    // builds and sets, which no file holds.
    internal static partial class AlignmentHelper
    {
        internal static string ႰႷ<T0, T1>(T0 format, T1 arg, int key1, char key2) where T0 : class => string.Concat(format, arg);

        internal static void SetVisible<T0>(T0 control, bool visible, int key1, int key2) where T0 : Control => control.Visible = visible;
    }
}
