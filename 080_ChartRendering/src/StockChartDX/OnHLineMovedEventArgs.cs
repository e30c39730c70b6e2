/*
 * Event data giving the moved line's HLineName and its new Value.
 */
using System;
using unvell.D2DLib;

namespace StockChartDX
{
    public partial class OnHLineMovedEventArgs:EventArgs
    {
        public string HLineName;
        public double Value;
    }
}
