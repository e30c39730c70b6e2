using DataFeed;

namespace galdaLio.Misc
{
    /// <summary>
    /// Constants and configuration for multi-timeframe history generation
    /// </summary>
    public static class MultiTimeframeHistoryConstants
    {
        /// <summary>
        /// All quote timeframes supported by the multi-timeframe feature.
        /// </summary>
        public static readonly PeriodicityPair[] AvailableTimeFrames = new[]
        {
            // Minute periodicities
            new PeriodicityPair(Periodicity.Minutely, 1),
            new PeriodicityPair(Periodicity.Minutely, 5),
            new PeriodicityPair(Periodicity.Minutely, 10),
            new PeriodicityPair(Periodicity.Minutely, 15),
            new PeriodicityPair(Periodicity.Minutely, 30),
            
            // Hourly periodicities
            new PeriodicityPair(Periodicity.Hourly, 1),
            new PeriodicityPair(Periodicity.Hourly, 2),
            new PeriodicityPair(Periodicity.Hourly, 4),
            
            // Daily and weekly periodicities
            new PeriodicityPair(Periodicity.Daily, 1),
            new PeriodicityPair(Periodicity.Weekly, 1)
        };
        
        /// <summary>
        /// Number of history points to keep per timeframe
        /// </summary>
        public static readonly int NUM_POINTS_PER_TIMEFRAME = 250;
    }
}
