namespace PortfolioCharts
{
    // The price digits and the symbol BloombergStrategyImporter sets and reads on a new currency cross, as the twin BloombergStrategyImporter2.SecurityCreation (SetFixedPriceDecimalDigits).
    internal static partial class ChartTextHelper
    {
        internal static void SetPrecision<T0>(T0 security, int digits, int key1, int key2) where T0 : galdaLio.Security
        {
            security.SetFixedPriceDecimalDigits(digits);
        }

        internal static DataFeed.SymbolSelection GetSymbol<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }
    }
}
