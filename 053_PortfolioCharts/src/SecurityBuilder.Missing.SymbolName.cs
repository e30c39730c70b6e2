namespace PortfolioCharts
{
    // The symbol's name BloombergImportApplier.SecurityCreation sets (as the twin
    // PortfolioWorkspace.SetSymbolName) and the decoder-key type PortfolioColorSettingsPanel hands its decoder, which no
    // file holds.
    internal abstract partial class SecurityBuilder
    {
        internal static void SetSymbolName<T0, T1>(T0 symbol, T1 name, char key1, char key2) where T0 : DataFeed.SymbolSelection where T1 : class => symbol.Name = name as string;

        internal sealed class ImportJob
        {
        }
    }
}
