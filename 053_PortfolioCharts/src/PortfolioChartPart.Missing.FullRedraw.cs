using IxroLio.UI;

namespace PortfolioCharts
{
    // The full redraw its INT_FullRedraw asks of the selected view,
    // which no file holds (as the twins in 050 and 062: the part's FullRedraw).
    internal sealed partial class PortfolioChartPart
    {
        internal static void RequestFullRedraw<T0>(T0 part, char key1, int key2) where T0 : AbstractPartControl
        {
            part.FullRedraw();
        }
    }
}
