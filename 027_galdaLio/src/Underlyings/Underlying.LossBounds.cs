using System;
using DataFeed;

namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        internal virtual void GetLossBounds(out double upperBound, out double lowerBound)
        {
            upperBound = 0;
            lowerBound = 0;

            // When this quantity check fails, both bounds stay at zero.
            if (Loader.CorrelationTracker.AbsoluteValue(Quantity, 'ϋ', 902) < double.Epsilon)
                return;

            if (Quantity > 0)
            {
                upperBound = double.PositiveInfinity;
                // A long position can gain without limit. Its worst case is losing the whole load
                // value, for example avg 10, qty 5, point value 1, lot 100 give -5000.
                lowerBound = -AverageLoadPrice * Quantity * PointValue * LotSize;
                return;
            }

            // Quantity is negative here, so the upper bound is positive and the loss is unbounded
            // below.
            double value = -AverageLoadPrice * Quantity * PointValue;
            double value2 = LotSize;
            upperBound = value * value2;
            lowerBound = double.NegativeInfinity;
        }
    }
}
