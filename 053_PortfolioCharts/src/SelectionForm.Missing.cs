namespace PortfolioCharts
{
    // A nested type SecurityImporterBase's decoder takes as key, which no file holds; the decoder's table is not in the source, so the type holds nothing.
    internal sealed partial class SelectionForm
    {
        internal sealed class IdentityKeySelector { }
    }
}
