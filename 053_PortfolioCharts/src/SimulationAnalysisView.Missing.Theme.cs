namespace PortfolioCharts
{
    // The theme step the constructor and FontSettings run, which no
    // file holds; it styles the axes for the current canvas as RunSimulation does before a run.
    internal sealed partial class SimulationAnalysisView
    {
        private void SetTheme()
        {
            ConfigureAxes();
            ConfigureAxis();
            ApplyAxisColors();
        }
    }
}
