/*
 * Holds a numeric range and step as public fields, plus a nested struct grouping values, an anchor
 * shape and a spacing.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ChartRendering
{
    sealed class ChartBounds
    {
        public double Minimum;
        public double Maximum;
        public double Interval;

        /// <summary>
        /// Auto layout lets the runtime reorder these fields in memory.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct SeriesBuffer
        {
            internal List<double> Values;
            internal AnchorShape Anchor;
            internal float Spacing;
        }
    }
}
