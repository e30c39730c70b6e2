/*
 * Static helpers that blend two colours by weights, truncate strings, replace non-ASCII runs in a
 * layout string, check doubles and decimals for usable values, find a tolerance-based Euclidean
 * divisor of doubles, round integers up to a power of two, snap numbers to pretty values, and read
 * enum values with their DisplayAttribute text. The methods hold no shared state. The only
 * cross-calls are overload forwarding: float rounding goes through the double version, and digit
 * precision becomes an absolute tolerance.
 */
namespace calneVo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public static partial class Extensions
    {
        /// <summary>
        /// Blends each channel as c1*w1 + c2*w2, rounds it and clamps it to 0..255. For example,
        /// with R 200 and 100 and w1 = 0.25, w2 becomes 0.75 and R becomes 50 + 75 = 125.
        /// </summary>
        public static Color BlendColors(Color c1, Color c2, double w1, double w2 = double.NaN)
        {
            // A missing or infinite second weight is replaced by the complement of the first, so
            // callers can pass a single weight.
            if (double.IsNaN(w2) || double.IsInfinity(w2))
            {
                w2 = 1 - w1;
            }

            // The tolerance is double.Epsilon, so the weights must sum to 1 almost exactly. Any
            // other pair returns c1 unchanged.
            if (Math.Abs(w1 + w2 - 1) > double.Epsilon)
            {
                return c1;
            }

            var c = new double[] { c1.R * w1, c1.G * w1, c1.B * w1, c1.A * w1 };
            var p = new double[] { c2.R * w2, c2.G * w2, c2.B * w2, c2.A * w2 };

            var c3 = new int[]
            {
                (int)Math.Round(c[0] + p[0]),
                (int)Math.Round(c[1] + p[1]),
                (int)Math.Round(c[2] + p[2]),
                (int)Math.Round(c[3] + p[3])
            };

            // Weights that sum to 1 can still be negative or above 1, which pushes a channel
            // outside the byte range. The clamp keeps Color.FromArgb from throwing.
            for (int i = 0; i < 4; i++)
            {
                if (c3[i] < 0)
                {
                    c3[i] = 0;
                }

                if (c3[i] > 255)
                {
                    c3[i] = 255;
                }
            }

            // The arrays hold R, G, B, A, but FromArgb takes alpha first, hence the index order.
            return Color.FromArgb(
                c3[3],
                c3[0],
                c3[1],
                c3[2]
            );
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string Truncate(this string value, int maxLength)
        {
            // Null and empty strings come back as they are. A negative maxLength on a non-empty
            // string reaches Substring, which throws ArgumentOutOfRangeException.
            return string.IsNullOrEmpty(value) ? value : value.Length <=
                maxLength ? value : value.Substring(0, maxLength);
        }

        /// <summary>
        /// Replaces every run of non-ASCII characters with barName. For example, with barName "X",
        /// "ab" followed by two non-ASCII characters and then "cd" becomes "abXcd". Null or empty
        /// input gives an empty string.
        /// </summary>
        public static string CorrectLayoutDefinition(this string layout, string barName)
        {
            if (string.IsNullOrEmpty(layout))
            {
                return string.Empty;
            }

            // A run is a stretch of consecutive characters above 127. A run is recorded when the
            // first ASCII character after it is reached, or at the end of the string.
            var capstone = string.Empty;
            var phalanx = new List<string>();
            for (int idx = 0; idx < layout.Length; idx++)
            {
                var s = layout[idx];
                if (s > 127)
                {
                    capstone = capstone + s;
                }
                else if (!string.IsNullOrEmpty(capstone))
                {
                    phalanx.Add(capstone);
                    capstone = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(capstone))
            {
                phalanx.Add(capstone);
            }

            // Runs are replaced in the order they were found, and each Replace hits every
            // occurrence. A run that also appears inside a longer, later run alters that longer
            // run before its own Replace runs.
            foreach (var s in phalanx)
            {
                layout = layout.Replace(s, barName);
            }

            return layout;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsValidPrice(this double price)
        {
            // Rejects NaN, infinities and zero. Because double.Epsilon is the smallest positive
            // double, the last test excludes only 0 and -0.
            return !double.IsNaN(price)
                   && !double.IsInfinity(price)
                   && Math.Abs(price) >= double.Epsilon;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsValidPrice(this decimal price)
        {
            // The decimal version treats zero and the two extreme values as invalid. Everything
            // else, negatives included, passes.
            return price != decimal.Zero
                   && !decimal.Equals(price, decimal.MinValue)
                   && !decimal.Equals(price, decimal.MaxValue);
        }

        /// <summary>True when the two values differ by less than double.Epsilon.</summary>
        public static bool IsEqual(this double value, double other) => Math.Abs(value - other) < double.Epsilon;

        /// <summary>
        /// Equivalent to double.IsFinite: true for any number that is neither NaN nor infinite.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsFinite(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>
        /// Finds a/b rational reduction.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        /// <param name="precision">The precision.</param>
        /// <returns>System.Double.</returns>
        public static double GreatestCommonDivisor(this double a, double b, int precision = 8)
        {
            // Converts the precision in digits to an absolute tolerance of 10^-precision, then
            // runs the Euclidean remainder loop. The recursive call passes eps as a double, so it
            // continues in the tolerance overload.
            if (double.IsInfinity(a) || double.IsInfinity(b))
                return double.NaN;

            if (double.IsNaN(a) || double.IsNaN(b))
                return double.NaN;

            if (a < b)
                return GreatestCommonDivisor(b, a, precision);

            var eps = Math.Pow(10, -precision);
            if (Math.Abs(b) < eps)
                return a;

            // Remainder computed with Floor. For a = 0.5 and b = 0.2 this gives 0.1, then (0.2,
            // 0.1) gives about 0, and the result is 0.1.
            var c = a - Math.Floor(a / b) * b;
            return GreatestCommonDivisor(b, c, eps);
        }

        /// <summary>
        /// Finds a/b rational reduction.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <param name="b">The b.</param>
        /// <param name="precision">The precision.</param>
        /// <returns>System.Double.</returns>
        public static double GreatestCommonDivisor(this double a, double b, double precision)
        {
            if (double.IsInfinity(a) || double.IsInfinity(b))
                return double.NaN;

            if (double.IsNaN(a) || double.IsNaN(b))
                return double.NaN;

            if (a < b)
                return GreatestCommonDivisor(b, a, precision);

            // Floating remainders rarely reach exactly zero, so recursion stops once b falls below
            // the tolerance and returns a as the divisor.
            if (Math.Abs(b) < precision)
                return a;

            var c = a - Math.Floor(a / b) * b;
            return GreatestCommonDivisor(b, c, precision);
        }

        public static int NextPow2(this int x)
        {
            // Zero and negative inputs return 1.
            if (x <= 0) return 1;
            // Decrementing first keeps exact powers of two unchanged. The shifts then copy the
            // highest set bit into every lower bit. For example, 5 becomes 4 (100), spreads to 7
            // (111), and the increment gives 8. Inputs above 2^30 wrap to int.MinValue in an
            // unchecked context.
            x--;
            x |= x >> 1;
            x |= x >> 2;
            x |= x >> 4;
            x |= x >> 8;
            x |= x >> 16;
            x++;
            return x;
        }

        public static double RoundToPrettyNumber(this double value, bool higherOnly = false)
        {
            // Zero, NaN and infinities all return NaN. The sign is set aside and reapplied at the
            // end.
            if (Math.Abs(value) < double.Epsilon)
                return double.NaN;

            if (double.IsInfinity(value) || double.IsNaN(value))
                return double.NaN;

            int sign = Math.Sign(value);
            value = Math.Abs(value);

            double num = 0;
            var exp = 0;

            // Normalises the magnitude into the range 0.5 to 10 and counts the decimal shifts in
            // exp. For example, 0.03 becomes 3 with exp = -2.
            while (value < 0.5)
            {
                value *= 10;
                exp--;
            }

            while (value > 10)
            {
                value /= 10;
                exp++;
            }

            var iten = Pow10i(exp);

            if (higherOnly)
            {
                // Takes the first entry of z that is at least the normalised value. If none
                // qualifies, num stays 0 and the result is 0.
                foreach (var item in z)
                {
                    if (item >= value)
                    {
                        num = item * iten;
                        break;
                    }
                }

                return num * sign;
            }

            var best = value;
            var bestDiff = double.PositiveInfinity;

            // Picks the entry of z nearest to the normalised value. Because the comparison is
            // strict, a tie keeps the earlier entry. With an empty z, the normalised value itself
            // is scaled back.
            foreach (var item in z)
            {
                var diff = Math.Abs(value - item);

                if (diff < bestDiff)
                {
                    bestDiff = diff;
                    best = item;
                }
            }

            num = best * iten;
            return num * sign;
        }

        public static float RoundToPrettyNumber(this float value, bool higherOnly = false)
        {
            // Widens to double, rounds there and narrows the result back to float.
            return (float)RoundToPrettyNumber((double)value, higherOnly);
        }

        /*! <summary>Gets the enum values.</summary>
        <typeparam name="T">The enum type.</typeparam>
        <returns>Enum values.</returns> */
        public static IEnumerable<T> GetEnumValues<T>() where T : System.Enum
        {
            // Returns the values in the order Type.GetEnumValues yields them, cast to T.
            return typeof(T).GetEnumValues().Cast<T>();
        }

        /*! <summary>Converts enum value to string.</summary>
        <typeparam name="T">Enum type.</typeparam>
        <param name="value">Enum value.</param>
        <returns>String of enum value.</returns> */
        public static string EnumToString<T>(this T value) where T : System.Enum
        {
            var name = value.ToString();
            // GetMember uses the ToString name. A value with no matching member, such as a
            // combined or undefined value, makes First throw InvalidOperationException.
            var attributes = value.GetType().GetMember(name)?.First()
                ?.GetCustomAttributes(typeof(DisplayAttribute), false) as DisplayAttribute[];

            // When a DisplayAttribute is present, its Name wins even if it is null. Otherwise the
            // member name is returned.
            if (attributes != null && attributes.Length > 0 && attributes.First() is DisplayAttribute display)
            {
                name = display.Name;
            }

            return name;
        }

        /*! <summary>Converts enum value to string.</summary>
        <typeparam name="T">Enum type.</typeparam>
        <param name="value">Enum value.</param>
        <returns>String of enum value.</returns>
        <exception cref="InvalidOperationException">Not found Enum Member.</exception> */
        public static string EnumDescription<T>(T value) where T : System.Enum
        {
            var name = value.ToString();
            var attributes = value.GetType().GetMember(name)?.First()
                ?.GetCustomAttributes(typeof(DisplayAttribute), false) as DisplayAttribute[];

            if (attributes != null && attributes.Length > 0 && attributes.First() is DisplayAttribute display)
            {
                // Prefers Description, then Name, and falls back to the member name when both are
                // null or empty.
                var text = new[] { display.Description, display.Name }
                    .FirstOrDefault(s => !string.IsNullOrEmpty(s));
                if (!string.IsNullOrEmpty(text))
                {
                    name = text;
                }
            }

            return name;
        }
    }
}
