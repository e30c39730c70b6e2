namespace PortfolioCharts
{
    // The message lookup BloombergStrategyImporter.UnderlyingUpdate calls; its table of
    // texts is not in the source: it returns no text.
    internal static class StringResources
    {
        internal static class LoadResources
        {
            internal static string GetBaseString(string key)
            {
                return string.Empty;
            }
        }
    }
}
