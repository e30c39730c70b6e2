namespace PortfolioCharts
{
    // The ETF's underlying ChartPartControl3.UnderlyingValues projects the price of (as the twin
    // PortfolioChartControl3.2's CurrencyRateEditor.GetUnderlying reads it), which no file holds.
    internal sealed partial class PayoffSettingsPanel
    {
        internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 etf, int key1, char key2) where T0 : galdaLio.Underlyings.UnderlyingETF
            => etf.Underlying;
    }
}
