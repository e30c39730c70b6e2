using System;

using DataFeed;

namespace StockChartDX
{
    /// <summary>
    /// Event of a change of the chart's Selection property.
    /// </summary>
    public class OnChangeChartSelectionArgs : EventArgs
    {
        /// <summary>
        /// Applicable chart Selection.
        /// </summary>
        public ChartSelection Selection;
    }
}
