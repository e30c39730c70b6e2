/*
 * Static series helpers for backtest charts: log-return volatility, rebased index tails,
 * two-series combination, standardized distance from a mean, smoothed scaled ratios and a split of
 * values around 1. Each method checks its inputs and returns null (or nulls its ref outputs) when
 * they fail. Any exception is logged through Logger.Overspread and also yields null.
 * CombineWeightedSeries builds on ComputeIndexSeries. The others hand intermediate arrays to
 * MovingVariance, TransformValues and MovingAverage.
 */
using System;
using zalneBex;

namespace App.Charting
{
    internal static partial class BacktestRunner
    {
        /// <summary>
        /// Turns a price-like series into a scaled, annualised dispersion series. factor must be in
        /// 0..100, periodsPerYear must not be negative, and period must lie between 2 and count -
        /// 1.
        /// </summary>
        public static double[] ComputeRelativeChanges(double[] values, int period, int periodsPerYear, int factor)
        {
            try
            {
                if (values == null)
                    return null;

                if (periodsPerYear < 0)
                    return null;

                if (factor < 0)
                    return null;

                if (factor > 100)
                    return null;

                int count = values.Length;

                if (period <= 1)
                    return null;

                if (period >= count)
                    return null;

                // result first holds log changes between neighbours. Slot 0 has no predecessor, so
                // it is never written here and keeps what CreateFilled gave it.
                double[] result = Cointegration.AngleMath.CreateFilled(count, double.NaN);

                for (int i = 1; i < count; i++)
                    result[i] = Math.Log(values[i] / values[i - 1]);

                // The windowed series from MovingVariance and TransformValues must cover every
                // input index, or the scaling loop below would read past its end.
                double[] deviations = TransformValues(MovingVariance(result, period));

                if (deviations == null)
                    return null;

                if (deviations.Length < count)
                    return null;

                // Overwrites the log changes in place, from index 1 on. Example: deviation 0.01,
                // factor 1, periodsPerYear 252 gives 100 * 0.01 * 15.87, about 15.87.
                for (int i = 1; i < count; i++)
                    result[i] = 100d * (deviations[i] * factor * Math.Sqrt(periodsPerYear));

                return result;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Rebases the last min(values.Length, length) points so that the first of them reads 100.
        /// Example: tail [50, 55, 60] becomes [100, 110, 120]. At least 3 values are required, and
        /// a base too close to zero gives null.
        /// </summary>
        public static double[] ComputeIndexSeries(double[] values, int length)
        {
            try
            {
                if (values == null)
                    return null;

                if (values.Length < 3)
                    return null;

                int count = Math.Min(values.Length, length);

                // offset skips the older points, so the window always ends at the last value.
                int offset = values.Length - count;

                double baseValue = values[offset];

                if (Math.Abs(baseValue) < double.Epsilon)
                    return null;

                double[] result = Cointegration.AngleMath.CreateFilled(count, double.NaN);

                result[0] = 100d;
                for (int i = 1; i < count; i++)
                    result[i] = values[i + offset] * 100d / baseValue;

                return result;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Both index series are written to the ref outputs before either is checked, so the caller
        /// may receive one index even when null is returned. count is capped by both index lengths
        /// and indexLength.
        /// </summary>
        public static double[] CombineWeightedSeries(double[] first, double[] second, ref double[] firstIndex, ref double[] secondIndex, double firstWeight, double secondWeight, SpreadMode mode, int indexLength = 250, int secondaryLength = 250)
        {
            try
            {
                firstIndex = ComputeIndexSeries(first, indexLength);
                secondIndex = ComputeIndexSeries(second, indexLength);
                if (firstIndex == null)
                    return null;

                if (secondIndex == null)
                    return null;

                int count = Math.Min(Math.Min(firstIndex.Length, secondIndex.Length), indexLength);

                double[] result = Cointegration.AngleMath.CreateFilled(count, double.NaN);

                int firstOffset = 0, secondOffset = 0;

                switch (mode)
                {
                    // Weighted mode mixes the raw input tails, not the rebased ones. Each offset
                    // lines up the last count points of its own array, so the series are aligned
                    // from their ends.
                    case SpreadMode.Weighted:
                        firstOffset = first.Length - count;
                        secondOffset = second.Length - count;
                        for (int i = 0; i < count; i++)
                            result[i] = first[i + firstOffset] * firstWeight + second[i + secondOffset] * secondWeight;
                        break;
                    // Difference mode subtracts the rebased tails. Example: [100, 104] minus [100,
                    // 98] gives [0, 6].
                    case SpreadMode.Difference:
                        firstOffset = firstIndex.Length - count;
                        secondOffset = secondIndex.Length - count;
                        for (int i = 0; i < count; i++)
                            result[i] = firstIndex[i + firstOffset] - secondIndex[i + secondOffset];
                        break;
                    // Any other mode returns the array as created, without filling it.
                    default:
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Standardises each value against its mean and deviation. Example: value 12, mean 10,
        /// deviation 4 gives 0.5. All three arrays must have the same length of at least 3.
        /// </summary>
        public static double[] ComputeNormalizedDifference(double[] values, double[] means, double[] deviations)
        {
            try
            {
                if (values == null)
                    return null;

                if (means == null)
                    return null;

                if (deviations == null)
                    return null;

                if (values.Length < 3)
                    return null;

                if (values.Length != means.Length)
                    return null;

                if (values.Length != deviations.Length)
                    return null;

                int count = values.Length;

                double[] result = Cointegration.AngleMath.CreateFilled(count, double.NaN);

                for (int i = 0; i < count; i++)
                {
                    // A NaN mean or deviation, or a deviation within double.Epsilon of zero,
                    // leaves that slot as created rather than producing NaN or infinity.
                    if (double.IsNaN(means[i]))
                        continue;

                    if (double.IsNaN(deviations[i]))
                        continue;

                    if (Math.Abs(deviations[i]) > double.Epsilon)
                        result[i] = (values[i] - means[i]) / deviations[i];
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// The arrays must match in length, with at least 3 points. Example: first 20 * firstFactor
        /// 1 over second 10 * secondFactor 2 gives 1.0.
        /// </summary>
        public static double[] ComputeRatioSeries(double[] first, double[] second, double firstFactor, double secondFactor, int period)
        {
            try
            {
                if (first == null)
                    return null;

                if (second == null)
                    return null;

                if (first.Length != second.Length)
                    return null;

                if (first.Length < 3)
                    return null;

                int count = first.Length;

                double[] result = Cointegration.AngleMath.CreateFilled(count, double.NaN);

                for (int i = 0; i < count; i++)
                {
                    if (double.IsNaN(first[i]))
                        continue;

                    if (double.IsNaN(second[i]))
                        continue;

                    double denominator = second[i] * secondFactor;

                    // Points that are NaN or have a near-zero scaled denominator are skipped, so
                    // they stay as created in the array handed to MovingAverage.
                    if (Math.Abs(denominator) < double.Epsilon)
                        continue;

                    result[i] = first[i] * firstFactor / denominator;
                }

                // The caller gets the smoothed series, not the raw ratios.
                return MovingAverage(result, period);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Splits each value around 1 into two outputs. For 4 the outputs are inverse 1 and scaled
        /// 4. For 0.25 they are 4 and 1. For -2 they are -0.5 and 1.
        /// </summary>
        public static void ComputeReciprocalRanges(double[] values, ref double[] inverses, ref double[] scaled)
        {
            try
            {
                // Both outputs are reset first, so a null or empty input leaves the caller with
                // nulls rather than arrays from an earlier call.
                inverses = null;
                scaled = null;

                if (values == null)
                    return;

                if (values.Length < 1)
                    return;

                int count = values.Length;

                inverses = Cointegration.AngleMath.CreateFilled(count, double.NaN);
                scaled = Cointegration.AngleMath.CreateFilled(count, double.NaN);

                for (int i = 0; i < count; i++)
                {
                    double value = values[i];

                    if (double.IsNaN(value))
                        continue;

                    double inverse = 1d;
                    double plain = 1d;

                    if (value >= 1d)
                    {
                        inverse = 1d;
                        plain = value;
                    }
                    else
                    {
                        // A value at or near zero keeps inverse at 1 instead of dividing by zero.
                        if (Math.Abs(value) > double.Epsilon)
                            inverse = 1d / value;
                        plain = 1d;
                    }

                    inverses[i] = inverse;
                    scaled[i] = plain;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
    }
}
