/*
 * Computes autocorrelation statistics for a series measured against a parallel baseline series.
 * Each product pairs data[j] - signs[j] with data[j + lag] - signs[j], so both factors use the
 * baseline at the earlier index j. The sums start at the first index where the baseline is not
 * missing and skip any pair with a missing or out-of-range value. FitAutoregressive turns these
 * autocorrelations into partial autocorrelations with summary statistics, and NormalizeRange
 * returns the raw autocorrelations for lags 0 to 20. Both methods return null when the input is
 * rejected or an exception is logged.
 */
using System;
using lorriTix;
using lorriTix.Resources.Forms;

namespace App.Grids
{
    static partial class AngleHelper
    {
        /// <summary>
        /// Returns lag entries: entry 0 is always 0 and entry p is the partial autocorrelation at
        /// lag p. The out values give the min and max over all entries, plus the mean and spread of
        /// entries 1 to lag - 1.
        /// </summary>
        public static double[] FitAutoregressive(double[] data, double[] signs, int lag,
            out double minacf, out double maxacf, out double meanacf, out double stderracf)
        {
            // These starting values are what the caller gets when the input check fails or an
            // exception is thrown.
            minacf = double.PositiveInfinity;
            maxacf = double.NegativeInfinity;
            meanacf = 0.0;
            stderracf = 0.0;

            try
            {
                if (data != null &&
                    data.Length >= 3 &&
                    signs != null &&
                    signs.Length == data.Length)
                {
                    var size = data.Length;
                    // Setting i to size ends the scan at the first baseline value that is not
                    // missing. If every baseline value is missing, firstLag stays 0.
                    var firstLag = 0;
                    for (var i = 0; i < size; i++)
                    {
                        if (!TALNOTIXResult.IsMissing(signs[i]))
                        {
                            firstLag = i;
                            i = size;
                        }
                    }

                    var acfresult = CreateFilledArray(lag, double.NaN);
                    var meanresult = CreateFilledArray(lag + 1, double.NaN);
                    var relativeresult = CreateFilledArray(lag + 1, double.NaN);

                    for (var currentLag = 0; currentLag <= lag; currentLag++)
                    {
                        double mean = 0.0;
                        // When size - currentLag is not above firstLag, this loop does not run and
                        // the mean for that lag is 0. That covers lags longer than the series
                        // without any out-of-range indexing.
                        for (var j = firstLag; j < size - currentLag; j++)
                        {
                            var originalValue = data[j];
                            var currentSign = signs[j];
                            var lagValue = data[j + currentLag];
                            if (TALNOTIXResult.IsMissing(originalValue) ||
                                TALNOTIXResult.IsMissing(currentSign) ||
                                TALNOTIXResult.IsMissing(lagValue) ||
                                FrmRealMarketSettings_it.IsOutOfRange(originalValue) ||
                                FrmRealMarketSettings_it.IsOutOfRange(currentSign) ||
                                FrmRealMarketSettings_it.IsOutOfRange(lagValue))
                            {
                                continue;
                            }
                            mean += (originalValue - currentSign) * (lagValue - currentSign);
                        }
                        // The divisor counts every index from firstLag on, including skipped pairs
                        // and the positions past size - currentLag. Dividing by the lag-0 value
                        // makes entry 0 equal to 1 whenever that value is nonzero.
                        meanresult[currentLag] = mean / (size - firstLag);
                        relativeresult[currentLag] = meanresult[currentLag] / meanresult[0];
                    }

                    // This is the Durbin–Levinson recursion, and its diagonal [l, l] is the
                    // partial autocorrelation at lag l. Example: with r1 = 0.5 and r2 = 0.25, row
                    // 1 gives [1,1] = 0.5. Row 2 gives [2,2] = (0.25 - 0.25) / (1 - 0.25) = 0 and
                    // [2,1] = 0.5 - 0 * 0.5 = 0.5.
                    var denominators = new double[lag + 1, lag + 1];
                    for (var l = 1; l <= lag; l++)
                    {
                        double sum1 = 0.0;
                        double sum2 = 0.0;
                        for (var m = 1; m <= l - 1; m++)
                        {
                            sum1 += denominators[l - 1, m] * relativeresult[l - m];
                            sum2 += denominators[l - 1, m] * relativeresult[m];
                        }
                        denominators[l, l] = (relativeresult[l] - sum1) / (1 - sum2);
                        for (var k = 1; k <= l - 1; k++)
                        {
                            denominators[l, k] = denominators[l - 1, k] - denominators[l, l] * denominators[l - 1, l - k];
                        }
                    }

                    for (var p = 0; p < lag; p++)
                    {
                        // Row 0 is never written, so entry 0 keeps the array default of 0, and
                        // that 0 counts toward min and max. Row lag is computed but not copied
                        // out.
                        acfresult[p] = denominators[p, p];
                        if (acfresult[p] > maxacf)
                        {
                            maxacf = acfresult[p];
                        }
                        if (acfresult[p] < minacf)
                        {
                            minacf = acfresult[p];
                        }
                    }

                    double sum = 0.0;
                    // Starting at 1 leaves out the fixed entry 0; with lag 3 the mean is (talnotix[1] +
                    // talnotix[2]) / 2.
                    for (var n = 1; n < lag; n++)
                    {
                        sum += acfresult[n];
                    }
                    // With lag 1 there is nothing to average, so the mean is 0.
                    meanacf = lag > 1 ? sum / (lag - 1) : 0.0;
                    sum = 0.0;
                    for (var q = 1; q < lag; q++)
                    {
                        double d = acfresult[q] - meanacf;
                        sum += d * d;
                    }
                    stderracf = Math.Sqrt(sum / (lag - 1));
                    return acfresult;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the method falls through to return null, the same result
                // as rejected input.
                zalneBex.Logger.Overspread.Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns the 21 autocorrelations for lags 0 to 20, computed the same way as in
        /// FitAutoregressive. minccf and maxccf span all 21 entries, including entry 0, which is 1
        /// when the lag-0 value is nonzero.
        /// </summary>
        public static double[] NormalizeRange(double[] data, double[] signs, double lag,
            out double minccf, out double maxccf)
        {
            minccf = double.PositiveInfinity;
            maxccf = double.NegativeInfinity;
            try
            {
                if (data != null &&
                    data.Length >= 3 &&
                    signs != null &&
                    signs.Length == data.Length)
                {
                    var size = data.Length;
                    var firstLag = 0;
                    for (var i = 0; i < size; i++)
                    {
                        if (!TALNOTIXResult.IsMissing(signs[i]))
                        {
                            firstLag = i;
                            i = size;
                        }
                    }

                    var meanresult = CreateFilledArray(20 + 1, double.NaN);
                    var relativeresult = CreateFilledArray(20 + 1, double.NaN);

                    for (var currentLag = 0; currentLag <= 20; currentLag++)
                    {
                        double mean = 0.0;
                        for (var j = firstLag; j < size - currentLag; j++)
                        {
                            var originalValue = data[j];
                            var currentSign = signs[j];
                            var lagValue = data[j + currentLag];
                            if (TALNOTIXResult.IsMissing(originalValue) ||
                                TALNOTIXResult.IsMissing(currentSign) ||
                                TALNOTIXResult.IsMissing(lagValue) ||
                                FrmRealMarketSettings_it.IsOutOfRange(originalValue) ||
                                FrmRealMarketSettings_it.IsOutOfRange(currentSign) ||
                                FrmRealMarketSettings_it.IsOutOfRange(lagValue))
                            {
                                continue;
                            }
                            mean += (originalValue - currentSign) * (lagValue - currentSign);
                        }
                        meanresult[currentLag] = mean / (size - firstLag);
                        relativeresult[currentLag] = meanresult[currentLag] / meanresult[0];
                        // If the lag-0 value is 0, the ratio is NaN or infinite. A NaN fails both
                        // comparisons, so it never changes minccf or maxccf.
                        if (relativeresult[currentLag] > maxccf)
                        {
                            maxccf = relativeresult[currentLag];
                        }
                        if (relativeresult[currentLag] < minccf)
                        {
                            minccf = relativeresult[currentLag];
                        }
                    }
                    return relativeresult;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Overspread.Error(ex);
            }

            return null;
        }
    }
}
