namespace IxroLio.Portfolio.Simulation.Views
{
    public partial class ctlSimulationSummary
    {
        /// <summary>
        /// The importer a BloombergStrategyImporter2 keeps for the simulation summary it is tied to
        /// (BloombergStrategyImporter2.Positions.cs creates it and sets Importer). No file held the class.
        /// </summary>
        internal sealed class SimulationSummaryData
        {
            public PortfolioCharts.BloombergStrategyImporter Importer;
        }
    }
}
