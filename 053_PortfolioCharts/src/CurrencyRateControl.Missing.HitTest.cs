using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The hit object its legend click reads, which no file holds.
    internal sealed partial class CurrencyRateControl
    {
        internal static object GetHitTestObject<T0>(T0 hit, char key1, char key2) where T0 : HitTestResult
        {
            return hit.Object;
        }
    }
}
