// ImportPosition.StopStrategy. ctlStrategy.StrategyBinding stops the strategy it
// lets go (StopRealTime) and hands it to a pool thread that calls this after a short pause; 027's StrategiesManagement does
// the same with a replaced strategy (StopRealTime, then Dispose after 10 ms), so this disposes it. The keys are obfuscation.
namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        internal static void StopStrategy<T0>(T0 strategy, char key1, int key2) where T0 : galdaLio.Strategies.StrategyContext
        {
            strategy.Dispose();
        }
    }
}
