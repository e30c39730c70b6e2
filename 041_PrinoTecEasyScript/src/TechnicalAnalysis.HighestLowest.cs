/*
 * Computes rolling extremes, a scaled variance and a trend classification over TaSdkField series,
 * plus a vectorized min/max scan of an index range and a primality test. Highest and Lowest use a
 * single-pass sliding window that remembers the index of the current extreme and rescans the
 * window only when that index drops out of it. StandardDeviation and Trend fill a small state
 * object from Variance or SimpleMovingAverage, then pass its callbacks to Parallel.For. The
 * overloads without a name pass an empty string as the name.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Engine;

namespace PrinoTec.EasyScript 
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Scans indexes from startIndex through endIndex inclusive, and writes both results
        /// only when the range checks pass. On an early return the caller's values stay unchanged.
        /// </summary>
        private static void FindMinMax(TaSdkField source, int startIndex, int endIndex, ref double maximum, ref double minimum) 
        {
            if (startIndex > endIndex) return;
            if (source.DataLength < endIndex + 1) return;
            // Each lane starts at the opposite infinity so that any real value replaces it, and
            // lanes that never load data cannot affect the reduction below.
            var minimums = new Vector<double>(double.PositiveInfinity);
            var maximums = new Vector<double>(double.NegativeInfinity);
            var count = Vector<double>.Count;
            var index = startIndex;
            // Each load reads count elements starting at index, and this bound stops while the
            // last loaded element is still below endIndex. For example, with count 4, start 0 and
            // end 9, vectors cover 0 to 7 and the scalar loop finishes 8 and 9.
            while (index < endIndex - count) {
                var values = new Vector<double>(source.Data, index);
                minimums = Vector.Min(values, minimums);
                maximums = Vector.Max(values, maximums);
                index += count;
            }
            // The caller's values are overwritten here, so they never take part in the result once
            // the range checks have passed.
            minimum = double.PositiveInfinity;
            maximum = double.NegativeInfinity;
            for (int lane = 0; lane < count; lane++) {
                minimum = Math.Min(minimum, minimums[lane]);
                maximum = Math.Max(maximum, maximums[lane]);
            }
            // This picks up every index the vector loop left, or the whole range when it was too
            // short for any vector load.
            while (index <= endIndex) {
                var value = source.Data[index];
                maximum = Math.Max(maximum, value);
                minimum = Math.Min(minimum, value);
                index++;
            }
        }
        public static bool IsPrime(long number) 
        {
            // Values of 1 or less are not prime, 2 and 3 are, and multiples of 2 or 3 are ruled
            // out next, so only candidates of the form 6k±1 need testing.
            if (number <= 1) return false;
            if (number <= 3) return true;
            if (number % 2 == 0 || number % 3 == 0) return false;
            long limit = (long)Math.Sqrt(number) + 1;
            // The step j alternates between 2 and 4, so i runs 5, 7, 11, 13, 17 and so on,
            // skipping every multiple of 2 and 3 up to the square-root limit.
            long i = 5;
            long j = 2;
            while (i <= limit) {
                if (number % i == 0) return false;
                i += j;
                j = 6 - j;
            }
            return true;
        }
        /// <summary>
        /// Highest High Value
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Highest(TaSdkField high, int periods, string name) 
        {
            return HighestCore(high, periods, name);
        }
        private static TaSdkField HighestCore(TaSdkField source, int periods, string name) 
        {
            var length = source.DataLength;
            var result = new TaSdkField(length, name);
            // When TryCompareBars returns false, the newly created field is returned with no
            // values written.
            if (!TryCompareBars(periods, 1, length, true)) return result;
            var startIndex = 0;
            int endIndex = length - 1;
            int lookback = periods - 1;
            // Indexes before lookback have no full window and are left as TaSdkField created them.
            if (startIndex < lookback) startIndex = lookback;
            if (startIndex > endIndex) return result;
            var today = startIndex;
            var trailingIndex = startIndex - lookback;
            var highestIndex = -1;
            var highest = double.NegativeInfinity;
            while (today <= endIndex) {
                var value = source.Data[today];
                // The remembered maximum has slid out of the window, so the whole window from
                // trailingIndex to today is rescanned. For example, with periods 3 and data
                // 1,5,2,4, today 2 rescans indexes 0 to 2 and finds 5 at index 1. At today 3 the
                // trailing index is 1, so no rescan is needed and 4 does not beat 5.
                if (highestIndex < trailingIndex) {
                    highestIndex = trailingIndex;
                    highest = source.Data[highestIndex];
                    var i = highestIndex;
                    while (++i <= today) {
                        value = source.Data[i];
                        if (value > highest) {
                            highest = value;
                            highestIndex = i;
                        }
                    }
                } else if (value >= highest) {
                    highestIndex = today;
                    highest = value;
                }
                result.Data[today] = highest;
                trailingIndex++;
                today++;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Highest(TaSdkField high, int periods) 
        {
            return Highest(high, periods, string.Empty);
        }
        /// <summary>
        /// Lowest Low Value
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Lowest(TaSdkField low, int periods, string name) 
        {
            return LowestCore(low, periods, name);
        }
        private static TaSdkField LowestCore(TaSdkField source, int periods, string name) 
        {
            var length = source.DataLength;
            var result = new TaSdkField(length, name);
            if (!TryCompareBars(periods, 1, length, true)) return result;
            var startIndex = 0;
            var endIndex = length - 1;
            var lookback = periods - 1;
            if (startIndex < lookback) startIndex = lookback;
            if (startIndex > endIndex) return result;
            var today = startIndex;
            var trailingIndex = startIndex - lookback;
            var lowestIndex = -1;
            var lowest = double.PositiveInfinity;
            while (today <= endIndex) {
                var value = source.Data[today];
                // This mirrors HighestCore with the comparisons reversed. Only a minimum that has
                // left the window triggers a rescan of trailingIndex through today.
                if (lowestIndex < trailingIndex) {
                    lowestIndex = trailingIndex;
                    lowest = source.Data[lowestIndex];
                    var i = lowestIndex;
                    while (++i <= today) {
                        value = source.Data[i];
                        if (value < lowest) {
                            lowest = value;
                            lowestIndex = i;
                        }
                    }
                } else if (value <= lowest) {
                    lowestIndex = today;
                    lowest = value;
                }
                result.Data[today] = lowest;
                trailingIndex++;
                today++;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Lowest(TaSdkField low, int periods) 
        {
            return Lowest(low, periods, string.Empty);
        }
        /// <summary>
        /// Standard Deviation
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField StandardDeviation(TaSdkField source, int periods, double standardDeviations, int maType, string name) 
        {
            return StandardDeviationCore(source, periods, standardDeviations, maType, name);
        }
        private static TaSdkField StandardDeviationCore(TaSdkField source, int periods, double standardDeviations, int maType, string name) 
        {
            // Target is the field returned by Variance, and Factor carries the requested number of
            // deviations into Scale.
            var state = new StandardDeviationState {
                Factor = standardDeviations,
                Target = Variance(source, periods, maType)
            };
            var length = source.DataLength;
            // Scale runs once for each index from 0 to length minus 1, and the same Target object
            // is returned afterwards.
            Parallel.For(0, length, state.Scale);
            return state.Target;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField StandardDeviation(TaSdkField source, int periods, double standardDeviations, int maType) 
        {
            return StandardDeviation(source, periods, standardDeviations, maType, string.Empty);
        }
        /// <summary>
        /// Trend
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Trend(TaSdkField source, int periods, double percent, string name) 
        {
            // The result of HasVectorAcceleration alone decides whether ComputeEnvelope or
            // EnvelopeCore handles the call.
            if (StrategyHelpers.HasVectorAcceleration(42, 80)) 
                return ComputeEnvelope(source, periods, percent, name);
            else 
                return EnvelopeCore(source, periods, percent, name);
        }
        private static TaSdkField EnvelopeCore(TaSdkField source, int periods, double percent, string name) 
        {
            var state = new CommodityChannelSeries {
                Source = source,
                Lag = periods
            };
            state.LaggedSource = SimpleMovingAverage(state.Source, state.Lag, name);
            var length = state.Source.DataLength;
            // When the period check fails, the moving average itself is returned instead of a
            // classification.
            if (!TryCompareBars(state.Lag, 1, length, true)) return state.LaggedSource;
            if (percent < 0) percent = SerializationSupport.EvaluateMathOp(percent, 85, '1');
            // A percent of zero, or one still negative after EvaluateMathOp, falls back to a 0.5
            // percent band.
            if (percent < double.Epsilon) percent = 0.5;
            // The band is applied multiplicatively. For example, a percent of 2 gives ratios of
            // 1.02 and 0.98.
            state.UpperRatio = percent / 100.0 + 1.0;
            state.LowerRatio = 1.0 - percent / 100.0;
            state.Output = new TaSdkField(length, name);
            if (state.Lag < 50) {
                for (int i = 0; i <= state.Lag; i++) {
                    int trend;
                    // The first Lag plus one bars are compared against bar 0. With Data[0] at 100
                    // and a 2 percent band, 103 gives 1, 97 gives 2 and 101 gives 3.
                    if (state.Source.Data[i] > state.Source.Data[0] * state.UpperRatio) {
                        trend = 1;
                    } else if (state.Source.Data[i] < state.Source.Data[0] * state.LowerRatio) {
                        trend = 2;
                    } else {
                        trend = 3;
                    }
                    state.Output.Data[i] = trend;
                }
            } else {
                // Windows of 50 or more are handed to the Classify callback in parallel, while
                // shorter ones are done inline above.
                Parallel.For(0, state.Lag + 1, state.Classify);
            }
            // ClassifyRemaining covers indexes from Lag up to length minus 1, so index Lag is
            // visited by both this pass and the one before it.
            Parallel.For(state.Lag, length, state.ClassifyRemaining);
            return state.Output;
        }
    }
}
