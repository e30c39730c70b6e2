// The proxy holder SecurityBasketControl, which ctlStrategy and its pieces call
// (BasketStrategyControl hosts it as its basket view, whose control members no file holds; not static), with the members whose names and arguments say what they do (the strategy's chain view settings and
// main underlying, a control's parent, an underlying's option chain).
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace StrategyPanels
{
    internal sealed partial class SecurityBasketControl
    {
        internal static ChainViewSettings GetChainViewSettings<T0>(T0 strategy, char key1, char key2) where T0 : StrategyContext
        {
            return strategy.ChainViewSettings;
        }

        internal static Underlying GetMainUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }

        internal static Control GetParentControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Parent;
        }

        internal static DataFeed.OptionChain GetOptionChain<T0>(T0 underlying, int key1, char key2) where T0 : Underlying
        {
            return underlying.OptionsChain;
        }
    }
}
