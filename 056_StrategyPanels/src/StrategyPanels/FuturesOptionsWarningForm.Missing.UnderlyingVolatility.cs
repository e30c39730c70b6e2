// FuturesOptionsWarningForm.GetUnderlyingVolatility. Its callers
// (ctlStrategy.Nested's option builders) test it before they add the underlying's HistoricalVolatility200, as they test
// each other figure before adding that same figure; so it reads HistoricalVolatility200. The keys are obfuscation.
namespace StrategyPanels
{
    partial class FuturesOptionsWarningForm
    {
        internal static double GetUnderlyingVolatility<T0>(T0 underlying, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.HistoricalVolatility200;
        }
    }
}
