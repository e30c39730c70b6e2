/*
 * Converts raw text fields into strings, integers, doubles and optional dates. Each parser first
 * cleans its input through DecodeString, and blank or unparseable text yields the caller's default
 * or null instead of throwing.
 */
using System;
using System.Globalization;

namespace AccountTabs
{
    internal static class EmbeddedResources
    {
        public static string DecodeString(string value)
        {
            // Removes every occurrence of a string loaded from OrderRecord.LoadCachedString, then
            // trims surrounding whitespace.
            return value.Replace(OrderRecord.LoadCachedString(771852929, null, 3), string.Empty).Trim();
        }

        public static int ParseInt(string value, int defaultValue = 0)
        {
            string text = DecodeString(value);
            if (string.IsNullOrWhiteSpace(text))
            {
                return defaultValue;
            }
            int result;
            // int.TryParse here uses the current culture.
            if (int.TryParse(text, out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static double ParseDouble(string value, double defaultValue = 0d)
        {
            string text = DecodeString(value);
            if (string.IsNullOrWhiteSpace(text))
            {
                return defaultValue;
            }
            double result;
            // With NumberStyles.Any and invariant culture, "1,234.5" parses as 1234.5 on any
            // machine locale.
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static DateTime? ParseDateTime(string value)
        {
            string text = DecodeString(value);
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            // One specific loaded sentinel text counts as no date, just like blank input.
            if (text == OrderRecord.LoadCachedString(771854119, null, 4))
            {
                return null;
            }
            DateTime result;
            // Only text matching the loaded format exactly is accepted; any other text returns
            // null.
            if (DateTime.TryParseExact(text, OrderRecord.LoadCachedString(771852935, null, 1), CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return null;
        }
    }
}
