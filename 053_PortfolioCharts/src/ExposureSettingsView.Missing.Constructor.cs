namespace PortfolioCharts
{
    // The constructor PortfolioSimulationView calls with a page's exposure
    // settings; this shell holds no controls, so there is nothing to fill from them.
    internal sealed partial class ExposureSettingsView
    {
        public ExposureSettingsView(galdaLio.Portfolio.PortfolioViewExposureSettings settings)
        {
        }
    }
}
