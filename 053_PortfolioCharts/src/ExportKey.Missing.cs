namespace PortfolioCharts
{
    // Two types the importers' decoders take as keys (SecurityImporterBase, BloombergStrategyImporter.3), which no
    // file holds (left out with the part's knot of files).
    internal sealed class ExportKey { }

    internal sealed class FutureTypeMarker { }
}
