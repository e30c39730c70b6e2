// Members of StrategySettings that the basket's flatten step (ctlBasket.Flattening FlatAll) reads
// and no file holds. GetSettings gives a security's settings: those of the strategy that holds it (Security.Strategy,
// StrategyContext.Settings). DontConsiderUntilNextRun is the flag that keeps a strategy's positions out of that step until
// its next run; no file sets it, so it stays false, and it is not saved (SerializeSettings writes its fields one by one).
namespace galdaLio.Strategies
{
    public partial class StrategySettings
    {
        public bool DontConsiderUntilNextRun { get; set; }

        public static StrategySettings GetSettings(Security security)
        {
            return security.Strategy?.Settings;
        }
    }
}
