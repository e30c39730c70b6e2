// The header font's name, which the closure's GridPartControl/PortfolioGridControl2 pieces call and no file holds
// (left out with the part's knot of files); the trailing key arguments are obfuscation and are not read. Its table is
// not in the source, so it gives no text.
namespace PortfolioCharts
{
    internal static partial class FontFactory
    {
        internal static string GetFontName(int key1, int key2, int key3) => string.Empty;
    }
}
