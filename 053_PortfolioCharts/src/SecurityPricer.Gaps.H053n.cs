namespace PortfolioCharts
{
    // Written for the start's closure (H053n): the nested types SimulationSettingsPanel and PortfolioSettingsPanel2's decoder calls take as their keys (typeof),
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
