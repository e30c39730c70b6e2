/*
 * Computes summary statistics for the spread and z-score series held in
 * JohansenCointegrationResults, and provides array helpers for timestamps, rolling means, rolling
 * squared deviations and element-wise transforms. ComputeSpreadMetrics reads results.spread and
 * results.zscore in one pass and writes extremes, crossing counts and interval figures back into
 * the same object. RollingStandardDeviation depends on RollingMean and skips every window whose
 * mean came back NaN. Every method catches any exception, logs it through PairSettings.GetLogger
 * and returns a fallback of null, 0 or nothing.
 */
using System;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Classes;

namespace Cointegration
{
    internal static partial class AngleMath
    {
        private static void ComputeSpreadMetrics(ref JohansenCointegrationResults results)
        {
            try
            {
                // Mismatched or missing series leave results untouched. A length-0 pair throws at
                // zscore[length - 1], and the catch logs it.
                if (results == null || results.spread == null || results.zscore == null || results.spread.Length != results.zscore.Length)
                {
                    return;
                }

                double maxSpread = double.NegativeInfinity;
                double maxZscore = double.NegativeInfinity;
                double minSpread = double.PositiveInfinity;
                double minZscore = double.PositiveInfinity;
                int numCross = 0;
                int numCrossZScore = 0;
                // lastCross starts at -1 and lastCrossZScore at 0. Crossings are only found at i
                // >= 1, so the "> 0" tests below behave the same for both.
                int lastCross = -1;
                int lastCrossZScore = 0;
                int length = results.spread.Length;
                if (length > 0)
                {
                    maxSpread = minSpread = results.spread[0];
                    maxZscore = minZscore = results.zscore[0];
                }

                // The loop starts at 1, so element 0 counts toward the spread and z-score max and
                // min only through the start values set above. It is otherwise read as the
                // "previous" value when testing a crossing at index 1.
                for (int i = 1; i < length; i++)
                {
                    double spread = results.spread[i];
                    if (spread > maxSpread)
                    {
                        maxSpread = spread;
                    }
                    if (spread < minSpread)
                    {
                        minSpread = spread;
                    }
                    // A crossing of the 1.0 level needs strict inequality on both sides. A point
                    // exactly at 1.0 breaks it: 0.9, 1.0, 1.1 records no crossing, because neither
                    // adjacent pair straddles the level.
                    if ((spread > 1.0 && results.spread[i - 1] < 1.0) || (spread < 1.0 && results.spread[i - 1] > 1.0))
                    {
                        lastCross = i;
                        numCross++;
                    }

                    double zscore = results.zscore[i];
                    if (zscore > maxZscore)
                    {
                        maxZscore = zscore;
                    }
                    if (zscore < minZscore)
                    {
                        minZscore = zscore;
                    }
                    // The z-score test uses the same strict rule around 0.0, so a sample exactly
                    // at zero hides the sign change.
                    if ((zscore > 0.0 && results.zscore[i - 1] < 0.0) || (zscore < 0.0 && results.zscore[i - 1] > 0.0))
                    {
                        lastCrossZScore = i;
                        numCrossZScore++;
                    }
                }

                results.maxSpreadValue = maxSpread;
                results.minSpreadValue = minSpread;
                results.spreadDivergence = maxSpread - minSpread;
                results.numCrossings = numCross;
                // This is samples per crossing. For example, 100 samples with 4 crossings gives
                // 25.0. With no crossings it is 0.0, which also forces the ratio on the next line
                // to 0.0.
                results.averageCrossInterval = ((numCross > 0) ? (length / (double)numCross) : 0.0);
                results.spreadExtendOnCrossInterval = ((results.averageCrossInterval > 0.0) ? (results.spreadDivergence / results.averageCrossInterval) : 0.0);
                // When no crossing was found, spreadLastCross is not written and keeps whatever
                // value results already held. For example, length 10 with the last crossing at
                // index 7 stores 3.
                if (lastCross > 0)
                {
                    results.spreadLastCross = length - lastCross;
                }

                results.maxZScoreValue = maxZscore;
                results.minZScoreValue = minZscore;
                // This index read is where a zero-length pair throws. By then the spread fields
                // above have already been assigned their infinite start values.
                results.lastZScoreValue = results.zscore[length - 1];
                results.zscoreDivergence = maxZscore - minZscore;
                results.numCrossingsZScore = numCrossZScore;
                // Like spreadLastCross, lastCrossZScore is left unchanged when the z-score never
                // changed sign.
                if (lastCrossZScore > 0)
                {
                    results.lastCrossZScore = length - lastCrossZScore;
                }
                results.averageCrossIntervalZScore = ((numCrossZScore > 0) ? (length / (double)numCrossZScore) : 0.0);
                results.zscoreExtendOnCrossInterval = ((results.averageCrossIntervalZScore > 0.0) ? (results.zscoreDivergence / results.averageCrossIntervalZScore) : 0.0);
            }
            catch (Exception ex)
            {
                PairSettings.GetLogger(311, 'ć').Error(ex);
            }
        }

