// The font disposal, which the GridPartControl/PortfolioGridControl2 pieces call and no file holds
//; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioTabsControl
    {
        internal static void DisposeFont<T0>(T0 font, int key1, int key2) where T0 : System.IDisposable => font.Dispose();
    }
}
