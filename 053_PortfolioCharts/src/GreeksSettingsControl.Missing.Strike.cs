namespace PortfolioCharts
{
    // The option's strike StrategyPartControl.AlertApplying's leg alert compares
    // with the underlying, which no file holds.
    internal sealed partial class GreeksSettingsControl
    {
        internal static double GetStrike<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option => option.Strike;
    }
}
