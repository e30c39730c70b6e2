namespace PortfolioCharts
{
    // The fixed price tick BloombergStrategyImporter gives a new currency cross, as its own piece .5 sets it on an option (SetFixedMinTick).
    internal sealed partial class HistoryChartForm
    {
        internal static void ApplyFixedMinTick<T0>(T0 security, double minTick, int key1, int key2) where T0 : galdaLio.Security
        {
            security.SetFixedMinTick(minTick);
        }
    }
}
