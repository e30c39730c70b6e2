// The option's strike (the twins compare option.Strike with the underlying's last price), which the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the
// trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsControl3
    {
        internal static double GetOptionValue<T0>(T0 option, int key1, int key2) where T0 : galdaLio.Options.Option => option.Strike;
    }
}
