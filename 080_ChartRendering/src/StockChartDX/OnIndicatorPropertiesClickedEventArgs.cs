/*
 * Event data whose Key identifies the indicator whose properties were clicked.
 */
using System;
using System.Runtime.CompilerServices;
using unvell.D2DLib;

namespace StockChartDX
{
    public class OnIndicatorPropertiesClickedEventArgs:EventArgs
    {
        public string Key;
    }
}
