// The proxy the basket grid (ctlBasket.cs) builds its columns with:
// the grid column a column tag makes (as its twin 049 GammaScalpingPanel.GetGridColumn). The trailing keys are obfuscation and are ignored.
using beeUI;

namespace IxroLio.Strategy.Resources.Controls
{
    partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static object FindGridColumn<T0>(T0 tag, int key1, char key2) where T0 : GenericColumnTag
        {
            return tag.GetColum();
        }
    }
}
