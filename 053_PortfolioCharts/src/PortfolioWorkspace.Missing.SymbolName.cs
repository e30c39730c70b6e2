using DataFeed;

namespace PortfolioCharts
{
    // The symbol-name setter ChartSettingsHelper.SecurityCreation calls on the
    // symbol it builds for an imported stock or warrant, which no file holds (as PortfolioGridControl.SetSymbolName,
    // whose key types differ from these calls').
    internal sealed partial class PortfolioWorkspace
    {
        internal static void SetSymbolName<T0, T1>(T0 symbol, T1 name, char key1, int key2) where T0 : SymbolSelection where T1 : class
        {
            symbol.Name = name as string;
        }
    }
}
