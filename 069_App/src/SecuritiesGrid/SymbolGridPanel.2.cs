/*
 * Decides whether a value b passes a filter value f, with one static check per kind of data: text,
 * int, double, date and boolean. A null b passes every check. The int, double and date checks turn
 * both sides into text and fall back on ContainsText. Values that cannot be read as the expected
 * type also pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using DataFeed;

namespace SecuritiesGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Returns true when f's trimmed, upper-cased text contains b's trimmed, upper-cased text,
        /// so b is searched for inside f: b " 12 " and f "A120" give "A120".Contains("12"), which
        /// is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool ContainsText(object b, string f)
        {
            if (b == null)
                return true;
            return f.ToUpper().Contains(b.ToString().Trim().ToUpper());
        }

        /// <summary>
        /// The unboxing cast succeeds only for a boxed int; any other type, such as a boxed long,
        /// throws and leaves int.MinValue, so the check passes. Otherwise f's digits must contain
        /// the value's digits: value 12 with f 3124 passes.
        /// </summary>
        private static bool MatchesInt(object b, int f)
        {
            if (b == null)
                return true;
            int value;
            try
            {
                value = (int)b;
            }
            catch
            {
                value = int.MinValue;
            }
            if (value == int.MinValue)
                return true;
            return ContainsText(value.ToString(), f.ToString());
        }

        private static bool MatchesDouble(object b, double f)
        {
            if (b == null)
                return true;
            // A NaN result means there is no usable number, so the value is treated as matching.
            double value = ToDoubleValue<object>(b, 935, 903);
            if (double.IsNaN(value))
                return true;
            // Both numbers are formatted with the invariant culture, so the decimal separator does
            // not depend on the user's locale.
            string text = value.ToString(System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384637, 8, 5), CultureInfo.InvariantCulture);
            string filter = f.ToString(System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384624, 5, 11), CultureInfo.InvariantCulture);
            return ContainsText(text, filter);
        }

        private static bool MatchesDate(object b, DateTime? f)
        {
            if (b == null)
                return true;
            // A non-null value never matches a missing filter date.
            if (!f.HasValue)
                return false;
            // Boxed DateTime values are compared on their date parts only, so the time of day is
            // dropped; other types fall back to text containment against the formatted filter
            // date.
            if (Type.GetTypeCode(b.GetType()) == TypeCode.DateTime)
            {
                DateTime value = (DateTime)b;
                return CompareDates(value.Date, f.Value.Date, '\n', 81);
            }
            string text = b.ToString();
            return ContainsText(text, f.Value.ToString(Checks.Ⴈ(6L, 5, 1816932965, 1)));
        }

        private static bool MatchesBool(object b, bool f)
        {
            if (b == null)
                return true;
            // Numeric types count as true when nonzero; float and double need a magnitude above
            // Epsilon, so 0.0 maps to false and 1.5 to true before the comparison with f.
            switch (Type.GetTypeCode(b.GetType()))
            {
                case TypeCode.Boolean:
                    return (bool)b == f;
                case TypeCode.Char:
                    return ((char)b != 0) == f;
                case TypeCode.Byte:
                    return ((byte)b != 0) == f;
                case TypeCode.Int16:
                    return ((short)b != 0) == f;
                case TypeCode.UInt16:
                    return ((ushort)b != 0) == f;
                case TypeCode.Int32:
                    return ((int)b != 0) == f;
                case TypeCode.UInt32:
                    return ((uint)b != 0u) == f;
                case TypeCode.Int64:
                    return ((long)b != 0L) == f;
                case TypeCode.UInt64:
                    return ((ulong)b != 0ul) == f;
                case TypeCode.Single:
                    return (Math.Abs((float)b) > float.Epsilon) == f;
                case TypeCode.Double:
                    return (Math.Abs((double)b) > double.Epsilon) == f;
                case TypeCode.Decimal:
                    return ((decimal)b != decimal.Zero) == f;
                case TypeCode.String:
                    // The text is trimmed and upper-cased, then counts as true only if it equals
                    // one of the listed strings; any other text counts as false.
                    string text = b.ToString().Trim().ToUpper();
                    bool isTrue = text == Utils.Ⴈ(3, 7, 11L, 669574837)
                        || text == System.Net.Sockets.SocketExtensions.Ⴍ(571640868, 11, null, 5)
                        || text == System.Net.Sockets.SocketExtensions.Ⴗ(null, 1862384619, 3, 17)
                        || text == Checks.Ⴈ(10L, 6, 1816932987, 6)
                        || text == ControlHelpers.Ⴜ(13L, 985250255, null, 8)
                        || text == Utils.Ⴈ(11, 6, 0L, 669574832)
                        || text == System.Net.Sockets.SocketExtensions.Ⴍ(571640889, 11, null, 4);
                    return isTrue == f;
                // Types not listed, such as DateTime or plain objects, always pass.
                default:
                    return true;
            }
        }
    }
}
