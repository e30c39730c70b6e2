using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The portfolio's chart view settings as BreakDownSettingsPanel, HedgeColorSettingsControl and
    // PortfolioSettingsControl3.Designer read them (int keys; Simulation.GetViewSettings takes char keys).
    internal sealed partial class StrategyHedgeForm
    {
        internal static PortfolioViewSettings GetViewSettings<T0>(T0 portfolio, int key1, int key2) where T0 : PortfolioData => portfolio.ChartsViewSettings;
    }
}
