using System;

namespace PortfolioCharts
{
    // The date comparison ChartSettingsHelper.SecurityCreation and
    // ExposureChartControl's calculation make ("options expiring before the next monthly expiry are left out"),
    // which no file holds.
    internal sealed partial class GreeksSettingsControl
    {
        internal static bool IsEarlierDate(DateTime first, DateTime second, int key1, char key2)
        {
            return first < second;
        }
    }
}
