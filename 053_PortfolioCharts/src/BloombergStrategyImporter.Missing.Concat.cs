namespace PortfolioCharts
{
    // The two-text join BloombergStrategyImporter.CashAndSwaps calls for its names and formats, as its three-text twin HedgeSettingsPanel2.ConcatStrings.
    internal sealed partial class BloombergStrategyImporter
    {
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return (string)(object)first + (string)(object)second;
        }
    }
}
