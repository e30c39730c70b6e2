namespace PortfolioCharts
{
    // The decoder overload PortfolioView.2's designer calls (type first), which
    // no file holds; its string table is not in the source, so it gives no text.
    internal sealed partial class ImportHelper
    {
        internal static string DecodeText(System.Type key0, int key1, int key2, int key3) => string.Empty;
    }
}
