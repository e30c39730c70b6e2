namespace PortfolioCharts
{
    // The timer wrapper HedgeSummaryPanel.StrategyCharts (BuildStrategyCharts) calls and no file holds.
    internal sealed partial class PortfolioWorkspace
    {
        internal static void SetTimerInterval<T0>(T0 timer, int interval, int key1, int key2) where T0 : System.Windows.Forms.Timer
        {
            timer.Interval = interval;
        }
    }
}
