// Proxies its pieces call and no file holds, in the classes the calls
// name. GetSecurityQuantity is the security's Quantity, as the proxy of the same name SecurityPickerForm calls (its
// plain twin line formats security.Quantity); GetSettingFlag reads the setting StrategySettingsPanel2.SettingsSaving writes for the
// same check box through frmStrategySettings.ApplyStrategySettings (SnapshotsEnabled), and ctlStrategy.WindowCommands and
// StrategySettingsPanel2.SettingsLoading read it back. The trailing keys are obfuscation and are ignored.
using galdaLio;
using galdaLio.Strategies;

namespace StrategyPanels
{
    partial class FuturesOptionsWarningForm
    {
        internal static double GetSecurityQuantity<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.Quantity;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    partial class FrmFutureOptionWarning
    {
        internal static bool GetSettingFlag<T0>(T0 settings, int key1, int key2) where T0 : StrategySettings
        {
            return settings.SnapshotsEnabled;
        }
    }
}
