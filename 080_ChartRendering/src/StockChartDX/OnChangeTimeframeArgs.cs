using System;

using DataFeed;

namespace StockChartDX
{
    /// <summary>
    /// Event of changing the timeframe of the main chart/time series or data series.
    /// </summary>
    public class OnChangeTimeframeArgs : EventArgs
    {
        // Obfuscated-string decoder: its table is not in the source, so it returns no text.
        internal static string GetCachedString(int index, object key, object owner, int seed) => string.Empty;

        /// <summary>
        /// Applicable number of seconds in the periodicity.
        /// </summary>
        public int Interval;
        /// <summary>
        /// Accepted periodicity of the chart/series.
        /// </summary>
        public Periodicity Periodicity;
    }
}
