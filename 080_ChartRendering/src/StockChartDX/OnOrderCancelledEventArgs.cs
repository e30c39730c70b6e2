using calneVo;
using System;

namespace StockChartDX
{
    /// <summary>
    /// Raised when an order is cancelled on the chart; Key identifies the order.
    /// </summary>
    public class OnOrderCancelledEventArgs:EventArgs
    {
        public string Key;
    }
}
