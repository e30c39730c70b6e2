/*
 * Returns the date from SymbolEntryControl.GetDate when the text from ComponentHelpers.GetText is
 * empty, otherwise that text parsed exactly under invariant culture, falling back to today.
 */
using System;
using System.Globalization;

namespace UnderlyingSymbols.Ui
{
	internal sealed class DateResolver
	{
		internal static byte[] CachedBytes;

		public static DateTime ResolveDate()
		{
			DateTime baseDate = ControlStyler.GetBaseDate(74, 32);
			DateTime result = SymbolEntryControl.GetDate(ref baseDate, 574, 538);

			string text = ComponentHelpers.GetText('\u0335', 846);
			if (ControlUtil.IsEmpty<string>(text, 315, '\u0140'))
			{
				return result;
			}

			if (!DateTime.TryParseExact(text, GridCellAccess.GetFormat(null, 3L, 1205327224, 7), CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
			{
				// A failed TryParseExact overwrites result, so today's midnight is substituted.
				result = DateTime.Now.Date;
			}

			return result;
		}
	}
}
