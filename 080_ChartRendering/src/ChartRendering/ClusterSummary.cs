/*
 * Aggregates a cluster of chart items around a threshold price: Recalculate sums the volume of
 * points whose widened range spans the threshold, and counts the items in levels of the first
 * item's axis that sit above or below it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class ClusterSummary
    {
        public void Recalculate(double bandWidth)
        {
            // HalfValue widens each point's range on both sides, e.g. bandWidth 2 gives 1, so Low
            // 10 and High 12 match thresholds from 9 to 13 inclusive.
            var filter = new ThresholdFilter { Owner = this, HalfValue = bandWidth * 0.5 };
            var points = Items.SelectMany(b => b.Points).Where(filter.IsWithinThreshold);
            ValueTotal = points.Sum(d => d.Metrics.Volume);
            Metrics.FirstValue = Items.Count();
            var axis = Items.Select(b => b.Axis).FirstOrDefault();
            // Only levels holding more than one item count; a level keyed exactly at the threshold
            // counts in neither sum.
            Metrics.SecondValue = axis.levels.Where(filter.IsAboveThreshold).Sum(d => d.Value.Items.Count());
            Metrics.ThirdValue = axis.levels.Where(filter.IsBelowThreshold).Sum(d => d.Value.Items.Count());
        }

        public double TotalBelowThreshold;
        public List<ChartData> Items;
        public double Threshold;
        public ValueHelpers Metrics;

        public double ValueTotal;

        private sealed class ThresholdFilter
        {
            internal bool IsWithinThreshold(ChartClipState a)
            {
                var c = Owner.Threshold; return a.Metrics.Low - HalfValue <= c && c <= a.Metrics.High + HalfValue;
            }

            internal bool IsAboveThreshold(KeyValuePair<double, ClusterSummary> a)
            {
                return a.Key > Owner.Threshold && a.Value.Items.Count() > 1;
            }

            internal bool IsBelowThreshold(KeyValuePair<double, ClusterSummary> a)
            {
                return a.Key < Owner.Threshold && a.Value.Items.Count() > 1;
            }

            public double HalfValue;
            public ClusterSummary Owner;
        }

        /// <summary>
        /// Pairs a Direct2D point with the shape drawn there.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PositionedPoint
        {
            internal D2DPoint Point;
            internal AnchorShape Descriptor;
        }
    }
}
