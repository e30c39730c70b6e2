/*
 * Implements the element-wise work of the + and − operators, and the dispatch for − and *, over
 * Variable operands that carry both an array Field and a scalar Value. Nothing is returned:
 * leftOper and currentResult are changed in place through ref. SubtractOperands and
 * MultiplyOperands take the length from leftOper.Field and pick a vectorized or a plain worker,
 * then update currentResult.Value on their own. Each worker has two paths. A non-empty right Field
 * is combined index by index into both leftOper.Field and currentResult.Field, while a scalar
 * right Value changes currentResult.Field only. Vectorized workers step Script.LaneCount elements
 * at a time with masks built from Script.ZeroVector and Script.Epsilon, and finish the tail with
 * the plain per-element rules.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        #region PLUS

        /// <summary>
        /// + Operator (vectorized)
        /// </summary>
        private static void AddVectorized(int length, ref Variable leftOper, ref Variable rightOper, ref Variable currentResult)
        {
            int i;

            // A non-empty right Field selects the array path; an empty one falls through to the
            // scalar right Value. rightOper.Field, leftOper.Field and currentResult.Field must
            // each hold at least length elements, or the loads and indexing below go out of range.
            if (MathHelpers.size(rightOper.Field) > 0)
            {
                i = 0;
                // The loop runs only while a full vector of LaneCount elements fits from i. When
                // length is smaller than LaneCount, length - LaneCount is negative and the loop is
                // skipped, leaving everything to the remainder loop.
                while (i <= length - Script.LaneCount)
                {
                    Vector<double> rightVec = new Vector<double>(rightOper.Field, i);
                    // condition1 marks right lanes that differ from Script.ZeroVector by at least
                    // Script.Epsilon. condition2 marks right lanes whose magnitude reaches
                    // Script.Epsilon. Their AND, condition3, is the set of lanes where the right
                    // side may be applied.
                    Vector<long> condition1 = Vector.GreaterThanOrEqual(Vector.Abs(rightVec - Script.ZeroVector), Script.Epsilon);
                    Vector<long> condition2 = Vector.GreaterThanOrEqual(Vector.Abs(rightVec), Script.Epsilon);
                    Vector<long> condition3 = Vector.BitwiseAnd<long>(condition1, condition2);

                    Vector<double> leftVec = new Vector<double>(leftOper.Field, i);
                    Vector<long> condition4 = Vector.GreaterThanOrEqual(Vector.Abs(leftVec - Script.ZeroVector), Script.Epsilon);

                    Vector<double> resultVec = new Vector<double>(currentResult.Field, i);
                    Vector<long> condition5 = Vector.GreaterThanOrEqual(Vector.Abs(resultVec - Script.ZeroVector), Script.Epsilon);

                    // A lane is summed into left only if condition3 holds and the left lane itself
                    // is not within Epsilon of ZeroVector. The result lane follows the same rule
                    // using condition5.
                    Vector<long> leftCondition = Vector.BitwiseAnd<long>(condition3, condition4);
                    Vector<long> resultCondition = Vector.BitwiseAnd<long>(condition3, condition5);

                    // Lanes with a zero right element keep their value; other lanes whose combined
                    // mask is false are written as ZeroVector rather than the sum.
                    leftVec = Vector.ConditionalSelect(condition2, Vector.ConditionalSelect(leftCondition, leftVec + rightVec, Script.ZeroVector), leftVec);
                    resultVec = Vector.ConditionalSelect(condition2, Vector.ConditionalSelect(resultCondition, resultVec + rightVec, Script.ZeroVector), resultVec);

                    // Both left and result are written back for the whole block, including lanes
                    // whose values were kept unchanged by the masks.
                    leftVec.CopyTo(leftOper.Field, i);
                    resultVec.CopyTo(currentResult.Field, i);
                    i += Script.LaneCount;
                }

                // pick up the remainder
                while (i < length)
                {
                    double right = rightOper.Field[i];
                    // The comparison against -9.87654321E+08 works in effect as an exact equality
                    // test, since any other double near that magnitude differs from it by far more
                    // than double.Epsilon.
                    bool rightIsBad = Math.Abs(right + 9.87654321E+08) < double.Epsilon;

                    // A right element that is exactly zero, or at most double.Epsilon in size,
                    // leaves both left and result untouched at this index.
                    if (Math.Abs(right) > double.Epsilon)
                    {
                        // If either the left element or the right element equals -9.87654321E+08,
                        // that value is written instead of the sum. For example, left 3 with right
                        // 2 gives 5, but left -9.87654321E+08 with right 2 stays -9.87654321E+08.
                        if (Math.Abs(leftOper.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            leftOper.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            leftOper.Field[i] += rightOper.Field[i];
                        }

                        // The result element is checked independently of the left one, so left may
                        // receive the sum while result receives -9.87654321E+08, or the reverse.
                        if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            currentResult.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            currentResult.Field[i] += rightOper.Field[i];
                        }
                    }

                    i++;
                }

                return;
            }

            // With no right Field, a right Value equal to -9.87654321E+08 overwrites every element
            // of currentResult. leftOper is not changed.
            if (Math.Abs(rightOper.Value + 9.87654321E+08) < double.Epsilon)
            {
                currentResult.SetAllValues(-9.87654321E+08);
                return;
            }

            // A right Value of zero makes the scalar path a no-op. Otherwise only
            // currentResult.Field changes; leftOper.Field is left as it was.
            if (Math.Abs(rightOper.Value) > double.Epsilon)
            {
                // The scalar is broadcast into every lane so it can be added to a whole block at
                // once.
                Vector<double> rightOperVec = new Vector<double>(rightOper.Value);
                Vector<double> sum1;

                i = 0;
                while (i <= length - Script.LaneCount)
                {
                    sum1 = new Vector<double>(currentResult.Field, i);
                    // Lanes within Epsilon of ZeroVector are written as ZeroVector, and all other
                    // lanes receive the right Value.
                    sum1 = Vector.ConditionalSelect(Vector.GreaterThanOrEqual(Vector.Abs(sum1 - Script.ZeroVector), Script.Epsilon), sum1 + rightOperVec, Script.ZeroVector);
                    sum1.CopyTo(currentResult.Field, i);
                    i += Script.LaneCount;
                }

                while (i < length)
                {
                    // In the tail, elements equal to -9.87654321E+08 are skipped and keep that
                    // value, while the rest gain the right Value. For example, with right Value 2,
                    // the elements [1, -9.87654321E+08, 4] become [3, -9.87654321E+08, 6].
                    if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) >= double.Epsilon)
                    {
                        currentResult.Field[i] += rightOper.Value;
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// + Operator
        /// </summary>
        private static void AddElementwise(int length, ref Variable leftOper, ref Variable rightOper, ref Variable currentResult)
        {
            int i;

            // Same rules as the vectorized version's remainder loop, applied to every index with
            // no SIMD blocks.
            if (MathHelpers.size(rightOper.Field) > 0)
            {
                i = 0;
                // The != test relies on length being zero or positive. A length of 0 runs no
                // iterations.
                while (i != length)
                {
                    double right = rightOper.Field[i];
                    bool rightIsBad = Math.Abs(right + 9.87654321E+08) < double.Epsilon;

                    if (Math.Abs(right) > double.Epsilon)
                    {
                        if (Math.Abs(leftOper.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            leftOper.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            leftOper.Field[i] += rightOper.Field[i];
                        }

                        if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            currentResult.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            currentResult.Field[i] += rightOper.Field[i];
                        }
                    }

                    i++;
                }

                return;
            }

            // A scalar right Value of -9.87654321E+08 spreads to the whole of currentResult.
            if (Math.Abs(rightOper.Value + 9.87654321E+08) < double.Epsilon)
            {
                currentResult.SetAllValues(-9.87654321E+08);
                return;
            }

            if (Math.Abs(rightOper.Value) > double.Epsilon)
            {
                i = 0;
                // Each element of currentResult except those holding -9.87654321E+08 gains the
                // right Value.
                while (i != length)
                {
                    if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) >= double.Epsilon)
                    {
                        currentResult.Field[i] += rightOper.Value;
                    }

                    i++;
                }
            }
        }

        #endregion

        #region MINUS

        /// <summary>
        /// - Operator
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void SubtractOperands(ref Variable leftOper, ref Variable rightOper, ref Variable currentResult)
        {
            // The element count comes from the left operand's Field, and the workers index the
            // right and result Fields with the same count.
            int length = MathHelpers.size(leftOper.Field);

            // Vector work is used only above 50 elements and only when the StrategyHelpers check
            // passes. Smaller arrays use the plain loop, where the overhead of vector loads would
            // not pay off.
            if (length > 50 && global::Engine.StrategyHelpers.HasVectorAcceleration(890, 768))
            {
                SubtractVectorized(length, ref leftOper, ref rightOper, ref currentResult);
            }
            else
            {
                SubtractElementwise(length, ref leftOper, ref rightOper, ref currentResult);
            }

            // The scalar Value is handled after the Field work. If either currentResult.Value or
            // rightOper.Value holds -9.87654321E+08, the result becomes that value; otherwise the
            // values are subtracted, so 10 minus 4 gives 6.
            if (Math.Abs(currentResult.Value + 9.87654321E+08) < double.Epsilon || Math.Abs(rightOper.Value + 9.87654321E+08) < double.Epsilon)
            {
                currentResult.Value = -9.87654321E+08;
            }
            else
            {
                currentResult.Value -= rightOper.Value;
            }
        }

        /// <summary>
        /// - Operator (vectorized)
        /// </summary>
        private static void SubtractVectorized(int length, ref Variable leftOper, ref Variable rightOper, ref Variable currentResult)
        {
            int i;

            // Mirrors AddVectorized step for step, with subtraction in place of addition,
            // including the same masks and the same remainder rules.
            if (MathHelpers.size(rightOper.Field) > 0)
            {
                i = 0;
                while (i <= length - Script.LaneCount)
                {
                    Vector<double> rightVec = new Vector<double>(rightOper.Field, i);
                    Vector<long> condition1 = Vector.GreaterThanOrEqual(Vector.Abs(rightVec - Script.ZeroVector), Script.Epsilon);
                    Vector<long> condition2 = Vector.GreaterThanOrEqual(Vector.Abs(rightVec), Script.Epsilon);
                    Vector<long> condition3 = Vector.BitwiseAnd<long>(condition1, condition2);

                    Vector<double> leftVec = new Vector<double>(leftOper.Field, i);
                    Vector<long> condition4 = Vector.GreaterThanOrEqual(Vector.Abs(leftVec - Script.ZeroVector), Script.Epsilon);

                    Vector<double> resultVec = new Vector<double>(currentResult.Field, i);
                    Vector<long> condition5 = Vector.GreaterThanOrEqual(Vector.Abs(resultVec - Script.ZeroVector), Script.Epsilon);

                    Vector<long> leftCondition = Vector.BitwiseAnd<long>(condition3, condition4);
                    Vector<long> resultCondition = Vector.BitwiseAnd<long>(condition3, condition5);

                    // Lanes with a right element within Epsilon keep their value. Otherwise the
                    // difference is taken where the mask allows, and ZeroVector is written
                    // elsewhere.
                    leftVec = Vector.ConditionalSelect(condition2, Vector.ConditionalSelect(leftCondition, leftVec - rightVec, Script.ZeroVector), leftVec);
                    resultVec = Vector.ConditionalSelect(condition2, Vector.ConditionalSelect(resultCondition, resultVec - rightVec, Script.ZeroVector), resultVec);

                    leftVec.CopyTo(leftOper.Field, i);
                    resultVec.CopyTo(currentResult.Field, i);
                    i += Script.LaneCount;
                }

                // pick up the remainder
                while (i < length)
                {
                    double right = rightOper.Field[i];
                    bool rightIsBad = Math.Abs(right + 9.87654321E+08) < double.Epsilon;

                    if (Math.Abs(right) > double.Epsilon)
                    {
                        // For example, left 3 minus right 2 gives 1. A -9.87654321E+08 on either
                        // side writes that value instead.
                        if (Math.Abs(leftOper.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            leftOper.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            leftOper.Field[i] -= rightOper.Field[i];
                        }

                        if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            currentResult.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            currentResult.Field[i] -= rightOper.Field[i];
                        }
                    }

                    i++;
                }

                return;
            }

            if (Math.Abs(rightOper.Value + 9.87654321E+08) < double.Epsilon)
            {
                currentResult.SetAllValues(-9.87654321E+08);
                return;
            }

            // As with addition, a zero right Value changes nothing, and a nonzero one is
            // subtracted from currentResult.Field only.
            if (Math.Abs(rightOper.Value) > double.Epsilon)
            {
                Vector<double> rightOperVec = new Vector<double>(rightOper.Value);
                Vector<double> subtraction1;

                i = 0;
                while (i <= length - Script.LaneCount)
                {
                    subtraction1 = new Vector<double>(currentResult.Field, i);
                    // Lanes within Epsilon of ZeroVector become ZeroVector, and the rest have the
                    // right Value subtracted.
                    subtraction1 = Vector.ConditionalSelect(Vector.GreaterThanOrEqual(Vector.Abs(subtraction1 - Script.ZeroVector), Script.Epsilon), subtraction1 - rightOperVec, Script.ZeroVector);
                    subtraction1.CopyTo(currentResult.Field, i);
                    i += Script.LaneCount;
                }

                while (i < length)
                {
                    // In the tail, elements equal to -9.87654321E+08 keep that value and are not
                    // decremented.
                    if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) >= double.Epsilon)
                    {
                        currentResult.Field[i] -= rightOper.Value;
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// - Operator
        /// </summary>
        private static void SubtractElementwise(int length, ref Variable leftOper, ref Variable rightOper, ref Variable currentResult)
        {
            int i;

            // Same per-index rules as SubtractVectorized's remainder loop, applied across the
            // whole length.
            if (MathHelpers.size(rightOper.Field) > 0)
            {
                i = 0;
                while (i != length)
                {
                    double right = rightOper.Field[i];
                    bool rightIsBad = Math.Abs(right + 9.87654321E+08) < double.Epsilon;

                    if (Math.Abs(right) > double.Epsilon)
                    {
                        if (Math.Abs(leftOper.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            leftOper.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            leftOper.Field[i] -= rightOper.Field[i];
                        }

                        if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) < double.Epsilon || rightIsBad)
                        {
                            currentResult.Field[i] = -9.87654321E+08;
                        }
                        else
                        {
                            currentResult.Field[i] -= rightOper.Field[i];
                        }
                    }

                    i++;
                }

                return;
            }

            // A scalar right Value of -9.87654321E+08 overwrites all of currentResult before any
            // subtraction is tried.
            if (Math.Abs(rightOper.Value + 9.87654321E+08) < double.Epsilon)
            {
                currentResult.SetAllValues(-9.87654321E+08);
                return;
            }

            if (Math.Abs(rightOper.Value) > double.Epsilon)
            {
                i = 0;
                while (i != length)
                {
                    if (Math.Abs(currentResult.Field[i] + 9.87654321E+08) >= double.Epsilon)
                    {
                        // With right Value 4, an element 10 becomes 6.
                        currentResult.Field[i] -= rightOper.Value;
                    }

                    i++;
                }
            }
        }

        #endregion

        #region MULTIPLY 

        /// <summary>
        /// * Operator
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void MultiplyOperands(ref Variable leftOper, ref Variable rightOper, ref Variable currentResult)
        {
            // Length again comes from the left operand's Field and is passed to whichever multiply
            // worker runs.
            int length = MathHelpers.size(leftOper.Field);

            // The same rule as subtraction: more than 50 elements plus a passing StrategyHelpers
            // check selects the vector worker.
            if (length > 50 && global::Engine.StrategyHelpers.HasVectorAcceleration(662, 748))
            {
                ProcessMultiply(length, ref leftOper, ref rightOper, ref currentResult);
            }
            else
            {
                ProcessMultiplyScalar(length, ref leftOper, ref rightOper, ref currentResult);
            }

            // The scalar Value follows the subtraction pattern. A -9.87654321E+08 on either side
            // gives that value, otherwise the values multiply, so 3 times 4 gives 12.
            if (Math.Abs(currentResult.Value + 9.87654321E+08) < double.Epsilon || Math.Abs(rightOper.Value + 9.87654321E+08) < double.Epsilon)
            {
                currentResult.Value = -9.87654321E+08;
            }
            else
            {
                currentResult.Value *= rightOper.Value;
            }
        }

        #endregion
    }
}
