/*
 * Static helpers decide whether one grid cell value passes a typed column filter. Each helper lets
 * a null value through, so empty cells are never filtered out. MatchesInt and MatchesDouble also
 * let a sentinel value through (int.MinValue and NaN). Numbers and non-DateTime dates are turned
 * into text and passed to MatchesFilter. DateTime values are compared by calendar date, and
 * booleans are compared directly once the value is mapped to true or false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using static SymbolManagerConnector.UnderlyingGrid;

namespace DataImport
{
    internal sealed partial class SymbolGridControl : UserControl
    {

        private static bool MatchesInt(object value, int filter)
        {
            if (value == null)
            {
                return true;
            }

            int intValue;
            try
            {
                // The cast only unboxes an exact int, so a boxed long or a string throws and lands
                // in the catch.
                intValue = (int)value;
            }
            catch
            {
                intValue = int.MinValue;
            }

            // A stored int.MinValue and a failed cast are handled alike: both count as no value
            // and match.
            if (intValue == int.MinValue)
            {
                return true;
            }

            return MatchesFilter(intValue.ToString(), filter.ToString());
        }

        private static bool MatchesDouble(object value, double filter)
        {
            if (value == null)
            {
                return true;
            }

            // Unlike MatchesInt, boxed types other than double are converted here rather than
            // treated as no value.
            double doubleValue = Convert.ToDouble(value);
            if (double.IsNaN(doubleValue))
            {
                return true;
            }

            // Both sides are formatted with the invariant culture, so the decimal separator does
            // not depend on the user's locale.
            string valueText = doubleValue.ToString(OrderEntryPanel.ResolveResource(679495982, 5, typeof(ColumnFilter)), CultureInfo.InvariantCulture);
            string filterText = filter.ToString(OrderEntryPanel.ResolveResource(679495971, 8, typeof(OcoOrderGroup)), CultureInfo.InvariantCulture);
            return MatchesFilter(valueText, filterText);
        }

        private static bool MatchesDateTime(object value, DateTime? filter)
        {
            if (value == null)
            {
                return true;
            }

            // A null cell has already matched, but with no filter date every non-null value is
            // excluded.
            if (!filter.HasValue)
            {
                return false;
            }

            if (Type.GetTypeCode(value.GetType()) == TypeCode.DateTime)
            {
                DateTime dateValue = (DateTime)value;
                // Time of day is ignored, so 10:30 and 18:00 on the same day both match.
                return dateValue.Date == filter.Value.Date;
            }

            string valueText = value.ToString();
            // Non-DateTime values such as strings are compared as text. No culture is passed, so
            // the filter date uses the current culture.
            string filterText = filter.Value.ToString(OrderEntryPanel.ResolveResource(679495982, 8, typeof(SettingsKey)));
            return MatchesFilter(valueText, filterText);
        }

        private static bool MatchesBoolean(object value, bool filter)
        {
            if (value == null)
            {
                return true;
            }

            // Integer, char and decimal values map to true when they are nonzero.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    return (bool)value == filter;
                case TypeCode.Char:
                    return ((char)value != 0) == filter;
                case TypeCode.Byte:
                    return ((byte)value != 0) == filter;
                case TypeCode.Int16:
                    return ((short)value != 0) == filter;
                case TypeCode.UInt16:
                    return ((ushort)value != 0) == filter;
                case TypeCode.Int32:
                    return ((int)value != 0) == filter;
                case TypeCode.UInt32:
                    return ((uint)value != 0u) == filter;
                case TypeCode.Int64:
                    return ((long)value != 0L) == filter;
                case TypeCode.UInt64:
                    return ((ulong)value != 0ul) == filter;
                case TypeCode.Single:
                    // Any magnitude above Epsilon counts as true, for example 0.5, while zero
                    // counts as false.
                    return (Math.Abs((float)value) > float.Epsilon) == filter;
                case TypeCode.Double:
                    return (Math.Abs((double)value) > double.Epsilon) == filter;
                case TypeCode.Decimal:
                    return ((decimal)value != decimal.Zero) == filter;
                case TypeCode.String:
                    // Trimming and upper-casing mean spacing and letter case do not affect the
                    // comparison with the resolved true-words.
                    string text = value.ToString().Trim().ToUpper();
                    bool isTrue = string.Equals(text, OblaRel.Properties.Resources.DecodeString(null, '\u008B', 6, 211911675))
                        || string.Equals(text, AccountTabsControl.DecodeString(26, null, 1774447913, 1))
                        || string.Equals(text, OrderEntryPanel.ResolveResource(679495957, 0, typeof(ButtonStyler)))
                        || string.Equals(text, OblaRel.frmMIFID2.DecodeString(16, 5, 375725086))
                        || text == OblaRel.Properties.Resources.DecodeString(null, '\u000B', 2, 211911675)
                        || text == AccountTabsControl.DecodeString(30, null, 1774447912, 4)
                        || text == OrderEntryPanel.ResolveResource(679495944, 1, typeof(BooleanKey));
                    return isTrue == filter;
                default:
                    // Other types, such as DateTime, are never filtered out by a boolean filter.
                    return true;
            }
        }
    }
}
