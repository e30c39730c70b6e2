// Helpers of the TWS API client (written from the calls in EClient, BeltaVo, EDecoder and the
// order conditions): "not set" values, number formatting, time and text decoding.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IBApi
{
    public static class Util
    {
        public static CultureInfo CurrentCulture => CultureInfo.InvariantCulture;

        public static bool StringIsEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }

        public static int StringCompare(string lhs, string rhs)
        {
            return string.Compare(lhs ?? "", rhs ?? "", StringComparison.Ordinal);
        }

        public static string IntMaxString(int value)
        {
            return value == int.MaxValue ? "" : value.ToString(CultureInfo.InvariantCulture);
        }

        public static string LongMaxString(long value)
        {
            return value == long.MaxValue ? "" : value.ToString(CultureInfo.InvariantCulture);
        }

        public static string DoubleMaxString(double value)
        {
            return value == double.MaxValue ? "" : value.ToString(CultureInfo.InvariantCulture);
        }

        public static string DecimalMaxString(decimal value)
        {
            return value == decimal.MaxValue ? "" : value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>An empty or unreadable field is "not set": decimal.MaxValue.</summary>
        public static decimal StringToDecimal(string str)
        {
            decimal result;
            if (!string.IsNullOrEmpty(str) && decimal.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                return result;
            return decimal.MaxValue;
        }

        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>Turns the server's "\uXXXX" escapes back into characters.</summary>
        public static string decodeUnicodeEscapedString(string str)
        {
            if (str == null)
                return null;
            return Regex.Replace(str, @"\\u([0-9a-fA-F]{4})", m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }
    }
}
