using System;

namespace StockChartDX
{
    /// <summary>
    /// Raised when a horizontal price line is deleted; HLineName names it.
    /// </summary>
    public class OnHLineDeletedEventArgs:EventArgs
    {
        public string HLineName;
    }
}
