// Out with its users (StrategyPanel3.8, PositionImportControl.5/.8,
// SecurityPickerForm): proxy members they call and no file holds, each written as its twin of the same name and shape
// in another part (047 CtlSimpleChain.AreDatesEqual, 048 SyntheticGexEstimator.GetSecuritySymbol). The trailing keys
// are obfuscation and are ignored.
using System;
using DataFeed;

namespace StrategyHelpers
{
    internal sealed partial class LoadFromPortfolioDialog
    {
        internal static bool AreDatesEqual(DateTime first, DateTime second, int key1, int key2)
        {
            return first == second;
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class StrategyLegDialog
    {
        internal static SymbolSelection GetSecuritySymbol<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }
    }
}
