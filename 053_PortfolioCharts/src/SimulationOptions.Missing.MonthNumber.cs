using System;

namespace PortfolioCharts
{
    // The month its month grouping takes, which no file holds.
    internal static partial class SimulationOptions
    {
        internal static int GetMonthNumber(ref DateTime date, char key1, char key2)
        {
            return date.Month;
        }
    }
}
