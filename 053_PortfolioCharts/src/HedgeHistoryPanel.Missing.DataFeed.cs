using galdaLio;

namespace PortfolioCharts
{
    // The wrapper ctlIxroLioPortfolio calls and no file holds; the trailing int arguments are
    // obfuscation. It reads the security's data feed (null when it has none), as 060's twin does.
    internal sealed partial class HedgeHistoryPanel
    {
        internal static DataFeed.IDataFeed GetSecurityDataFeed<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.DataFeed;
        }
    }
}
