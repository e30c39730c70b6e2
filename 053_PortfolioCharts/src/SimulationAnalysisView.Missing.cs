namespace PortfolioCharts
{
    // The decoder-key types BloombergSecurityImporter.SecurityImport, SimulationSettingsPanel and
    // SecurityFactory.Import take (typeof), which no file holds; they carry nothing.
    internal sealed partial class SimulationAnalysisView
    {
        internal sealed class CallbackCache { }

        internal sealed class TypeInitHelper { }
    }
}
