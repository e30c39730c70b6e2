/*
 * Re-sorts the control's filteredSymbols list so its order matches the sort columns currently set
 * on the symbol grid's primary grid. Each usable sort column is mapped to one PreloadedSymbolData
 * property through the columnID in its GenericColumnTag, read as a SecuritiesColumns value. The
 * first column that contributes starts a LINQ ordering and every later one adds a tie-breaking
 * key, so the order of the grid's sort columns sets key priority. If no column contributes, the
 * list is ordered ascending by Name, and the sorted result replaces filteredSymbols as a new list.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System.Linq;
using static SymbolManagerConnector.UnderlyingGrid;
using System.Windows.Forms;

namespace SymbolSelection {
	internal sealed partial class SymbolGridControl : UserControl {
		/// <summary>
		/// Builds one chained LINQ ordering over filteredSymbols from the grid's sort columns, then
		/// materializes it back into the same field; it sorts whatever filteredSymbols holds when
		/// called.
		/// </summary>
		private void ApplyColumnSorting() {
			// With no sort column collection the method returns at once, so filteredSymbols keeps
			// its current order and the Name fallback below is not applied either.
			if (chartHost.SymbolGrid.PrimaryGrid.SortColumns == null) {
				return;
			}

			// Stays null until a column adds its first key; that null check is what picks OrderBy
			// for the first key and ThenBy for every later one.
			IOrderedEnumerable<PreloadedSymbolData> tmp = null;
			foreach (GridColumn column in chartHost.SymbolGrid.PrimaryGrid.SortColumns) {
				// The `is` test is false for a null entry, so null items in SortColumns are
				// skipped here.
				if (!(column is GridColumn)) {
					continue;
				}

				// A column listed but not sorted adds no key and does not shift the priority of
				// the columns after it.
				if ((column as GridColumn).SortDirection == SortDirection.None)
					continue;

				// Columns without a GenericColumnTag cannot be mapped to a property and are
				// skipped.
				GenericColumnTag tag = column.GetTag() as GenericColumnTag;
				if (tag == null)
					continue;

				// columnID is cast straight to the enum; a value matching no case below falls to
				// default and adds no key.
				SecuritiesColumns enumColumn = (SecuritiesColumns)tag.columnID;
				switch (enumColumn) {
					// Each case follows the same pattern with its own property. Example: sort
					// columns MARKET ascending then NAME descending give
					// filteredSymbols.OrderBy(MarketName).ThenByDescending(Name), so rows sharing
					// a market name are ordered by Name from Z to A.
					case SecuritiesColumns.CATEGORY:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.CategoryName)
								: filteredSymbols.OrderByDescending(k => k.CategoryName);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.CategoryName)
								: tmp.ThenByDescending(k => k.CategoryName);
						break;
					case SecuritiesColumns.CATEGORY_ID:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.CategoryID)
								: filteredSymbols.OrderByDescending(k => k.CategoryID);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.CategoryID)
								: tmp.ThenByDescending(k => k.CategoryID);
						break;
					case SecuritiesColumns.CURRENCY:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.CurrencyName)
								: filteredSymbols.OrderByDescending(k => k.CurrencyName);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.CurrencyName)
								: tmp.ThenByDescending(k => k.CurrencyName);
						break;
					case SecuritiesColumns.CURRENCY_ID:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.CurrencyID)
								: filteredSymbols.OrderByDescending(k => k.CurrencyID);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.CurrencyID)
								: tmp.ThenByDescending(k => k.CurrencyID);
						break;
					case SecuritiesColumns.EXPIRY:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.Expiry)
								: filteredSymbols.OrderByDescending(k => k.Expiry);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.Expiry)
								: tmp.ThenByDescending(k => k.Expiry);
						break;
					// HasOptions is compared with the default comparer for its type, and ascending
					// or descending follows the column's SortDirection like every other case.
					case SecuritiesColumns.HAS_OPTIONS:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.HasOptions)
								: filteredSymbols.OrderByDescending(k => k.HasOptions);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.HasOptions)
								: tmp.ThenByDescending(k => k.HasOptions);
						break;
					case SecuritiesColumns.ISIN:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.Isin)
								: filteredSymbols.OrderByDescending(k => k.Isin);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.Isin)
								: tmp.ThenByDescending(k => k.Isin);
						break;
					case SecuritiesColumns.LOT_SIZE:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.LotSize)
								: filteredSymbols.OrderByDescending(k => k.LotSize);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.LotSize)
								: tmp.ThenByDescending(k => k.LotSize);
						break;
					case SecuritiesColumns.MARKET:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.MarketName)
								: filteredSymbols.OrderByDescending(k => k.MarketName);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.MarketName)
								: tmp.ThenByDescending(k => k.MarketName);
						break;
					case SecuritiesColumns.MARKET_ID:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.MarketID)
								: filteredSymbols.OrderByDescending(k => k.MarketID);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.MarketID)
								: tmp.ThenByDescending(k => k.MarketID);
						break;
					case SecuritiesColumns.NAME:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.Name)
								: filteredSymbols.OrderByDescending(k => k.Name);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.Name)
								: tmp.ThenByDescending(k => k.Name);
						break;
					case SecuritiesColumns.OWNER:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.Owner)
								: filteredSymbols.OrderByDescending(k => k.Owner);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.Owner)
								: tmp.ThenByDescending(k => k.Owner);
						break;
					case SecuritiesColumns.POINT_VALUE:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.PointValue)
								: filteredSymbols.OrderByDescending(k => k.PointValue);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.PointValue)
								: tmp.ThenByDescending(k => k.PointValue);
						break;
					case SecuritiesColumns.SECTOR:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.SectorName)
								: filteredSymbols.OrderByDescending(k => k.SectorName);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.SectorName)
								: tmp.ThenByDescending(k => k.SectorName);
						break;
					case SecuritiesColumns.SECTOR_ID:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.SectorID)
								: filteredSymbols.OrderByDescending(k => k.SectorID);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.SectorID)
								: tmp.ThenByDescending(k => k.SectorID);
						break;
					// Symbol is ordered on its own value; a Symbol column placed after another
					// sort column only breaks ties left by that earlier key.
					case SecuritiesColumns.SYMBOL:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.Symbol)
								: filteredSymbols.OrderByDescending(k => k.Symbol);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.Symbol)
								: tmp.ThenByDescending(k => k.Symbol);
						break;
					case SecuritiesColumns.TICK:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.TickName)
								: filteredSymbols.OrderByDescending(k => k.TickName);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.TickName)
								: tmp.ThenByDescending(k => k.TickName);
						break;
					case SecuritiesColumns.TICK_ID:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.TickID)
								: filteredSymbols.OrderByDescending(k => k.TickID);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.TickID)
								: tmp.ThenByDescending(k => k.TickID);
						break;
					case SecuritiesColumns.USE_BIDASK:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.UseBidAsk)
								: filteredSymbols.OrderByDescending(k => k.UseBidAsk);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.UseBidAsk)
								: tmp.ThenByDescending(k => k.UseBidAsk);
						break;
					// Same first-key or tie-break choice as the cases above, using TotalReturn.
					case SecuritiesColumns.TOTAL_RETURN:
						if (tmp == null)
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? filteredSymbols.OrderBy(k => k.TotalReturn)
								: filteredSymbols.OrderByDescending(k => k.TotalReturn);
						else
							tmp = (column as GridColumn).SortDirection == SortDirection.Ascending
								? tmp.ThenBy(k => k.TotalReturn)
								: tmp.ThenByDescending(k => k.TotalReturn);
						break;
					// Enum values with no case here, and casts that match no named value, leave
					// tmp unchanged.
					default:
						break;
				}
			}

			// Reached when every sort column was skipped, unsorted or unmapped, or the collection
			// was empty; the list is then ordered by Name ascending rather than left as it was.
			if (tmp == null) {
				tmp = filteredSymbols.OrderBy(k => k.Name);
			}

			// LINQ ordering is deferred, so the key lambdas run here while the old list is
			// enumerated, before the field is reassigned. OrderBy is stable, so rows equal on
			// every key keep their previous relative order in filteredSymbols.
			filteredSymbols = tmp.ToList();
		}
	}
}
