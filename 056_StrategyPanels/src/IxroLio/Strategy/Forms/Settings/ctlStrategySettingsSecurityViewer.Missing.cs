// The strategy settings' security viewer, which no file holds;
// only the member ctlStrategy.Redraw's CreateUnderlying calls. UpdateSecurityWithStrategies ties the new underlying to the
// strategy it is made for (Security.Strategy) before the chain callback is hooked and the strategy adds it.
using galdaLio.Strategies;
using galdaLio.Underlyings;
using System.Windows.Forms;

namespace IxroLio.Strategy.Forms.Settings
{
    internal sealed partial class ctlStrategySettingsSecurityViewer : UserControl
    {
        internal static void UpdateSecurityWithStrategies(Underlying underlying, StrategyContext strategy)
        {
            underlying.Strategy = strategy;
        }
    }
}
