/*
 * Tests a grid cell's value against a column filter, with one matcher each for text, int, double,
 * date and bool cells. In every matcher a null filter means no filter and matches. The int, double
 * and non-DateTime date cases turn both sides into text and pass them to MatchesText, so they also
 * match by substring. MatchesBool reads numeric filters as nonzero means true, and string filters
 * by comparing them with fixed tokens.
 */
using LannoVia.Properties;
using LannoVia.Resources;
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Trading.Ui
{
	internal sealed partial class SymbolGridControl : UserControl
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static bool MatchesText(object filterValue, string value)
		{
			if (filterValue == null)
			{
				return true;
			}
			// A substring test, not equality. The filter text is trimmed and upper-cased; the cell
			// text goes through Resources.ToUpperString. Example: filter 12 matches cell 3120.
			return Resources.ToUpperString<string>(value, '˱', 714).Contains(FeedHelpers.ObjectToString<object>(filterValue, 248, 166).Trim().ToUpper());
		}

		private static bool MatchesInt(object filterValue, int value)
		{
			if (filterValue == null)
			{
				return true;
			}
			// int.MinValue marks "no usable filter". A filter of exactly int.MinValue is therefore
			// also ignored.
			int number = int.MinValue;
			try
			{
				// An unboxing cast succeeds only for a boxed int. A boxed long or a string throws,
				// and the filter is then ignored.
				number = (int)filterValue;
			}
			catch
			{
				number = int.MinValue;
			}
			if (number == int.MinValue)
			{
				return true;
			}
			return MatchesText(number.ToString(), value.ToString());
		}

		private static bool MatchesDouble(object filterValue, double value)
		{
			if (filterValue == null)
			{
				return true;
			}
			double number = PropertyGridControl.ToDouble<object>(filterValue, 417, 496);
			// A filter that converts to NaN is treated as no filter.
			if (IsNaNValue(number, 60, 125))
			{
				return true;
			}
			// Both numbers are formatted with the invariant culture, so the match does not depend
			// on the current culture's decimal separator.
			string filterText = number.ToString(Resources.DecryptString(864817558, 7L, null, 8), CultureInfo.InvariantCulture);
			string valueText = value.ToString(Resources.DecryptString(864817558, 12L, null, 8), CultureInfo.InvariantCulture);
			return MatchesText(filterText, valueText);
		}

		private static bool MatchesDate(object filterValue, DateTime? value)
		{
			if (filterValue == null)
			{
				return true;
			}
			// With an active filter, an empty date cell never matches.
			if (!value.HasValue)
			{
				return false;
			}
			// A DateTime filter is compared with the cell after both pass through GetDatePart. Any
			// other filter type falls through to a text match.
			if (OrderEntryForm.GetTypeCode<Type>(AccountSelectorPanel.GetObjectType<object>(filterValue, 777, '\u0344'), 575, 638) == TypeCode.DateTime)
			{
				DateTime date = (DateTime)filterValue;
				DateTime filterDate = SocketExtensions.GetDatePart(ref date, 598, 540);
				// date is reused here to hold the cell value, since GetDatePart takes its argument
				// by ref.
				date = value.Value;
				return QuoteRecord.CompareDates(filterDate, SocketExtensions.GetDatePart(ref date, 547, 617), 495, 493);
			}
			string filterText = filterValue.ToString();
			DateTime dateValue = value.Value;
			string valueText = dateValue.ToString(SymbolDetailsPanel.DecodeString(1063057816, 7, 1));
			return MatchesText(filterText, valueText);
		}

		private static bool MatchesBool(object filterValue, bool value)
		{
			if (filterValue == null)
			{
				return true;
			}
			TypeCode typeCode = OrderEntryForm.GetTypeCode<Type>(AccountSelectorPanel.GetObjectType<object>(filterValue, 576, 'ȍ'), 621, 556);
			switch (typeCode)
			{
			case TypeCode.Boolean:
				return (bool)filterValue == value;
			case TypeCode.Char:
				return (char)filterValue != 0 == value;
			case TypeCode.Byte:
				return (byte)filterValue != 0 == value;
			case TypeCode.Int16:
				return (short)filterValue != 0 == value;
			case TypeCode.UInt16:
				return (ushort)filterValue != 0 == value;
			case TypeCode.Int32:
				return (int)filterValue != 0 == value;
			case TypeCode.UInt32:
				return (uint)filterValue != 0u == value;
			case TypeCode.Int64:
				return (long)filterValue != 0L == value;
			case TypeCode.UInt64:
				return (ulong)filterValue != 0ul == value;
			case TypeCode.Single:
				// Floating-point filters count as true when their magnitude exceeds Epsilon, so
				// 0.0 and -0.0 mean false.
				return OrderEntryPanel.AbsoluteValue((float)filterValue, 284, 'ď') > float.Epsilon == value;
			case TypeCode.Double:
				return OrderEntryForm.AbsoluteValue((double)filterValue, 409, 485) > double.Epsilon == value;
			case TypeCode.Decimal:
				return AreDecimalsDifferent((decimal)filterValue, decimal.Zero, 830, 894) == value;
			case TypeCode.String:
			{
				string text = Resources.ToUpperString<string>(Resources.TrimString<string>(FeedHelpers.ObjectToString<object>(filterValue, 511, 417), '˖', 721), '\u0094', 175);
				// The trimmed, upper-cased filter counts as true if it equals any of seven fixed
				// tokens. Any other string counts as false.
				bool isTrue = SymbolSelectionForm.AreEqual<string, string>(text, QuoteRecord.DecodeString(5, 1849356870, '²'), 708, 720)
					|| SymbolSelectionForm.AreEqual<string, string>(text, ErrCodes.DecodeString(268000083, 29, 8, 8), 590, 602)
					|| SymbolSelectionForm.AreEqual<string, string>(text, Resources.DecryptString(864817561, 4L, null, 8), 436, 416)
					|| text == SymbolDetailsPanel.DecodeString(1063057818, 8, 23)
					|| text == OrderEntryPanel.DecodeString('\u0092', 3, 1955416511)
					|| text == QuoteRecord.DecodeString(7, 1849356872, 'Ð')
					|| text == ErrCodes.DecodeString(268000085, 19, 2, 11);
				return isTrue == value;
			}
			default:
				// A filter of any other type, for example a DateTime, matches every cell.
				return true;
			}
		}
	}
}
