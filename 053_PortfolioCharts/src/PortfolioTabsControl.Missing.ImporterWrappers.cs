using galdaLio;
using galdaLio.BloombergImport;

namespace PortfolioCharts
{
    // The wrappers the importers (BloombergSecurityImporter.SecurityImport,
    // SecurityFactory.Import) call on this class, which no file holds: the option's risk-free rate (as the twin
    // BloombergStrategyImporter2.Missing's SetForeignRiskFreeRate) and the Bloomberg data's analyses.
    internal sealed partial class PortfolioTabsControl
    {
        internal static void SetRiskFreeRate<T0>(T0 security, double rate, int key1, int key2) where T0 : Security => security.RiskFreeRate = rate;

        internal static DbBloombergAnalysis[] GetBloombergAnalyses<T0>(T0 data, int key1, int key2) where T0 : DbBloombergData => data.BloombergAnalysis;
    }
}
