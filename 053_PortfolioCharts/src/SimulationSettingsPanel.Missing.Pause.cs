namespace PortfolioCharts
{
    // The pause ctlReportsPortfolios.Properties waits before it checks the
    // exported file (milliseconds), which no file holds.
    internal sealed partial class SimulationSettingsPanel
    {
        internal static void Pause(int milliseconds, char key1, int key2) => System.Threading.Thread.Sleep(milliseconds);
    }
}
