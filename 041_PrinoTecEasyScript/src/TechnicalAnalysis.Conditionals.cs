/*
 * Element-wise division and conditional series functions over numeric series. Each Divide overload
 * returns a new TaSdkField and writes only from startIndex onward, skipping any position whose
 * divisor is zero. When hardware vectors are available it works in blocks of Vector<double>.Count
 * with a scalar loop for the leftover tail. If selects between two series per element. CountIf,
 * SumIf, ChangeIf and LastIf first call If with 1 and 0 branches to get a flag series, then scan
 * forward carrying a running value. CrossOver and CrossUnder compare adjacent bars of two series.
 * The Variable-based methods write into a caller-supplied result whose FieldLength sets how many
 * elements are processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public static TaSdkField Divide(TaSdkField a, TaSdkField b, int startIndex = 0)
        {
            // Length comes from a alone, so b.Data must hold at least as many elements; the vector
            // loads read Count elements at i and need that room. Positions below startIndex are
            // never written.
            int length = a.DataLength;
            var result = new TaSdkField(length);

            // When startIndex equals length the loops simply do nothing, so only startIndex beyond
            // length needs this early exit.
            if (length < startIndex)
            {
                return result;
            }

            if (!System.Numerics.Vector.IsHardwareAccelerated)
            {
                for (int j = startIndex; j < length; j++)
                {
                    double divisor = b.Data[j];
                    // double.Epsilon is the smallest positive double, so this excludes only 0 and
                    // ±Epsilon; those slots are left as constructed.
                    if (Math.Abs(divisor) > double.Epsilon)
                    {
                        result.Data[j] = a.Data[j] / divisor;
                    }
                }

                return result;
            }

            // Hardware vector width (e.g., 2 for SSE2, 4 for AVX, 8 for AVX512)
            int vectorWidth = System.Numerics.Vector<double>.Count;
            var epsilonVec = new System.Numerics.Vector<double>(double.Epsilon);

            int i = startIndex;

            // Hardware-accelerated SIMD Loop
            for (; i <= length - vectorWidth; i += vectorWidth)
            {
                var aVec = new System.Numerics.Vector<double>(a.Data, i);
                var bVec = new System.Numerics.Vector<double>(b.Data, i);

                // Create a mask: where |b| > double.Epsilon, divide. Otherwise, output 0.
                var condition = System.Numerics.Vector.GreaterThan(System.Numerics.Vector.Abs(bVec), epsilonVec);

                // Every lane is divided, including zero divisors that yield infinity or NaN, and
                // the mask then replaces those lanes with zero. Skipped slots are therefore
                // explicitly zero here, while the scalar paths leave them untouched.
                var safeDiv = System.Numerics.Vector.ConditionalSelect(
                                  condition,
                                  aVec / bVec,
                                  System.Numerics.Vector<double>.Zero
                              );

                safeDiv.CopyTo(result.Data, i);
            }

            // Scalar tail loop for remaining elements
            for (; i < length; i++)
            {
                double bValue = b.Data[i];
                if (Math.Abs(bValue) > double.Epsilon)
                {
                    result.Data[i] = a.Data[i] / bValue;
                } // else remains 0.0 (default initialization)
            }

            return result;
        }


        public static TaSdkField Divide(TaSdkField a, double b, int startIndex = 0)
        {
            int length = a.DataLength;
            var result = new TaSdkField(length);

            // The same bounds rules as the series/series overload apply: a.DataLength sets the
            // length and elements before startIndex are not written.
            if (length < startIndex)
            {
                return result;
            }

            // Guard against division by zero or epsilon
            if (Math.Abs(b) < double.Epsilon)
            {
                return result;
            }

            // Precompute reciprocal: multiplication has much lower latency than division pipeline stall
            double reciprocal = 1.0 / b;

            if (!System.Numerics.Vector.IsHardwareAccelerated)
            {
                for (int j = startIndex; j < length; j++)
                {
                    result.Data[j] = a.Data[j] * reciprocal;
                }

                return result;
            }

            // Hardware vector width (e.g., 2 for SSE2, 4 for AVX, 8 for AVX512)
            int vectorWidth = System.Numerics.Vector<double>.Count;
            var reciprocalVec = new System.Numerics.Vector<double>(reciprocal);

            int i = startIndex;

            // Hardware-accelerated SIMD Loop
            for (; i <= length - vectorWidth; i += vectorWidth)
            {
                var aVec = new System.Numerics.Vector<double>(a.Data, i);
                var resultVec = aVec * reciprocalVec;
                resultVec.CopyTo(result.Data, i);
            }

            // Scalar tail loop for remaining elements
            for (; i < length; i++)
            {
                result.Data[i] = a.Data[i] * reciprocal;
            }

            return result;
        }


        public static TaSdkField Divide(double a, TaSdkField b, int startIndex = 0)
        {
            // Length comes from the divisor series b here, since the numerator is a single number.
            int length = b.DataLength;
            var result = new TaSdkField(length);

            if (length < startIndex)
            {
                return result;
            }

            // Zero divided by any nonzero divisor is zero, so no element needs computing.
            if (Math.Abs(a) < double.Epsilon)
            {
                return result;
            }

            if (!System.Numerics.Vector.IsHardwareAccelerated)
            {
                for (int j = startIndex; j < length; j++)
                {
                    double divisor = b.Data[j];
                    if (Math.Abs(divisor) > double.Epsilon)
                    {
                        result.Data[j] = a / divisor;
                    }
                }

                return result;
            }

            // Hardware vector width (e.g., 2 for SSE2, 4 for AVX, 8 for AVX512)
            int vectorWidth = System.Numerics.Vector<double>.Count;
            var aVec = new System.Numerics.Vector<double>(a);
            var epsilonVec = new System.Numerics.Vector<double>(double.Epsilon);

            int i = startIndex;

            // Hardware-accelerated SIMD Loop
            for (; i <= length - vectorWidth; i += vectorWidth)
            {
                var bVec = new System.Numerics.Vector<double>(b.Data, i);

                // Create a mask: where |b| > double.Epsilon, divide. Otherwise, output 0.
                var condition = System.Numerics.Vector.GreaterThan(System.Numerics.Vector.Abs(bVec), epsilonVec);

                var safeDiv = System.Numerics.Vector.ConditionalSelect(
                                  condition,
                                  aVec / bVec,
                                  System.Numerics.Vector<double>.Zero
                              );

                safeDiv.CopyTo(result.Data, i);
            }

            // Scalar tail loop for remaining elements
            for (; i < length; i++)
            {
                double bValue = b.Data[i];
                if (Math.Abs(bValue) > double.Epsilon)
                {
                    result.Data[i] = a / bValue;
                } // else remains 0.0 (default initialization)
            }

            return result;
        }

        public static void If(Variable condition, Variable trueResult, Variable falseResult, Variable result)
        {
            // Only result.FieldLength elements are processed; trueResult.Field and
            // falseResult.Field must be at least that long.
            int length = result.FieldLength;

            // If condition is shorter than result, nothing is written and result keeps its
            // previous contents.
            if (condition.FieldLength >= length)
            {

                // Use hardware-accelerated SIMD for vectorized processing
                if (System.Numerics.Vector.IsHardwareAccelerated && length >= System.Numerics.Vector<double>.Count)
                {
                    int i = 0;
                    int vectorSize = System.Numerics.Vector<double>.Count;
                    // This vector holds double.Epsilon and acts as the truth threshold. An element
                    // counts as true when its absolute value exceeds it. NaN compares false on
                    // both paths, so it selects falseResult.
                    var zeroVec = new System.Numerics.Vector<double>(double.Epsilon);

                    // Process data in chunks matching hardware vector width (AVX256/AVX512)
                    for (; i <= length - vectorSize; i += vectorSize)
                    {
                        var condVec = new System.Numerics.Vector<double>(condition.Field, i);
                        var trueVec = new System.Numerics.Vector<double>(trueResult.Field, i);
                        var falseVec = new System.Numerics.Vector<double>(falseResult.Field, i);

                        // Create a condition mask for elements not approximately zero
                        var mask = System.Numerics.Vector.GreaterThan(System.Numerics.Vector.Abs(condVec), zeroVec);
                        var resultVec = System.Numerics.Vector.ConditionalSelect(mask, trueVec, falseVec);

                        resultVec.CopyTo(result.Field, i);
                    }

                    // Handle the tail end with scalar operations
                    for (; i < length; i++)
                    {
                        result.Field[i] = Math.Abs(condition.Field[i]) > double.Epsilon
                            ? trueResult.Field[i]
                            : falseResult.Field[i];
                    }
                }
                else
                {
                    for (int i = 0; i < length; i++)
                    {
                        if (condition.FieldLength <= i) break;
                        result.Field[i] = Math.Abs(condition.Field[i]) > double.Epsilon ? trueResult.Field[i] : falseResult.Field[i];
                    }
                }
            }
        }



        public static void CountIf(Variable condition, Variable result)
        {
            int length = result.FieldLength;

            // The zero-filled arrays matter: if condition is shorter than result, If writes
            // nothing, ifResult stays all zero, and every output is 0.
            Variable trueCondition = new Variable { Field = new double[length] };
            Variable falseCondition = new Variable { Field = new double[length] };
            Variable ifResult = new Variable { Field = new double[length] };

            trueCondition.SetAllValues(1);
            falseCondition.SetAllValues(0);

            // With the branches set to 1 and 0, If turns any nonzero condition into a 1/0 flag per
            // bar.
            If(condition, trueCondition, falseCondition, ifResult);

            int function = 0;
            int count = 0;
            int i = 0;

            // The output is a running count of true bars, and false bars repeat the last total.
            // Example: condition [0, 2, 0, 3] gives [0, 1, 1, 2].
            while (i < length)
            {
                if (ifResult[i] > double.Epsilon)
                {
                    function += 1;
                    count = function;
                }

                result.Field[i] = count;

                i++;
            }
        }


        public static void SumIf(Variable condition, Variable toSum, Variable result)
        {
            int length = result.FieldLength;
            Variable trueCondition = new Variable { Field = new double[length] };
            Variable falseCondition = new Variable { Field = new double[length] };
            Variable ifResult = new Variable { Field = new double[length] };

            trueCondition.SetAllValues(1);
            falseCondition.SetAllValues(0);

            If(condition, trueCondition, falseCondition, ifResult);

            double function = 0;
            double sum = 0;
            int i = 0;

            // The output is a cumulative sum of toSum over true bars. Example: condition [1, 0, 1]
            // with toSum [5, 7, 2] gives [5, 5, 7].
            while (i < length)
            {
                if (ifResult[i] > double.Epsilon)
                {
                    // Past the end of toSum.Field, the scalar toSum.Value is used instead, so a
                    // constant can be passed as a Variable with no field.
                    double value = (toSum.FieldLength > i) ? toSum.Field[i] : toSum.Value;
                    function += value;
                    sum = function;
                }

                result.Field[i] = sum;

                i++;
            }
        }


        public static void ChangeIf(Variable condition, Variable newValue, Variable result)
        {
            int length = result.FieldLength;

            // With fewer than two elements nothing is written, not even index 0.
            if (length < 2)
                return;

            Variable trueCondition = new Variable { Field = new double[length] };
            Variable falseCondition = new Variable { Field = new double[length] };
            Variable ifResult = new Variable { Field = new double[length] };

            trueCondition.SetAllValues(1);
            falseCondition.SetAllValues(0);

            If(condition, trueCondition, falseCondition, ifResult);

            // Index 0 is always 0 and the condition at bar 0 is never consulted, because the scan
            // starts at 1.
            result.Field[0] = 0;
            double function = 0;
            double change = 0;
            int i = 1;

            // The output holds the newValue taken at the most recent true bar, starting at 0.
            // Example: condition [1, 0, 1, 0] with newValue [9, 4, 6, 8] gives [0, 0, 6, 6].
            while (i < length)
            {
                if (ifResult[i] > double.Epsilon)
                {
                    // A newValue without enough field elements falls back to its scalar Value, as
                    // in SumIf.
                    double nv = (newValue.FieldLength > i) ? newValue.Field[i] : newValue.Value;
                    function = nv;
                    change = function;
                }

                result.Field[i] = change;

                i++;
            }
        }


        public static void LastIf(Variable condition, Variable result)
        {
            int length = result.FieldLength;

            Variable trueCondition = new Variable { Field = new double[length] };
            Variable falseCondition = new Variable { Field = new double[length] };
            Variable ifResult = new Variable { Field = new double[length] };

            trueCondition.SetAllValues(1);
            falseCondition.SetAllValues(0);

            If(condition, trueCondition, falseCondition, ifResult);

            int function = 0;
            int last = 0;
            int i = 0;

            // The output counts bars since the last true bar, with 0 on a true bar. Before the
            // first true bar it counts from the start of the series. Example: condition [0, 0, 1,
            // 0, 0] gives [1, 2, 0, 1, 2].
            while (i < length)
            {
                if (ifResult[i] > double.Epsilon)
                {
                    function = 0;
                    last = function;
                }
                else
                {
                    function += 1;
                    last = function;
                }

                result.Field[i] = last;

                i++;
            }
        }


        public static void CrossOver(Variable var1, Variable var2, Variable result)
        {
            int length = result.FieldLength;

            // Each crossing needs a previous bar, so series shorter than two are left unwritten.
            if (length < 2)
                return;

            int i = 1;

            // Bar 0 has no predecessor and can never be a crossing.
            result.Field[0] = 0;

            // var1.Field and var2.Field are read at every index below length and must be at least
            // that long.
            while (i != length)
            {
                // A crossing needs var1 at or below var2 on the previous bar and strictly above it
                // on the current bar. Example: var1 [1, 3] and var2 [2, 2] give [0, 1]. Two equal
                // bars followed by var1 rising also count.
                if (var1.Field[i - 1] <= var2.Field[i - 1])
                {
                    if (var1.Field[i] > var2.Field[i])
                    {
                        result.Field[i] = 1;
                    }
                    else
                    {
                        result.Field[i] = 0;
                    }
                }
                else
                {
                    result.Field[i] = 0;
                }

                i++;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static void CrossUnder(Variable var1, Variable var2, Variable result)
        {
            // Swapping the operands flags bars where var1 was at or above var2 and is now strictly
            // below it.
            CrossOver(var2, var1, result);
        }
    }
}
