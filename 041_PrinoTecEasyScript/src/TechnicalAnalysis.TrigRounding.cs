/*
 * Applies element-wise math to two kinds of series. TaSdkField overloads allocate and return a new
 * field, while Variable overloads write into a caller-supplied result, setting both its scalar
 * Value and each entry of its Field. Where a second operand is a Variable, each index uses that
 * operand's Field entry while the index is below its FieldLength, and its scalar Value otherwise.
 * No method checks that result.Field, or the second TaSdkField, is as long as the source, so
 * callers must size them to at least the source length.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Produces -|x| for every element, not -x, so values that are already negative stay
        /// negative: 3 and -3 both become -3. A SIMD path is taken only when HasVectorAcceleration
        /// returns true, and a scalar loop finishes the rest.
        /// </summary>
        public static TaSdkField Negate(TaSdkField source)
        {
            int length = source.DataLength;
            var value = new TaSdkField(length);
            int i = 0;
            if (Engine.StrategyHelpers.HasVectorAcceleration(459, 433))
            {
                int count = Vector<double>.Count;
                var ones = new Vector<double>(-1);
                for (i = 0; i < length; i = i + count)
                {
                    // The break stops the vector loop before the last full block. With length 8
                    // and Vector<double>.Count 4, i=0 is vectorised, i=4 breaks, and the scalar
                    // loop handles indexes 4 to 7. When length is not above count, nothing is
                    // vectorised.
                    if (i >= length - count) break;
                    var v = new Vector<double>(source.Data, i);
                    var result = ones * Vector.Abs(v);
                    result.CopyTo(value.Data, i);
                }
            }
            // Continues from wherever the vector loop stopped, or from 0 when acceleration was not
            // used, so every element is written exactly once.
            for (; i < length; i++)
            {
                value.Data[i] = -1 * Math.Abs(source.Data[i]);
            }
            return value;
        }

        public static void Negate(Variable source, Variable result)
        {
            // The scalar is set before the early return, so a Variable without a field still
            // receives -|Value|.
            result.Value = -1 * Math.Abs(source.Value);
            if (source.FieldLength < 1)
            {
                return;
            }
            int length = source.FieldLength;
            int i = 0;
            if (Engine.StrategyHelpers.HasVectorAcceleration(85, 47))
            {
                int count = Vector<double>.Count;
                var ones = new Vector<double>(-1);
                // The strict bound i < length - count has the same effect as the break in the
                // field overload: the final block always goes to the scalar loop below.
                for (; i < length - count; i = i + count)
                {
                    var v = new Vector<double>(source.Field, i);
                    var r = ones * Vector.Abs(v);
                    r.CopyTo(result.Field, i);
                }
            }
            for (; i < length; i++)
            {
                result.Field[i] = -1 * Math.Abs(source.Field[i]);
            }
        }

        public static TaSdkField Sin(TaSdkField source)
        {
            int length = source.DataLength;
            var value = new TaSdkField(length);
            for (int i = 0; i < length; i++)
            {
                value.Data[i] = Math.Sin(source.Data[i]);
            }
            return value;
        }

        public static void Sin(Variable source, Variable result)
        {
            result.Value = Math.Sin(source.Value);
            if (source.FieldLength < 1)
            {
                return;
            }
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                result.Field[i] = Math.Sin(source.Field[i]);
            }
        }

        public static TaSdkField Cos(TaSdkField source)
        {
            int length = source.DataLength;
            var value = new TaSdkField(length);
            for (int i = 0; i < length; i++)
            {
                value.Data[i] = Math.Cos(source.Data[i]);
            }
            return value;
        }

        public static void Cos(Variable source, Variable result)
        {
            result.Value = Math.Cos(source.Value);
            if (source.FieldLength < 1)
            {
                return;
            }
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                result.Field[i] = Math.Cos(source.Field[i]);
            }
        }

        public static TaSdkField Tan(TaSdkField source)
        {
            int length = source.DataLength;
            var value = new TaSdkField(length);
            for (int i = 0; i < length; i++)
            {
                value.Data[i] = Math.Tan(source.Data[i]);
            }
            return value;
        }

        public static void Tan(Variable source, Variable result)
        {
            result.Value = Math.Tan(source.Value);
            if (source.FieldLength < 1)
            {
                return;
            }
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                result.Field[i] = Math.Tan(source.Field[i]);
            }
        }

        public static TaSdkField Atan2(TaSdkField y, TaSdkField x)
        {
            // The length comes from y alone, so x must have at least as many entries.
            int length = y.DataLength;
            var value = new TaSdkField(length);
            for (int i = 0; i < length; i++)
            {
                value.Data[i] = Math.Atan2(y.Data[i], x.Data[i]);
            }
            return value;
        }

        public static void Atan2(Variable y, Variable x, Variable result)
        {
            result.Value = Math.Atan2(y.Value, x.Value);
            // An empty y field returns after the scalar is set, whatever x holds.
            if (y.FieldLength < 1)
            {
                return;
            }
            int length = y.FieldLength;
            for (int i = 0; i < length; i++)
            {
                // A shorter x field falls back to x's scalar Value for the remaining indexes.
                var xValue = x.FieldLength > i ? x.Field[i] : x.Value;
                result.Field[i] = Math.Atan2(y.Field[i], xValue);
            }
        }

        /// <summary>
        /// Both operands are truncated toward zero before the integer remainder, and the sign
        /// follows the dividend. For example, 7.9 mod 3.7 becomes 7 % 3 = 1, and -7 % 3 = -1. A
        /// denominator that truncates to 0, such as 0.5, makes the % throw DivideByZeroException.
        /// </summary>
        public static void Mod(Variable source, double denom, Variable result)
        {
            int length = source.FieldLength;
            int div = (int)denom;
            for (int i = 0; i < length; i++)
            {
                int value = ((int)source.Field[i]) % div;
                result.Field[i] = value;
            }
            // The scalar is computed after the loop, so an empty field still yields a scalar
            // result.
            result.Value = ((int)source.Value) % div;
        }

        public static void Mod(Variable source, Variable denom, Variable result)
        {
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                // The per-index denominator is chosen before truncation, so a field entry of 2.9
                // divides by 2.
                int value = ((int)source.Field[i]) % (int)(denom.FieldLength > i ? denom.Field[i] : denom.Value);
                result.Field[i] = value;
            }
            result.Value = ((int)source.Value % (int)denom.Value);
        }

        /// <summary>
        /// Integer division after truncation: 7.9 / 2.5 becomes 7 / 2 = 3. A denominator below 1 in
        /// magnitude truncates to 0 and throws.
        /// </summary>
        public static void Div(Variable source, double denom, Variable result)
        {
            int length = source.FieldLength;
            int div = (int)denom;
            for (int i = 0; i < length; i++)
            {
                int value = ((int)source.Field[i]) / div;
                result.Field[i] = value;
            }
            result.Value = ((int)source.Value) / div;
        }

        public static void Div(Variable source, Variable denom, Variable result)
        {
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                int value = ((int)source.Field[i]) / (int)(denom.FieldLength > i ? denom.Field[i] : denom.Value);
                result.Field[i] = value;
            }
            // The scalar always uses denom.Value, even when denom has a field.
            result.Value = ((int)source.Value / (int)denom.Value);
        }

        /// <summary>
        /// Math.Round uses banker's rounding by default, so 2.5 with 0 digits gives 2 and 3.5 gives
        /// 4. The digits value must lie in 0 to 15, or Math.Round throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static void Round(Variable source, int digits, Variable result)
        {
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                result.Field[i] = Math.Round(source.Field[i], digits);
            }
            result.Value = Math.Round(source.Value, digits);
        }

        public static void Round(Variable source, Variable digits, Variable result)
        {
            int dig;
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                // The digit count is first rounded to the nearest integer, so 1.6 means 2 digits,
                // and it falls back to digits.Value past the end of its field.
                dig = (int)Math.Round((digits.FieldLength > i ? digits.Field[i] : digits.Value), 0);
                result.Field[i] = Math.Round(source.Field[i], dig);
            }
            dig = (int)Math.Round(digits.Value, 0);
            result.Value = Math.Round(source.Value, dig);
        }

        /// <summary>
        /// Each element and the scalar are handed to the scalar RoundTick overload with the same
        /// tick.
        /// </summary>
        public static void RoundTick(Variable source, double tick, Variable result)
        {
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                result.Field[i] = RoundTick(source.Field[i], tick);
            }
            result.Value = RoundTick(source.Value, tick);
        }

        public static void RoundTick(Variable source, Variable tick, Variable result)
        {
            double aticks;
            int length = source.FieldLength;
            for (int i = 0; i < length; i++)
            {
                // The tick falls back to tick.Value once the index passes tick's field length.
                aticks = tick.FieldLength > i ? tick.Field[i] : tick.Value;
                result.Field[i] = RoundTick(source.Field[i], aticks);
            }
            result.Value = RoundTick(source.Value, tick.Value);
        }

        /// <summary>
        /// Unlike the trigonometric Variable overloads, Exp exists here only for TaSdkField and
        /// returns a new field of e raised to each value.
        /// </summary>
        public static TaSdkField Exp(TaSdkField source)
        {
            int length = source.DataLength;
            var value = new TaSdkField(length);
            for (int i = 0; i < length; i++)
            {
                value.Data[i] = Math.Exp(source.Data[i]);
            }
            return value;
        }
    }
}
