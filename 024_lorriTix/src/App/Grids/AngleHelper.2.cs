/*
 * Computes statistics over double arrays for AngleHelper: crossing counts, extremes and spreads
 * for a cointegration result's spread and z-score series; trailing moving averages and windowed
 * squared-deviation series; a mean squared deviation passed through Columns_it.Ⴐ; element-wise Ⴐ
 * mapping; and conversion of trailing values to DateTime ticks. RollingStandardDeviation calls
 * MovingAverage first and reads its result at each index, so both use the same window alignment.
 * Each method wraps its work in try/catch and hands any exception to Error on the object returned
 * by ctlSpreadViewStrategy.Ⴍ. It then returns null, 0 or nothing instead of throwing, which is
 * also what its guards return for short or null input.
 */
using System;

namespace App.Grids
{
    internal static partial class AngleHelper
    {
        /// <summary>
        /// Fills the statistic fields of c from its spread and zscore arrays in one pass. A
        /// crossing is a step where the spread moves from one side of 1.0 to the other, or the
        /// z-score from one side of 0.0 to the other. A step that lands on or leaves exactly the
        /// threshold is not counted. It returns without changes when either array is null or their
        /// lengths differ.
        /// </summary>
        private static void FillCrossingStatistics(ref lorriTix.JohansenCointegrationResults c)
        {
            try
            {
                if (c == null || c.spread == null || c.zscore == null || c.spread.Length != c.zscore.Length)
                {
                    return;
                }

                double maxSpread = double.NegativeInfinity;
                double maxZScore = double.NegativeInfinity;
                double minSpread = double.PositiveInfinity;
                double minZScore = double.PositiveInfinity;
                int spreadCrossings = 0;
                int zscoreCrossings = 0;
                // lastSpreadCross starts at -1 and lastZScoreCross at 0, but crossings are only
                // recorded at i of 1 or more. The > 0 checks below therefore treat both the same:
                // with no crossing, the last-cross fields keep their previous values.
                int lastSpreadCross = -1;
                int lastZScoreCross = 0;
                int length = c.spread.Length;
                // With empty arrays the loop does nothing and the extremes stay at the infinities,
                // so both divergences become negative infinity.
                if (length > 0)
                {
                    maxSpread = minSpread = c.spread[0];
                    maxZScore = minZScore = c.zscore[0];
                }

                // Starts at 1 because each step compares with the previous element. Element 0 is
                // counted in the max and min by the start values set above.
                for (int i = 1; i < length; i++)
                {
                    double spreadValue = c.spread[i];
                    if (spreadValue > maxSpread)
                    {
                        maxSpread = spreadValue;
                    }
                    if (spreadValue < minSpread)
                    {
                        minSpread = spreadValue;
                    }
                    // Example: spread {0.5, 1.5, 0.8} crosses at i = 1 and again at i = 2, giving
                    // two crossings and lastSpreadCross 2.
                    if (spreadValue > 1.0 && c.spread[i - 1] < 1.0)
                    {
                        lastSpreadCross = i;
                        spreadCrossings++;
                    }
                    else if (spreadValue < 1.0 && c.spread[i - 1] > 1.0)
                    {
                        lastSpreadCross = i;
                        spreadCrossings++;
                    }

                    double zscoreValue = c.zscore[i];
                    if (zscoreValue > maxZScore)
                    {
                        maxZScore = zscoreValue;
                    }
                    if (zscoreValue < minZScore)
                    {
                        minZScore = zscoreValue;
                    }
                    if (zscoreValue > 0.0 && c.zscore[i - 1] < 0.0)
                    {
                        lastZScoreCross = i;
                        zscoreCrossings++;
                    }
                    else if (zscoreValue < 0.0 && c.zscore[i - 1] > 0.0)
                    {
                        lastZScoreCross = i;
                        zscoreCrossings++;
                    }
                }

                c.maxSpreadValue = maxSpread;
                c.minSpreadValue = minSpread;
                c.spreadDivergence = maxSpread - minSpread;
                c.numCrossings = spreadCrossings;
                // Continuing the example: length 3 over 2 crossings gives an average interval of
                // 1.5 and a divergence of 1.5 - 0.5 = 1.0. That makes spreadExtendOnCrossInterval
                // 1.0 / 1.5, about 0.667.
                c.averageCrossInterval = ((spreadCrossings > 0) ? ((double)length / (double)spreadCrossings) : 0.0);
                c.spreadExtendOnCrossInterval = ((c.averageCrossInterval > 0.0) ? (c.spreadDivergence / c.averageCrossInterval) : 0.0);
                if (lastSpreadCross > 0)
                {
                    // spreadLastCross is the distance from the last crossing to the array length;
                    // in the example 3 - 2 = 1.
                    c.spreadLastCross = length - lastSpreadCross;
                }

                c.maxZScoreValue = maxZScore;
                c.minZScoreValue = minZScore;
                // When the arrays are empty this reads index -1 and throws. The catch then logs it
                // after the spread fields and z-score extremes have already been written.
                c.lastZScoreValue = c.zscore[length - 1];
                c.zscoreDivergence = maxZScore - minZScore;
                c.numCrossingsZScore = zscoreCrossings;
                if (lastZScoreCross > 0)
                {
                    c.lastCrossZScore = length - lastZScoreCross;
                }
                c.averageCrossIntervalZScore = ((zscoreCrossings > 0) ? ((double)length / (double)zscoreCrossings) : 0.0);
                c.zscoreExtendOnCrossInterval = ((c.averageCrossIntervalZScore > 0.0) ? (c.zscoreDivergence / c.averageCrossIntervalZScore) : 0.0);
            }
            catch (Exception ex)
            {
                lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(789, '̑').Error(ex);
            }
        }

