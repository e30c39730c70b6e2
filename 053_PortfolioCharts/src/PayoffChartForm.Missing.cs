using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;

namespace PortfolioCharts
{
    // The chart hit test its click handler makes and the point value its
    // expiry flow multiplies with price, quantity and lot size (one contract is price x lot size x point value, as
    // galdaLio's Security reckons its intrinsic value), which no file holds.
    internal sealed partial class PayoffChartForm
    {
        internal static HitTestResult HitTestChart<T0>(T0 chart, int x, int y, int key1, int key2) where T0 : Chart
        {
            return chart.HitTest(x, y);
        }

        internal static double GetPositionValue<T0>(T0 security, char key1, int key2) where T0 : Security
        {
            return security.PointValue;
        }
    }
}
