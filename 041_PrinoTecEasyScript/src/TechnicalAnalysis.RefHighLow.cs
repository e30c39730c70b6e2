/*
 * Shift-by-bars, element-wise maximum and minimum across several series, and bar-wise
 * high-minus-low and high/low averaging for the scripting layer's technical analysis. The two Ref
 * overloads write into a caller-supplied result Variable; the per-bar overload builds one shifted
 * copy per distinct period by calling the fixed-shift overload and caches it. MaxOf and MinOf fill
 * the result either with a Vector<double> pass or with a scalar pass that tolerates short inputs.
 * HighMinusLow and MedianPrice return a new TaSdkField, choosing at run time between a
 * hardware-vectorized helper and a Parallel.For helper.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Reference previous day for each element in the array.
        /// <param name="source">(i) source variable</param>
        /// <param name="back">(i) number of days to look back</param>
        /// <param name="result">(o) result variable</param>
        /// </summary>
        public static void Ref(Variable source, int back, Variable result)
        {
            // The output length comes from result, not source, so source must hold at least this
            // many values for the copy below.
            int length = result.FieldLength;

            // reset results
            result.SetAllValues(0);

            // A shift as long as the series, or a source shorter than the result, leaves the
            // all-zero result.
            if (Math.Abs(back) >= length || source.FieldLength < length)
                return;

            // A zero shift copies the source unchanged.
            if (back == 0 || back == int.MinValue || back == int.MaxValue) {
                Array.Copy(source.Field, result.Field, length);
                return;
            }

            // start indexes source and final indexes result; exactly one of them becomes the shift
            // size.
            int start = 0;
            int final = 0;
            // A positive shift looks back, so result[i] = source[i - back]; a negative shift looks
            // ahead, so result[i] = source[i + |back|].
            if (back > 0)
                final = back;
            else
                start = -back;

            // Only the overlapping part is copied; the uncovered slots keep the zeros written
            // above.
            int n = length - Math.Abs(back);

            // Example: length 5, back 2 gives n 3, and result becomes [0, 0, s0, s1, s2]; back -2
            // gives [s2, s3, s4, 0, 0].
            Array.Copy(source.Field, start, result.Field, final, n);
        }

        public static void Ref(Variable source, Variable back, Variable result)
        {
            // A back series with fewer than two values is treated as one constant shift taken from
            // back.Value after ApplyMathFunction, so the whole series is shifted in one call.
            if (back.FieldLength < 2) {
                Ref(source, (int)BacktestErrorArgs.ApplyMathFunction(back.Value, '\u00b2', '\u00ec'), result);
                return;
            }

            // Caches one fully shifted series per period, so bars sharing a period reuse a single
            // Ref pass instead of recomputing it.
            var dic = new Dictionary<int, Variable>() ;

            int length = result.FieldLength;

            for (int i = 0; i < length; i++)
            {
                // Bars beyond the end of back fall back to back.Value; each period goes through
                // ApplyMathFunction with fixed character arguments before truncation to int.
                int period = (int)BacktestErrorArgs.ApplyMathFunction(back.FieldLength <= i ? back.Value : back.Field[i], '\b', 'V');

                Variable temp ;

                // A cached series is reused only if it is long enough to hold index i.
                if (dic.TryGetValue(period, out temp) && temp != null && temp.FieldLength > i)
                {
                    result.Field[i] = temp.Field[i];
                }
                else
                {
                    // The temporary is sized to the result so the fixed-shift overload fills every
                    // bar of it.
                    var v = new Variable { Field = new double[length] };
                    Ref(source, period, v);

                    result.Field[i] = v.Field[i];
                    dic.Add(period, v);
                }
            }
        }

        public static void MaxOf(Variable[] vars, Variable result)
        {
            // A null or empty array leaves result unchanged.
            if (vars != null && vars.Length >= 1) {
                int length = result.FieldLength;

                // Negative infinity is the identity for maximum, so any real input value replaces
                // it.
                result.SetAllValues(double.NegativeInfinity);

                bool skip = false;

                // The vector path needs at least 64 bars, hardware support, and every non-null
                // input at least as long as the result; one short input switches to the scalar
                // path.
                if (length >= 64 && Vector.IsHardwareAccelerated) {
                    skip = true;

                    foreach (Variable v in vars) {
                        // The is-check skips null entries, both here and in the vector loop below.
                        if (v is Variable && v.FieldLength < length) {
                            skip = false;
                            break;
                        }
                    }

                    if (skip) {
                        int size = Vector<double>.Count;

                        foreach (Variable v in vars) {
                            if (v is Variable) {
                                int i = 0;
                                // Full Vector<double>.Count blocks are compared in place against
                                // the running maximum; for example, with a count of 4 and length
                                // 66, blocks cover 0 to 63.
                                while (i <= length - size) {
                                    var varField1 = new Vector<double>(v.Field, i);
                                    var varField0 = new Vector<double>(result.Field, i);
                                    var varResult = Vector.Max(varField1, varField0);

                                    varResult.CopyTo(result.Field, i);

                                    i += size;
                                }

                                // The scalar tail finishes the indexes left after the last full
                                // block, 64 and 65 in that example.
                                for ( ; i < length; i++)
                                    result.Field[i] = Math.Max(result.Field[i], v.Field[i]);
                            }
                        }
                    }
                }

                // default
                if (!skip) {
                    // The result is filled again because this path also runs when the vector
                    // branch was not taken at all.
                    result.SetAllValues(double.NegativeInfinity);

                    foreach (Variable v in vars) {
                        if (v != null) {
                            for (int i = 0; i < length; i++) {
                                // Inputs shorter than the result contribute their scalar Value for
                                // the missing bars, so constants mix with series; if every entry
                                // is null, result stays negative infinity.
                                if (v.FieldLength > i)
                                    result.Field[i] = Math.Max(result.Field[i], v.Field[i]);
                                else
                                    result.Field[i] = Math.Max(result.Field[i], v.Value);
                            }
                        }
                    }
                }
            }
        }

        public static void MinOf(Variable[] vars, Variable result)
        {
            // Mirror of MaxOf with minimum, and positive infinity as the starting value.
            if (vars != null && vars.Length >= 1) {
                int length = result.FieldLength;

                result.SetAllValues(double.PositiveInfinity);

                bool skip = false;

                // Same vector eligibility rule as MaxOf.
                if (length >= 64 && Vector.IsHardwareAccelerated) {
                    skip = true;

                    foreach (Variable v in vars) {
                        if (v is Variable && v.FieldLength < length) {
                            skip = false;
                            break;
                        }
                    }

                    if (skip) {
                        int size = Vector<double>.Count;

                        foreach (Variable v in vars) {
                            if (v is Variable) {
                                int i = 0;
                                while (i <= length - size) {
                                    var varField1 = new Vector<double>(v.Field, i);
                                    var varField0 = new Vector<double>(result.Field, i);
                                    var varResult = Vector.Min(varField1, varField0);

                                    varResult.CopyTo(result.Field, i);

                                    i += size;
                                }

                                for ( ; i < length; i++)
                                    result.Field[i] = Math.Min(result.Field[i], v.Field[i]);
                            }
                        }
                    }
                }

                // default
                if (!skip) {
                    // Refilled with positive infinity for the same reason as the scalar path of
                    // MaxOf.
                    result.SetAllValues(double.PositiveInfinity);

                    foreach (Variable v in vars) {
                        if (v != null) {
                            for (int i = 0; i < length; i++) {
                                if (v.FieldLength > i)
                                    result.Field[i] = Math.Min(result.Field[i], v.Field[i]);
                                else
                                    result.Field[i] = Math.Min(result.Field[i], v.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an TaSdkField type containing the data after subtracting the second data from the first.
        /// </summary>
        /// <param name="high"> High price </param>
        /// <param name="low">  Low price  </param>
        /// <returns>           Result in TaSdkField type.  </returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HighMinusLow(TaSdkField high, TaSdkField low, string name)
        {
            // The choice depends only on hardware vector support; both helpers return a new field
            // named by name.
            if (Vector.IsHardwareAccelerated)
                return SubtractRange(high, low, name);
            else
                return SubtractParallel(high, low, name);
        }

        /// <summary>
        /// Parallel task for HighMinusLow
        /// </summary>
        /// <param name="a"> High price </param>
        /// <param name="b"> Low price  </param>
        /// <returns>        Result in TaSdkField type.  </returns>
        private static TaSdkField SubtractParallel(TaSdkField a, TaSdkField b, string e)
        {
            // The output size is taken from the first series, so the second one must be at least
            // that long.
            int size = GetSize(a);

            var valueOut = new TaSdkField(size, e);

            // Each index writes its own slot, so the parallel iterations never touch the same
            // element.
            Parallel.For(0, size, i => valueOut.Data[i] = a.Data[i] - b.Data[i]);

            return valueOut;
        }

        /// <summary>
        /// Vectorized task for HighMinusLow
        /// </summary>
        /// <param name="high">High price   </param>
        /// <param name="low"> Low price    </param>
        /// <returns>          Result in TaSdkField type.  </returns>
        private static TaSdkField SubtractRange(TaSdkField high, TaSdkField low, string name)
        {
            int length = GetSize(high);

            var Bars_E = new TaSdkField(length, name);

            int size = Vector<double>.Count;

            int i = 0;
            // The strict comparison sends a final exact block to the scalar loop; with a count of
            // 4 and length 8, the vector step covers 0 to 3 and the loop covers 4 to 7, while a
            // length below the count skips the vector step entirely.
            while (i < length - size)
            {
                var varHigh = new Vector<double>(high.Data, i);
                var varLow = new Vector<double>(low.Data, i);

                var varR = varHigh - varLow;

                varR.CopyTo(Bars_E.Data, i);

                i += size;
            }

            // default
            for ( ; i < length; i++)
                Bars_E.Data[i] = high.Data[i] - low.Data[i];

            return Bars_E;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField HighMinusLow(TaSdkField high, TaSdkField low)
        {
            // Forwards to the named overload with string.Empty as the name.
            return HighMinusLow(high, low, string.Empty);
        }

        /// <summary>
        /// (high + low)/2($M)
        /// 中值：最高价和最低价的算术平均值
        /// For bar i，([H](i) + [L](i)) / 2
        /// </summary>
        /// <param name="high">High price</param>
        /// <param name="low">Low price</param>
        /// <returns>Medium value of the high and low price.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TaSdkField MedianPrice(TaSdkField high, TaSdkField low, string name)
        {
            // With hardware vector support MedianPrice2 does the work; otherwise SumParallel
            // averages the two series.
            if (Vector.IsHardwareAccelerated)
                return MedianPrice2(high, low, name);
            else
                return SumParallel(high, low, name);
        }

        /// <summary>
        /// Parallel task for MedianPrice
        /// </summary>
        /// <param name="a"> high price</param>
        /// <param name="b"> low price</param>
        /// <returns>Result in TaSdkField type.</returns>
        private static TaSdkField SumParallel(TaSdkField a, TaSdkField b, string e)
        {
            // As in SubtractParallel, the size comes from the first series and the second must
            // cover it.
            int size = GetSize(a);

            var valueOut = new TaSdkField(size, e);

            // Each bar is averaged on its own, for example high 10 and low 6 give 8.
            Parallel.For(0, size, i => valueOut.Data[i] = (a.Data[i] + b.Data[i]) / 2);

            return valueOut;
        }

    }
}
