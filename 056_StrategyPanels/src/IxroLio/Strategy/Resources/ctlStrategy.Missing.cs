// CtlStrategy.AreBrokerOrdersEqual, the test StrategySettingsPanel2.OrderParameters
// makes before pushing order parameters down a security tree (parameters equal to null: nothing to push), the same
// comparison as the symbol twin FrmAccountMismatch.AreSymbolsEqual. The trailing keys are obfuscation and are ignored.
using DataFeed;

namespace IxroLio.Strategy.Resources
{
    partial class ctlStrategy
    {
        internal static bool AreBrokerOrdersEqual<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
        {
            return first == second;
        }
    }
}
