namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm
    {
        /// <summary>Redraw mode of the greeks chart (the values its Mode property and redraw code test).</summary>
        internal enum DisplayMode
        {
            NotLocked,
            WithLivePrices,
            WithLivePricesNotInternet,
            Standard = NotLocked, Alternate = WithLivePrices, Extended = WithLivePricesNotInternet,
            Greeks = NotLocked, Expiries = WithLivePrices, Totals = WithLivePricesNotInternet
        }
    }
}
