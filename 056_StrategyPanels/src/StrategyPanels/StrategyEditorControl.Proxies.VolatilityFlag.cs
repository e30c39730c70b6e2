// Proxy members of StrategyPanels.StrategyEditorControl that ctlStrategy's volatility commands call
// and no file holds. Each calls the member of 061's ctlVolatility that its caller names (ctlStrategy.ViewProperties: the
// Volatility* method or property of the same name); where one proxy serves several callers, the key XOR picks the
// caller's member, as in frmPendingOrdersWarning.ResetVolatilityView beside them.
using DataFeed;
using IxroLio.Volatility.Controls;

namespace StrategyPanels
{
    internal sealed partial class StrategyEditorControl
    {
        internal static bool ReadVolatilityFlag<T0>(T0 view, int key1, int key2) where T0 : ctlVolatility
        {
            return view.DrawEnabled;
        }
    }
}
