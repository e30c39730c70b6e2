namespace PortfolioCharts
{
    // The name SecurityImporterBase.FindImport compares a ticker with when an import entry has no pattern: the entry's underlying name, the one text it holds (its pattern is built from it).
    internal static partial class LabelStyleSetter
    {
        internal static string GetTicker<T0>(T0 import, int key1, char key2) where T0 : galdaLio.BloombergImport.DbBloombergImport
        {
            return import.UnderlyingName;
        }
    }
}
