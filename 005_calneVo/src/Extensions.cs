/*
 * Formats double and decimal values as currency or scaled text, and parses typed numbers back. The
 * symbol-based currency formatters resolve a CultureInfo for the requested symbol and cache it in
 * cultureInfosDic; the without-symbol variants reuse that output and strip it with a regex. Scaled
 * strings split off the sign before ScaleString picks a format. The parsers try both the current
 * culture and the current UI culture and reconcile the two results, with the double and decimal
 * overloads following identical steps.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace calneVo
{
    public static partial class Extensions
    {
        public const int MAX_DECIMAL_DIGITS = 15;
        /// <summary>
        /// Keyed by currency symbol and shared by both ToCurrencyString overloads; it is concurrent
        /// so the static formatters can run on several threads, and entries are only added or
        /// replaced, never removed.
        /// </summary>
        private static readonly ConcurrentDictionary<string, CultureInfo> cultureInfosDic = new ConcurrentDictionary<string, CultureInfo>();
        private static readonly Regex regexCurrencyWithoutSymbol;
        private static readonly Regex regexScaledUnits;
        private static readonly string scaledUnits;
        private static readonly double[] scales;
        private static readonly decimal[] scalesDec;
        private static readonly DateTime minSQLDate;
        private static double[] scaleLimits;
        private static decimal[] scaleLimitsDec;

        /// <summary>
        /// Picks a culture for the symbol: a blank symbol or one equal to the current culture's
        /// symbol uses CurrentCulture directly, without caching; any other symbol is looked up in
        /// cultureInfosDic and resolved on a miss.
        /// </summary>
        public static string ToCurrencyString(this double v, string currencySymbol)
        {
            CultureInfo currencyCulture = null;

            if (string.IsNullOrWhiteSpace(currencySymbol))
            {
                currencyCulture = CultureInfo.CurrentCulture;
            }
            else if (CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol == currencySymbol)
            {
                currencyCulture = CultureInfo.CurrentCulture;
            }
            else if (!cultureInfosDic.TryGetValue(currencySymbol, out currencyCulture))
            {
                // Scans every culture, neutral and invariant included, and takes the first whose
                // currency symbol matches, so the result follows the order GetCultures returns.
                currencyCulture = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(c => c.NumberFormat.CurrencySymbol == currencySymbol);
                if (currencyCulture == null)
                {
                    // Clone gives a writable copy, so the symbol can be overridden without
                    // touching CurrentCulture; all other formatting rules come from the current
                    // culture.
                    currencyCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                    currencyCulture.NumberFormat.CurrencySymbol = currencySymbol;
                }
                // Once cached, a cloned fallback keeps the current culture as it was on first use,
                // even if CurrentCulture changes later; a concurrent insert for the same symbol is
                // overwritten by this call's culture.
                cultureInfosDic.AddOrUpdate(currencySymbol, currencyCulture, (s, c) => currencyCulture);
            }

            // Uses the resolved culture's own digit count, so a culture with 2 currency digits
            // gives "C2" and one with 0 gives "C0".
            var currencyFormat = $"C{currencyCulture.NumberFormat.CurrencyDecimalDigits}";
            return v.ToString(currencyFormat, currencyCulture);
        }

        /// <summary>
        /// Same culture resolution and cache as the double overload, so both share entries for a
        /// symbol.
        /// </summary>
        public static string ToCurrencyString(this decimal v, string currencySymbol)
        {
            CultureInfo currencyCulture = null;

            if (string.IsNullOrWhiteSpace(currencySymbol))
            {
                currencyCulture = CultureInfo.CurrentCulture;
            }
            else if (CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol == currencySymbol)
            {
                currencyCulture = CultureInfo.CurrentCulture;
            }
            else if (!cultureInfosDic.TryGetValue(currencySymbol, out currencyCulture))
            {
                currencyCulture = CultureInfo.GetCultures(CultureTypes.AllCultures).FirstOrDefault(c => c.NumberFormat.CurrencySymbol == currencySymbol);
                if (currencyCulture == null)
                {
                    currencyCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                    currencyCulture.NumberFormat.CurrencySymbol = currencySymbol;
                }
                cultureInfosDic.AddOrUpdate(currencySymbol, currencyCulture, (s, c) => currencyCulture);
            }

            var currencyFormat = $"C{currencyCulture.NumberFormat.CurrencyDecimalDigits}";
            return v.ToString(currencyFormat, currencyCulture);
        }

        public static string ToCurrencyStringWithoutSymbol(this double v, string currencySymbol)
        {
            var formattedString = v.ToCurrencyString(currencySymbol);
            // Formats with the resolved culture first, then removes whatever
            // regexCurrencyWithoutSymbol matches and trims leftover spacing around the number.
            return regexCurrencyWithoutSymbol.Replace(formattedString, string.Empty).Trim();
        }

        public static string ToCurrencyStringWithoutSymbol(this decimal v, string currencySymbol)
        {
            var formattedString = v.ToCurrencyString(currencySymbol);
            return regexCurrencyWithoutSymbol.Replace(formattedString, string.Empty).Trim();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCurrencyFormat(this double v)
        {
            // Always two decimals in the current culture, regardless of that culture's usual
            // currency digit count.
            return v.ToString("C2", CultureInfo.CurrentCulture);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCurrencyFormat(this decimal v)
        {
            return v.ToString("C2", CultureInfo.CurrentCulture);
        }

        public static string ToScaledString(this double value, int decimalDigits = 1)
        {
            // The format is chosen from the magnitude only and the minus sign is prefixed by hand,
            // so negative values scale the same way as positive ones.
            var newValue = Math.Abs(value);
            string preString = value < 0 ? "-" : string.Empty;

            var format = ScaleString(newValue, "F", decimalDigits);

            return preString + newValue.ToString(format);
        }

        public static string ToScaledString(this decimal value, int decimalDigits = 1)
        {
            var newValue = System.Math.Abs(value);
            string preString = value < 0 ? "-" : string.Empty;

            var format = ScaleString(newValue, "F", decimalDigits);

            return preString + newValue.ToString(format);
        }

        public static bool ToDouble(this string s, out double result)
        {
            result = 0;
            if (string.IsNullOrWhiteSpace(s))
                return false;

            // Removes a fixed literal and the current culture's currency symbol before parsing.
            s = s.Replace("UNREADABLE", string.Empty).Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, string.Empty);

            bool parsed1 = double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out double result1);
            bool parsed2 = double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentUICulture, out double result2);
            if (!parsed1 && !parsed2)
                return false;

            // When the two cultures disagree, the smaller magnitude wins; for example "1,5" reads
            // as 1.5 where the comma is the decimal separator and as 15 where it groups thousands,
            // so 1.5 is returned. On equal magnitudes with different signs the UI culture's value
            // is used.
            if (parsed1 && parsed2 && result1 != result2)
            {
                if (Math.Abs(result1) < Math.Abs(result2))
                {
                    result = result1;
                    return true;
                }
                else
                {
                    result = result2;
                    return true;
                }
            }

            if (parsed1)
            {
                result = result1;
                return true;
            }
            else if (parsed2)
            {
                result = result2;
                return true;
            }

            return false;
        }

        public static bool ToDecimal(this string s, out decimal result)
        {
            result = decimal.MinValue;
            if (string.IsNullOrWhiteSpace(s))
                return false;

            s = s.Replace("UNREADABLE", string.Empty).Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, string.Empty);

            bool parsed1 = decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal result1);
            bool parsed2 = decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentUICulture, out decimal result2);
            if (!parsed1 && !parsed2)
                return false;

            if (parsed1 && parsed2 && result1 != result2)
            {
                if (Math.Abs(result1) < Math.Abs(result2))
                {
                    result = result1;
                    return true;
                }
                else
                {
                    result = result2;
                    return true;
                }
            }

            if (parsed1)
            {
                result = result1;
                return true;
            }
            else if (parsed2)
            {
                result = result2;
                return true;
            }

            return false;
        }
    }
}
