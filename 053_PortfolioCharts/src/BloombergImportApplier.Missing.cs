namespace PortfolioCharts
{
    // A decoder-key type BloombergImportApplier.SecurityCreation takes (typeof), which no
    // file holds; the decoder's table is not in the source, so the type holds nothing.
    internal sealed partial class BloombergImportApplier
    {
        internal sealed class ResourceAnchor { }
    }
}
