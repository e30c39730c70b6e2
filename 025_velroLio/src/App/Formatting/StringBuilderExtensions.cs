/*
 * Appends fixed markup lines to a StringBuilder and returns the same builder, so calls can be
 * chained. Each append helper returns null when given a null builder, so a chain begun on null
 * stays null instead of throwing. Colors are written as six hex digits of RGB with the alpha byte
 * dropped. ToPlainText turns a finished result into a string of digits only.
 */
using velroLio;
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;

namespace App.Formatting
{
    internal static partial class StringBuilderExtensions
    {
        /// <summary>
        /// Matches every character other than 0-9, so replacing matches with nothing keeps only the
        /// digits; "1,234.50" becomes "123450".
        /// </summary>
        private static Regex _regexRemoveComma = new Regex("[^0-9]", RegexOptions.Compiled);

        public static StringBuilder AppendColor(this StringBuilder html, Color color)
        {
            if (html == null)
            {
                return null;
            }
            // Masking with 0x00ffffff drops the alpha byte: opaque red is 0xFFFF0000 from ToArgb,
            // which masks to 0xFF0000 and is written as "FF0000". X6 pads smaller values with
            // leading zeros, so pure blue becomes "0000FF".
            return html.Append("           <color key=\"CapColor\" value=\"#").Append((color.ToArgb() & 0x00ffffff).ToString("X6")).AppendLine("\" />");
        }

        public static StringBuilder AppendLineBreak(this StringBuilder html)
        {
            if (html == null)
            {
                return null;
            }
            html.Append(KeyResolver.DecodeString(75000565, '\u008F', 7));
            return html;
        }

        public static StringBuilder AppendIndented(this StringBuilder html, int width)
        {
            if (html == null)
            {
                return null;
            }
            return html.Append("           <dim key=\"CapWidth\" value=\"").Append(width).AppendLine("\" />");
        }

        public static StringBuilder AppendSeparator(this StringBuilder html)
        {
            if (html == null)
            {
                return null;
            }
            html.Append(TpoOptionsPanel2.LookupString(null, 1327381741, null, 2));
            return html;
        }

        public static StringBuilder AppendColoredValue(this StringBuilder html, int value, Color color)
        {
            if (html == null)
            {
                return null;
            }
            // Writes the decoded opening, then the number, then closes that element before adding
            // the color line, which masks the color the same way as AppendColor.
            html.Append(ChartOptionsForm.DecodeString('\u00EA', 3, 1082194980, 0)).Append(value).AppendLine("\" />");
            return html.Append("        <color key=\"HotLightColor\" value=\"#").Append((color.ToArgb() & 0x00ffffff).ToString("X6")).AppendLine("\" />");
        }

        public static StringBuilder AppendTrailer(this StringBuilder html)
        {
            if (html == null)
            {
                return null;
            }
            html.Append(KeyResolver.DecodeString(75000560, '\u00DC', 2));
            html.Append(TpoOptionsPanel2.LookupString(null, 1327381738, null, 5));
            return html;
        }

        public static StringBuilder AppendPrice(this StringBuilder html, int price)
        {
            if (html == null)
            {
                return null;
            }
            // The price is appended between decoded pieces, and it is also passed into the second
            // decode call.
            html.Append(ChartOptionsForm.DecodeString('\u0097', 3, 1082194980, 0)).Append(price).Append(ChartOptionsForm.DecodeString('\u00AD', 4, 1082195000, price)).Append(ChartOptionsForm.DecodeString('\u007F', 3, 1082194964, 2));
            html.Append(TpoOptionsPanel2.LookupString(null, 1327381742, null, 1));
            return html;
        }

        public static string ToPlainText(this StringBuilder builder)
        {
            if (builder == null)
            {
                return string.Empty;
            }
            return _regexRemoveComma.Replace(builder.ToString(), string.Empty);
        }
    }
}
