using System.Collections.Generic;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The sort keys GridPartControl.GridRefresh orders the active and suspended
    // strategies by (their keys, as the twin PortfolioGridControl2.Redraw orders the same lists), which no file holds.
    internal sealed partial class GridPartControl
    {
        internal sealed partial class FilterPredicates
        {
            internal static readonly FilterPredicates Instance = new FilterPredicates();
            internal string FormatStrategy(KeyValuePair<string, StrategyContext> pair) => pair.Key;
            internal string GetSuspendedKey(KeyValuePair<string, SuspendedStrategyData> pair) => pair.Key;
        }
    }
}
