/*
 * Computes rounded axis tick layouts and converts axis values to and from a 0 to 1 position.
 * ComputeTickStep is static and shares no state, while both conversions read the chart's scale
 * type and this store's range fields.
 */
using System;
using StockChartDX;

namespace Charting
{
    internal sealed partial class ChartObjectStore : IDisposable
    {
        /// <summary>
        /// Finds a rounded tick start and step that cover the range with the requested number of ticks.
        /// Returns 1 on success, 0 when no step was found.
        /// </summary>
        private static int ComputeTickStep(double min, double max, int count, out double start, out double step)
        {
            bool negated;
            int intervals, doublings, index;
            double end, rawStep, magnitude, scale;
            // Candidate step mantissas in ascending order, so the first one whose ticks reach max
            // is the smallest that fits.
            int[] multipliers = { 10, 12, 15, 16, 20, 25, 30, 40, 50, 60, 75, 80, 100, 120, 150 };

            step = start = double.NaN;

            if (min > max)
            {
                double swap = min;
                min = max;
                max = swap;
            }
            else if (MathHelpers.Ⴄ(min - max, 205, 215) < double.Epsilon)
            {
                max = min == 0d
                    ? 1d
                    : min + MathHelpers.Ⴄ(min, 662, 652) / 10d;
            }

            // A range with no positive value is mirrored to positive values for the search, and
            // the start is mirrored back on success.
            if (max <= 0d)
            {
                negated = true;
                double swap = min;
                min = -max;
                max = -swap;
            }
            else
            {
                negated = false;
            }

            // One interval needs two ticks, so smaller counts are raised to 2.
            if (count < 2)
            {
                count = 2;
            }

            intervals = count - 1;
            doublings = 0;

            rawStep = (max - min) / intervals;
            if (MathHelpers.Ⴄ(rawStep, 356, 382) < double.Epsilon)
            {
                rawStep = 0.1;
            }

            // Brings the raw step into 10 to 100, for example 0.37 becomes 37 and 250 becomes 25,
            // and scale later restores the decade.
            magnitude = rawStep;
            while (magnitude < 10d)
            {
                magnitude *= 10d;
            }

            while (magnitude > 100d)
            {
                magnitude /= 10d;
            }

            while (true)
            {
                index = 0;
                // Skips mantissas below the normalized step, so the chosen step is never smaller
                // than the raw step.
                while (index < multipliers.Length && magnitude > multipliers[index])
                {
                    index++;
                }

                scale = rawStep / magnitude;
                for (; index < multipliers.Length; index++)
                {
                    step = scale * multipliers[index];
                    start = PriceStyleEnumExtensions.FloorValue(min / step, 942, 927) * step;
                    end = start + intervals * step;
                    // For min 0, max 95 and count 5, the raw step is 23.75, mantissa 25 gives step
                    // 25 and start 0, and end 100 covers 95.
                    if (max <= end)
                    {
                        if (negated)
                        {
                            start = -end;
                        }

                        step = step * (intervals / (count - 1));
                        return 1;
                    }
                }

                // If no mantissa fits, the interval count doubles and the search repeats, giving
                // up after three doublings.
                intervals *= 2;
                doublings++;
                if (doublings >= 3)
                {
                    return 0;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal double ToNormalized(double a)
        {
            if (Chart.yAxisScale == YAxisScaleType.SEMILOG && LinearMin > 0d)
            {
                return (a - LogMin) / (LogMax - LogMin);
            }

            return (a - LinearMin) / (BaseValue - LinearMin);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal double FromNormalized(double a)
        {
            // This uses the same branch test as ToNormalized, so the two stay inverses.
            if (Chart.yAxisScale == YAxisScaleType.SEMILOG && LinearMin > 0d)
            {
                return LogMin + a * (LogMax - LogMin);
            }

            return LinearMin + a * (BaseValue - LinearMin);
        }
    }
}
