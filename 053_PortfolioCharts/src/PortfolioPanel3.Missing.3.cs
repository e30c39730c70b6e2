namespace PortfolioCharts
{
    // The exposure settings PortfolioChartControl2.ExposureStyle styles its chart of
    // exposure by expiry date with, which no file holds.
    internal sealed partial class PortfolioPanel3
    {
        internal static galdaLio.Portfolio.PortfolioViewExposureSettings GetExposureSettings<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings => settings.ExposureByExpiry;
    }
}
