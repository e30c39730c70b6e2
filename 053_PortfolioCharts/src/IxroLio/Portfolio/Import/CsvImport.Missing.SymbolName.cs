namespace IxroLio.Portfolio.Import
{
    // The symbol name BloombergStrategyImporter.OptionsAndBonds puts in a deposit's name, as its setter PortfolioGridControl.
    // SetSymbolName writes it, and a nested type a decoder takes as key.
    public static partial class CsvImport
    {
        internal sealed class ImportRow { }

        internal static string GetSymbolName<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.Symbol.Name;
        }
    }
}
