/*
 * Reorders the panel's preloaded symbol list to match the sort columns of the grid. ApplySortOrder
 * walks the grid's sort columns in order and passes each usable one to SortBy, which chains one
 * LINQ key after another. The first key becomes the primary ordering and later keys only break
 * ties. If no key applies, the list falls back to ascending Name order. The result replaces
 * PreloadedSymbols as a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;

namespace App.Trading
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		private void ApplySortOrder()
		{
			// With no list loaded there is nothing to reorder, so the field stays null.
			if (this.PreloadedSymbols == null)
			{
				return;
			}
			SuperGridControl grid = this.gridAccessor.Grid;
			// A null collection leaves the current order as it is, without the Name fallback.
			if (grid.SortColumns == null)
			{
				return;
			}
			// Stays null until the first usable column, which tells SortBy whether to start a new
			// ordering or add a tie-breaker.
			IOrderedEnumerable<PreloadedSymbolData> sorted = null;
			foreach (GridColumn column in grid.SortColumns)
			{
				// Skipped columns add no key and do not take a priority position.
				if (column == null || column.SortDirection == SortDirection.None)
				{
					continue;
				}
				GenericColumnTag tag = column.Tag as GenericColumnTag;
				if (tag == null)
				{
					continue;
				}
				bool ascending = column.SortDirection == SortDirection.Ascending;
				// Column IDs missing from this switch reach default and add no key, but later
				// columns can still sort.
				switch ((SecuritiesColumns)tag.columnID)
				{
					case SecuritiesColumns.CategoryName:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.CategoryName, ascending);
						break;
					case SecuritiesColumns.CategoryId:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.CategoryId, ascending);
						break;
					case SecuritiesColumns.CurrencyName:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.CurrencyName, ascending);
						break;
					case SecuritiesColumns.CurrencyId:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.CurrencyId, ascending);
						break;
					case SecuritiesColumns.Expiry:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.Expiry, ascending);
						break;
					case SecuritiesColumns.HasOptions:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.HasOptions, ascending);
						break;
					case SecuritiesColumns.Isin:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.Isin, ascending);
						break;
					case SecuritiesColumns.LotSize:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.LotSize, ascending);
						break;
					case SecuritiesColumns.MarketName:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.MarketName, ascending);
						break;
					case SecuritiesColumns.MarketId:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.MarketId, ascending);
						break;
					case SecuritiesColumns.Name:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.Name, ascending);
						break;
					case SecuritiesColumns.Owner:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.Owner, ascending);
						break;
					case SecuritiesColumns.PointValue:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.PointValue, ascending);
						break;
					case SecuritiesColumns.SectorName:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.SectorName, ascending);
						break;
					case SecuritiesColumns.SectorId:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.SectorId, ascending);
						break;
					case SecuritiesColumns.Symbol:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.Symbol, ascending);
						break;
					case SecuritiesColumns.TickName:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.TickName, ascending);
						break;
					case SecuritiesColumns.TickId:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.TickId, ascending);
						break;
					case SecuritiesColumns.UseBidAsk:
						sorted = SortBy(this.PreloadedSymbols, sorted, s => s.UseBidAsk, ascending);
						break;
					default:
						break;
				}
			}
			// Reached when no column added a key, including when SortColumns is empty.
			if (sorted == null)
			{
				sorted = this.PreloadedSymbols.OrderBy(s => s.Name);
			}
			// ToList runs the deferred query over the old list before the field is reassigned.
			// Equal keys keep their previous relative order because LINQ ordering is stable.
			this.PreloadedSymbols = sorted.ToList();
		}

		/// <summary>
		/// For columns [Symbol ascending, Expiry descending] this builds
		/// OrderBy(Symbol).ThenByDescending(Expiry). Once sorted is non-null, source is ignored.
		/// </summary>
		private static IOrderedEnumerable<PreloadedSymbolData> SortBy<TKey>(IEnumerable<PreloadedSymbolData> source, IOrderedEnumerable<PreloadedSymbolData> sorted, Func<PreloadedSymbolData, TKey> key, bool ascending)
		{
			if (sorted == null)
			{
				return ascending ? source.OrderBy(key) : source.OrderByDescending(key);
			}
			return ascending ? sorted.ThenBy(key) : sorted.ThenByDescending(key);
		}
	}
}
