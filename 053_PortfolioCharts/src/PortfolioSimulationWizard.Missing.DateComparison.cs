using System;

namespace PortfolioCharts
{
    // The date comparison that skips positions with no expiry, which no
    // file holds.
    internal sealed partial class PortfolioSimulationWizard
    {
        internal static bool AreDatesEqual(DateTime first, DateTime second, int key1, int key2)
        {
            return first == second;
        }
    }
}
