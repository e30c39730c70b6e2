using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The hedge history values HedgeHistoryPanel.Redraw plots, which no file
    // holds. The keys' XOR picks the getter by the series' colour pairs in HedgeHistoryPanel.Settings: 15 the series paired with the
    // hedge's unrealized (the non-hedge unrealized), 16 the one paired with the non-hedge at-now (the hedge at-now).
    internal sealed partial class MarkerAttribute
    {
        internal static double ReadHedgeValue(PortfolioHedgeHistoryData data, char key1, int key2) => (key1 ^ key2) == 15 ? data.NonHedgeUnRealized : data.HedgeAtNow;
    }
}
