// SecurityBasketControl.ApplySettings, the first check box
// StrategySettingsPanel3 saves, as the plain twin StrategyPanel2.ApplyToContext saves the same box
// (VerifyTickTimeout = !checked; read back by ctlStrategySettingsAdditionalPayoff.ReadTheoreticalFlags). The trailing keys
// are obfuscation and are ignored.
using galdaLio.Strategies;

namespace StrategyPanels
{
    partial class SecurityBasketControl
    {
        internal static void ApplySettings<T0>(T0 settings, bool isChecked, char key1, char key2) where T0 : StrategySettings
        {
            settings.VerifyTickTimeout = !isChecked;
        }
    }
}
