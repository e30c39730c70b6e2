using System;

namespace StockChartDX
{
    /// <summary>
    /// Event of the main chart/time series or corresponding data series is changed on a specific number of data bars.
    /// </summary>
    public class OnChangeBarsCountArgs : EventArgs
    {
        /// <summary>
        /// Applicable number of data bars.
        /// </summary>
        public int BarsCount;
    }
}
