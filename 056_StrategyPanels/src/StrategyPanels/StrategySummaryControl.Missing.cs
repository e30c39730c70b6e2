// The proxy the full-auto order notice (frmFullAutoOrderNotification) reads a
// security's currency symbol with (Security.CurrencySymbol, as its twin 024 FrmRealMarketSettings.GetCurrencySymbol reads the symbol's).
// The trailing keys are obfuscation and are ignored.
using galdaLio;

namespace StrategyPanels
{
    partial class StrategySummaryControl
    {
        internal static string GetCurrencySymbol<T0>(T0 security, char key1, char key2) where T0 : Security
        {
            return security.CurrencySymbol;
        }
    }
}
