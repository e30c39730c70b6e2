// The tab proxy of StrategySettingsPanel2 that ctlStrategy's pieces call and no
// file holds: the tab control's selected tab (ctlStrategy.Redraw compares MainTabControl.SelectedTab with the same tabs, plainly).
using DevComponents.DotNetBar;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2
    {
        internal static SuperTabItem GetSelectedTabItem<T0>(T0 tabControl, int key1, int key2) where T0 : SuperTabControl
        {
            return tabControl.SelectedTab;
        }
    }
}
