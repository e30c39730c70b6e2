using galdaLio.Underlyings;

namespace IxroLio.Portfolio.Simulation.Views
{
    // The simulation range BloombergStrategyImporter gives a new currency cross: a volatility and a standard deviation, as the twin BloombergImportApplier's (20, 5% of the last price).
    public partial class ctlSimulationSummary
    {
        internal static void SetSimulationRange<T0>(T0 underlying, double volatility, double stddev, int key1, int key2) where T0 : Underlying
        {
            underlying.SetHistoricalVolatilityStandardDeviation(volatility, stddev);
        }
    }
}
