/*
 * Filter predicates for the symbol grid: each static method takes a cell value and a typed filter
 * value and returns whether that cell passes. A null cell passes every filter. Integer and double
 * checks turn both sides into text and hand them to ContainsIgnoreCase. Date checks compare
 * calendar days for DateTime cells and fall back to text for other cells. Boolean checks also read
 * numeric and string cells as true or false.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private static bool IsIntegerEqual(object value, int filterValue)
        {
            if (value == null)
                return true;

            int number;
            try
            {
                // An unboxing cast succeeds only for a boxed int, so a boxed long, short or string
                // throws here and takes the sentinel.
                number = (int)value;
            }
            catch
            {
                number = int.MinValue;
            }

            // The sentinel covers both a failed cast and a real int.MinValue cell, and either one
            // passes the filter.
            if (number == int.MinValue)
                return true;

            // Both numbers become strings with the current culture before the text comparison.
            return ContainsIgnoreCase(number.ToString(), filterValue.ToString());
        }

        private static bool IsDoubleEqual(object value, double filterValue)
        {
            if (value == null)
                return true;

            double number = SymbolSelectionPanel.ToDoubleValue<object>(value, 991, 1023);
            // A value that IsMissingValue flags passes the filter, as a null does.
            if (IB.frmLoginNotice.IsMissingValue(number, 687, 671))
                return true;

            // The cell uses one format and culture, and the filter uses another format with the
            // invariant culture, so the two texts can differ in precision.
            string text = number.ToString(ContractQuote.DecodeCachedString(869979388, 5, 14), SymbolSelectionFile.ResolveInvariantCulture(873, '\u030F'));
            string filterText = filterValue.ToString(ContractQuote.DecodeCachedString(869979384, 1, 1), CultureInfo.InvariantCulture);
            return ContainsIgnoreCase(text, filterText);
        }

        private static bool IsDateEqual(object value, Nullable<DateTime> filterDate)
        {
            if (value == null)
                return true;

            // With no filter date, every non-null cell fails.
            if (!filterDate.HasValue)
                return false;

            // Only the Date parts are compared, so a cell at 15:30 matches a filter at 09:00 on
            // the same day.
            if (Type.GetTypeCode(value.GetType()) == TypeCode.DateTime)
                return ((DateTime)value).Date == filterDate.Value.Date;

            string filterText = filterDate.Value.ToString(IB.SerializationSupport.DecodeString(5, null, 1076821388));
            return ContainsIgnoreCase(value.ToString(), filterText);
        }

        private static bool IsBoolEqual(object value, bool filterValue)
        {
            if (value == null)
                return true;

            // Numeric cells count as true when nonzero; a cell of 0 with a filter of false passes.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean:
                    return (bool)value == filterValue;
                case TypeCode.Char:
                    return ((char)value != 0) == filterValue;
                case TypeCode.Byte:
                    return ((byte)value != 0) == filterValue;
                case TypeCode.Int16:
                    return ((short)value != 0) == filterValue;
                case TypeCode.UInt16:
                    return ((ushort)value != 0) == filterValue;
                case TypeCode.Int32:
                    return ((int)value != 0) == filterValue;
                case TypeCode.UInt32:
                    return ((uint)value != 0u) == filterValue;
                case TypeCode.Int64:
                    return ((long)value != 0L) == filterValue;
                case TypeCode.UInt64:
                    return ((ulong)value != 0ul) == filterValue;
                case TypeCode.Single:
                    // Any magnitude above Epsilon counts as true, so only zero and the smallest
                    // subnormal count as false.
                    return (Math.Abs((float)value) > float.Epsilon) == filterValue;
                case TypeCode.Double:
                    return (Math.Abs((double)value) > double.Epsilon) == filterValue;
                case TypeCode.Decimal:
                    return ((decimal)value != decimal.Zero) == filterValue;
                case TypeCode.String:
                {
                    // The cell text is trimmed and upper-cased, then matched against seven fixed
                    // strings; any other text, including an empty one, counts as false.
                    string text = value.ToString().Trim().ToUpper();
                    bool isTrue = text == ItemGridControl.ReadResourceString(79191423, 10, 0)
                        || text == ItemGridControl.ReadResourceName(7, 'k', 2125342292, 10L)
                        || text == ContractQuote.DecodeCachedString(869979341, 3, 3)
                        || text == OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943431, 0)
                        || text == ProgressForm.DecodeString(3L, 5, 1883872936)
                        || text == ChartOrderForm.DecodeResourceString(null, 32552822, 1, 3L)
                        || text == OptionChainSelectionSnapshot.DecodeTypeString(typeof(ContractCache.FuturesContract), 838805402, '\u00D3', 6);
                    return isTrue == filterValue;
                }
                default:
                    // Every other type code, such as DateTime, DBNull or Object, passes without
                    // being checked.
                    return true;
            }
        }
    }
}
