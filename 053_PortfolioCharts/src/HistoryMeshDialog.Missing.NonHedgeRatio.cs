namespace PortfolioCharts
{
    // The hedge history entry's non-hedge delta share ChartPartControl2.Redraw
    // plots as its trend series, which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class HistoryMeshDialog
    {
        internal static double GetNonHedgeRatio(galdaLio.Portfolio.PortfolioHedgeHistoryData data, int key1, char key2) => data.NonHedgeDeltaPercent;
    }
}
