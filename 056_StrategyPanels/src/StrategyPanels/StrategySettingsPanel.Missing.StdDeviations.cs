// StrategySettingsPanel.GetStdDeviations, the margin multiplier
// StrategySummaryControl shows as a change from 100, the setting its next lines read by name
// (Settings.MarginMultiplierPercent). The trailing keys are obfuscation and are ignored.
using galdaLio.Strategies;

namespace StrategyPanels
{
    partial class StrategySettingsPanel
    {
        internal static double GetStdDeviations<T0>(T0 settings, int key1, int key2) where T0 : StrategySettings
        {
            return settings.MarginMultiplierPercent;
        }
    }
}
