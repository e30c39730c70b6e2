/*
 * Computes bar-by-bar indicator series over TaSdkField arrays: Gann swing lines, a smoothed
 * regression standard error, and true high and true low, plus small helpers for a running sum, a
 * constant baseline and recording debug values. Each indicator sizes its output from an input's
 * length, fills output.Data and returns it. GannSwing first marks pivot bars and then joins the
 * chosen swing extremes through Interpolate. StandardError builds a rolling least-squares fit from
 * Summation and SimpleMovingAverage windows. DebugVariable is the only method here that writes
 * into caller-supplied state, a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {

        /// <summary>
        /// Gann Swing indicator.
        /// </summary>
        public static TaSdkField GannSwing(TaSdkField high, TaSdkField low)
        {
            var length = high.DataLength;
            var output = new TaSdkField(length, string.Empty);

            if (high == null || low == null)
                return output;

            // isHOP and isLOP mark bars whose high (or low) is a strict rise (or fall) from the
            // previous bar and not exceeded (or undercut) by the next; with highs 1, 3, 2 the
            // middle bar is a HOP. The first and last bars keep false, because the parallel loop
            // skips them.
            bool[] isLOP = new bool[length];
            bool[] isHOP = new bool[length];
            bool[] bullWave = new bool[length];
            bool[] bearWave = new bool[length];
            isHOP[0] = bearWave[0] = isLOP[0] = bullWave[0] = false;

            Parallel.For(1, length - 1, (i) =>
            {
                isHOP[i] = (high.Data[i - 1] < high.Data[i]) && (high.Data[i] >= high.Data[i + 1]);
                isLOP[i] = (low.Data[i - 1] > low.Data[i]) && (low.Data[i] <= low.Data[i + 1]);

            });

            var direction = 0;
            var swingPoints = new TaSdkField(length, string.Empty, 0);

            // direction holds the last swing leg taken (1 up from a LOP, -1 down from a HOP), so
            // repeated pivots of the same kind are ignored until the opposite pivot appears.
            for (int i = 1; i < length - 1; i++)
            {

                if (isLOP[i] && direction != 1)
                {
                    direction = 1;
                    var maxHigh = double.NaN;
                    var maxHighIndex = i;

                    // find next HOP, and the highest high up to it.
                    for (int j = i + 1; j < length; j++)
                    {
                        // Only the first HOP after the LOP ends the search. The highest high from
                        // the LOP bar through that HOP becomes the swing point, and if no HOP
                        // follows, no point is recorded.
                        if (isHOP[j])
                        {
                            for (int k = i; k <= j; k++)
                            {
                                if (double.IsNaN(maxHigh) || high.Data[k] > maxHigh)
                                {
                                    maxHigh = high.Data[k];
                                    maxHighIndex = k;
                                }
                            }

                            if (!double.IsNaN(maxHigh))
                            {
                                output.Data[maxHighIndex] = maxHigh;
                                swingPoints.Data[maxHighIndex] = 1;
                            }
                            break;
                        }
                    }
                }

                if (isHOP[i] && direction != -1)
                {
                    direction = -1;
                    var minLow = double.NaN;
                    var minLowIndex = i;

                    // find next LOP, and the lowest low up to it.
                    for (int j = i + 1; j < length; j++)
                    {
                        // Mirror of the upward case: the lowest low from this HOP through the next
                        // LOP is recorded as the down-swing point.
                        if (isLOP[j])
                        {
                            for (int k = i; k <= j; k++)
                            {
                                if (double.IsNaN(minLow) || low.Data[k] < minLow)
                                {
                                    minLow = low.Data[k];
                                    minLowIndex = k;
                                }
                            }

                            if (!double.IsNaN(minLow))
                            {
                                output.Data[minLowIndex] = minLow;
                                swingPoints.Data[minLowIndex] = 1;
                            }
                            break;
                        }
                    }
                }

            }

            // Only bars flagged 1 in swingPoints carry values, and Interpolate fills the bars
            // between them so the result is a continuous swing line.
            output = Interpolate(output, swingPoints, 1);
            return output;
        }




        /// <summary>
        /// Standard Error indicator.
        /// </summary>
        public static TaSdkField StandardError(TaSdkField source, int periods, int smooth)
        {
            var length = source.DataLength;
            var output = new TaSdkField(length);


            if (TryCompareBars(periods, 2, length, true) == false)
                return output;

            if (TryCompareBars(smooth, 1, length, true) == false)
                return output;

            // n is the residual degrees of freedom for a two-parameter line fit. The bar index i
            // serves as x, so y1 holds x*y and x2 holds x squared.
            int n = periods - 2; var y1 = new TaSdkField(length); var y2 = new TaSdkField(length); var x = new TaSdkField(length); var x2 = new TaSdkField(length);

            for (int i = 0; i < length; i++)
            {
                y1.Data[i] = i * source[i];
                x.Data[i] = i;
                x2.Data[i] = i * i;
                y2.Data[i] = source[i] * source[i];
            }

            var sy1 = Summation(y1, periods);
            var sx = SimpleMovingAverage(x, periods);
            var sy = SimpleMovingAverage(source, periods);
            var sxsx = Square(x);
            var sysxsx = Square(sx);

            var sxx = Summation(sxsx, periods);
            var sy2 = Summation(Square(source), periods);
            var sumY = Summation(source, periods);
            var sxsy = new TaSdkField(length);

            var sx2_sxsx = new TaSdkField(length);
            var inter = new TaSdkField(length);
            var bz = new TaSdkField(length);
            var bm = new TaSdkField(length);
            var bb = new TaSdkField(length);
            var bc = new TaSdkField(length);

            // Bars before periods are skipped, so every rolling sum and average here covers a full
            // window.
            for (int i = periods; i < length; i++)
            {
                // The slope bz equals (sum(xy) - periods*meanX*meanY) / (sum(x^2) -
                // periods*meanX^2). It is only assigned when the denominator is nonzero.
                sxsy.Data[i] = (sy1[i] - periods * sx[i] * sy[i]);
                sx2_sxsx.Data[i] = (sxx[i] - periods * sysxsx[i]);
                if (Math.Abs(sx2_sxsx[i]) > double.Epsilon)
                    bz.Data[i] = sxsy[i] / sx2_sxsx[i];

                // bm is the intercept, and bb expands to the residual sum of squares of the fitted
                // line: sum(y^2) - intercept*sum(y) - slope*sum(xy).
                bm.Data[i] = sy[i] - bz[i] * sx[i];
                bb.Data[i] = sy2[i] - bm[i] * sumY[i] - bz[i] * sy1[i];
                if (n > 0)
                    inter.Data[i] = bb[i] / n;

                // Residual variance at or below epsilon yields no square root, so the previous
                // bar's standard error is carried forward. Because i starts at periods, bc[i - 1]
                // is a valid index.
                if (inter[i] > double.Epsilon)
                    bc.Data[i] = Math.Sqrt(inter[i]);
                else
                    bc.Data[i] = bc[i - 1];

            }

            // The standard error is smoothed over smooth bars and then doubled. The first periods
            // + smooth bars are forced to 0 because their windows are not yet fully populated.
            bc = SimpleMovingAverage(bc, smooth);

            for (int i = 0; i < length; i++)
                output.Data[i] = 2 * bc[i];

            int frame = periods + smooth;
            for (int i = 0; i < frame && i < length; i++)
                output.Data[i] = 0;


            return output;
        }






        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField Summation(TaSdkField source, int periods)
        {
            return Sum(source, periods);
        }





        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField ZeroLine(TaSdkField close)
        {
            // The result has the same length as close, and every bar holds the constant 1e-323.
            return new TaSdkField(GetSize(close), string.Empty, 1e-323);
        }






        public static TaSdkField DebugVariable(Variable source,
                                                 string debugName,
                                                 Dictionary<string, TaSdkField> m_debuggedFields)
        {
            TaSdkField value = null;
            int size = 0;

            value = new TaSdkField(source);


            // Removing any existing entry first is needed because Dictionary.Add throws on a
            // duplicate key. The latest call for a debugName replaces the earlier value.
            if (m_debuggedFields.ContainsKey(debugName))
                m_debuggedFields.Remove(debugName);

            m_debuggedFields.Add(debugName, value);

            size = value.DataLength;




            // The returned field is zero-filled, sized to the recorded value, and named with the
            // current tick count, so calls at different ticks get different names.
            return new TaSdkField(size, "Debugging variable count - " + DateTime.Now.Ticks.ToString(), 0);
        }







        public static TaSdkField TrueLow(TaSdkField low, TaSdkField close)
        {
            var length = GetSize(low);
            var output = new TaSdkField(length);

            // Bar 0 has no previous close, so its true low is just its low.
            output.Data[0] = low.Data[0];

            if (Vector.IsHardwareAccelerated)
            {
                var vecSize = Vector<double>.Count;
                int i = 1;
                // Each step compares Vector<double>.Count lows with the closes one bar earlier,
                // since the close vector is loaded from i - 1. The bound i < length - vecSize
                // keeps every load inside the arrays. For example, with vecSize 4 and length 10,
                // vectors cover bars 1 to 8 and the scalar loop handles bar 9.
                for (; i < length - vecSize; i += vecSize)
                {
                    Vector<double> lowVector = new Vector<double>(low.Data, i);
                    Vector<double> prevCloseVector = new Vector<double>(close.Data, i - 1);
                    Vector<double> minVector = Vector.Min(lowVector, prevCloseVector);
                    minVector.CopyTo(output.Data, i);
                }
                for (; i < length; ++i)
                {
                    output.Data[i] = Math.Min(low.Data[i], close.Data[i - 1]);
                }
            }
            else
            {
                // Without SIMD support, each bar is independent, so bars are computed in parallel
                // with the same min(low, previous close) rule.
                Parallel.For(1, length, (i) =>
                {
                    output.Data[i] = Math.Min(low.Data[i], close.Data[i - 1]);
                });
            }
            return output;
        }





        public static TaSdkField TrueHigh(TaSdkField high, TaSdkField close)
        {
            var length = GetSize(high);
            var output = new TaSdkField(length);

            // Bar 0 has no previous close, so its true high is just its high. Later bars take
            // max(high, previous close), using the same vector and parallel split as TrueLow.
            output.Data[0] = high.Data[0];

            if (Vector.IsHardwareAccelerated)
            {
                var vecSize = Vector<double>.Count;
                int i = 1;
                for (; i < length - vecSize; i += vecSize)
                {
                    Vector<double> highVector = new Vector<double>(high.Data, i);
                    Vector<double> prevCloseVector = new Vector<double>(close.Data, i - 1);
                    Vector<double> maxVector = Vector.Max(highVector, prevCloseVector);
                    maxVector.CopyTo(output.Data, i);
                }
                for (; i < length; ++i)
                {
                    output.Data[i] = Math.Max(high.Data[i], close.Data[i - 1]);
                }
            }
            else
            {
                Parallel.For(1, length, (i) =>
                {
                    output.Data[i] = Math.Max(high.Data[i], close.Data[i - 1]);
                });
            }
            return output;
        }
    }
}
