/*
 * Stores one candlestick's timestamp, pattern classification, open/high/low/close prices, volume
 * and derived measures as public mutable fields; this part declares no logic.
 */
using System;
using DataFeed;
using PrinoTec.EasyScript;

namespace PrinoTec.EasyScript
{
    public partial class Candlestick
    {
        public DateTime jdateTime;
        public CandlestickPatternType pattern;
        public double range;
        public double bullBear;
        public int direction;
        public double openPrice;
        public double highPrice;
        public double lowPrice;
        public double closePrice;
        public double volume;
    }
}
