/*
 * Adds a simulation summary data field to this partial importer class.
 */
namespace PortfolioCharts
{
    internal sealed partial class BloombergStrategyImporter2 : SecurityImporterBase
    {
        private IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.SimulationSummaryData simulationSummary;
    }
}
