/*
 * Generic static wrappers that forward to DataFeed members: formatting a price through a symbol,
 * fetching a bar from a series by index, and reading a tick's symbol selection.
 */
using DataFeed;

namespace Charting
{
    internal sealed class PriceHelpers
    {
        public double Low;
        public double High;
        public double Step;

        [System.Security.SecuritySafeCritical]
        internal static string FormatPrice<T0>(T0 symbol, double price, int key1, short key2) where T0 : DataFeed.SymbolSelection
        {
            return symbol.GetPriceString(price);
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.BarInterface GetBar<T0>(T0 series, int index, char key1, short key2) where T0 : DataFeed.BarSerieInterface
        {
            // The index is passed through unchecked, so its valid range is whatever GetItem
            // accepts.
            return series.GetItem(index);
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbol<T0>(T0 tick, int key1, short key2) where T0 : DataFeed.Tick
        {
            return tick.SymbolSelection;
        }

        /// <summary>
        /// Bundles a chart item with a scale factor so both travel as one object.
        /// </summary>
        internal sealed class ClosureState
        {
            internal ChartItemBase Source;
            internal float Scale;
        }
    }
}
