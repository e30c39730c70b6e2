namespace PortfolioCharts
{
    // The decoder-key type RenameStrategyDialog's designer names; the
    // class's pieces (BloombergImportRule.*.cs) are another version's importers and stay out, so only its name stands here.
    internal partial class BloombergImportRule
    {
    }
}
