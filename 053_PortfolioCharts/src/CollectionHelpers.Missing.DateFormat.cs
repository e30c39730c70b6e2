using System;

namespace PortfolioCharts
{
    // The time stamp GridPartControl.StrategyFiles names its export files with, which no
    // file holds.
    internal static partial class CollectionHelpers
    {
        internal static string Ⴗ<T0>(ref DateTime date, T0 format, int key1, int key2) where T0 : class => date.ToString(format as string);
    }
}
