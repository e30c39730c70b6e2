using System;

using DataFeed;

namespace StockChartDX
{
    /// <summary>
    /// Event of changing the timeframe of the main chart/time series or data series.
    /// </summary>
    public class OnChangeTimeframeArgs : EventArgs
    {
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