        /// <summary>
        /// Returns how many elements remain from the first position where Ⴈ is false to the end. It
        /// returns the full length when Ⴈ holds for none, and 0 when Ⴈ holds for all, for a null
        /// array or for one shorter than 3.
        /// </summary>
        private static int CountElements(double[] c)
        {
            int result;
            try
            {
                if (c == null || c.Length < 3)
                {
                    return 0;
                }
                int index = 0;
                while (index < c.Length)
                {
                    // The first index where Ⴈ is false decides the result. For example, length 5
                    // with Ⴈ true only at index 0 returns 5 - 1 = 4.
                    if (!lorriTix.TALNOTIXResult.Ⴈ(c[index], 755, 701))
                    {
                        return c.Length - index;
                    }
                    index++;
                }
                result = 0;
            }
            catch (Exception ex)
            {
                lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(729, '˝').Error(ex);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Converts the trailing values of c into DateTime values by truncating each double to a
        /// long and using it as ticks. Returns null for a null or empty array, and also when a tick
        /// value lies outside the DateTime range, because the constructor then throws and the catch
        /// sets null.
        /// </summary>
        public static DateTime[] ConvertToDateTimes(double[] c, int period = 250)
        {
            DateTime[] result;
            try
            {
                if (c == null || c.Length < 1)
                {
                    return null;
                }
                int count = PairsSpreadView.MinOf(c.Length, period, 814, '̕');
                // offset skips the leading elements so the result holds the last count values. For
                // example, 300 values with count 250 give offset 50 and copy elements 50 through
                // 299.
                int offset = c.Length - count;
                DateTime[] array = new DateTime[count];
                for (int i = 0; i < count; i++)
                {
                    array[i] = new DateTime((long)c[i + offset]);
                }
                result = array;
            }
            catch (Exception ex)
            {
                lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(743, 'ˣ').Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns an array of c's length whose entries before index period are NaN. Each later
        /// entry is the mean of a window of period elements ending at that index, or NaN when Ⴈ
        /// holds for an element being read. Returns null when c is null or shorter than period.
        /// </summary>
        public static double[] MovingAverage(double[] c, int period)
        {
            double[] result;
            try
            {
                if (c == null || c.Length < period)
                {
                    return null;
                }
                int length = c.Length;
                double[] array = CreateFilledArray(length, double.NaN);
                for (int i = 0; i < period; i++)
                {
                    array[i] = double.NaN;
                }
                // Example: period 3 and c = {1, 2, 3, 4, 5} give NaN at indexes 0 to 2, (4 + 3 +
                // 2) / 3 = 3 at index 3 and (5 + 4 + 3) / 3 = 4 at index 4.
                for (int index = period; index < length; index++)
                {
                    int position = index;
                    double sum = 0.0;
                    bool hasNaN = false;
                    for (int count = 0; count < period; count++)
                    {
                        if (lorriTix.TALNOTIXResult.Ⴈ(c[position], 514, 588))
                        {
                            hasNaN = true;
                        }
                        else
                        {
                            sum += c[position];
                            position--;
                        }
                    }
                    if (hasNaN)
                    {
                        array[index] = double.NaN;
                    }
                    else
                    {
                        sum /= period;
                        array[index] = sum;
                    }
                }
                result = array;
            }
            catch (Exception t)
            {
                lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(30, '\u001A').Error(t);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Each entry from index period onward is the sum of squared deviations of the window
        /// c[index - period + 1 .. index] from the moving average at that index, divided by period.
        /// Earlier entries, and entries whose mean meets Ⴈ, are NaN.
        /// </summary>
        public static double[] RollingStandardDeviation(double[] c, int period)
        {
            double[] result;
            try
            {
                if (c == null || c.Length < period)
                {
                    return null;
                }
                int length = c.Length;
                double[] averages = MovingAverage(c, period);
                double[] array = CreateFilledArray(length, double.NaN);
                for (int index = period; index < length; index++)
                {
                    double sum = 0.0;
                    int position = index;
                    // averages is read at the same index, so its window matches the one summed
                    // below. Example: period 3 and c = {1, 2, 3, 4, 5} give index 3 a mean of 3
                    // and squared deviations 1 + 0 + 1 = 2, so the entry is 2 / 3.
                    double mean = averages[position];
                    if (lorriTix.TALNOTIXResult.Ⴈ(mean, 710, 648))
                    {
                        array[index] = double.NaN;
                        continue;
                    }
                    for (int count = 1; count < period + 1; count++)
                    {
                        sum += (c[position] - mean) * (c[position] - mean);
                        position--;
                    }
                    array[index] = sum / period;
                }
                result = array;
            }
            catch (Exception t)
            {
                lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(50, '6').Error(t);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Sums squared deviations from the given mean over all elements, divides by the element
        /// count, and returns what Columns_it.Ⴐ gives for that value. Arrays that are null or have
        /// fewer than 3 elements give 0.0. Example: {1, 2, 3} with mean 2 passes 2 / 3 to Ⴐ.
        /// </summary>
        public static double RootMeanSquaredDeviation(double[] c, double mean)
        {
            double result;
            try
            {
                if (c == null || c.Length < 3)
                {
                    return 0.0;
                }
                double sum = 0.0;
                for (int i = 0; i < c.Length; i++)
                {
                    double deviation = c[i] - mean;
                    sum += deviation * deviation;
                }
                result = lorriTix.Resources.Controls.Columns_it.Ⴐ(sum / c.Length, '̞', 787);
            }
            catch (Exception t)
            {
                lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(197, 'Á').Error(t);
                result = 0.0;
            }
            return result;
        }

        /// <summary>
        /// Returns a new array of the same length holding Columns_it.Ⴐ applied to each element with
        /// fixed extra arguments. Arrays that are null or shorter than 3 give null.
        /// </summary>
        public static double[] MapValues(double[] c)
        {
            double[] result;
            try
            {
                if (c == null || c.Length < 3)
                {
                    return null;
                }
                int length = c.Length;
                double[] array = CreateFilledArray(length, double.NaN);
                for (int i = 0; i < length; i++)
                {
                    array[i] = lorriTix.Resources.Controls.Columns_it.Ⴐ(c[i], 'Ɋ', 583);
                }
                result = array;
            }
            catch (Exception ex)
            {
                lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴍ(376, 'ż').Error(ex);
                result = null;
            }
            return result;
        }
    }
}
