// The strategy settings' running-strategies view, which no file
// holds; only the member ctlStrategy.Redraw's AddUnderlying calls. TryGetDefaultChainProvider gives the default data feed
// (DataManager.GetDefaultDataFeed), whose symbol selector picks the underlying; null when there is none.
using System.Windows.Forms;

namespace IxroLio.Strategy.Forms.Settings
{
    internal sealed partial class ctlStrategySettingsRunningStrategies : UserControl
    {
        internal static object TryGetDefaultChainProvider()
        {
            return DataFeed.DataManager.GetDefaultDataFeed();
        }
    }
}
