namespace PortfolioCharts
{
    // The symbol name BloombergUnderlyingFactory.SecurityCreation gives a new selection (as
    // its twin PortfolioWorkspace.SetSymbolName) and the data's rates headers its IsImportable walks (as HedgeHistoryPanel.Helpers's
    // twin GetRatesHeaders), which no file holds.
    internal sealed partial class BloombergUnderlyingFactory
    {
        internal static void SetSymbolName<T0, T1>(T0 symbol, T1 name, char key1, char key2) where T0 : DataFeed.SymbolSelection where T1 : class => symbol.Name = name as string;
    }

    internal static partial class StringHelpers
    {
        internal static object GetRatesHeaders<T0>(T0 data, int key1, char key2) where T0 : galdaLio.BloombergImport.DbBloombergData => data.BloombergRatesHeader;
    }
}
