/*
 * Statistical helpers for the backtest engine. One turns a series into a percentage position
 * between two bounds derived from it. The other measures how closely the z-score series of a
 * cointegration result follows a normal distribution. The Q-Q routine sorts the usable z-scores
 * and pairs each with a normal quantile from InverseNormalCdf, which in turn relies on the
 * rational formula in NormalTailProbability. It then scores the mean gap between the pairs as a 0
 * to 100 quality written into results.qqplot. Both public methods catch and log exceptions instead
 * of throwing.
 */
using System;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Forms;

namespace SpreadGridViews
{
    internal static partial class BacktestEngine
    {
        /// <summary>
        /// For each index from period-1 on, returns where the ComputeRsi value sits between the
        /// lower and upper series from ComputeBounds, as a percentage, and earlier slots stay NaN.
        /// Returns null for null input, for fewer than period values, or when any step throws.
        /// </summary>
        public static double[] ComputePercentDeviation(double[] values, int period)
        {
            try
            {
                if (values == null)
                {
                    return null;
                }
                if (values.Length < period)
                {
                    return null;
                }

                int count = values.Length;
                double[] result = CreateFilledArray(count, double.NaN);
                double[] rsi = ComputeRsi(values, period);
                double[] lower;
                double[] upper;
                ComputeBounds(rsi, period, out lower, out upper);
                double[] range = CreateFilledArray(count, double.NaN);

                for (int i = period - 1; i < count; i++)
                {
                    // Indices whose lower or upper bound fails the IsInvalidValue check keep NaN
                    // in both result and range.
                    if (CointegrationPair_it.IsInvalidValue(lower[i], 196, 172))
                    {
                        continue;
                    }
                    if (CointegrationPair_it.IsInvalidValue(upper[i], 336, 312))
                    {
                        continue;
                    }
                    range[i] = upper[i] - lower[i];
                    // Example: lower 30, upper 70 and a value of 60 give (60-30)/40*100 = 75. A
                    // value outside the bounds gives a result below 0 or above 100.
                    if (OverspreadForm.TransformValue(range[i], '\u02D6', '\u02F3') > double.Epsilon)
                    {
                        result[i] = (rsi[i] - lower[i]) / range[i] * 100.0;
                    }
                    else
                    {
                        // When the checked range is not above double.Epsilon, the previous index's
                        // result is carried forward, which is NaN if that slot was never set.
                        result[i] = result[i - 1];
                    }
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
        /// Returns without touching results.qqplot when results or zscore is null or there are
        /// fewer than three z-scores. Otherwise it writes samples, theoretical, avgDistance and
        /// quality.
        /// </summary>
        public static void ComputeQqPlotQuality(ref JohansenCointegrationResults results)
        {
            try
            {
                if (results == null)
                {
                    return;
                }
                if (results.zscore == null)
                {
                    return;
                }
                if (results.zscore.Length < 3)
                {
                    return;
                }

                int count = results.zscore.Length;
                // If no z-score passes the IsInvalidValue check, firstValid stays 0 and the whole
                // series is used, just as when the first value is usable.
                int firstValid = 0;
                for (int i = 0; i < count; i++)
                {
                    if (CointegrationPair_it.IsInvalidValue(results.zscore[i], 746, 642))
                    {
                        continue;
                    }
                    firstValid = i;
                    break;
                }

                if (firstValid == 0)
                {
                    results.qqplot.samples = CreateFilledArray(count, double.NaN);
                    frmSpreadSymbols.CopyValues<Array, Array>(results.zscore, results.qqplot.samples, count, '\u0245', 602);
                }
                else
                {
                    // Leading unusable values are dropped, so 10 scores with the first usable one
                    // at index 3 leave 7 samples, and count shrinks to match.
                    int validCount = count - firstValid;
                    double[] validValues = CreateFilledArray(validCount, double.NaN);
                    for (int i = 0; i < validCount; i++)
                    {
                        validValues[i] = results.zscore[i + firstValid];
                    }
                    count = validCount;
                    results.qqplot.samples = CreateFilledArray(count, double.NaN);
                    frmSpreadSymbols.CopyValues<Array, Array>(validValues, results.qqplot.samples, count, '\u02CA', 725);
                }

                // Sorting pairs the k-th smallest sample with the k-th normal quantile, which is
                // the comparison a Q-Q plot makes.
                Array.Sort<double>(results.qqplot.samples);
                results.qqplot.theoretical = CreateFilledArray(count, double.NaN);
                for (int i = 0; i < count; i++)
                {
                    // Plotting positions (i+0.5)/count lie strictly between 0 and 1, and for count
                    // 4 they are 0.125, 0.375, 0.625 and 0.875.
                    results.qqplot.theoretical[i] = InverseNormalCdf((i + 0.5) / count);
                }

                double totalDistance = 0.0;
                int pointCount = 0;
                // Pairs where either side fails the infinite or invalid checks are skipped and
                // don't count toward the mean.
                for (int i = 0; i < count; i++)
                {
                    if (ctlSpreadViewComplete.IsInfiniteValue(results.qqplot.samples[i], 850, 816))
                    {
                        continue;
                    }
                    if (CointegrationPair_it.IsInvalidValue(results.qqplot.samples[i], 158, 246))
                    {
                        continue;
                    }
                    if (ctlSpreadViewComplete.IsInfiniteValue(results.qqplot.theoretical[i], 955, 985))
                    {
                        continue;
                    }
                    if (CointegrationPair_it.IsInvalidValue(results.qqplot.theoretical[i], 594, 570))
                    {
                        continue;
                    }
                    totalDistance += OverspreadForm.TransformValue(results.qqplot.samples[i] - results.qqplot.theoretical[i], '\u031D', '\u0338');
                    pointCount++;
                }

                if (pointCount > 0)
                {
                    double distance = totalDistance / pointCount;
                    results.qqplot.avgDistance = distance;
                    // avgDistance keeps the mean before the Maximum and Minimum helpers with
                    // bounds 0.2 and 1.5 are applied. After the shift, 0.2 gives quality 100 and
                    // 1.5 gives 0, and 0.85 gives 100 - 100*0.65/1.3 = 50.
                    distance = AssetInternalPosition.Minimum(ColorPickerHelpers.Maximum(distance, 0.2, 333, 350), 1.5, 1016, 921);
                    distance -= 0.2;
                    double penalty = 100.0 * distance / 1.3;
                    results.qqplot.quality = 100.0 - penalty;
                }
                else
                {
                    // With no usable pair, both average distance and quality are reported as 0.
                    results.qqplot.avgDistance = 0.0;
                    results.qqplot.quality = 0.0;
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Probabilities of 0 or below give negative infinity and 1 or above give positive
        /// infinity. Otherwise the smaller tail p becomes t from -2 times its logarithm, goes
        /// through NormalTailProbability, and is negated below 0.5 to keep the quantiles symmetric.
        /// Returns 0 after logging if anything throws.
        /// </summary>
        private static double InverseNormalCdf(double probability)
        {
            double result;
            try
            {
                if (probability <= 0.0)
                {
                    result = double.NegativeInfinity;
                }
                else if (probability >= 1.0)
                {
                    result = double.PositiveInfinity;
                }
                else if (probability < 0.5)
                {
                    result = -NormalTailProbability(FrmRealMarketSettingsHeaders_it.SquareRoot(-2.0 * ctlSpreadViewStategy.NaturalLog(probability, '\u03F0', 967), '\u0350', '\u0347'));
                }
                else
                {
                    result = NormalTailProbability(FrmRealMarketSettingsHeaders_it.SquareRoot(-2.0 * ctlSpreadViewStategy.NaturalLog(1.0 - probability, '\u0194', 419), '\u0140', '\u0157'));
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                result = 0.0;
            }
            return result;
        }

        /// <summary>
        /// Computes t minus (2.515517 + 0.802853t + 0.010328t²) / (1 + 1.432788t + 0.189269t² +
        /// 0.001308t³), with fixed coefficients so only t varies.
        /// </summary>
        private static double NormalTailProbability(double value)
        {
            double result;
            try
            {
                double[] numerator = new double[] { 2.515517, 0.802853, 0.010328 };
                double[] denominator = new double[] { 1.432788, 0.189269, 0.001308 };
                double top = (numerator[2] * value + numerator[1]) * value + numerator[0];
                double bottom = ((denominator[2] * value + denominator[1]) * value + denominator[0]) * value + 1.0;
                result = value - top / bottom;
            }
            catch (Exception ex)
            {
                // On failure it logs through the logger chosen by CointegrationView.SelectLogger
                // and returns 0.
                SpreadPosition.LogException<Logger, Exception>(CointegrationView.SelectLogger(744, 687), ex, 872, 876);
                result = 0.0;
            }
            return result;
        }
    }
}
