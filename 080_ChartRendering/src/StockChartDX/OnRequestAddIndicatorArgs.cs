using System;

namespace StockChartDX
{
    /// <summary>
    /// Sends request to add a new indicator chart
    /// </summary>
    public class OnRequestAddIndicatorArgs : EventArgs
    {
        /// <summary>
        /// Index of the panel that the indicator should be added at
        /// </summary>
        public int PanelIndex;
    }
}
