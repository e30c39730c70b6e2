/*
 * Event data for a quantity change request on the order named by Key, with its X and Y
 * coordinates.
 */
using System;

namespace StockChartDX
{
    public class OnOrderQuantityChangeRequestedEventArgs : EventArgs
    {
        public string Key;
        public Int32 X;
        public Int32 Y;
    }
}
