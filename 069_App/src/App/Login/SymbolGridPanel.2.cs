/*
 * Narrows the cached symbol list to the rows that pass the grid's column filters and the panel's
 * own options. ApplyFilters builds a lazy Where chain over cachedSymbols, one link per filtered
 * column, and writes the materialized result back to cachedSymbols. Because the result replaces
 * the source, each call filters whatever the previous call left. The static Matches helpers
 * compare one cell value with a typed filter value, and a null cell always passes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace App.Login
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		private static bool MatchesDouble(object value, double filter)
		{
			if (value == null)
			{
				return true;
			}
			// A null cell passes the filter, and so does a number that IsInvalidNumber rejects.
			// Otherwise the cell and the filter are formatted with the same format string and
			// compared as text by MatchesFilter. The cell uses the provider from
			// GetFormatProvider, while the filter uses the invariant culture.
			double number = SymbolSelectionForm.ConvertToDouble(value, 'è', 'Ì');
			if (ControlFinder.IsInvalidNumber(number, 'Ő', 320))
			{
				return true;
			}
			string text = number.ToString(System.Net.Sockets.SocketExtensions.DecodeString(1673631985, 5, '\u0002'), (IFormatProvider)LannoVia.Resources.LannoVia.GetFormatProvider(498, 390));
			string filterText = filter.ToString(System.Net.Sockets.SocketExtensions.DecodeString(1673631985, 5, ')'), CultureInfo.InvariantCulture);
			return MatchesFilter(text, filterText);
		}

		private static bool MatchesDate(object value, DateTime? filter)
		{
			if (value == null)
			{
				return true;
			}
			// A present cell with no filter date is rejected, whereas a null cell passes.
			if (!filter.HasValue)
			{
				return false;
			}
			DateTime date;
			// A cell that is not a DateTime falls back to a text comparison against the formatted
			// filter date.
			if (SymbolSelectionForm.GetTypeCodeOf(ControlChecks.GetObjectType(value, 204, 233), 737, 745) != TypeCode.DateTime)
			{
				string text = ControlFinder.ConvertToString(value, 'ˮ', 'ʾ');
				date = filter.Value;
				string filterText = date.ToString(System.Net.Sockets.SocketExtensions.DecodeText(2008820734, null, 8, typeof(Messages.TextKeys)));
				return MatchesFilter(text, filterText);
			}
			date = (DateTime)value;
			// GetDatePart takes its argument by ref, so the same local is reused: first it holds
			// the cell value, then it is reassigned to the filter before the second call.
			DateTime valueDate = LannoVia.Resources.LannoVia.GetDatePart(ref date, 865, 846);
			date = filter.Value;
			return SymbolSelectionForm.AreDatesEqual(valueDate, LannoVia.Resources.LannoVia.GetDatePart(ref date, 1009, 990), 943, 997);
		}

		private static bool MatchesBool(object value, bool filter)
		{
			if (value == null)
			{
				return true;
			}
			// Numeric cells count as true when non-zero. For example, int 5 with filter true gives
			// 5 != 0, which is true and equals the filter, so it matches. Int 0 with filter true
			// does not match.
			switch (SymbolSelectionForm.GetTypeCodeOf(ControlChecks.GetObjectType(value, 195, 230), 755, 763))
			{
			case TypeCode.Boolean:
				return (bool)value == filter;
			case TypeCode.Char:
				return (char)value != '\0' == filter;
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
				// Floating-point cells are true only when their absolute value exceeds Epsilon, so
				// 0.0 and -0.0 both count as false.
				return AccountSummary.GetAbsoluteValue((float)value, '˭', 701) > float.Epsilon == filter;
			case TypeCode.Double:
				return ControlGuard.GetAbsoluteValue((double)value, 'Ƙ', 431) > double.Epsilon == filter;
			case TypeCode.Decimal:
				return LannoVia.ctlLogin.AreDifferent((decimal)value, decimal.Zero, 583, 'ɗ') == filter;
			case TypeCode.String:
				{
					// The text is trimmed and lowercased before the checks, so the comparisons do
					// not depend on case or surrounding whitespace.
					string text = (string)TextHelper.ToLowerText(Bootstrapper.TrimText(ControlFinder.ConvertToString(value, 'Į', 'ž'), '͕', 876), 'ȇ', 'ȥ');
					bool isTrue = OrderEntryPanel.ContainsText(text, FeedContext.DecodeString(23, 270729998, 8), 'ɂ', 569)
						|| OrderEntryPanel.ContainsText(text, ControlGuard.DecodeString(16, 1, null, 964494481), '\u0002', 121)
						|| OrderEntryPanel.ContainsText(text, System.Net.Sockets.SocketExtensions.DecodeString(1673631971, 4, '\u0019'), '͗', 812)
						|| OrderEntryPanel.ContainsText(text, System.Net.Sockets.SocketExtensions.DecodeText(2008820717, null, 8, typeof(LannoVia.LannoVia.TextKeys)), '\u0017', 108)
						|| text == OrderEntryPanel.DecodeString(5, typeof(TextUtil), 1719261416)
						|| text == FeedContext.DecodeString(6, 270729988, 6)
						|| text == ControlGuard.DecodeString(28, 6, null, 964494442);
					return isTrue == filter;
				}
			// Cells of any other type code pass regardless of the filter.
			default:
				return true;
			}
		}

		private void ApplyFilters()
		{
			// Nothing is cached yet, so there is nothing to filter.
			if (cachedSymbols == null)
			{
				return;
			}
			IEnumerable<PreloadedSymbolData> symbols = cachedSymbols;
			foreach (GridColumn column in ControlChecks.GetColumns(ControlFinder.GetPrimaryGrid(grid, 392, 'ƀ'), 484, 'Ɗ'))
			{
				// A fresh ColumnFilters is created for each column, and its method is used as the
				// Where predicate. Because Where runs lazily, each link keeps its own column
				// rather than the last one the loop visited.
				ColumnFilters filters = new ColumnFilters();
				filters.Column = column;
				if (filters.Column == null)
				{
					continue;
				}
				// Columns with no filter value, with filtering turned off, or without a
				// GenericColumnTag add no condition.
				if (GetFilterValue(filters.Column, 481, 435) == null)
				{
					continue;
				}
				if (!AccountSummary.GetFilteringEnabled(filters.Column, '\u0088', '¨'))
				{
					continue;
				}
				GenericColumnTag tag = Bootstrapper.GetTag(filters.Column, 'ʎ', 736) as GenericColumnTag;
				if (tag == null)
				{
					continue;
				}
				// Column ids not listed in the switch add no condition.
				switch ((SecuritiesColumns)tag.columnID)
				{
				case SecuritiesColumns.Symbol:
					symbols = symbols.Where(filters.MatchSymbol);
					break;
				case SecuritiesColumns.Name:
					symbols = symbols.Where(filters.MatchName);
					break;
				case SecuritiesColumns.Isin:
					symbols = symbols.Where(filters.MatchIsin);
					break;
				case SecuritiesColumns.Expiry:
					symbols = symbols.Where(filters.MatchExpiry);
					break;
				case SecuritiesColumns.PointValue:
					symbols = symbols.Where(filters.MatchPointValue);
					break;
				case SecuritiesColumns.LotSize:
					symbols = symbols.Where(filters.MatchLotSize);
					break;
				case SecuritiesColumns.CategoryName:
					symbols = symbols.Where(filters.MatchCategoryName);
					break;
				case SecuritiesColumns.MarketName:
					symbols = symbols.Where(filters.MatchMarketName);
					break;
				case SecuritiesColumns.SectorName:
					symbols = symbols.Where(filters.MatchSectorName);
					break;
				case SecuritiesColumns.CurrencyName:
					symbols = symbols.Where(filters.MatchCurrencyName);
					break;
				case SecuritiesColumns.TickName:
					symbols = symbols.Where(filters.MatchTickName);
					break;
				case SecuritiesColumns.Owner:
					symbols = symbols.Where(filters.MatchOwner);
					break;
				case SecuritiesColumns.CategoryId:
					symbols = symbols.Where(filters.MatchCategoryId);
					break;
				case SecuritiesColumns.MarketId:
					symbols = symbols.Where(filters.MatchMarketId);
					break;
				case SecuritiesColumns.SectorId:
					symbols = symbols.Where(filters.MatchSectorId);
					break;
				case SecuritiesColumns.CurrencyId:
					symbols = symbols.Where(filters.MatchCurrencyId);
					break;
				case SecuritiesColumns.TickId:
					symbols = symbols.Where(filters.MatchTickId);
					break;
				case SecuritiesColumns.HasOptions:
					symbols = symbols.Where(filters.MatchHasOptions);
					break;
				case SecuritiesColumns.UseBidAsk:
					symbols = symbols.Where(filters.MatchUseBidAsk);
					break;
				}
			}
			if (descendingSort)
			{
				// When descendingSort is set, only items passing FilterFlagged are kept.
				symbols = symbols.Where(CachedDelegates.Instance.FilterFlagged);
			}
			// A negative categoryId means no single-category filter is applied.
			if (categoryId >= 0)
			{
				symbols = symbols.Where(MatchesCategory);
			}
			if (categoryIds != null)
			{
				symbols = symbols.Where(IsInCategories);
			}
			if (SymbolSelectionForm.IsCheckBoxChecked(filterCheckBox, 685, 767))
			{
				symbols = symbols.Where(CachedDelegates.Instance.FilterChecked).ToList();
			}
			// All the Where links run here, and the result replaces cachedSymbols.
			cachedSymbols = symbols.ToList();
		}
	}
}
