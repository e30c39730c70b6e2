/*
 * Sums the volume of every series entry whose low-to-high span, widened by half a given range,
 * reaches the price in PriceTolerance. It also counts the groups on profile levels above and below
 * that price. Results land in TotalQuantity and Summary, so Groups, PriceTolerance and Summary
 * must be set before Accumulate runs.
 */
using System.Collections.Generic;
using System.Linq;

namespace ChartRendering
{
    internal sealed class PriceLevel
    {
        #region [=== FIELDS ===]
        //-----------------------------------------------------------------
        public double TotalVolume;
        //-----------------------------------------------------------------
        public List<Plot> Groups;
        //-----------------------------------------------------------------
        public double PriceTolerance;
        //-----------------------------------------------------------------
        public BufferWriter Summary;
        //-----------------------------------------------------------------
        public double TotalQuantity;
        //-----------------------------------------------------------------
        #endregion

        #region [=== METHODS ===]
        //-----------------------------------------------------------------
        public void Accumulate(double range)
        {
            // Each side of an entry's span widens by half the range: with range 2, an entry whose
            // High is 12 still matches a PriceTolerance of 13.
            double halfRange = range * 0.5;

            IEnumerable<SeriesBuilder> entries = Groups
                .SelectMany(plot => plot.Series)
                .Where(entry => entry.Calculator.Low - halfRange <= PriceTolerance
                                && PriceTolerance <= entry.Calculator.High + halfRange);
            // The filter is lazy and runs once, here; entries exactly on a widened edge are
            // included.
            TotalQuantity = entries.Sum(entry => entry.Calculator.Volume);
            Summary.ByteOffset = Groups.Count();

            // Only the first group's geometry is used, and its levels are keyed by price.
            TpoProfile profile = Groups.Select(plot => plot.Geometry).FirstOrDefault();
            // Only levels holding more than one group count; a level whose key equals
            // PriceTolerance is counted neither here nor in Flags.
            Summary.ByteCount = profile.Levels
                .Where(level => level.Key > PriceTolerance && level.Value.Groups.Count() > 1)
                .Sum(level => level.Value.Groups.Count());
            Summary.Flags = profile.Levels
                .Where(level => level.Key < PriceTolerance && level.Value.Groups.Count() > 1)
                .Sum(level => level.Value.Groups.Count());
        }
        //-----------------------------------------------------------------
        #endregion
    }
}
