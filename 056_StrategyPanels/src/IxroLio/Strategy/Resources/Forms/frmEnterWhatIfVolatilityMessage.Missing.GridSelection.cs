// Proxies of frmEnterWhatIfVolatilityMessage that
// ExposureGridControl and StrategySettingsPanel2.SettingsLoading call and no file holds. ႰႤ: the grid's selected elements (the delete
// key handler takes the rows of the selected cells). ႠႼ: the auto-finalize interval the panel's integer input shows, the
// setting StrategySettingsPanel2.SettingsSaving writes from the same input (AutoFinalizeIntervalMinutes). ႨႰ: the two order check
// boxes, key-switched (keys XOR 94 and 95, in the panel's order); the second is the admin-only box, forced on for other
// users, so CanExecuteManualOrders; the first the setting beside it in StrategySettings, ProcessOrdersOnlyFromThisStrategy.
using galdaLio.Strategies;

namespace IxroLio.Strategy.Resources.Forms
{
    partial class frmEnterWhatIfVolatilityMessage
    {
        internal static DevComponents.DotNetBar.SuperGrid.SelectedElementCollection GetSelectedElements<T0>(T0 grid, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            return grid.GetSelectedElements();
        }

        internal static int GetAutoFinalizeIntervalMinutes<T0>(T0 settings, int key1, int key2) where T0 : StrategySettings
        {
            return settings.AutoFinalizeIntervalMinutes;
        }

        internal static bool ႨႰ<T0>(T0 settings, int key1, int key2) where T0 : StrategySettings
        {
            switch ((key1 ^ key2) - 94)
            {
                case 0:
                    return settings.ProcessOrdersOnlyFromThisStrategy;
                case 1:
                    return settings.CanExecuteManualOrders;
            }
            return false;
        }
    }
}
