using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace calneVo
{
    public static partial class Extensions
    {
        /// <summary>
        /// Returns the value as a double, or NaN when the input is null, unparsable or of an
        /// unhandled kind, so callers must test with double.IsNaN rather than compare.
        /// </summary>
        public static double ConvertToDouble(this object o)
        {
            double result = double.NaN;
            if (o == null) return result;

            try
            {
                // A boxed enum reports the TypeCode of its underlying integer type, and unboxing
                // to that type is allowed, so enums convert to their numeric value.
                Type vv = o.GetType();
                TypeCode tc = Type.GetTypeCode(vv);
                switch (tc)
                {
                    case TypeCode.DateTime:
                        // Gives the OLE Automation date, counted in days from midnight of 30
                        // December 1899 with the time of day as a fraction; for example, noon on
                        // 31 December 1899 gives 1.5.
                        result = ((DateTime)o).ToOADate();
                        break;
                    case TypeCode.Byte:
                        result = (byte)o;
                        break;
                    case TypeCode.SByte:
                        result = (sbyte)o;
                        break;
                    case TypeCode.UInt16:
                        result = (ushort)o;
                        break;
                    case TypeCode.UInt32:
                        result = (uint)o;
                        break;
                    case TypeCode.UInt64:
                        // A ulong above 2^53 is rounded to the nearest representable double, so
                        // large values can lose their low digits.
                        result = (ulong)o;
                        break;
                    case TypeCode.Int16:
                        result = (short)o;
                        break;
                    case TypeCode.Int32:
                        result = (int)o;
                        break;
                    case TypeCode.Int64:
                        result = (long)o;
                        break;
                    case TypeCode.Decimal:
                        result = (double)(decimal)o;
                        break;
                    case TypeCode.Double:
                        result = (double)o;
                        break;
                    case TypeCode.Single:
                        result = (float)o;
                        break;
                    case TypeCode.String:
                        double dd;
                        if (Extensions.ToDouble((string)o, out dd))
                            result = dd;
                        else
                            result = double.NaN;
                        break;
                    case TypeCode.Boolean:
                        // true becomes 1 and false becomes 0.
                        result = (bool)o ? 1 : 0;
                        break;
                    // Char, Object, DBNull and Empty type codes end here.
                    default:
                        result = double.NaN;
                        break;
                }
            }
            catch
            {
                // Any exception from the unboxing or conversion is swallowed and reported as NaN.
                result = double.NaN;
            }

            return result;
        }

        /// <summary>
        /// Same type mapping as ConvertToDouble, but to decimal, with decimal.MinValue as the
        /// failure value, so a genuine decimal.MinValue input cannot be told apart from a failure.
        /// </summary>
        public static decimal ConvertToDecimal(this object o)
        {
            decimal result = decimal.MinValue;
            if (o == null) return result;

            try
            {
                var vv = o.GetType();
                TypeCode tc = Type.GetTypeCode(vv);
                switch (tc)
                {
                    case TypeCode.DateTime:
                        result = (decimal)((DateTime)o).ToOADate();
                        break;
                    case TypeCode.Byte:
                        result = (byte)o;
                        break;
                    case TypeCode.SByte:
                        result = (sbyte)o;
                        break;
                    case TypeCode.UInt16:
                        result = (ushort)o;
                        break;
                    case TypeCode.UInt32:
                        result = (uint)o;
                        break;
                    case TypeCode.UInt64:
                        result = (ulong)o;
                        break;
                    case TypeCode.Int16:
                        result = (short)o;
                        break;
                    case TypeCode.Int32:
                        result = (int)o;
                        break;
                    case TypeCode.Int64:
                        result = (long)o;
                        break;
                    case TypeCode.Decimal:
                        result = (decimal)o;
                        break;
                    case TypeCode.Double:
                        // Casting NaN, an infinity or a magnitude beyond the decimal range, such
                        // as 1e30, throws OverflowException, which the catch turns into
                        // decimal.MinValue.
                        result = (decimal)(double)o;
                        break;
                    case TypeCode.Single:
                        result = (decimal)(float)o;
                        break;
                    case TypeCode.String:
                        decimal dd;
                        if (ToDecimal((string)o, out dd))
                            result = dd;
                        else
                            result = decimal.MinValue;
                        break;
                    case TypeCode.Boolean:
                        result = (bool)o ? 1 : 0;
                        break;
                    default:
                        result = decimal.MinValue;
                        break;
                }
            }
            catch
            {
                result = decimal.MinValue;
            }

            return result;
        }

        /// <summary>
        /// Try-style overload that reports success as its return value, so a genuine
        /// decimal.MinValue input is distinguishable from a failure.
        /// </summary>
        public static bool ConvertToDecimal(this object o, out decimal result)
        {
            // Set before any work so every false path leaves result at decimal.MinValue, including
            // a throwing cast, because the throwing assignment never completes.
            result = decimal.MinValue;

            if (o == null) return false;

            try
            {
                Type vv = o.GetType();
                TypeCode tc = Type.GetTypeCode(vv);
                switch (tc)
                {
                    case TypeCode.DateTime:
                        result = (decimal)((DateTime)o).ToOADate();
                        break;
                    case TypeCode.Byte:
                        byte by = (byte)o;
                        result = by;
                        break;
                    case TypeCode.SByte:
                        sbyte sb = (sbyte)o;
                        result = sb;
                        break;
                    case TypeCode.UInt16:
                        ushort ui = (ushort)o;
                        result = ui;
                        break;
                    case TypeCode.UInt32:
                        uint u = (uint)o;
                        result = u;
                        break;
                    case TypeCode.UInt64:
                        ulong ul = (ulong)o;
                        result = ul;
                        break;
                    case TypeCode.Int16:
                        short i = (short)o;
                        result = i;
                        break;
                    case TypeCode.Int32:
                        int ii = (int)o;
                        result = ii;
                        break;
                    case TypeCode.Int64:
                        long l = (long)o;
                        result = l;
                        break;
                    case TypeCode.Decimal:
                        result = (decimal)o;
                        break;
                    case TypeCode.Double:
                        double dd = (double)o;
                        result = (decimal)dd;
                        break;
                    case TypeCode.Single:
                        float f = (float)o;
                        result = (decimal)f;
                        break;
                    case TypeCode.String:
                        decimal de;
                        // An unparsable string returns false, with result left at
                        // decimal.MinValue.
                        if (ToDecimal((string)o, out de))
                            result = de;
                        else
                        {
                            result = decimal.MinValue;
                            return false;
                        }
                        break;
                    case TypeCode.Boolean:
                        result = (bool)o ? 1 : 0;
                        break;
                    default:
                        // Unhandled type codes return false with result still at decimal.MinValue.
                        return false;
                }
                // Reached by every handled type code, after result has been set.
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Like ConvertToDouble but signals failure with null instead of NaN; there is no explicit
        /// null check.
        /// </summary>
        public static double? ConvertToDoubleOrNull(this object o)
        {
            try
            {
                double? result = null;

                // A null o throws NullReferenceException here, and the catch turns it into null.
                var vv = o.GetType();
                TypeCode tc = Type.GetTypeCode(vv);
                switch (tc)
                {
                    case TypeCode.DateTime:
                        result = ((DateTime)o).ToOADate();
                        break;
                    case TypeCode.Byte:
                        byte bb = (byte)o;
                        result = bb;
                        break;
                    case TypeCode.SByte:
                        sbyte sb = (sbyte)o;
                        result = sb;
                        break;
                    case TypeCode.UInt16:
                        ushort us = (ushort)o;
                        result = us;
                        break;
                    case TypeCode.UInt32:
                        uint ui = (uint)o;
                        result = ui;
                        break;
                    case TypeCode.UInt64:
                        ulong ul = (ulong)o;
                        result = ul;
                        break;
                    case TypeCode.Int16:
                        short s = (short)o;
                        result = s;
                        break;
                    case TypeCode.Int32:
                        int i = (int)o;
                        result = i;
                        break;
                    case TypeCode.Int64:
                        long l = (long)o;
                        result = l;
                        break;
                    case TypeCode.Decimal:
                        decimal d = (decimal)o;
                        result = (double)d;
                        break;
                    case TypeCode.Double:
                        // A boxed double NaN passes through as NaN, not as null.
                        result = (double)o;
                        break;
                    case TypeCode.Single:
                        float f = (float)o;
                        result = (double)f;
                        break;
                    case TypeCode.String:
                        double dd;
                        if (Extensions.ToDouble((string)o, out dd))
                            result = dd;
                        else
                            result = null;
                        break;
                    case TypeCode.Boolean:
                        result = (bool)o ? 1 : 0;
                        break;
                    default:
                        result = null;
                        break;
                }

                return result;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Counts decimal places by scaling |value| by growing powers of ten until the scaled value
        /// is whole. For 0.25: at 0 digits the leftover is 0.25, at 1 digit 2.5 leaves 0.5 and
        /// rounds to 2, and 2/10 is not 0.25; at 2 digits 25 leaves 0, so the result is 2.
        /// </summary>
        public static int GetDecimalDigits(this double value)
        {
            // NaN and infinity give NaN for the leftover, so the comparison fails, the loop stops
            // at once and 0 is returned; 0 also returns 0.
            int digits = 0;
            while (true)
            {
                double valx = Math.Abs(value) * Pow10i(digits);
                double ivalx = Math.Floor(valx);
                // The tolerance treats leftovers up to 1e-16 as zero, and Math.Floor truncates the
                // scaled value. A scaled value whose rounding, scaled back, gives the input also
                // counts as whole, so binary rounding residue does not add digits.
                if (!(valx - ivalx > 1e-16) || Math.Round(valx) / Pow10i(digits) == Math.Abs(value)) break;
                digits++;
                // Caps the count at MAX_DECIMAL_DIGITS; past 20 digits Pow10i clamps, so the scale
                // factor stays at 1e20.
                if (digits >= MAX_DECIMAL_DIGITS) break;
            }

            return digits;
        }
        /// <summary>
        /// Reads the scale a decimal stores, so trailing zeros count: 1.250m gives 3 while 1.25m
        /// gives 2.
        /// </summary>
        public static int GetDecimalDigits(this decimal value)
        {
            // The fourth element of GetBits is the flags word, whose bits 16 to 23 hold the scale,
            // from 0 to 28.
            int fp = Decimal.GetBits(value)[3];
            // Byte 2 of the flags word in little-endian order holds bits 16 to 23, the scale.
            fp = BitConverter.GetBytes(fp)[2];
            return Math.Min(fp, MAX_DECIMAL_DIGITS);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string StringListJoin(this List<string> input, string sep = "\n")
        {
            // A null list throws.
            return string.Join(sep, input.ToArray());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string[] StringListSplit(this string input, string sep = "\r\n", StringSplitOptions options = StringSplitOptions.None)
        {
            // The default separator is "\r\n" while StringListJoin joins with "\n", so to split a
            // joined string back, pass the same separator to both.
            return input.Split(new string[] { sep }, options);
        }

        /// <summary>
        /// Holds 10^i at index i + 20 for i from -20 to 20; InitPow10Table fills it.
        /// </summary>
        static double[] Ⴗ;
        /// <summary>
        /// Decimal counterpart of Ⴗ with the same index layout, filled by InitDecimalPow10Table.
        /// </summary>
        static decimal[] aa;

        /// <summary>
        /// Runs once before the class is first used and fills the decimal table; the double table
        /// is left to Pow10i.
        /// </summary>
        static Extensions()
        {
            InitDecimalPow10Table();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void InitPow10Table()
        {
            // Returns early once the table exists, so repeated calls from Pow10i do no work.
            if (Ⴗ != null) return;
            // 41 entries cover exponents -20 to 20; index 20 holds 10^0 = 1.
            Ⴗ = new double[41];
            for (int i = -20; i <= +20; i++)
            {
                Ⴗ[i + 20] = Math.Pow(10, i);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static void InitDecimalPow10Table()
        {
            if (aa != null) return;
            aa = new decimal[41];
            for (int i = -20; i <= +20; i++)
            {
                // Convert.ToDecimal of a double keeps at most 15 significant digits; every power
                // from 1e-20 to 1e20 lies within the decimal range, so none of these conversions
                // overflows.
                aa[i + 20] = Convert.ToDecimal(Math.Pow(10, i));
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static double Pow10i(int a)
        {
            // Builds the double table on the first call.
            InitPow10Table();
            // Exponents outside -20..20 are clamped rather than rejected, so Pow10i(25) returns
            // 1e20 and Pow10i(-30) returns 1e-20.
            if (a < -20) a = -20;
            if (a > 20) a = 20;
            return Ⴗ [a + 20];
        }

    }
}
