/*
 * Static predicates that decide whether one cell value passes a typed column filter (int, double,
 * date or bool). A null value passes every one of them. Int and double filters match when the
 * value's text contains the filter's text. Date filters compare calendar days. Bool filters
 * compare the value's truth against the filter.
 */
using System;
using System.Globalization;

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Only a boxed int other than int.MinValue is tested. Null, values of any other type, and
        /// int.MinValue pass. For example, value 1234 with filter 23 passes, because "1234"
        /// contains "23".
        /// </summary>
        private static bool ValueMatchesInt(object value, int filter)
        {
            object obj = value;
            if (obj != null)
            {
                int? num = obj as int?;
                int valueOrDefault = num.GetValueOrDefault();
                if (num.HasValue && valueOrDefault != int.MinValue)
                {
                    return ContainsIgnoreCase(valueOrDefault.ToString(), filter.ToString());
                }
                return true;
            }
            return true;
        }

        private static bool ValueMatchesDouble(object value, double filter)
        {
            object obj = value;
            if (obj != null)
            {
                double num = Convert.ToDouble(obj);
                if (double.IsNaN(num))
                {
                    return true;
                }
                // Invariant culture keeps "." as the decimal separator on both sides whatever the
                // thread culture, so 12.5 with filter 2.5 compares "12.5" with "2.5" and passes.
                string text = num.ToString("", CultureInfo.InvariantCulture);
                return ContainsIgnoreCase(text, filter.ToString("", CultureInfo.InvariantCulture));
            }
            return true;
        }

        private static bool ValueMatchesDateTime(object value, DateTime? filter)
        {
            object obj = value;
            if (obj != null)
            {
                // A missing filter rejects every non-null value, though a null value still passes.
                if (!filter.HasValue)
                {
                    return false;
                }
                if (Type.GetTypeCode(obj.GetType()) == TypeCode.DateTime)
                {
                    // The time of day is ignored, so any two moments on the same day match.
                    return ((DateTime)obj).Date == filter.Value.Date;
                }
                string text = SymbolSelectionForm.ToStringOrNull(obj, 176, 129);
                // Non-DateTime values are matched as text against the filter day formatted without
                // zero padding on month and day.
                return ContainsIgnoreCase(text, filter.Value.ToString("yyyyMd"));
            }
            return true;
        }

        private static bool ValueMatchesBool(object value, bool filter)
        {
            if (value == null)
            {
                return true;
            }
            // Numeric types count as true when nonzero, and the value matches when that truth
            // equals the filter. Unlisted type codes pass.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    return ((bool)value) == filter;
                case TypeCode.Char:
                    return ((char)value) != '\0' == filter;
                case TypeCode.Byte:
                    return ((byte)value) != 0 == filter;
                case TypeCode.Int16:
                    return ((short)value) != 0 == filter;
                case TypeCode.UInt16:
                    return ((ushort)value) != 0 == filter;
                case TypeCode.Int32:
                    return ((int)value) != 0 == filter;
                case TypeCode.UInt32:
                    return ((uint)value) != 0u == filter;
                case TypeCode.Int64:
                    return ((long)value) != 0L == filter;
                case TypeCode.UInt64:
                    return ((ulong)value) != 0ul == filter;
                case TypeCode.Single:
                    // Float and double count as true only when their magnitude exceeds Epsilon.
                    return (Math.Abs((float)value) > float.Epsilon) == filter;
                case TypeCode.Double:
                    return (Math.Abs((double)value) > double.Epsilon) == filter;
                case TypeCode.Decimal:
                    return (((decimal)value) != decimal.Zero) == filter;
                case TypeCode.String:
                    {
                        // The string is normalized before comparison. Empty and all-zero texts
                        // leave the switch and fall to the final return.
                        string text = NormalizeSymbol(SymbolEntryControl.TrimToString(SymbolSelectionForm.ToStringOrNull(value, 849, 864), '_', 98), 528, '\u022E') as string;
                        if (text == "")
                        {
                            break;
                        }
                        if (text == "0000-00-00 00:00:00")
                        {
                            break;
                        }
                        if (text == "00000000000000")
                        {
                            break;
                        }
                        if (text == "0.0.0.0")
                        {
                            break;
                        }
                        if (text == "0000-00-00")
                        {
                            break;
                        }
                        if (text == "")
                        {
                            break;
                        }
                        return (text == "") == filter;
                    }
                default:
                    return true;
            }
            // Reached only through the String case's breaks, so those texts match exactly when the
            // filter is true.
            return filter;
        }
    }
}
