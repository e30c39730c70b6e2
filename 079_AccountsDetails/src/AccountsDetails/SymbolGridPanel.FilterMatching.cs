/*
 * Static predicates that decide whether one grid cell value passes a typed filter value. Each
 * returns true for a null cell, and most also return true when the cell cannot be read as the
 * expected type, so such cells stay visible. Integers, doubles and non-date values are turned into
 * strings and compared by MatchesText. Date cells are compared through GetDatePart and
 * AreDatesEqual, while the boolean filter reads numbers and strings as true or false.
 */
using System;
using System.Globalization;
using DevComponents.DotNetBar;

namespace AccountsDetails
{
	internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
	{


		private static bool MatchesInt(object value, int filter)
		{
			if (value == null)
			{
				return true;
			}
			// The cast only unboxes a boxed int, so any other boxed type, such as long or short,
			// throws and falls back to this sentinel. That cell then passes the filter, and so
			// does a real int.MinValue cell.
			int number = int.MinValue;
			try
			{
				number = (int)value;
			}
			catch
			{
				number = int.MinValue;
			}
			if (number == int.MinValue)
			{
				return true;
			}
			// Both sides are compared as default decimal strings, so how a partial number matches
			// is decided entirely by MatchesText.
			return MatchesText(number.ToString(), filter.ToString());
		}

		private static bool MatchesDouble(object value, double filter)
		{
			if (value == null)
			{
				return true;
			}
			double number = ComponentHelpers.ToDoubleValue<object>(value, 579, 'Ɉ');
			if (IsNaNValue(number, 599, 543))
			{
				return true;
			}
			// The cell text uses the culture from GetCulture, but the filter text is always
			// formatted with the invariant culture, each with its own cached format string.
			string text = number.ToString(ComponentHelpers.ResolveCachedString(1714043837, 4, null), ComponentHelpers.GetCulture('Ͳ', 784));
			string filterText = filter.ToString(ComponentHelpers.ResolveCachedString(1714043825, 8, null), CultureInfo.InvariantCulture);
			return MatchesText(text, filterText);
		}

		private static bool MatchesNullableDate(object value, DateTime? filter)
		{
			if (value == null)
			{
				return true;
			}
			// A filter with no date lets every cell through.
			if (!filter.HasValue)
			{
				return true;
			}
			DateTime date;
			// For a DateTime cell, the GetDatePart results of the cell and the filter are compared
			// rather than the raw values.
			if (BalanceGridControl.GetTypeCodeOf<Type>(OblaRel.Properties.Resources.GetObjectType<object>(value, 640, 729), 337, 'Ň') == TypeCode.DateTime)
			{
				date = (DateTime)value;
				DateTime datePart = AccountTabsControl.GetDatePart(ref date, 328, 330);
				date = filter.Value;
				return AreDatesEqual(datePart, AccountTabsControl.GetDatePart(ref date, 436, 438), '\u00AD', 170);
			}
			// Any other cell type is matched by its ToString text against the filter date
			// formatted with a cached format string.
			string text = value.ToString();
			date = filter.Value;
			string filterText = date.ToString(ComponentHelpers.ResolveCachedString(1714043825, 5, null));
			return MatchesText(text, filterText);
		}

		private static bool MatchesBool(object value, bool filter)
		{
			if (value == null)
			{
				return true;
			}
			TypeCode typeCode = BalanceGridControl.GetTypeCodeOf<Type>(OblaRel.Properties.Resources.GetObjectType<object>(value, 460, 405), 44, ':');
			switch (typeCode)
			{
			case TypeCode.Boolean:
				return (bool)value == filter;
			case TypeCode.Char:
				// Integer and char cells count as true when nonzero, so a byte of 2 matches a true
				// filter.
				return (char)value != 0 == filter;
			case TypeCode.Byte:
				return (byte)value != 0 == filter;
			case TypeCode.Int16:
				return (short)value != 0 == filter;
			case TypeCode.UInt16:
				return (ushort)value != 0 == filter;
			case TypeCode.Int32:
				return (int)value != 0 == filter;
			case TypeCode.UInt32:
				return (uint)value != 0u == filter;
			case TypeCode.Int64:
				return (long)value != 0L == filter;
			case TypeCode.UInt64:
				return (ulong)value != 0ul == filter;
			case TypeCode.Single:
				// Floating cells count as true only when their absolute value is greater than
				// Epsilon.
				return ChartMarketOrderPanel.AbsoluteValue((float)value, 995, 935) > float.Epsilon == filter;
			case TypeCode.Double:
				return OblaRel.Properties.Resources.AbsoluteDouble((double)value, 90, '.') > double.Epsilon == filter;
			case TypeCode.Decimal:
				return BrokerOrderForm.AreDecimalsDifferent((decimal)value, decimal.Zero, 'ʛ', 686) == filter;
			case TypeCode.String:
			{
				// The string is trimmed and passed through ResolveFolderName, then tested against
				// seven literals: four through TextEquals and three with ordinal ==.
				string text = ResolveFolderName<string>(ChartMarketOrderPanel.TrimText<string>(ChartOrderPanel.GetStringValue<object>(value, '\u0015', 'M'), '\u008E', 146), 'ə', 527);
				bool isTrue = OblaRel.Properties.Resources.TextEquals<string, string>(text, BrokerOrderForm.DecodeString(5, typeof(SymbolCache.OptionListAppender), 1185398823, 28), 738, 698)
					|| OblaRel.Properties.Resources.TextEquals<string, string>(text, AccountTabsControl.LookupString(null, 1, 1658871091, null), 415, 455)
					|| OblaRel.Properties.Resources.TextEquals<string, string>(text, ComponentHelpers.ResolveCachedString(1714043782, 5, null), 333, 277)
					|| OblaRel.Properties.Resources.TextEquals<string, string>(text, NamedEntry.DecodeString(1292040419, null, 4, 8), 522, 594)
					|| text == BrokerOrderForm.DecodeString(1, typeof(OblaRel.OblaRel.OpenPositionBySymbolClosure), 1185398847, 11)
					|| text == AccountTabsControl.LookupString(null, 0, 1658871102, null)
					|| text == ComponentHelpers.ResolveCachedString(1714043782, 1, null);
				return isTrue == filter;
			}
			// Type codes without a case, such as DateTime or DBNull, pass the filter.
			default:
				return true;
			}
		}
	}
}
