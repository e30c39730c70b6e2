/*
 * Picks evenly spaced, round axis tick positions for a value range, and converts values to and
 * from a 0-to-1 fraction of the axis. CalculateNiceTicks stands alone. NormalizeValue and
 * DenormalizeValue are inverses that share the same bounds and the same scale-mode check.
 */
using System;
using System.Runtime.CompilerServices;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class AxisScaleCalculator : IDisposable
    {
        static int CalculateNiceTicks(double min, double max, int tickCount, out double start, out double step)
        {
            step = start = double.NaN;
            // Candidate step mantissas on a 10–100 scale; the first one not below the raw step's
            // mantissa is tried.
            var gaps = new int[] { 10, 12, 15, 16, 20, 25, 30, 40, 50, 60, 75, 80, 100, 120, 150 };
            var num = gaps.Length;
            double end;
            if (min > max)
            {
                var temp = min;
                min = max;
                max = temp;
            }
            else if (FibonacciRetracementTool.AbsoluteValue(min - max, 313, 'ĺ') < double.Epsilon)
            {
                // Equal bounds are widened so the range is nonzero: 0 becomes 0..1, and 5 becomes
                // 5..5.5.
                max = min == 0 ? 1 : min + FibonacciRetracementTool.AbsoluteValue(min, 700, 'ʿ') / 10.0;
            }
            var invert = false;
            // An all-nonpositive range is mirrored to positive so the flooring works the same way;
            // the start is mirrored back on success.
            if (max <= 0)
            {
                var temp = min;
                min = -max;
                max = -temp;
                invert = true;
            }
            if (tickCount < 2) tickCount = 2;
            var intervals = tickCount - 1;
            // Each failed attempt doubles the interval count, for at most three tries; 0 is
            // returned if none fits.
            for (var attempt = 0; attempt < 3; attempt++)
            {
                var rawStep = (max - min) / intervals;
                if (FibonacciRetracementTool.AbsoluteValue(rawStep, 1, '\u0002') < double.Epsilon) rawStep = 0.1;
                var magnitude = rawStep;
                while (magnitude < 10) magnitude *= 10;
                while (magnitude > 100) magnitude /= 10;
                for (var index = 0; index < num; index++)
                {
                    if (magnitude > gaps[index]) continue;
                    // Example: 0..7 with 5 ticks gives rawStep 1.75, magnitude 17.5, gap 20, step
                    // 2, start 0 and end 8, which covers 7.
                    step = rawStep / magnitude * gaps[index];
                    start = RenderSurface.FloorValue(min / step, 610, 'ȅ') * step;
                    end = start + intervals * step;
                    if (max <= end)
                    {
                        if (invert) start = -end;
                        // intervals/(tickCount-1) is an integer factor of 1, 2 or 4, one per
                        // attempt.
                        step = step * (intervals / (tickCount - 1));
                        return 1;
                    }
                }
                intervals *= 2;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal double NormalizeValue(double value)
        {
            // SEMILOG with a positive CollapsedSize uses the log bounds; every other case uses the
            // linear bounds.
            switch (Chart.ႤႰႣ)
            {
                case YAxisScaleType.SEMILOG:
                    if (CollapsedSize > 0)
                        return (value - LogLowerBound) / (LogMax - LogLowerBound);
                    break;
            }
            return (value - CollapsedSize) / (CursorY - CollapsedSize);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal double DenormalizeValue(double value)
        {
            switch (Chart.ႤႰႣ)
            {
                case YAxisScaleType.SEMILOG:
                    if (CollapsedSize > 0)
                        return LogLowerBound + value * (LogMax - LogLowerBound);
                    break;
            }
            // Inverse of NormalizeValue: 0 maps to the lower bound and 1 to the upper.
            return CollapsedSize + value * (CursorY - CollapsedSize);
        }
    }
}
