/*
 * Holds one time-and-sales trade as public fields (timestamp, direction, price and size), plus a
 * static delimiter array shared by all instances.
 */
using calneVo;
using beeHistoricalData;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ChartRendering
{
    internal sealed class TradeRecord
    {
        public DateTime Timestamp;
        public TimeAndSalesDirection Direction;
        public double Price;
        public double Size;
        internal static char[] Delimiters;
    }
}
