namespace PortfolioCharts
{
    // The imported symbol's name SecurityFactory and BloombergSecurityImporter.UnderlyingBuilding set
    // (as the twin Proxies.Missing SetSymbolName, whose type arguments and keys differ from these calls'), which no file holds.
    internal sealed partial class PortfolioSettingsPanel4
    {
        internal static void SetSymbolName<T0, T1>(T1 symbol, T0 name, int key1, int key2) where T0 : class where T1 : DataFeed.SymbolSelection => symbol.Name = name as string;
    }
}
