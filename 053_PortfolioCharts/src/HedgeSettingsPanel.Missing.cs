namespace PortfolioCharts
{
    // HedgeHistoryPanel.Redraw's footer figure, which no file holds.
    internal sealed partial class HedgeSettingsPanel
    {
        internal static double GetDeltaCorrection(galdaLio.Portfolio.PortfolioData portfolio, int key1, int key2) => portfolio.HedgeDeltaCorrection;
    }
}
