using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The chart element's tag, the strip line's two colours (one name for both setters, told apart by the keys:
    // the back colour is set first, then the border, as PortfolioChartControl's designer sets them) and the area's back
    // colour PortfolioChartControl3.2 calls; no file holds them.
    internal sealed partial class PortfolioTabView2
    {
        internal static object GetElementTag<T0>(T0 element, char key1, char key2) where T0 : ChartElement => element.Tag;

        internal static void SetStripLineColors<T0>(T0 stripLine, Color color, char key1, int key2) where T0 : StripLine
        {
            if (key1 == '΄')
                stripLine.BackColor = color;
            else
                stripLine.BorderColor = color;
        }

        internal static void SetChartAreaBackColor<T0>(T0 area, Color color, char key1, int key2) where T0 : ChartArea => area.BackColor = color;
    }
}
