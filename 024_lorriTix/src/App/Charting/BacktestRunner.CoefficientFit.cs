/*
 * Turns a series and a reference series of the same length into lag-by-lag correlation
 * coefficients of the series' deviation from the reference. Both methods follow one pattern. They
 * find the first reference position that IsNotNumber does not flag and, from there, add up lagged
 * cross products while skipping flagged values. They divide every lag sum by the same count and
 * scale it by the lag-0 sum. FitCoefficients passes those ratios through the Durbin-Levinson
 * recursion to get partial coefficients with their min, max, mean and spread, while
 * NormalizeSeries returns the ratios for lags 0 to 20 with their min and max.
 */
using System;

namespace App.Charting
{
    internal static partial class BacktestRunner
    {
        /// <summary>
        /// Partial autocorrelation of the deviation of a series from its reference series
        /// </summary>
        /// <param name="series">Series of values</param>
        /// <param name="yyy">Reference series</param>
        /// <param name="window">Number of lags</param>
        /// <returns>Partial autocorrelation per lag, or null on invalid input</returns>
        public static double[] FitCoefficients(double[] series, double[] yyy, int window, out double lmin, out double lmax, out double mean, out double std)
        {
            double[] retVal = null;

            // These starting values assign the out parameters before any early return, so a null
            // result from bad input still comes with +infinity, -infinity and zeros here.
            lmin = double.PositiveInfinity;
            lmax = double.NegativeInfinity;
            mean = 0;
            std = 0;

            try
            {
                // Fewer than three points, or a missing or mismatched reference, returns null
                // without logging.
                if (null == series || series.Length < 3)
                    return null;
                if (null == yyy || yyy.Length != series.Length)
                    return null;

                int n = series.Length;

                // skip the leading gaps of the reference series
                int start = 0;
                // start ends at the first index whose reference value IsNotNumber does not flag;
                // if every value is flagged, start stays 0.
                for (int h = 0; h < n; h++)
                {
                    if (lorriTix.frmOverspreadNotification.IsNotNumber(yyy[h], 497, 'ƅ'))
                        continue;

                    start = h;
                    break;
                }

                if (start >= n)
                    return null;

                // pacf holds window entries while g and kkk hold window + 1, because the recursion
                // reads ratios up to lag window.
                double[] pacf = Cointegration.AngleMath.CreateFilled(window, double.NaN);
                double[] g = Cointegration.AngleMath.CreateFilled(window + 1, double.NaN);
                double[] kkk = Cointegration.AngleMath.CreateFilled(window + 1, double.NaN);

                // autocorrelation for every lag
                for (int lag = 0; lag <= window; lag++)
                {
                    double pip = 0;

                    // Each product pairs the deviation at j with series[j + lag] minus the
                    // reference at j, not at j + lag; flagged or infinite values are skipped but
                    // still count in the divisor below.
                    for (int j = start; j < n - lag; j++)
                    {
                        double u0 = series[j];
                        double u1 = yyy[j];
                        double u2 = series[j + lag];

                        if (lorriTix.frmOverspreadNotification.IsNotNumber(u0, 698, 'ˎ'))
                            continue;
                        if (lorriTix.frmOverspreadNotification.IsNotNumber(u1, 168, 'Ü'))
                            continue;
                        if (lorriTix.frmOverspreadNotification.IsNotNumber(u2, 667, '˯'))
                            continue;
                        if (CointegrationGridPanel.IsInfiniteValue(u0, 691, 734))
                            continue;
                        if (CointegrationGridPanel.IsInfiniteValue(u1, 930, 975))
                            continue;
                        if (CointegrationGridPanel.IsInfiniteValue(u2, 815, 834))
                            continue;

                        pip = pip + (u0 - u1) * (u2 - u1);
                    }

                    // The divisor n - start is the same for every lag, so longer lags have fewer
                    // terms but no smaller divisor; e.g. n = 10, start = 2, lag 3 sums j = 2..6
                    // (five terms) and divides by 8. A zero g[0] makes kkk NaN or infinite rather
                    // than throwing.
                    g[lag] = pip / (n - start);
                    kkk[lag] = g[lag] / g[0];
                }

                // Durbin-Levinson recursion
                double[,] phi = new double[window + 1, window + 1];
                double num = 0;
                double den = 0;

                for (int k = 1; k <= window; k++)
                {
                    if (k == 1)
                    {
                        // At lag 1 the partial coefficient equals the plain ratio.
                        phi[k, k] = kkk[1];
                        continue;
                    }

                    num = 0;
                    den = 0;
                    for (int j = 1; j <= k - 1; j++)
                    {
                        num += phi[k - 1, j] * kkk[k - j];
                        den += phi[k - 1, j] * kkk[j];
                    }

                    // Example at k = 2 with kkk[1] = 0.5 and kkk[2] = 0.4: phi[2,2] = (0.4 - 0.25)
                    // / (1 - 0.25) = 0.2, and the loop below sets phi[2,1] = 0.5 - 0.2 * 0.5 =
                    // 0.4.
                    phi[k, k] = (kkk[k] - num) / (1 - den);

                    for (int j = 1; j <= k - 1; j++)
                        phi[k, j] = phi[k - 1, j] - phi[k, k] * phi[k - 1, k - j];
                }

                double summ = 0;
                for (int i = 0; i < window; ++i)
                {
                    // Index 0 copies phi[0,0], which the recursion starts after and so leaves at
                    // 0; that 0 still counts toward lmin and lmax but stays out of the sum.
                    pacf[i] = phi[i, i];

                    if (pacf[i] > lmax)
                        lmax = pacf[i];

                    if (pacf[i] < lmin)
                        lmin = pacf[i];

                    if (i > 0)
                        summ += pacf[i];
                }

                // The mean covers indices 1 to window - 1, e.g. window 4 averages pacf[1..3] over
                // 3.
                mean = window > 1 ? summ / (window - 1) : 0;

                //run through all elements to summarize their distance from the mean value (std value)
                summ = 0;
                for (int i = 1; i < window; ++i)
                {
                    double lenghtsee = pacf[i] - mean;
                    summ += lenghtsee * lenghtsee;
                }

                // Population deviation over the same window - 1 entries; with window 0 or 1 both
                // mean and std stay 0.
                std = window > 1 ? Math.Sqrt(summ / (window - 1)) : 0;

                retVal = pacf;
            }
            catch (Exception ex)
            {
                // Any exception is logged and yields null, and the out values keep whatever they
                // had reached.
                zalneBex.Logger.Overspread.Error(ex);
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Autocorrelation of the deviation of a series from its reference series for the lags 0 to 20
        /// </summary>
        public static double[] NormalizeSeries(double[] series, double[] yyy, double window, out double lmin, out double lmax)
        {
            double[] retVal = null;

            //initial value: positive infinity
            lmin = double.PositiveInfinity;
            //initial value: negative infinity
            lmax = double.NegativeInfinity;

            try
            {
                if (null == series || series.Length < 3)
                    return null;
                if (null == yyy || yyy.Length != series.Length)
                    return null;

                int n = series.Length;

                // skip the leading gaps of the reference series
                int start = 0;
                for (int h = 0; h < n; h++)
                {
                    if (lorriTix.frmOverspreadNotification.IsNotNumber(yyy[h], 14, 'z'))
                        continue;

                    start = h;
                    break;
                }

                if (start >= n)
                    return null;

                // The number of lags is fixed at 21 (0 to 20), so a non-null result always has 21
                // entries.
                double[] g = Cointegration.AngleMath.CreateFilled(21, double.NaN);
                double[] res = Cointegration.AngleMath.CreateFilled(21, double.NaN);

                for (int lll = 0; lll <= 20; lll++)
                {
                    double pip = 0;

                    // When n - lll is at most start the inner loop does not run and pip stays 0;
                    // e.g. with n = 5 and start 0, lags 5 to 20 get g = 0 and a ratio of 0 when
                    // g[0] is nonzero.
                    for (int j = start; j < n - lll; j++)
                    {
                        double u0 = series[j];
                        double u1 = yyy[j];
                        double u2 = series[j + lll];

                        if (lorriTix.frmOverspreadNotification.IsNotNumber(u0, 150, 'â'))
                            continue;
                        if (lorriTix.frmOverspreadNotification.IsNotNumber(u1, 673, '˕'))
                            continue;
                        if (lorriTix.frmOverspreadNotification.IsNotNumber(u2, 184, 'Ì'))
                            continue;
                        if (CointegrationGridPanel.IsInfiniteValue(u0, 334, 291))
                            continue;
                        if (CointegrationGridPanel.IsInfiniteValue(u1, 302, 323))
                            continue;
                        if (CointegrationGridPanel.IsInfiniteValue(u2, 816, 861))
                            continue;

                        pip = pip + (u0 - u1) * (u2 - u1);
                    }

                    g[lll] = pip / (n - start);
                    // res[0] is g[0] / g[0], so for a nonzero finite g[0] it is 1 and lmax is at
                    // least 1; min and max are tracked in this same pass.
                    res[lll] = g[lll] / g[0];

                    if (res[lll] > lmax)
                        lmax = res[lll];

                    if (res[lll] < lmin)
                        lmin = res[lll];
                }

                retVal = res;
            }
            catch (Exception ex)
            {
                // As in FitCoefficients, an exception is logged and the result becomes null.
                zalneBex.Logger.Overspread.Error(ex);
                retVal = null;
            }

            return retVal;
        }
    }
}
