/*
 * Reorders the panel's cached symbol list so that it matches the sort columns currently set on the
 * grid. ApplyColumnSorting walks the grid's sort columns in order and builds one LINQ ordering
 * chain from them. The first usable column starts the chain with OrderBy or OrderByDescending, and
 * each later one adds a ThenBy or ThenByDescending key. If no column adds a key, the list is
 * sorted by Symbol ascending. The result replaces cachedSymbols, so cachedSymbols must already be
 * loaded before this runs; the shown code reorders that list and does not touch any grid rows.
 */
#region

using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

// ReSharper disable StringLiteralTypo
// ReSharper disable CommentTypo

// ReSharper disable SpecifyACultureInStringConversionExplicitly

// ReSharper disable UnusedVariable
// ReSharper disable InconsistentNaming
// ReSharper disable LocalizableElement
#endregion

#pragma warning disable 683

namespace App.Login
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		/// Turns the grid's sort state into a new order for cachedSymbols. Only columns with a
		/// direction other than None and a GenericColumnTag whose columnID maps to a handled
		/// SecuritiesColumns value add a key; all other columns are ignored.
		/// </summary>
		private void ApplyColumnSorting()
		{
			// With no cached list there is nothing to reorder, so the method returns and
			// cachedSymbols stays null.
			if (cachedSymbols == null)
			{
				return;
			}

			// A null SortColumns collection also returns early, so the existing order is kept and
			// the Symbol fallback near the end is not applied.
			if (grid.SortColumns == null)
			{
				return;
			}

			// A null value here means no key has been chosen yet; whether it is null decides if
			// the next key starts a new ordering or extends the current one.
			IOrderedEnumerable<PreloadedSymbolData> ordered = null;
			// The order of SortColumns sets key priority. For example, TICKNAME ascending followed
			// by EXPIRY descending gives OrderBy(TickName).ThenByDescending(Expiry), so rows with
			// equal TickName are ordered by later Expiry first.
			foreach (var column in grid.SortColumns)
			{
				// Null entries in the collection are skipped and do not use up the primary key
				// slot.
				if (column == null)
				{
					continue;
				}

				// This is a hard cast, so an entry that is not a GridColumn throws
				// InvalidCastException instead of being skipped.
				var SGrow = (GridColumn)column;
				// A column marked None adds no key, so the next sorted column can still become the
				// primary key.
				if (SGrow.SortDirection == SortDirection.None)
				{
					continue;
				}

				// The tag carries the column's identity, so an untagged column cannot be matched
				// to a field and is skipped.
				if (!(SGrow.Tag is GenericColumnTag tag))
				{
					continue;
				}

				// Any columnID with no case below leaves the switch without adding a key, and
				// ordered keeps its previous value.
				switch ((SecuritiesColumns)tag.columnID)
				{
					case SecuritiesColumns.TICKNAME:
						// None was already filtered out, so the else branch handles descending
						// order.
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							// The first key must come from OrderBy on the source list, because
							// ThenBy needs an ordering that already exists.
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.TickName);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.TickName);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.TickName);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.TickName);
							}
						}

						break;
					// Every case follows the same four-way pattern: ascending or descending,
					// crossed with starting the chain or extending it. A new sortable column needs
					// a case written the same way.
					case SecuritiesColumns.TICKID:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.TickId);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.TickId);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.TickId);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.TickId);
							}
						}

						break;
					case SecuritiesColumns.SECTORNAME:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.SectorName);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.SectorName);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.SectorName);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.SectorName);
							}
						}

						break;
					case SecuritiesColumns.SECTORID:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.SectorId);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.SectorId);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.SectorId);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.SectorId);
							}
						}

						break;
					// The Expiry values are compared with the default comparer for their type, in
					// the same way as every other key in this method.
					case SecuritiesColumns.EXPIRY:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.Expiry);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.Expiry);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.Expiry);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.Expiry);
							}
						}

						break;
					// UseBidAsk is ordered with its type's default comparer, like the other keys.
					case SecuritiesColumns.USEBIDASK:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.UseBidAsk);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.UseBidAsk);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.UseBidAsk);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.UseBidAsk);
							}
						}

						break;
					case SecuritiesColumns.ISIN:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.Isin);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.Isin);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.Isin);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.Isin);
							}
						}

						break;
					// PointValue follows the same rule: it is the primary key if no earlier column
					// has set one, and a tie-breaker otherwise.
					case SecuritiesColumns.POINTVALUE:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.PointValue);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.PointValue);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.PointValue);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.PointValue);
							}
						}

						break;
					case SecuritiesColumns.CATEGORYNAME:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.CategoryName);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.CategoryName);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.CategoryName);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.CategoryName);
							}
						}

						break;
					case SecuritiesColumns.CATEGORYID:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.CategoryId);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.CategoryId);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.CategoryId);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.CategoryId);
							}
						}

						break;
					// If the same column is listed twice, the second pass adds a ThenBy on a key
					// that is already sorted, which does not change the result.
					case SecuritiesColumns.CURRENCYNAME:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.CurrencyName);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.CurrencyName);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.CurrencyName);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.CurrencyName);
							}
						}

						break;
					case SecuritiesColumns.CURRENCYID:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.CurrencyId);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.CurrencyId);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.CurrencyId);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.CurrencyId);
							}
						}

						break;
					case SecuritiesColumns.LOTSIZE:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.LotSize);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.LotSize);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.LotSize);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.LotSize);
							}
						}

						break;
					case SecuritiesColumns.MARKETNAME:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.MarketName);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.MarketName);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.MarketName);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.MarketName);
							}
						}

						break;
					// MarketId is ordered separately from MarketName; each one is only a key when
					// its own column is sorted.
					case SecuritiesColumns.MARKETID:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.MarketId);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.MarketId);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.MarketId);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.MarketId);
							}
						}

						break;
					// Sorting the Symbol column explicitly puts it in the key chain at its
					// position in SortColumns, instead of relying on the fallback below.
					case SecuritiesColumns.SYMBOL:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.Symbol);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.Symbol);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.Symbol);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.Symbol);
							}
						}

						break;
					case SecuritiesColumns.OWNER:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.Owner);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.Owner);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.Owner);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.Owner);
							}
						}

						break;
					// SymbolId can be used as a tie-breaker when it comes after another sorted
					// column.
					case SecuritiesColumns.SYMBOLID:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.SymbolId);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.SymbolId);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.SymbolId);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.SymbolId);
							}
						}

						break;
					// HasOptions is the last handled column; any columnID after it falls through
					// without a key.
					case SecuritiesColumns.HASOPTIONS:
						if (SGrow.SortDirection == SortDirection.Ascending)
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderBy(c => c.HasOptions);
							}
							else
							{
								ordered = ordered.ThenBy(c => c.HasOptions);
							}
						}
						else
						{
							if (ordered == null)
							{
								ordered = cachedSymbols.OrderByDescending(c => c.HasOptions);
							}
							else
							{
								ordered = ordered.ThenByDescending(c => c.HasOptions);
							}
						}

						break;
				}
			}

			// When no column added a key, for example because every column is None or untagged,
			// Symbol ascending is used so the list still has a defined order.
			if (ordered == null)
			{
				ordered = cachedSymbols.OrderBy(c => c.Symbol);
			}

			// The LINQ ordering is deferred until this call, so the sort runs here over the old
			// list. Enumerable.OrderBy is stable, so rows that tie on every key keep the order
			// they had in the previous cachedSymbols.
			cachedSymbols = ordered.ToList();
		}
	}
}

#pragma warning restore 683
