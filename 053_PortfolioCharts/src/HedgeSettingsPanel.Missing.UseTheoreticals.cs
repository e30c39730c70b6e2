namespace PortfolioCharts
{
    // The settings setter GallalorImportPhysical calls on each imported strategy,
    // which no file holds; StrategySettings' one theoreticals switch is UseTheoreticalsInOffSession. Trailing keys: obfuscation.
    internal sealed partial class HedgeSettingsPanel
    {
        internal static void SetUseTheoreticals(galdaLio.Strategies.StrategySettings settings, bool value, int key1, int key2)
        {
            settings.UseTheoreticalsInOffSession = value;
        }
    }
}
