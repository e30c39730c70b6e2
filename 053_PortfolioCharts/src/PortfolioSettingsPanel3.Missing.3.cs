namespace PortfolioCharts
{
    // The chart background colour SimulationAnalysisView.Simulation's designer
    // sets, which no file holds; reading: white, as ChartPartControl3.ResolveColor.
    internal sealed partial class PortfolioSettingsPanel3
    {
        internal static System.Drawing.Color DefaultColorHelper(int key1, char key2) => System.Drawing.Color.White;
    }
}
