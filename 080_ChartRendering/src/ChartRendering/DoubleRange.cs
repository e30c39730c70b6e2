/*
 * Holds a start and end value in a HeatmapSeries.PriceRange and derives their midpoint. It also
 * nests a plain AnchorInfo record.
 */
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class DoubleRange
    {
        internal sealed class AnchorInfo
        {
            internal AnchorShape Anchor;

            internal D2DPoint Point2;

            internal float Width;

            internal float Height;
        }

        /// <summary>
        /// Start and End read and write this range's Min and Max directly.
        /// </summary>
        private HeatmapSeries.PriceRange range;

        public double Start
        {
            get { return range.Min; }
            set { range.Min = value; }
        }

        public double End
        {
            get { return range.Max; }
            set { range.Max = value; }
        }

        /// <summary>
        /// For Start 2 and End 6 this gives 4. Reversed bounds give the same result, and it is NaN
        /// while either bound is unset.
        /// </summary>
        public double Midpoint
        {
            get { return (Start + End) * 0.5; }
        }

        public DoubleRange()
        {
            range = new HeatmapSeries.PriceRange();
            range.Min = double.NaN;
            range.Max = double.NaN;
        }

        /// <summary>
        /// Both bounds are first set to NaN, then overwritten with the given values. No check is
        /// made that start is at most end.
        /// </summary>
        public DoubleRange(double start, double end)
        {
            range = new HeatmapSeries.PriceRange();
            range.Min = double.NaN;
            range.Max = double.NaN;
            Start = start;
            End = end;
        }
    }
}
