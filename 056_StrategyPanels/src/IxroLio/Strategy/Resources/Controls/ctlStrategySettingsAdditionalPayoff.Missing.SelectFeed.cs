// The proxy ctlStrategySettingsAdditionalPayoff.SelectFeed that
// ctlStrategy.SecurityAdding calls with a feed name and no file holds: 038's DataManager.SelectDataFeed(string), the one feed chooser
// taking a name (the connected feed, else the user's pick). The trailing keys are obfuscation and are ignored.
using DataFeed;

namespace IxroLio.Strategy.Resources.Controls
{
    internal partial class ctlStrategySettingsAdditionalPayoff
    {
        internal static object SelectFeed<T0>(T0 dataFeedName, int key1, int key2) where T0 : class
        {
            return DataManager.SelectDataFeed(dataFeedName as string);
        }
    }
}
