/*
 * Reorders the panel's filtered symbol list to match the grid's current sort columns.
 * ApplySortOrder walks the grid's sort columns in their listed order and maps each column's tag ID
 * to one field of PreloadedSymbolData. AddSortKey turns the first usable column into the primary
 * key and each later one into a tie-breaker. If no column yields a key, the list falls back to
 * ascending symbol order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		/// Does nothing when there is no list to sort or the grid reports no sort column
		/// collection, so filteredSymbols keeps its current order.
		/// </summary>
		private void ApplySortOrder()
		{
			if (filteredSymbols == null)
			{
				return;
			}

			if (controlSet.Grid.PrimaryGrid.SortColumns == null)
			{
				return;
			}

			// Stays null until the first usable column, which tells AddSortKey whether to start a
			// new ordering or extend one.
			IOrderedEnumerable<PreloadedSymbolData> ordered = null;

			foreach (GridColumn column in controlSet.Grid.PrimaryGrid.SortColumns)
			{
				if (column == null)
				{
					continue;
				}

				if (column.SortDirection == SortDirection.None)
				{
					continue;
				}

				// Columns without a GenericColumnTag have no ID to map and add no key.
				GenericColumnTag genericColumnTag = column.Tag as GenericColumnTag;

				if (genericColumnTag == null)
				{
					continue;
				}

				bool ascending = column.SortDirection == SortDirection.Ascending;
				SecuritiesColumns securitiesColumns = (SecuritiesColumns)genericColumnTag.columnID;

				// An ID with no case here adds no key and leaves the chain as it was. For example,
				// MARKET ascending then NAME descending gives
				// OrderBy(MarketName).ThenByDescending(Name).
				switch (securitiesColumns)
				{
					case SecuritiesColumns.SYMBOL:
						ordered = AddSortKey(ordered, s => s.Symbol, ascending);
						break;
					case SecuritiesColumns.NAME:
						ordered = AddSortKey(ordered, s => s.Name, ascending);
						break;
					case SecuritiesColumns.ISIN:
						ordered = AddSortKey(ordered, s => s.Isin, ascending);
						break;
					case SecuritiesColumns.LOT_SIZE:
						ordered = AddSortKey(ordered, s => s.LotSize, ascending);
						break;
					case SecuritiesColumns.POINT_VALUE:
						ordered = AddSortKey(ordered, s => s.PointValue, ascending);
						break;
					case SecuritiesColumns.CURRENCY:
						ordered = AddSortKey(ordered, s => s.CurrencyName, ascending);
						break;
					case SecuritiesColumns.CATEGORY:
						ordered = AddSortKey(ordered, s => s.CategoryName, ascending);
						break;
					case SecuritiesColumns.MARKET:
						ordered = AddSortKey(ordered, s => s.MarketName, ascending);
						break;
					case SecuritiesColumns.SECTOR:
						ordered = AddSortKey(ordered, s => s.SectorName, ascending);
						break;
					case SecuritiesColumns.CURRENCY_ID:
						ordered = AddSortKey(ordered, s => s.CurrencyID, ascending);
						break;
					case SecuritiesColumns.CATEGORY_ID:
						ordered = AddSortKey(ordered, s => s.CategoryID, ascending);
						break;
					case SecuritiesColumns.OWNER:
						ordered = AddSortKey(ordered, s => s.Owner, ascending);
						break;
					case SecuritiesColumns.EXPIRY:
						ordered = AddSortKey(ordered, s => s.Expiry, ascending);
						break;
					case SecuritiesColumns.MARKET_ID:
						ordered = AddSortKey(ordered, s => s.MarketID, ascending);
						break;
					case SecuritiesColumns.SECTOR_ID:
						ordered = AddSortKey(ordered, s => s.SectorID, ascending);
						break;
					case SecuritiesColumns.TICK:
						ordered = AddSortKey(ordered, s => s.TickName, ascending);
						break;
					case SecuritiesColumns.TICK_ID:
						ordered = AddSortKey(ordered, s => s.TickID, ascending);
						break;
					case SecuritiesColumns.HAS_OPTIONS:
						ordered = AddSortKey(ordered, s => s.HasOptions, ascending);
						break;
					case SecuritiesColumns.USE_BIDASK:
						ordered = AddSortKey(ordered, s => s.UseBidAsk, ascending);
						break;
				}
			}

			if (ordered == null)
			{
				ordered = filteredSymbols.OrderBy(s => s.Symbol);
			}

			// The query is lazy and reads filteredSymbols, so ToList runs it against the old list
			// before the field is replaced.
			filteredSymbols = ordered.ToList();
		}

		private IOrderedEnumerable<PreloadedSymbolData> AddSortKey<TKey>(IOrderedEnumerable<PreloadedSymbolData> ordered, Func<PreloadedSymbolData, TKey> keySelector, bool ascending)
		{
			// The first key must use OrderBy on the source list, because ThenBy needs an existing
			// ordering to extend.
			if (ordered == null)
			{
				return ascending ? filteredSymbols.OrderBy(keySelector) : filteredSymbols.OrderByDescending(keySelector);
			}

			return ascending ? ordered.ThenBy(keySelector) : ordered.ThenByDescending(keySelector);
		}
	}
}
