/*
 * Adds the clicked indicator to properties-click event data.
 */
using StockChartDX.Indicators;

namespace StockChartDX
{
    public class OnIndicatorPropertiesClickedEventArgs : OnPropertiesClickedEventArgs
    {
        public Indicator Indicator;
    }
}
