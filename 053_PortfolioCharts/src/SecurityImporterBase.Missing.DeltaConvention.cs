using DataFeed;

namespace PortfolioCharts
{
    // The delta convention BloombergStrategyImporter sets on a new currency cross, beside its premium convention (PortfolioMarginsSettingsControl.SetOptionPremiumConvention).
    internal abstract partial class SecurityImporterBase
    {
        internal static void SetDeltaConvention<T0>(T0 security, FXDeltaConvention convention, char key1, int key2) where T0 : galdaLio.Security
        {
            security.OptionDeltaConvention = convention;
        }
    }
}
