// The strategy's extension of a type, which the GridPartControl/PortfolioGridControl2 pieces call and
// no file holds; the trailing key arguments are obfuscation and are not read.
namespace PortfolioCharts
{
    internal sealed partial class ExposureSettingsView
    {
        internal static object FindStrategyExtension<T0, T1>(T1 context, T0 type, int key1, int key2) where T0 : System.Type where T1 : galdaLio.Strategies.StrategyContext => context.FindExtension(type);
    }
}
