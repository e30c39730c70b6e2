using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using DataFeed.Data;
using System;
using System.Linq;
using System.Windows.Forms;
namespace SpreadGridViews
{
    internal static partial class BacktestEngine
    {
        /// <summary>
        /// Scaled rolling deviation of the ratios between consecutive values
        /// </summary>
        /// <param name="prices">Values to convert</param>
        /// <param name="period">Rolling window, greater than 1 and less than the value count</param>
        /// <param name="factorIndex">Selector of the scaling factor, not negative</param>
        /// <param name="percent">Percent multiplier: [0, 100]</param>
        /// <returns>Scaled deviation series (type: double[]), or null on invalid input</returns>
        public static double[] ComputeReturns(double[] prices, int period, int factorIndex, int percent)
        {
            try
            {
                if (prices == null || factorIndex < 0 || percent < 0 || percent > 100)
                {
                    return null;
                }

                int count = prices.Length;
                // The window needs at least two values and must be shorter than the series,
                // otherwise no rolling value can be formed.
                if (period <= 1 || period >= count)
                {
                    return null;
                }

                // Every slot starts as NaN so that positions with no value stay marked as missing
                // rather than zero.
                double[] result = CreateFilledArray(count, double.NaN);
                for (int i = 1; i < count; i++)
                {
                    // Index 0 has no previous value and stays NaN, so the rolling deviation starts
                    // from the second value.
                    result[i] = OverspreadForm.TransformValue(prices[i] / prices[i - 1], '˹', '˟');
                }

                // The deviation series must cover every input position, because the scaling loop
                // below reads it by the same index.
                double[] deviation = MapValues(RollingStandardDeviation(result, period));
                if (deviation == null || deviation.Length < count)
                {
                    return null;
                }

                for (int i = 1; i < count; i++)
                {
                    // Scaling runs from index 1 only; index 0 keeps the NaN set when the array was
                    // created. For a deviation of 0.01 and percent 50 the result is 50 times the
                    // selected factor.
                    result[i] = 100d * (deviation[i] * percent * FrmRealMarketSettingsHeaders_it.Ⴀ(factorIndex, 'ά', 'λ'));
                }

                return result;
            }
            catch (Exception ex)
            {
                CointegrationView.SelectLogger(687, 744).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Takes the last values of a series as percentages of the first taken value
        /// </summary>
        /// <param name="values">Values of the series</param>
        /// <param name="length">Count of last values to take</param>
        /// <returns>Values in percent, first one is 100; null on invalid input</returns>
        public static double[] ExtractTailPercent(double[] values, int length)
        {
            try
            {
                // Fewer than 3 values are treated as too short to give a usable tail.
                if (values == null || values.Length < 3)
                {
                    return null;
                }

                // Count of tail values to take, derived from the series length and the requested
                // length; the offset below depends on it not exceeding values.Length.
                int count = ctlCointegrationMonitor_it.ႷႳ(values.Length, length, 'Ǽ', 439);
                int offset = values.Length - count;
                double baseValue = values[offset];
                // A base value at or near zero would make every percent infinite or meaningless,
                // so the whole series is rejected instead.
                if (OverspreadForm.TransformValue(baseValue, 'ʯ', 'ʊ') < double.Epsilon)
                {
                    return null;
                }

                double[] result = CreateFilledArray(count, double.NaN);
                result[0] = 100d;
                for (int i = 1; i < count; i++)
                {
                    // Each value is scaled against the first taken value, so a tail of 50, 55, 45
                    // becomes 100, 110, 90.
                    result[i] = values[i + offset] * 100d / baseValue;
                }

                return result;
            }
            catch (Exception ex)
            {
                CointegrationView.SelectLogger(538, 605).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Spread series of two instruments
        /// </summary>
        /// <param name="pricesY">Prices of first instrument</param>
        /// <param name="pricesX">Prices of second instrument</param>
        /// <param name="percentY">Output percent channel of first instrument</param>
        /// <param name="percentX">Output percent channel of second instrument</param>
        /// <param name="sizeY">Contract size of first instrument</param>
        /// <param name="sizeX">Contract size of second instrument</param>
        /// <param name="mode">Weighted sum of prices or difference of percent channels</param>
        /// <param name="length">Count of last values to use</param>
        /// <param name="secondLength">Not used</param>
        /// <returns>Spread series, or null when a percent channel can't be calculated</returns>
        public static double[] ComputeSpreadSeries(double[] pricesY, double[] pricesX, ref double[] percentY, ref double[] percentX, double sizeY, double sizeX, BacktestEngine.SeriesMode mode, int length = 250, int secondLength = 250)
        {
            try
            {
                // Both percent channels are written to the caller even when the spread can't be
                // built, so a null check on either one shows which side failed.
                percentY = ExtractTailPercent(pricesY, length);
                percentX = ExtractTailPercent(pricesX, length);
                if (percentY == null || percentX == null)
                {
                    return null;
                }

                // The spread length is capped by both tail lengths and by the requested length, so
                // both offsets below are never negative for the percent channels.
                int count = ctlCointegrationMonitor_it.ႷႳ(ctlCointegrationMonitor_it.ႷႳ(percentY.Length, percentX.Length, 'Ƃ', 457), length, 'Ž', 310);
                double[] spread = CreateFilledArray(count, double.NaN);
                int offsetY;
                int offsetX;
                if (mode == BacktestEngine.SeriesMode.Standard)
                {
                    // In Standard mode the offsets index the raw price arrays, so each spread
                    // point pairs the prices from the same position counted from the end.
                    offsetY = pricesY.Length - count;
                    offsetX = pricesX.Length - count;
                    for (int i = 0; i < count; i++)
                    {
                        // A negative size on one side turns this weighted sum into a difference of
                        // the sized prices.
                        spread[i] = pricesY[i + offsetY] * sizeY + pricesX[i + offsetX] * sizeX;
                    }
                }
                else if (mode == BacktestEngine.SeriesMode.Diff)
                {
                    offsetY = percentY.Length - count;
                    offsetX = percentX.Length - count;
                    for (int i = 0; i < count; i++)
                    {
                        // In Diff mode the spread is the gap between the two percent channels,
                        // both of which start at 100, so the first spread value is 0.
                        spread[i] = percentY[i + offsetY] - percentX[i + offsetX];
                    }
                }

                // A mode other than Standard or Diff returns a series of NaN values.
                return spread;
            }
            catch (Exception ex)
            {
                CointegrationView.SelectLogger(1006, 937).Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Calc and return Z score of spread - Z score formula:
        /// Z = (current_spread_value - mean_spread) / std_spread
        /// </summary>
        /// <param name="values">Spread values.</param>
        /// <param name="means">Mean of spread.</param>
        /// <param name="deviations">STD of spread.</param>
        /// <returns>zscore_series as: (current_spread_value - mean_spread) / std_spread. Type: double[]</returns>
        public static double[] ComputeNormalizedDifference(double[] values, double[] means, double[] deviations)
        {
            try
            {
                if (values == null || means == null || deviations == null)
                {
                    return null;
                }

                // All three series must line up one to one, so unequal lengths are rejected rather
                // than truncated.
                if (values.Length < 3 || values.Length != means.Length || values.Length != deviations.Length)
                {
                    return null;
                }

                int count = values.Length;
                double[] result = CreateFilledArray(count, double.NaN);
                for (int i = 0; i < count; i++)
                {
                    // Positions whose mean or deviation is invalid keep NaN instead of producing a
                    // misleading score.
                    if (CointegrationPair_it.IsInvalidValue(means[i], 166, 206) || CointegrationPair_it.IsInvalidValue(deviations[i], 708, 684))
                    {
                        continue;
                    }

                    // A deviation at or near zero would divide by almost nothing, so those
                    // positions also stay NaN.
                    if (!(OverspreadForm.TransformValue(deviations[i], 'ύ', 'Ϩ') > double.Epsilon))
                    {
                        continue;
                    }

                    // For a value of 12, mean 10 and deviation 4 the score is 0.5.
                    result[i] = (values[i] - means[i]) / deviations[i];
                }

                return result;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Rolling mean of the ratio between the sized values of two assets:
        /// (value1 * size1) / (value2 * size2)
        /// </summary>
        /// <param name="valuesY">Values of asset 1. Type: double[].</param>
        /// <param name="valuesX">Values of asset 2. Type: double[].</param>
        /// <param name="sizeY">Size of asset 1. Type: double.</param>
        /// <param name="sizeX">Size of asset 2. Type: double.</param>
        /// <param name="period">Period of the rolling mean.</param>
        /// <returns>Smoothed ratio series, or null on invalid input.</returns>
        public static double[] ComputeHedgeSizes(double[] valuesY, double[] valuesX, double sizeY, double sizeX, int period)
        {
            try
            {
                if (valuesY == null || valuesX == null)
                {
                    return null;
                }

                if (valuesY.Length != valuesX.Length || valuesY.Length < 3)
                {
                    return null;
                }

                int count = valuesY.Length;
                double[] ratios = CreateFilledArray(count, double.NaN);
                for (int i = 0; i < count; i++)
                {
                    if (CointegrationPair_it.IsInvalidValue(valuesY[i], 674, 714) || CointegrationPair_it.IsInvalidValue(valuesX[i], 228, 140))
                    {
                        continue;
                    }

                    // The denominator is the sized value of the second asset; when it is at or
                    // near zero the ratio is left NaN.
                    double denominator = valuesX[i] * sizeX;
                    if (OverspreadForm.TransformValue(denominator, 'ϡ', 'τ') < double.Epsilon)
                    {
                        continue;
                    }

                    // For values 20 and 10 with sizes 1 and 2 the ratio is 20 / 20 = 1.
                    ratios[i] = valuesY[i] * sizeY / denominator;
                }

                // NaN ratios from skipped positions are passed on to the rolling mean unchanged.
                return RollingMean(ratios, period);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Splits each value into a pair of factors: values from 1 up give (1, value),
        /// smaller non-zero values give (1 / value, 1), all others (1, 1).
        /// </summary>
        /// <param name="values">Values to split. Type double[].</param>
        /// <param name="inverse">Output first factors. Type double[].</param>
        /// <param name="scale">Output second factors. Type double[].</param>
        public static void ComputeInverseRatios(double[] values, ref double[] inverse, ref double[] scale)
        {
            try
            {
                // Outputs are cleared first, so on invalid input or an exception the caller
                // receives null arrays or partly filled ones.
                inverse = null;
                scale = null;
                if (values == null || values.Length < 1)
                {
                    return;
                }

                int count = values.Length;
                inverse = CreateFilledArray(count, double.NaN);
                scale = CreateFilledArray(count, double.NaN);
                for (int i = 0; i < count; i++)
                {
                    double value = values[i];
                    // Invalid values leave NaN in both outputs at that position.
                    if (CointegrationPair_it.IsInvalidValue(value, 859, 819))
                    {
                        continue;
                    }

                    double first = 1d;
                    double second = 1d;
                    // Values from 1 up give (1, value); for example 4 gives (1, 4).
                    if (value >= 1d)
                    {
                        second = value;
                    }
                    else if (OverspreadForm.TransformValue(value, 'Ē', 'ķ') > double.Epsilon)
                    {
                        // Values between zero and 1 give (1 / value, 1); for example 0.25 gives
                        // (4, 1). Zero or negative values fall through and keep (1, 1).
                        first = 1d / value;
                    }

                    inverse[i] = first;
                    scale[i] = second;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }
        }
    }
}
