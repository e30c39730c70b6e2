// The view settings 053's greeks and simulation views read
// (PortfolioTabView, PortfolioGreeks.Json, PortfolioSimulationView) under names no file holds. reading: the greeks view's
// settings are the unrealized greeks', the expiries view's the realized greeks'; the strategy exposure has no stored
// settings, so it starts at the defaults and is not saved.
namespace galdaLio.Portfolio
{
    public partial class PortfolioViewSettings
    {
        public PortfolioViewGreeksSettings GreeksSettings => UnRealizedGreeks;

        public PortfolioViewGreeksSettings ExpiriesGreeks => RealizedGreeks;

        public PortfolioViewExposureSettings ExposureByStrategy { get; set; } = new PortfolioViewExposureSettings();
    }
}
