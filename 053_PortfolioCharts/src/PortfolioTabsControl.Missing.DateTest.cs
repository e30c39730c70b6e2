using System;

namespace PortfolioCharts
{
    // The date test PortfolioChartControl2's history filters (.8.4, .11) call; no file holds it.
    internal sealed partial class PortfolioTabsControl
    {
        internal static bool IsOnOrBefore(DateTime date, DateTime limit, int key1, int key2) => date <= limit;
    }
}
