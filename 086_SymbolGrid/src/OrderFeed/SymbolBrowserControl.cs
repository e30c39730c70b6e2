/*
 * Narrows the control's list of displayed symbols to the rows that pass every active column filter
 * and the panel's extra conditions. FilterContracts chains one Where clause per visible, tagged
 * column that has a filter value, each backed by its own ColumnFilter. It then adds option,
 * category and top-level checks and stores the result back into displayedSymbols. The static
 * IsNullOrEqual overloads compare a raw filter value against a number, an optional date or a flag,
 * and a null filter matches everything.
 */
using beeUI;
using SymbolManagerConnector;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PreloadedSymbolData = SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData;
using SecuritiesColumns = SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns;

namespace OrderFeed
{
	internal sealed partial class SymbolBrowserControl : UserControl
	{
		/// <summary>
		/// A string filter that is trimmed, lower-cased and found in this list counts as true for
		/// flag columns; any other string counts as false.
		/// </summary>
		private static readonly string[] TrueTexts = new string[] { "", "", "", "", "", "", "" };

		private static bool IsNullOrEqual(object filterValue, double value)
		{
			// A null filter sets no condition, so every row passes.
			if (filterValue == null)
			{
				return true;
			}
			double number = Convert.ToDouble(filterValue);
			// A NaN filter is treated like an empty one and lets every row through.
			if (double.IsNaN(number))
			{
				return true;
			}
			// Both numbers become invariant-culture text, so IsNullOrMatch compares them the same
			// way whatever the user's locale.
			string filterText = number.ToString("", CultureInfo.InvariantCulture);
			string valueText = value.ToString("", CultureInfo.InvariantCulture);
			return IsNullOrMatch(filterText, valueText);
		}

		private static bool IsNullOrEqual(object filterValue, DateTime? value)
		{
			if (filterValue == null)
			{
				return true;
			}
			// Once a filter is set, a row with no date never matches.
			if (!value.HasValue)
			{
				return false;
			}
			// A DateTime filter compares calendar days only, so a filter at any time of day
			// matches every value on that same day.
			if (Type.GetTypeCode(filterValue.GetType()) == TypeCode.DateTime)
			{
				return ((DateTime)filterValue).Date == value.Value.Date;
			}
			return IsNullOrMatch(filterValue.ToString(), value.Value.ToString(""));
		}

		private static bool IsNullOrEqual(object filterValue, bool value)
		{
			if (filterValue == null)
			{
				return true;
			}
			// A numeric filter counts as true when it is non-zero; for example, an int 5 matches
			// rows whose flag is true, and 0 matches rows whose flag is false.
			switch (Type.GetTypeCode(filterValue.GetType()))
			{
			case TypeCode.Boolean:
				return (bool)filterValue == value;
			case TypeCode.Char:
				return (char)filterValue != '\0' == value;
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
				// Only zero and plus or minus Epsilon read as false here; any larger magnitude
				// reads as true.
				return Math.Abs((float)filterValue) > float.Epsilon == value;
			case TypeCode.Double:
				return Math.Abs((double)filterValue) > double.Epsilon == value;
			case TypeCode.Decimal:
				return (decimal)filterValue != decimal.Zero == value;
			case TypeCode.String:
			{
				string text = filterValue.ToString().Trim().ToLowerInvariant();
				bool isTrue = Array.IndexOf(TrueTexts, text) >= 0;
				return isTrue == value;
			}
			// Filter types with no rule here, such as DateTime, leave the row in.
			default:
				return true;
			}
		}

		private void FilterContracts()
		{
			// There is nothing to narrow until a list has been loaded.
			if (this.displayedSymbols == null)
			{
				return;
			}
			// The Where calls below are deferred, so no row is tested until ToList runs and
			// applies all the conditions in one pass.
			IEnumerable<PreloadedSymbolData> source = this.displayedSymbols;
			foreach (GridColumn column in this.superGrid.PrimaryGrid.Columns)
			{
				// Each column needs its own ColumnFilter because each Where keeps a delegate bound
				// to that instance until ToList runs; sharing one instance would make every clause
				// test the last column.
				ColumnFilter filter = new ColumnFilter();
				filter.Column = column;
				// Hidden columns and columns without a filter value add no condition.
				if (filter.Column == null || filter.Column.FilterValue == null || !filter.Column.Visible)
				{
					continue;
				}
				GenericColumnTag genericColumnTag = filter.Column.Tag as GenericColumnTag;
				if (genericColumnTag == null)
				{
					continue;
				}
				// Column IDs not listed here add no condition.
				switch ((SecuritiesColumns)genericColumnTag.columnID)
				{
				case SecuritiesColumns.Symbol:
					source = source.Where(filter.MatchSymbol);
					break;
				case SecuritiesColumns.Name:
					source = source.Where(filter.MatchName);
					break;
				case SecuritiesColumns.Isin:
					source = source.Where(filter.MatchIsin);
					break;
				case SecuritiesColumns.Expiry:
					source = source.Where(filter.MatchExpiry);
					break;
				case SecuritiesColumns.PointValue:
					source = source.Where(filter.MatchPointValue);
					break;
				case SecuritiesColumns.LotSize:
					source = source.Where(filter.MatchLotSize);
					break;
				case SecuritiesColumns.Category:
					source = source.Where(filter.MatchCategoryName);
					break;
				case SecuritiesColumns.Market:
					source = source.Where(filter.MatchMarketName);
					break;
				case SecuritiesColumns.Sector:
					source = source.Where(filter.MatchSectorName);
					break;
				case SecuritiesColumns.Currency:
					source = source.Where(filter.MatchCurrencyName);
					break;
				case SecuritiesColumns.Tick:
					source = source.Where(filter.MatchTickName);
					break;
				case SecuritiesColumns.Owner:
					source = source.Where(filter.MatchOwner);
					break;
				case SecuritiesColumns.CategoryId:
					source = source.Where(filter.MatchCategoryId);
					break;
				case SecuritiesColumns.MarketId:
					source = source.Where(filter.MatchMarketId);
					break;
				case SecuritiesColumns.SectorId:
					source = source.Where(filter.MatchSectorId);
					break;
				case SecuritiesColumns.CurrencyId:
					source = source.Where(filter.MatchCurrencyId);
					break;
				case SecuritiesColumns.TickId:
					source = source.Where(filter.MatchTickId);
					break;
				case SecuritiesColumns.HasOptions:
					source = source.Where(filter.MatchHasOptions);
					break;
				case SecuritiesColumns.UseBidAsk:
					source = source.Where(filter.MatchUseBidAsk);
					break;
				case SecuritiesColumns.TotalReturn:
					source = source.Where(filter.MatchTotalReturn);
					break;
				}
			}
			// Conditions from the panel combine with the column filters as AND.
			if (this.components.OptionsOnly)
			{
				source = source.Where(EventCache.Instance.HasOptions);
			}
			if (this.components.CategoryIndex >= 0)
			{
				source = source.Where(this.IsCategoryMatch);
			}
			if (this.components.Categories != null)
			{
				source = source.Where(this.IsCategoryInList);
			}
			if (this.components.TopLevelCheckBox.Checked)
			{
				source = source.Where(EventCache.Instance.IsTopLevel);
			}
			// The result replaces displayedSymbols, so the next call starts from this narrowed
			// list.
			this.displayedSymbols = source.ToList<PreloadedSymbolData>();
		}
	}
}
