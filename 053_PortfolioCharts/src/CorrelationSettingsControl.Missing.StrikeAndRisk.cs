// The option's strike and the strategy's maximum risk (its twin GridPartControl.AlertCommands reads host.Strategy.MaxRisk),
// which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class CorrelationSettingsControl
    {
        internal static double GetOptionStrike<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option => option.Strike;
        internal static double GetMaxRiskValue<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.MaxRisk;
    }
}
