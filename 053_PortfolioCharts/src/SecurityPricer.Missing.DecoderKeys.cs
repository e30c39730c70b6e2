namespace PortfolioCharts
{
    // The nested types SimulationSettingsPanel and PortfolioSettingsPanel2's decoder calls take as their keys (typeof),
    // which no file holds; they carry nothing.
    internal abstract partial class SecurityPricer
    {
        internal sealed class BarSeriesHolder
        {
        }

        internal sealed class FxVolatilityWorker
        {
        }
    }
}
