// Missing from the source: the proxy wrapper and comparison helper the strategy code calls on data feed types,
// written from their callers. The trailing char arguments are obfuscation and are ignored.
using System;
using DataFeed;

namespace PrinoTec.EasyScript
{
    public static partial class Constants
    {
        internal static object GetDataFeedForSelection<T0>(T0 selection, int key1, int key2) where T0 : SymbolSelection { return AvailableDataFeeds.GetBySymbolSelection(selection); }
    }

    internal static class Utils
    {
        internal static bool DoubleLess(double a, double b) { return a < b && Math.Abs(a - b) > double.Epsilon; }
    }
}
