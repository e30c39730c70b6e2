/*
 * Static numeric helpers that turn price-like double arrays into derived series: scaled log-return
 * volatility, trailing windows rebased to 100, blended or differenced pairs, deviations divided by
 * a scale, smoothed ratios, and a split of each ratio into two weights. Each method checks its
 * inputs first and returns null (or leaves its outputs null) when they fail; any exception is
 * logged through Logger.Overspread and swallowed. BlendSeries builds on ExtractTrailingWindow,
 * while ScaledGrowth and ScaledRatioSeries hand their intermediate arrays to
 * RollingStandardDeviation, MapValues and MovingAverage.
 */
using zalneBex;
using System;

namespace App.Grids
{
    internal static partial class AngleHelper
    {
        /// <summary>
        /// Takes log returns, their rolling standard deviation over period, then scales it by 100 *
        /// B * sqrt(priceShift). Period must lie between 2 and length - 1, and B between 0 and 100.
        /// Example: a mapped deviation of 0.01 with B = 1 and priceShift = 4 gives 100 * 0.01 * 1 *
        /// 2 = 2.
        /// </summary>
        public static double[] ScaledGrowth(double[] r, int period, int priceShift, int B)
        {
            try
            {
                if (r == null) return null;
                if (priceShift < 0) return null;
                if (B < 0 || B > 100) return null;
                int r_length = r.Length;
                if (period <= 1) return null;
                if (period >= r_length) return null;
                double[] result = new double[r_length];
                // Index 0 has no previous value; the later scaling loop starts at 1, so it stays
                // NaN in the output.
                result[0] = double.NaN;
                for (int i = 1; i < r_length; ++i)
                {
                    // A ratio of 1.01 gives about 0.00995; a zero or negative ratio yields
                    // infinity or NaN, as Math.Log does.
                    result[i] = Math.Log(r[i] / r[i - 1]);
                }
                object result1 = MapValues(RollingStandardDeviation(result, period));
                // MapValues returns object, so the result must be a double[] at least as long as
                // the input before it is indexed.
                if ((result1 is double[]) == false || ((double[])result1).Length < r_length) return null;
                double[] value = (double[])result1;
                // Overwrites the log returns in place, reusing the same array as the output.
                for (int i = 1; i < r_length; ++i) result[i] = 100 * (value[i] * B * Math.Sqrt(priceShift));
                return result as double[];
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }


        /// <summary>
        /// Returns the last min(length, period) values rebased so the first is 100. Example: x =
        /// [5, 10, 20, 40], period 3 gives count 3, start 1, base 10 and result [100, 200, 400].
        /// Inputs shorter than 3, or a base that is effectively zero, give null.
        /// </summary>
        public static double[] ExtractTrailingWindow(double[] x, int period)
        {
            try
            {
                if (x == null) return null;
                if (x.Length < 3) return null;
                int count = Math.Min(x.Length, period);
                int txLen = x.Length - count;
                double cur = x[txLen];
                if (Math.Abs(cur) < double.Epsilon) return null;
                double[] result = CreateFilledArray(count, double.NaN);
                result[0] = 100.0;
                for (int i = 1; i < count; ++i)
                {
                    result[i] = x[i + txLen] * 100.0 / cur;
                }
                return result as double[];
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fills vPx and vTx with rebased trailing windows as a side effect. Long returns a
        /// weighted sum of the raw tails of px and tx; Short returns the difference of the rebased
        /// windows; any other direction leaves an all-NaN array.
        /// </summary>
        public static double[] BlendSeries(
            double[] px, double[] tx, ref double[] vPx, ref double[] vTx,
            double pxPara, double txPara, OperationKind direction, int vPxLen = 250, int vTxLen = 250)
        {
            try
            {
                vPx = ExtractTrailingWindow(px, vPxLen);
                vTx = ExtractTrailingWindow(tx, vPxLen);
                if (vPx == null || vTx == null) return null;
                // The output length is the shortest window, capped at vPxLen, so both inputs are
                // aligned on their most recent values.
                int txLen = Math.Min(Math.Min(vPx.Length, vTx.Length), vPxLen);
                var result = CreateFilledArray(txLen, double.NaN);
                int x1 = 0;
                int x2 = 0;
                switch (direction)
                {
                    case OperationKind.Long:
                        // Offsets skip older values; px of length 300 with txLen 250 starts at
                        // index 50.
                        x1 = px.Length - txLen;
                        x2 = tx.Length - txLen;
                        for (int i = 0; i < txLen; ++i)
                            result[i] = px[i + x1] * pxPara + tx[i + x2] * txPara;
                        break;
                    case OperationKind.Short:
                        x1 = vPx.Length - txLen;
                        x2 = vTx.Length - txLen;
                        for (int i = 0; i < txLen; ++i)
                            result[i] = vPx[i + x1] - vTx[i + x2];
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
        /// Computes (a - b) / c per element, e.g. a = 12, b = 10, c = 2 gives 1. Entries where b or
        /// c is NaN, or c is effectively zero, stay NaN.
        /// </summary>
        public static double[] NormalizedDeviation(double[] a, double[] b, double[] c)
        {
            try
            {
                if (a==null) return null;
                if (b==null) return null;
                if (c==null) return null;
                if (a.Length < 3) return null;
                if (a.Length!= b.Length || a.Length != c.Length) return null;
                int period = a.Length;
                var result = CreateFilledArray(period, double.NaN);
                for (int i=0;i< period; ++i)
                {
                    if (double.IsNaN(b[i])) continue;
                    if (double.IsNaN(c[i])) continue;
                    if ((Math.Abs(c[i]) > double.Epsilon) == false) continue;
                    result[i] = (a[i] - b[i]) / c[i];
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
        /// Each element is a * rat / (b * divisorRat), then smoothed by MovingAverage. Example: a =
        /// 6, rat = 2, b = 3, divisorRat = 2 gives 12 / 6 = 2.
        /// </summary>
        public static double[] ScaledRatioSeries(double[] a, double[] b, double rat, double divisorRat, int averagePeriod)
        {
            try
            {
                if (a == null) return null;
                if (b == null) return null;
                if (a.Length<3) return null;
                if (a.Length != b.Length) return null;
                int period = a.Length;
                double[] result = CreateFilledArray(period, double.NaN);
                double par = 0;
                for (int i = 0; i < period; ++i)
                {
                    if (double.IsNaN(a[i])) continue;
                    if (double.IsNaN(b[i])) continue;
                    par = b[i] * divisorRat;
                    // A near-zero divisor leaves NaN instead of dividing.
                    if (Math.Abs(par) < double.Epsilon) continue;
                    result[i] = a[i] * rat/ par;
                }
                return MovingAverage(result, averagePeriod);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Splits each value into a pair with d2 / d1 equal to it: values of at least 1 give (1,
        /// value), values below 1 give (1 / value, 1), e.g. 0.25 gives (4, 1), and an effectively
        /// zero value gives (1, 1). NaN entries stay NaN.
        /// </summary>
        public static void FillInverseSeries(double[] c, ref double[] d1, ref double[] d2)
        {
            try
            {
                // Outputs are cleared first, so null or empty input leaves both null.
                d1 = null;
                d2 = null;
                if (c == null) return;
                if (c.Length < 1) return;
                var vLen = c.Length;
                d1 = CreateFilledArray(vLen, double.NaN);
                d2 = CreateFilledArray(vLen, double.NaN);
                int j = 0;
                for (j = 0; j < vLen; ++j)
                {
                    double vt = c[j];
                    if (double.IsNaN(vt))
                    {
                        continue;
                    }
                    double rt = 1d / vt;
                    if (vt >= 1)
                    {
                        d1[j] = 1d;
                        d2[j] = vt;
                    }
                    else
                    {
                        if (Math.Abs(vt) > double.Epsilon)
                        {
                            d1[j] = rt;
                            d2[j] = 1d;
                        }
                        else
                        {
                            d1[j] = 1d;
                            d2[j] = 1d;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

    }
}
