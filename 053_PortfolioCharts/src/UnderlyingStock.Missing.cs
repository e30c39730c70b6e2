namespace PortfolioCharts
{
    // The name SecurityFactory.Stocks gives its new stock (027's UnderlyingStock
    // is not partial, so the call is served here; the name goes to the security's Name, which passes it to its symbol).
    internal static class UnderlyingStockExtensions
    {
        internal static void SetName(this galdaLio.Security security, string name) => security.Name = name;
    }
}
