/*
 * Multiplies or divides the Field arrays of script Variables, either element by element by another
 * Variable's Field or by its scalar Value, and writes the results back in place. Each operation
 * has a System.Numerics.Vector version and a plain loop version. The vector version handles whole
 * LaneCount-sized blocks and then finishes the rest one element at a time; the plain version uses
 * the same per-element rules throughout. In the per-element code, -9.87654321E+08 in the operand
 * or in the target element makes the target -9.87654321E+08 instead of a computed result.
 * ProcessSeries picks the vector or loop divide from the array size and a hardware check, then
 * applies the same rule to the single Value fields.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.CompilerServices;
#pragma warning disable CA1416 // Plattformkompatibilität überprüfen

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// When array2.Field has elements, array1.Field and arrayToModify.Field are both multiplied
        /// by it element by element. Otherwise only arrayToModify.Field is multiplied by the scalar
        /// array2.Value, and array1 is left alone. Every Field used must hold at least arraySize
        /// elements, because the Vector&lt;double&gt; constructor and the indexing read that far.
        /// </summary>
        private static void ProcessMultiply(int arraySize, ref Variable array1, ref Variable array2, ref Variable arrayToModify)
        {
            int i = 0;
            if (MathHelpers.size<double>(array2.Field) > 0)
            {
                // The loop bound goes negative when arraySize is smaller than LaneCount, so no
                // block runs and the tail loop covers everything. For example, with arraySize 10
                // and a LaneCount of 4, blocks start at 0 and 4 and the tail handles 8 and 9.
                while (i <= arraySize - LaneCount)
                {
                    Vector<double> in1Vec = new Vector<double>(array2.Field, i);
                    // processBits marks the lanes whose multiplier differs from ZeroVector by at
                    // least Epsilon. Each lane of a GreaterThanOrEqual mask is all-ones or
                    // all-zero bits, so BitwiseAnd can combine two masks.
                    Vector<long> processBits = Vector.GreaterThanOrEqual(Vector.Abs(in1Vec - ZeroVector), Epsilon);
                    Vector<double> firstVec = new Vector<double>(array1.Field, i);
                    Vector<double> outVec = new Vector<double>(arrayToModify.Field, i);
                    // A lane gets the product only when both the multiplier and the current value
                    // pass the Epsilon test; any other lane is replaced by ZeroVector. The block
                    // path tests lanes only against ZeroVector and Epsilon, and the
                    // -9.87654321E+08 check appears only in the element loop below.
                    firstVec = Vector.ConditionalSelect(Vector.BitwiseAnd(processBits, Vector.GreaterThanOrEqual(Vector.Abs(firstVec - ZeroVector), Epsilon)), firstVec * in1Vec, ZeroVector);
                    outVec = Vector.ConditionalSelect(Vector.BitwiseAnd(processBits, Vector.GreaterThanOrEqual(Vector.Abs(outVec - ZeroVector), Epsilon)), outVec * in1Vec, ZeroVector);
                    firstVec.CopyTo(array1.Field, i);
                    outVec.CopyTo(arrayToModify.Field, i);
                    i += LaneCount;
                }

                // Finishes the elements past the last full block.
                while (i < arraySize)
                {
                    double in1Value = array2.Field[i];
                    // Because Double.Epsilon is the smallest positive double, Math.Abs(a - b) <
                    // Double.Epsilon holds only when a equals b exactly. These tests are therefore
                    // exact equality checks against -9.87654321E+08, and they are false for NaN.
                    bool isOut1Nan = Math.Abs(in1Value - -9.87654321E+08) < Double.Epsilon;
                    // A zero multiplier zeroes both elements unless one of them is missing.
                    if (!Double.IsNaN(in1Value))
                    {
                        // A NaN multiplier leaves both elements untouched. Otherwise the element
                        // becomes -9.87654321E+08 if it or the multiplier equals that value, and
                        // the product if neither does.
                        if (Math.Abs(array1.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            array1.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            array1.Field[i] *= in1Value;
                        }
                        if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            arrayToModify.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            arrayToModify.Field[i] *= in1Value;
                        }
                    }
                    i++;
                }
                return;
            }

            // With no elements in array2.Field its scalar Value is used. When that Value equals
            // -9.87654321E+08, SetAllValues receives it for the whole target and nothing is
            // multiplied.
            if (Math.Abs(array2.Value - -9.87654321E+08) < Double.Epsilon)
            {
                arrayToModify.SetAllValues(-9.87654321E+08);
                return;
            }
            // A NaN scalar leaves arrayToModify unchanged.
            if (!Double.IsNaN(array2.Value))
            {
                Vector<double> number1Vec = new Vector<double>(array2.Value);
                while (i <= arraySize - LaneCount)
                {
                    Vector<double> outVec = new Vector<double>(arrayToModify.Field, i);
                    // Lanes whose current value is within Epsilon of ZeroVector become ZeroVector;
                    // all other lanes are scaled by array2.Value.
                    outVec = Vector.ConditionalSelect(Vector.GreaterThanOrEqual(Vector.Abs(outVec - ZeroVector), Epsilon), outVec * number1Vec, ZeroVector);
                    outVec.CopyTo(arrayToModify.Field, i);
                    i += LaneCount;
                }
                while (i < arraySize)
                {
                    // Tail elements equal to -9.87654321E+08 are kept as they are, and every other
                    // element is scaled.
                    if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) >= Double.Epsilon)
                    {
                        arrayToModify.Field[i] *= array2.Value;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Applies the per-element rules of ProcessMultiply's tail loops to the whole range without
        /// Vector&lt;double&gt;. It therefore needs no block alignment and works for any arraySize
        /// the Fields can hold.
        /// </summary>
        private static void ProcessMultiplyScalar(int arraySize, ref Variable array1, ref Variable array2, ref Variable arrayToModify)
        {
            int i = 0;
            if (MathHelpers.size<double>(array2.Field) > 0)
            {
                while (i < arraySize)
                {
                    double in1Value = array2.Field[i];
                    bool isOut1Nan = Math.Abs(in1Value - -9.87654321E+08) < Double.Epsilon;
                    if (!Double.IsNaN(in1Value))
                    {
                        if (Math.Abs(array1.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            array1.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            array1.Field[i] *= in1Value;
                        }
                        if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            arrayToModify.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            arrayToModify.Field[i] *= in1Value;
                        }
                    }
                    i++;
                }
                return;
            }

            if (Math.Abs(array2.Value - -9.87654321E+08) < Double.Epsilon)
            {
                arrayToModify.SetAllValues(-9.87654321E+08);
                return;
            }
            if (!Double.IsNaN(array2.Value))
            {
                while (i < arraySize)
                {
                    if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) >= Double.Epsilon)
                    {
                        arrayToModify.Field[i] *= array2.Value;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Divides array1.Field and arrayToModify.Field by array2.Field element by element, or only
        /// arrayToModify.Field by the scalar array2.Value when array2.Field is empty. A divisor
        /// whose magnitude does not exceed the epsilon threshold leaves its dividend unchanged
        /// instead of being divided into it.
        /// </summary>
        private static void ProcessDivide(int arraySize, ref Variable array1, ref Variable array2, ref Variable arrayToModify)
        {
            int i = 0;
            if (MathHelpers.size<double>(array2.Field) > 0)
            {
                while (i <= arraySize - LaneCount)
                {
                    Vector<double> in1Vec = new Vector<double>(array2.Field, i);
                    // processBits requires the divisor to differ from ZeroVector by at least
                    // Epsilon and to have a magnitude of at least Epsilon.
                    Vector<long> processBits = Vector.BitwiseAnd(Vector.GreaterThanOrEqual(Vector.Abs(in1Vec - ZeroVector), Epsilon),
                                                                 Vector.GreaterThanOrEqual(Vector.Abs(in1Vec), Epsilon));
                    Vector<double> firstVec = new Vector<double>(array1.Field, i);
                    Vector<double> outVec = new Vector<double>(arrayToModify.Field, i);
                    // The outer select keeps the original value in lanes whose divisor magnitude
                    // is at most Epsilon, so no quotient by a near-zero divisor is written. In the
                    // remaining lanes the quotient is taken when the dividend passes the Epsilon
                    // test against ZeroVector, and ZeroVector is written otherwise.
                    firstVec = Vector.ConditionalSelect(Vector.LessThanOrEqual(Vector.Abs(in1Vec), Epsilon), firstVec, Vector.ConditionalSelect(Vector.BitwiseAnd(processBits, Vector.GreaterThanOrEqual(Vector.Abs(firstVec - ZeroVector), Epsilon)), firstVec / in1Vec, ZeroVector));
                    outVec = Vector.ConditionalSelect(Vector.LessThanOrEqual(Vector.Abs(in1Vec), Epsilon), outVec, Vector.ConditionalSelect(Vector.BitwiseAnd(processBits, Vector.GreaterThanOrEqual(Vector.Abs(outVec - ZeroVector), Epsilon)), outVec / in1Vec, ZeroVector));
                    firstVec.CopyTo(array1.Field, i);
                    outVec.CopyTo(arrayToModify.Field, i);
                    i += LaneCount;
                }

                while (i < arraySize)
                {
                    double in1Value = array2.Field[i];
                    bool isOut1Nan = Math.Abs(in1Value - -9.87654321E+08) < Double.Epsilon;
                    // Math.Abs(in1Value) > Double.Epsilon is false for zero and NaN, so those
                    // divisors skip the element and leave both targets unchanged. For example, a
                    // divisor of 0 keeps 6 as 6, while a divisor of 2 turns 6 into 3.
                    if (Math.Abs(in1Value) > Double.Epsilon)
                    {
                        if (Math.Abs(array1.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            array1.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            array1.Field[i] /= in1Value;
                        }
                        if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            arrayToModify.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            arrayToModify.Field[i] /= in1Value;
                        }
                    }
                    i++;
                }
                return;
            }

            // With no elements in array2.Field, a scalar Value of -9.87654321E+08 is passed to
            // SetAllValues for the target, and no division happens.
            if (Math.Abs(array2.Value - -9.87654321E+08) < Double.Epsilon)
            {
                arrayToModify.SetAllValues(-9.87654321E+08);
                return;
            }
            // A zero or NaN scalar divisor fails this test, and the target is left as it was.
            if (Math.Abs(array2.Value) > Double.Epsilon)
            {
                Vector<double> number1Vec = new Vector<double>(array2.Value);
                while (i <= arraySize - LaneCount)
                {
                    Vector<double> outVec = new Vector<double>(arrayToModify.Field, i);
                    // Lanes within Epsilon of ZeroVector become ZeroVector, as in the multiply
                    // block; all other lanes are divided by array2.Value.
                    outVec = Vector.ConditionalSelect(Vector.GreaterThanOrEqual(Vector.Abs(outVec - ZeroVector), Epsilon), outVec / number1Vec, ZeroVector);
                    outVec.CopyTo(arrayToModify.Field, i);
                    i += LaneCount;
                }
                while (i < arraySize)
                {
                    if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) >= Double.Epsilon)
                    {
                        arrayToModify.Field[i] /= array2.Value;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Loop-only counterpart of ProcessDivide, applying the rules of its tail loops to the
        /// whole range.
        /// </summary>
        private static void ProcessDivideScalar(int arraySize, ref Variable array1, ref Variable array2, ref Variable arrayToModify)
        {
            int i = 0;
            if (MathHelpers.size<double>(array2.Field) > 0)
            {
                while (i < arraySize)
                {
                    double in1Value = array2.Field[i];
                    bool isOut1Nan = Math.Abs(in1Value - -9.87654321E+08) < Double.Epsilon;
                    if (Math.Abs(in1Value) > Double.Epsilon)
                    {
                        if (Math.Abs(array1.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            array1.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            array1.Field[i] /= in1Value;
                        }
                        if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) < Double.Epsilon || isOut1Nan)
                        {
                            arrayToModify.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            arrayToModify.Field[i] /= in1Value;
                        }
                    }
                    i++;
                }
                return;
            }

            if (Math.Abs(array2.Value - -9.87654321E+08) < Double.Epsilon)
            {
                arrayToModify.SetAllValues(-9.87654321E+08);
                return;
            }
            if (Math.Abs(array2.Value) > Double.Epsilon)
            {
                while (i < arraySize)
                {
                    if (Math.Abs(arrayToModify.Field[i] - -9.87654321E+08) >= Double.Epsilon)
                    {
                        arrayToModify.Field[i] /= array2.Value;
                    }
                    i++;
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void ProcessSeries(ref Variable inValue, ref Variable inField, ref Variable outValue)
        {
            // The length of inValue.Field sets the range for both Field divisions. inField.Field,
            // when it has elements, and outValue.Field must therefore be at least that long.
            int arraySize = MathHelpers.size<double>(inValue.Field);
            // The vector path is used only for more than 50 elements and only when
            // StrategyHelpers.HasVectorAcceleration returns true for these arguments; shorter
            // series go through the plain loop.
            if (arraySize > 50 && global::Engine.StrategyHelpers.HasVectorAcceleration(840, 818))
            {
                // inField is the divisor here, and the Fields of both inValue and outValue are
                // divided by it.
                ProcessDivide(arraySize, ref inValue, ref inField, ref outValue);
            }
            else
            {
                ProcessDivideScalar(arraySize, ref inValue, ref inField, ref outValue);
            }
            // After the arrays, the single Value fields follow the same propagation. An
            // outValue.Value of -9.87654321E+08 stays, an inField.Value of -9.87654321E+08 sets
            // outValue.Value to that value, and otherwise outValue.Value is divided by
            // inField.Value.
            if (Math.Abs(outValue.Value - -9.87654321E+08) < Double.Epsilon)
            {
                outValue.Value = -9.87654321E+08;
            }
            else
            {
                if (Math.Abs(inField.Value - -9.87654321E+08) >= Double.Epsilon)
                {
                    outValue.Value /= inField.Value;
                }
                else
                {
                    outValue.Value = -9.87654321E+08;
                }
            }
        }
    }
}
