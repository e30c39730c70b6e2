using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The hit test, its point index and the axis title font PortfolioChartControl3.2 calls; no file holds them.
    internal partial class AxisHelper
    {
        internal static HitTestResult HitTest<T0>(T0 chart, int x, int y, char key1, int key2) where T0 : Chart => chart.HitTest(x, y);

        internal static int GetPointIndex<T0>(T0 hit, char key1, int key2) where T0 : HitTestResult => hit.PointIndex;

        internal static void SetTitleFont<T0, T1>(T0 axis, T1 font, int key1, char key2) where T0 : Axis where T1 : class => axis.TitleFont = (Font)(object)font;
    }
}
