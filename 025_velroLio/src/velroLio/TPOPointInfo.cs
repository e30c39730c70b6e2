/*
 * Collects TPO points for one profile letter and, given a minimum tick, rebuilds the tick-aligned
 * price levels they cover and a combined summary bar. Points must be filled before RecalcData
 * runs, and each call replaces both PriceLevels and Bar.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DataFeed;
using Nevron.Chart;

namespace velroLio
{
    public partial class TPOPointInfo
    {
        public TPOBar Bar;

        public List<TPOPoint> Points;
        public List<double> PriceLevels;

        public List<TPOViewPoint> ViewPoints = new List<TPOViewPoint>();

        public char Letter; // profile letter
        public int NumberInProfile; // point number within profile 

        public Color Color; // bar color

        public DateTime Time;
        public TPOProfitGroupInfo ProfileGroup;

        public int TickID = -1;

        private double RecalcTick(double price, double minTick)
        {
            // Snaps to the nearest multiple of minTick, with halves rounding away from zero; for
            // example, price 10.125 with tick 0.25 gives 40.5, which rounds to 41 and returns
            // 10.25.
            return Math.Round(price / minTick, 0, MidpointRounding.AwayFromZero) * minTick;
        }

        public void RecalcData(double minTick)
        {
            PriceLevels = new List<double>();
            Points.ForEach(b =>
            {
                var recalcedLow = RecalcTick(b.Bar.Low, minTick);
                var recalcedHigh = RecalcTick(b.Bar.High, minTick);
                var recalcedPrice = recalcedLow;
                // Steps from low up to high one tick at a time; the low is added even when it lies
                // above the high.
                while (true)

                {
                    // Snapping again on each step keeps repeated floating-point additions from
                    // drifting off the tick grid.
                    var level = RecalcTick(recalcedPrice, minTick);
                    if (!PriceLevels.Contains(level))
                        PriceLevels.Add(level);

                    recalcedPrice += minTick;

                    if (!(recalcedPrice <= recalcedHigh))
                        break;
                }//while
            });

            PriceLevels = PriceLevels.Distinct().ToList();

            // Open comes from the earliest point and Close from the latest; an empty Points list
            // makes Max throw.
            Bar = new TPOBar
            {
                High = Points.Max(p => RecalcTick(p.Bar.High, minTick)),
                Low = Points.Min(p => RecalcTick(p.Bar.Low, minTick)),
                Open = Points.OrderBy(p => p.Time).Select(p => RecalcTick(p.Bar.Open, minTick)).FirstOrDefault(),
                Close = Points.OrderBy(p => p.Time).Select(p => RecalcTick(p.Bar.Close, minTick)).LastOrDefault(),
                Volume = Points.Sum(p => p.Bar.Volume),
            };
        }

        internal sealed class OptionsHolder
        {
            internal TPOOptions Options;

            internal OptionsHolder()
            {
            }
        }
    }
}
