// Call wrappers that the start's code calls (MainRibbonForm.PeriodicityMenu.cs, the strategy tab's crosshair and periodicity
// handlers) on classes no file holds. IsItemChecked reads the item's check state, as its twin in another version's
// crosshair handler (MainRibbonForm.91.3.cs, MethodExtensions.IsChecked) does before flipping it; GetItemTag reads the
// item's tag, as its twin RibbonFile.GetItemTag does. GetStrategyPeriodicity is not pinned by any caller or twin (the
// setter the same menu calls, FeedConnection.ApplyPeriodicity, does nothing): it does the least and gives no
// periodicity, so the menu's check marks stay as they are. The trailing char/int arguments are obfuscation and are
// ignored.
using System.Security;

namespace App.Ribbon
{
    internal static class ChartCommandHelper
    {
        [SecuritySafeCritical]
        internal static bool IsItemChecked<T0>(T0 item, char key, char salt) where T0 : global::DevComponents.DotNetBar.ButtonItem
        {
            return item.Checked;
        }
    }

    internal static class ComboItemHelper
    {
        [SecuritySafeCritical]
        internal static object GetStrategyPeriodicity<T0>(T0 strategy, char key, int salt) where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
        {
            return null;
        }
    }

    internal static class StartupForm
    {
        [SecuritySafeCritical]
        internal static object GetItemTag<T0>(T0 item, char key, char salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            return item.Tag;
        }
    }
}
