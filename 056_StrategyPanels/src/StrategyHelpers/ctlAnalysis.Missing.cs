// The texts StrategyHelpers.StrategySettingsPanel names for its VaR
// confidence levels and which no file holds: ctlAnalysis.STR_ANALYSIS_98, _97_5, _95 (the analysis control's resource
// strings, in the panel's namespace as it names them) and galdaLio.Properties.Resources.STR_ANALYSIS_99. Their resource
// table is not in the source, so they give no text.
namespace StrategyHelpers
{
    internal static class ctlAnalysis
    {
        internal static string STR_ANALYSIS_98 => string.Empty;

        internal static string STR_ANALYSIS_97_5 => string.Empty;

        internal static string STR_ANALYSIS_95 => string.Empty;
    }
}

namespace galdaLio.Properties
{
    internal static class Resources
    {
        internal static string STR_ANALYSIS_99 => string.Empty;
    }
}