        private static int CountValidObservations(double[] values)
        {
            try
            {
                if (values == null)
                {
                    return 0;
                }
                // Arrays of one or two elements are counted in full without any NaN check, and an
                // empty array gives 0.
                if (values.Length < 3)
                {
                    return values.Length;
                }
                int i = 0;
                // Only leading NaNs are skipped. NaNs after the first valid value are still
                // counted, so [NaN, NaN, 1, NaN, 2] gives 3.
                while (i < values.Length && NumberChecks.IsNaN(values[i], 624, 581))
                {
                    i++;
                }
                return values.Length - i;
            }
            catch (Exception ex)
            {
                PairSettings.GetLogger(104, 'X').Error(ex);
                return 0;
            }
        }

        public static DateTime[] ToDateTimeArray(double[] ticks, int count = 250)
        {
            try
            {
                if (ticks == null || ticks.Length < 1)
                {
                    return null;
                }
                // The result covers only the newest entries. For example, 300 ticks with count 250
                // gives offset 50, and indices 50 to 299 are converted in order.
                int num = ctlSpreadViewStatistical_it.Min(ticks.Length, count, 752, 675);
                int offset = ticks.Length - num;
                DateTime[] array = new DateTime[num];
                for (int i = 0; i < num; i++)
                {
                    // Each double is truncated to long and used as DateTime ticks. A value outside
                    // the DateTime range throws, and the method then returns null.
                    array[i] = new DateTime((long)ticks[i + offset]);
                }
                return array;
            }
            catch (Exception ex)
            {
                PairSettings.GetLogger(77, '}').Error(ex);
                return null;
            }
        }

        public static double[] RollingMean(double[] values, int period)
        {
            try
            {
                // If values.Length equals period, the array is returned with every entry NaN,
                // because the loop below starts at index period.
                if (values == null || values.Length < period)
                {
                    return null;
                }
                int length = values.Length;
                double[] result = CreateFilled(length, double.NaN);
                for (int i = 0; i < period; i++)
                {
                    result[i] = double.NaN;
                }
                // Indices 0 through period-1 stay NaN. The window for index i runs backwards from
                // values[i] over period elements: with period 3, i = 5 averages values[5],
                // values[4] and values[3].
                for (int i = period; i < length; i++)
                {
                    int index = i;
                    double sum = 0.0;
                    bool hasInvalid = false;
                    for (int k = 0; k < period; k++)
                    {
                        // One NaN anywhere in the window marks the whole mean as NaN. The sum is
                        // still accumulated, but it is discarded.
                        if (NumberChecks.IsNaN(values[index], 754, 711))
                        {
                            hasInvalid = true;
                        }
                        sum += values[index];
                        index--;
                    }
                    if (hasInvalid)
                    {
                        result[i] = double.NaN;
                    }
                    else
                    {
                        sum /= period;
                        result[i] = sum;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                PairSettings.GetLogger(953, 'Ή').Error(ex);
                return null;
            }
        }

        public static double[] RollingStandardDeviation(double[] values, int period)
        {
            try
            {
                if (values == null || values.Length < period)
                {
                    return null;
                }
                int length = values.Length;
                // This window matches RollingMean's window exactly: the same period elements
                // ending at i. Because of that, each deviation is taken from the mean of its own
                // window.
                double[] mean = RollingMean(values, period);
                double[] result = CreateFilled(length, double.NaN);
                for (int i = period; i < length; i++)
                {
                    double sum = 0.0;
                    int index = i;
                    double average = mean[index];
                    // A NaN mean means the window held a NaN, so the squared deviations are not
                    // computed.
                    if (NumberChecks.IsNaN(average, 176, 133))
                    {
                        result[i] = double.NaN;
                        continue;
                    }
                    for (int k = 1; k < period + 1; k++)
                    {
                        sum += (values[index] - average) * (values[index] - average);
                        index--;
                    }
                    // The stored value is the sum of squared deviations divided by period, with no
                    // root taken. For example, a window of 1, 2, 3 with mean 2 stores 2 / 3.
                    result[i] = sum / period;
                }
                return result;
            }
            catch (Exception ex)
            {
                PairSettings.GetLogger(837, '͵').Error(ex);
                return null;
            }
        }

        public static double StandardDeviationAround(double[] values, double mean)
        {
            try
            {
                // Fewer than three values, or null, yields 0.0 rather than a spread estimate.
                if (values == null || values.Length < 3)
                {
                    return 0.0;
                }
                double sum = 0.0;
                for (int i = 0; i < values.Length; i++)
                {
                    double diff = values[i] - mean;
                    sum += diff * diff;
                }
                // This divides by the full count, not count minus one. For example, [1, 2, 3]
                // around mean 2 passes 2 / 3 to Filters_it.Sqrt.
                return Filters_it.Sqrt(sum / values.Length, 972, 969);
            }
            catch (Exception ex)
            {
                PairSettings.GetLogger(11, ';').Error(ex);
                return 0.0;
            }
        }

        public static double[] TransformValues(double[] values)
        {
            try
            {
                // As in StandardDeviationAround, inputs shorter than three are rejected, but here
                // the fallback is null.
                if (values == null || values.Length < 3)
                {
                    return null;
                }
                int length = values.Length;
                double[] result = CreateFilled(length, double.NaN);
                for (int i = 0; i < length; i++)
                {
                    // Every slot is overwritten by Filters_it.Sqrt of the matching input, so the
                    // NaN fill from CreateFilled does not survive this loop.
                    result[i] = Filters_it.Sqrt(values[i], 445, 440);
                }
                return result;
            }
            catch (Exception ex)
            {
                PairSettings.GetLogger(46, '\u001E').Error(ex);
                return null;
            }
        }
    }
}
