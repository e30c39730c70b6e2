// The header font's name, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds
//; the trailing key arguments are obfuscation and are not read. Its table is
// not in the source, so it gives no text.
namespace PortfolioCharts
{
    internal static partial class FontFactory
    {
        internal static string GetFontName(int key1, int key2, int key3) => string.Empty;
    }
}
