namespace PortfolioCharts
{
    // Two types the importers' decoders take as keys (SecurityImporterBase, BloombergStrategyImporter.CashAndSwaps), which no
    // file holds.
    internal sealed class ExportKey { }

    internal sealed class FutureTypeMarker { }
}
