namespace PortfolioCharts
{
    // The view settings' hedge history chart settings ChartPartControl2.HedgeSettings
    // reads (as PortfolioViewHedgeHistoryDataSettings), which no file holds.
    internal sealed partial class ExposureSettingsView
    {
        internal static galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings GetHedgeHistoryChart<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings => settings.HedgeHistoryChart;
    }
}
