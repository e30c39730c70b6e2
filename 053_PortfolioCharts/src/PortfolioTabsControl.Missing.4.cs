// The font disposal, which the closure's GridPartControl/PortfolioGridControl2 pieces call and no file holds
// (left out with the part's knot of files); the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioTabsControl
    {
        internal static void DisposeFont<T0>(T0 font, int key1, int key2) where T0 : System.IDisposable => font.Dispose();
    }
}
