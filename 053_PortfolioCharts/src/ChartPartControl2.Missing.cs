namespace PortfolioCharts
{
    // The debug log line BloombergSecurityImporter.UnderlyingBuilding/.SecurityImport and SecurityFactory/.2
    // write through ChartPartControl2 (as its twin SeriesStyle.LogDebug in 008), which no file holds.
    internal sealed partial class ChartPartControl2
    {
        internal static void LogDebug<T0, T1>(T0 logger, T1 message, char key1, int key2) where T0 : zalneBex.Logger => logger.Debug(message);
    }
}
