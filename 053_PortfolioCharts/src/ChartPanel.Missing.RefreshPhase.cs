namespace PortfolioCharts
{
    // The range slider's refresh phase the three chart rebuilds (ChartPanel.PrimaryMode,
    // .UnsetMode, .SecondaryMode: keep the window, show all, follow the end, show the last bars) switch on, and decoders take as a key; no file holds it.
    internal sealed partial class ChartPanel
    {
        internal enum RefreshPhase
        {
            None,
            ShowAll,
            FollowEnd,
            ShowLast
        }
    }
}
