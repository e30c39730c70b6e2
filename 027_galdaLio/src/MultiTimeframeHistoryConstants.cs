using DataFeed;

namespace galdaLio
{
    /// <summary>
    /// Contains constant values used in the multi-timeframe historical data classes.
    /// Centralizes configuration parameters for timeframe management and performance.
    /// </summary>
    public static class MultiTimeframeHistoryConstants
    {
        /// <summary>
        /// Available timeframes for data generation
        /// </summary>
        public static readonly PeriodicityPair[] AvailableTimeFrames = new PeriodicityPair[]
        {
            new PeriodicityPair(Periodicity.Minute1, 1),    // 1 minute
            new PeriodicityPair(Periodicity.Minute1, 5),    // 5 minutes
            new PeriodicityPair(Periodicity.Minute1, 10),   // 10 minutes
            new PeriodicityPair(Periodicity.Minute1, 15),   // 15 minutes
            new PeriodicityPair(Periodicity.Minute1, 30),   // 30 minutes
            new PeriodicityPair(Periodicity.Hour1, 1),      // 1 hour
            new PeriodicityPair(Periodicity.Hour1, 2),      // 2 hours
            new PeriodicityPair(Periodicity.Hour1, 4),      // 4 hours
            new PeriodicityPair(Periodicity.Day1, 1),       // 1 day
            new PeriodicityPair(Periodicity.Week1, 1),      // 1 week
        };

        /// <summary>
        /// Number of data points to generate per timeframe
        /// </summary>
        public static readonly int NUM_POINTS_PER_TIMEFRAME = 250;
    }
}
