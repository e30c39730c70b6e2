namespace PortfolioCharts
{
    // The layout file name ColumnCacheEntry (PortfolioGridControl2.SecuritiesSaving)
    // loads and saves its expanded rows' columns by, which no file holds; reading: the file is named after the member.
    internal sealed partial class PortfolioGridControl2
    {
        private static class filesNames
        {
            internal const string expandedRows = "expandedRows";
        }
    }
}
