using System;

namespace StockChartDX
{
    public class OnOrderPriceChangedEventArgs:EventArgs
    {
        public string Key;
        /// <summary>
        /// The new price the order was dragged to on the chart.
        /// </summary>
        public double Price;
    }
}
