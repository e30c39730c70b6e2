/*
 * Converts angles between radians and degrees, wraps values into a closed range, looks up powers
 * of ten, snaps prices to a tick size, takes element-wise results over TaSdkField and Variable
 * data, and range-checks a bar count. Each TaSdkField overload reads the source data and writes
 * into a newly allocated field. RadToDeg and DegToRad first wrap through NormalizeScale and then
 * scale that new field in place. Where StrategyHelpers.HasVectorAcceleration returns true (and,
 * except in Abs, only for at least 64 elements), whole System.Numerics.Vector blocks are processed
 * first and a scalar loop finishes the remainder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Engine;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        /// <summary>
        /// Returns false when value is below minimum. With checkBars, a value at or above maximum
        /// also fails and sets notEnoughBars to true, which this method never resets. Without
        /// checkBars, maximum itself is accepted. For example, with minimum 0 and maximum 10, value
        /// 10 gives false plus the flag when checking bars, and true otherwise.
        /// </summary>
        private static bool TryCompareBars(double value, double minimum, double maximum, bool checkBars = true)
        {
            bool result;
            if (value < minimum)
            {
                result = false;
            }
            else
            {
                if (checkBars)
                {
                    bool flag = value >= maximum;
                    if (flag)
                    {
                        notEnoughBars = true;
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    result = !(value > maximum);
                }
            }
            return result;
        }

        /// <summary>
        /// Wraps the angle into [-π, π] before scaling by 180/π, so 3π/2 becomes -π/2 and then -90.
        /// Both ends of the range are kept as they are, so π gives 180 and -π gives -180.
        /// </summary>
        public static double RadToDeg(double radiants)
        {
            double num = TechnicalAnalysis.NormalizeScale(radiants, -3.141592653589793, 3.141592653589793, 6.283185307179586);
            double num2 = 180.0;
            return num * num2 / 3.141592653589793;
        }

        public static TaSdkField RadToDeg(TaSdkField source)
        {
            // NormalizeScale returns a new field, so the multiplications below overwrite that copy
            // and never touch source.Data.
            TaSdkField taSdkField = TechnicalAnalysis.NormalizeScale(source, -3.141592653589793, 3.141592653589793, 6.283185307179586);
            int dataLength = source.DataLength;
            bool flag = dataLength >= 64 && StrategyHelpers.HasVectorAcceleration(519, 637);
            if (flag)
            {
                // 57.29577951308232 is 180/π, the same factor the scalar loops apply as *180/π.
                System.Numerics.Vector<double> vector = new System.Numerics.Vector<double>(57.29577951308232);
                int count = System.Numerics.Vector<double>.Count;
                int num;
                // The `<=` bound lets the last full block run when the length is an exact multiple
                // of Count, and num ends at the first index the vector loop did not touch.
                for (num = 0; num <= dataLength - count; num += count)
                {
                    System.Numerics.Vector<double> vector2 = new System.Numerics.Vector<double>(taSdkField.Data, num);
                    vector2 *= vector;
                    vector2.CopyTo(taSdkField.Data, num);
                }
                // The scalar tail covers the fewer than Count elements left after the last full
                // block.
                for (int i = num; i < dataLength; i++)
                {
                    taSdkField.Data[i] = taSdkField.Data[i] * 180.0 / 3.141592653589793;
                }
            }
            else
            {
                for (int k = 0; k < dataLength; k++)
                {
                    taSdkField.Data[k] = taSdkField.Data[k] * 180.0 / 3.141592653589793;
                }
            }
            return taSdkField;
        }

        /// <summary>
        /// Wraps into [-180, 180] with a 360 step, so 190 becomes -170 and converts to about -2.967
        /// radians.
        /// </summary>
        public static double DegToRad(double degrees)
        {
            double num = NormalizeScale(degrees, -180, 180, 360.0);
            double pi = 3.141592653589793;
            return num * pi / 180.0;
        }

        public static TaSdkField DegToRad(TaSdkField source)
        {
            TaSdkField taSdkField = TechnicalAnalysis.NormalizeScale(source, -180, 180, 360.0);
            int dataLength = source.DataLength;
            bool flag = dataLength >= 64 && StrategyHelpers.HasVectorAcceleration(259, 377);
            if (flag)
            {
                // 0.017453292519943295 is π/180, matching the scalar conversion in the tail loop.
                System.Numerics.Vector<double> vector = new System.Numerics.Vector<double>(0.017453292519943295);
                int count = System.Numerics.Vector<double>.Count;
                int num;
                for (num = 0; num <= dataLength - count; num += count)
                {
                    System.Numerics.Vector<double> vector2 = new System.Numerics.Vector<double>(taSdkField.Data, num);
                    vector2 *= vector;
                    vector2.CopyTo(taSdkField.Data, num);
                }
                for (int i = num; i < dataLength; i++)
                {
                    taSdkField.Data[i] = taSdkField.Data[i] * 3.141592653589793 / 180.0;
                }
            }
            else
            {
                for (int k = 0; k < dataLength; k++)
                {
                    taSdkField.Data[k] = taSdkField.Data[k] * 3.141592653589793 / 180.0;
                }
            }
            return taSdkField;
        }

        /// <summary>
        /// For e from -10 to 10, the value comes from PowersOfTen at slot e+10, so e = -10 reads
        /// slot 0 and e = 10 reads slot 20. The table must therefore hold at least 21 entries. Any
        /// other exponent is passed with base 10.0 to Constants.SelectMinOrPower.
        /// </summary>
        public static double Pow10i(int e)
        {
            bool flag = e < -10 || e > 10;
            double result;
            if (flag)
            {
                result = Constants.SelectMinOrPower(10.0, e, 684, 670);
            }
            else
            {
                result = TechnicalAnalysis.PowersOfTen[e + 10];
            }
            return result;
        }

        /// <summary>
        /// Divides the price into tick units, passes that quotient through Candlestick.RoundValue,
        /// and scales the result back by tick. For price 101.37 and tick 0.25, the quotient 405.48
        /// is what gets rounded. A zero, negative or NaN tick fails the test, and the price is
        /// returned unchanged.
        /// </summary>
        public static double RoundTick(double price, double tick)
        {
            bool flag = tick > 0.0;
            if (flag)
            {
                double num = price / tick;
                num = Candlestick.RoundValue(num, 0, 469, 490);
                return tick * num;
            }
            return price;
        }

        /// <summary>
        /// Gives where value sits between low and high as (value-low)/(high-low), so high 110, low
        /// 100 and value 105 give 0.5 once every guard passes. High comes first in the parameter
        /// order. Each guard that fires returns 0.0 instead of dividing.
        /// </summary>
        private static double InverseLerp(double high, double low, double value)
        {
            bool flag = Constants.IsInfiniteInput(high, 344, 'Ğ');
            double result;
            if (flag)
            {
                result = 0.0;
            }
            else
            {
                bool flag2 = Constants.IsInfiniteInput(low, 423, 'ǡ');
                if (flag2)
                {
                    result = 0.0;
                }
                else
                {
                    bool flag3 = Variable.IsValidValue(high, 422, 'ǈ');
                    if (flag3)
                    {
                        result = 0.0;
                    }
                    else
                    {
                        bool flag4 = Variable.IsValidValue(low, 378, 'Ĕ');
                        if (flag4)
                        {
                            result = 0.0;
                        }
                        else
                        {
                            // This stops the division when the span (after EvaluateMathOp) is
                            // below double.Epsilon, which includes high equal to low.
                            bool flag5 = SerializationSupport.EvaluateMathOp(high - low, 448, 'Ƥ') < double.Epsilon;
                            if (flag5)
                            {
                                result = 0.0;
                            }
                            else
                            {
                                result = (value - low) / (high - low);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Adds or subtracts step until value lies within [min, max], and both bounds are
        /// inclusive. For example, -200 with min -180, max 180 and step 360 becomes 160. A NaN
        /// fails every comparison and is returned as is.
        /// </summary>
        public static double NormalizeScale(double value, double min, double max, double step)
        {
            while (value < min)
            {
                value += step;
            }
            while (value > max)
            {
                value -= step;
            }
            return value;
        }

        public static TaSdkField NormalizeScale(TaSdkField source, double min, double max, double step)
        {
            int dataLength = source.DataLength;
            // The output is a fresh field of the same length, which leaves the source data intact.
            TaSdkField taSdkField = new TaSdkField(dataLength);
            bool flag = dataLength >= 64 && StrategyHelpers.HasVectorAcceleration(333, 311);
            if (flag)
            {
                System.Numerics.Vector<double> vector = new System.Numerics.Vector<double>(min);
                System.Numerics.Vector<double> vector2 = new System.Numerics.Vector<double>(max);
                System.Numerics.Vector<double> vector3 = new System.Numerics.Vector<double>(step);
                int count = System.Numerics.Vector<double>.Count;
                int num;
                for (num = 0; num <= dataLength - count; num += count)
                {
                    System.Numerics.Vector<double> vector4 = new System.Numerics.Vector<double>(source.Data, num);
                    for (;;)
                    {
                        // LessThan sets every bit in each lane that is still below min, so each
                        // such lane is -1 as a long. The sum is therefore non-zero exactly when at
                        // least one lane still needs shifting.
                        System.Numerics.Vector<long> vector5 = System.Numerics.Vector.LessThan(vector4, vector);
                        long num3 = 0L;
                        for (int i = 0; i < count; i++)
                        {
                            num3 += vector5[i];
                        }
                        bool flag2 = num3 != 0L;
                        if (!flag2)
                        {
                            break;
                        }
                        // ConditionalSelect adds step only in lanes whose mask is set. The other
                        // lanes keep their value while the loop repeats for the rest.
                        vector4 = System.Numerics.Vector.ConditionalSelect(vector5, vector4 + vector3, vector4);
                    }
                    for (;;)
                    {
                        // This is the same masked loop as above, stepping down the lanes that are
                        // above max until none remain.
                        System.Numerics.Vector<long> vector6 = System.Numerics.Vector.GreaterThan(vector4, vector2);
                        long num4 = 0L;
                        for (int j = 0; j < count; j++)
                        {
                            num4 += vector6[j];
                        }
                        bool flag3 = num4 != 0L;
                        if (!flag3)
                        {
                            break;
                        }
                        vector4 = System.Numerics.Vector.ConditionalSelect(vector6, vector4 - vector3, vector4);
                    }
                    vector4.CopyTo(taSdkField.Data, num);
                }
                // Leftover elements past the last full vector block are wrapped with the same
                // scalar loops as NormalizeScale(double).
                for (int k = num; k < dataLength; k++)
                {
                    double num5 = source.Data[k];
                    while (num5 < min)
                    {
                        num5 += step;
                    }
                    while (num5 > max)
                    {
                        num5 -= step;
                    }
                    taSdkField.Data[k] = num5;
                }
            }
            else
            {
                for (int m = 0; m < dataLength; m++)
                {
                    double num6 = source.Data[m];
                    while (num6 < min)
                    {
                        num6 += step;
                    }
                    while (num6 > max)
                    {
                        num6 -= step;
                    }
                    taSdkField.Data[m] = num6;
                }
            }
            return taSdkField;
        }

        public static TaSdkField Abs(TaSdkField source)
        {
            int dataLength = source.DataLength;
            TaSdkField taSdkField = new TaSdkField(dataLength);
            // Unlike the other vector paths, this one has no 64-element minimum.
            bool flag = StrategyHelpers.HasVectorAcceleration(544, 602);
            if (flag)
            {
                int count = System.Numerics.Vector<double>.Count;
                int i;
                // The strict `<` bound means that when the length is an exact multiple of Count,
                // the final full block is handled by the scalar tail rather than the vector loop.
                for (i = 0; i < dataLength - count; i += count)
                {
                    System.Numerics.Vector<double> vector = System.Numerics.Vector.Abs<double>(new System.Numerics.Vector<double>(source.Data, i));
                    vector.CopyTo(taSdkField.Data, i);
                }
                for (int j = i; j < dataLength; j++)
                {
                    // Each tail element is produced by SerializationSupport.EvaluateMathOp instead
                    // of Vector.Abs.
                    taSdkField.Data[j] = SerializationSupport.EvaluateMathOp(source.Data[j], 643, '˧');
                }
            }
            else
            {
                for (int k = 0; k < dataLength; k++)
                {
                    taSdkField.Data[k] = SerializationSupport.EvaluateMathOp(source.Data[k], 455, 'ƣ');
                }
            }
            return taSdkField;
        }

        public static void Abs(Variable source, Variable result)
        {
            // The scalar Value is always written, even when the field is empty and the array part
            // is skipped.
            result.Value = SerializationSupport.EvaluateMathOp(source.Value, 805, '\u0301');
            // The loop bounds come from source.FieldLength only, so result.Field must hold at
            // least that many elements for the vector copies and indexed writes to succeed.
            int fieldLength = source.FieldLength;
            bool flag = fieldLength >= 1;
            if (flag)
            {
                bool flag2 = StrategyHelpers.HasVectorAcceleration(327, 317);
                if (flag2)
                {
                    int count = System.Numerics.Vector<double>.Count;
                    int i;
                    // Like Abs(TaSdkField), this uses a strict bound, leaving at least one element
                    // (a whole block on exact multiples) to the scalar loop that follows.
                    for (i = 0; i < fieldLength - count; i += count)
                    {
                        System.Numerics.Vector<double> vector = System.Numerics.Vector.Abs<double>(new System.Numerics.Vector<double>(source.Field, i));
                        vector.CopyTo(result.Field, i);
                    }
                    for (int j = i; j < fieldLength; j++)
                    {
                        result.Field[j] = SerializationSupport.EvaluateMathOp(source.Field[j], 248, '\u009C');
                    }
                }
                else
                {
                    for (int k = 0; k < fieldLength; k++)
                    {
                        result.Field[k] = SerializationSupport.EvaluateMathOp(source.Field[k], 428, 'ǈ');
                    }
                }
            }
        }
    }
}
