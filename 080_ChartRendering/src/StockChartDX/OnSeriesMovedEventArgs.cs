using System;

namespace StockChartDX
{
    /// <summary>
    /// Raised when a series is dragged between panels; FromPanel and ToPanel are panel indexes.
    /// </summary>
    public class OnSeriesMovedEventArgs:EventArgs
    {
        public string Name;
        public int FromPanel;
        public int ToPanel;
    }
}
