/*
 * Reorders the cached displayedSymbols list to match the sort columns currently set on the super
 * grid's primary panel. SortPreloadedSymbols walks those columns in their grid order and reads
 * each one's sort direction and the column ID stored in its GenericColumnTag. It chains one LINQ
 * ordering per recognised column onto a single query, which only runs at the end, when its result
 * replaces displayedSymbols. When no column gives a usable sort, the list is ordered by Name
 * ascending instead.
 */
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace OrderFeed
{
	internal sealed partial class SymbolBrowserControl : UserControl
	{
		/// <summary>
		/// Rebuilds displayedSymbols in place so that its order follows the grid's multi-column
		/// sort. Each active, tagged column adds one ordering key, and earlier columns take
		/// priority over later ones.
		/// </summary>
		private void SortPreloadedSymbols()
		{
			// Either precondition failing leaves displayedSymbols untouched. In that case not even
			// the Name fallback at the end is applied.
			if (displayedSymbols == null || ControlBinder.GetPrimaryGridPanel<SuperGridControl>(superGrid, 'ſ', 340).SortColumns == null)
			{
				return;
			}
			// Stays null until the first usable column is found. It then holds an
			// IOrderedEnumerable, which is cast back before each ThenBy so that later keys refine
			// the earlier order.
			object sorted = null;
			// The panel's SortColumns are enumerated in order, so the first usable column becomes
			// the primary key and each later one breaks ties left by the keys before it.
			foreach (GridColumn item in ControlBinder.GetPrimaryGridPanel<SuperGridControl>(superGrid, 'Ȕ', 575).SortColumns)
			{
				// The loop variable already has type GridColumn, so this test only skips null
				// entries.
				if (!(item is GridColumn))
				{
					continue;
				}
				SortDirection sortDirection = ControlBinder.GetColumnSortDirection<GridColumn>(item, '/', 49);
				// Columns that are in the sort list but have no direction add no key.
				if (sortDirection == SortDirection.None)
				{
					continue;
				}
				// The as-cast yields null when the tag is missing or has another type, and the
				// test below then skips the column.
				GenericColumnTag genericColumnTag = SymbolSelectionForm.GetElementTag<GridElement>(item, 785, 862) as GenericColumnTag;
				if (!(genericColumnTag is GenericColumnTag))
				{
					continue;
				}
				// Any direction other than None and Ascending sorts in descending order.
				bool ascending = sortDirection == SortDirection.Ascending;
				// The tag's columnID is read as a SecuritiesColumns value. An ID with no case
				// below is ignored, and sorted keeps whatever ordering it already had.
				switch ((SecuritiesColumns)genericColumnTag.columnID)
				{
				case SecuritiesColumns.Category:
					// Every case follows the same pattern: the first key uses OrderBy or
					// OrderByDescending on displayedSymbols, and any later key calls ThenBy or
					// ThenByDescending on the existing ordering. For example, Market ascending
					// followed by Name descending builds
					// OrderBy(MarketName).ThenByDescending(Name).
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.CategoryName) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.CategoryName)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.CategoryName) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.CategoryName)));
					break;
				case SecuritiesColumns.CategoryID:
					// Sorting uses the numeric category ID rather than the display name handled by
					// the Category case above.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.CategoryId) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.CategoryId)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.CategoryId) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.CategoryId)));
					break;
				case SecuritiesColumns.Currency:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.CurrencyName) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.CurrencyName)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.CurrencyName) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.CurrencyName)));
					break;
				case SecuritiesColumns.CurrencyID:
					// Same pattern on the currency ID, kept apart from the CurrencyName key of the
					// Currency case.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.CurrencyId) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.CurrencyId)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.CurrencyId) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.CurrencyId)));
					break;
				case SecuritiesColumns.Expiry:
					// Expiry values are compared with the default comparer for their type, like
					// every other key.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.Expiry) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.Expiry)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.Expiry) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.Expiry)));
					break;
				case SecuritiesColumns.HasOptions:
					// The HasOptions flag is used directly as the key, so rows sharing a value are
					// left for any later key to separate.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.HasOptions) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.HasOptions)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.HasOptions) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.HasOptions)));
					break;
				case SecuritiesColumns.ISIN:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.Isin) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.Isin)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.Isin) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.Isin)));
					break;
				case SecuritiesColumns.LotSize:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.LotSize) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.LotSize)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.LotSize) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.LotSize)));
					break;
				case SecuritiesColumns.Market:
					// Orders by market name. The MarketID case below orders by the ID instead.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.MarketName) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.MarketName)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.MarketName) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.MarketName)));
					break;
				case SecuritiesColumns.MarketID:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.MarketId) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.MarketId)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.MarketId) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.MarketId)));
					break;
				case SecuritiesColumns.Name:
					// Name is also the key used by the fallback ordering when no column applies.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.Name) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.Name)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.Name) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.Name)));
					break;
				case SecuritiesColumns.Owner:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.Owner) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.Owner)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.Owner) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.Owner)));
					break;
				case SecuritiesColumns.PointValue:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.PointValue) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.PointValue)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.PointValue) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.PointValue)));
					break;
				case SecuritiesColumns.Sector:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.SectorName) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.SectorName)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.SectorName) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.SectorName)));
					break;
				case SecuritiesColumns.SectorID:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.SectorId) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.SectorId)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.SectorId) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.SectorId)));
					break;
				case SecuritiesColumns.Symbol:
					// Same chaining pattern, keyed on the symbol text.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.Symbol) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.Symbol)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.Symbol) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.Symbol)));
					break;
				case SecuritiesColumns.Tick:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.TickName) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.TickName)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.TickName) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.TickName)));
					break;
				case SecuritiesColumns.TickID:
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.TickId) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.TickId)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.TickId) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.TickId)));
					break;
				case SecuritiesColumns.UseBidAsk:
					// Like HasOptions, the UseBidAsk value is the key itself, and ties are
					// resolved by later keys.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.UseBidAsk) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.UseBidAsk)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.UseBidAsk) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.UseBidAsk)));
					break;
				case SecuritiesColumns.TotalReturn:
					// Last recognised column ID. Anything beyond this case falls through the
					// switch without adding a key.
					sorted = ((sorted == null) ? (ascending ? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.TotalReturn) : displayedSymbols.OrderByDescending((PreloadedSymbolData s) => s.TotalReturn)) : (ascending ? ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenBy((PreloadedSymbolData s) => s.TotalReturn) : ((IOrderedEnumerable<PreloadedSymbolData>)sorted).ThenByDescending((PreloadedSymbolData s) => s.TotalReturn)));
					break;
				}
			}
			// LINQ orderings are deferred, so the query runs only here. It reads the list that
			// displayedSymbols referred to when the query was built, and the field is then pointed
			// at the new list. If no key was added, the rows are ordered by Name ascending.
			// OrderBy is a stable sort, so rows with equal keys keep their previous relative
			// order.
			displayedSymbols = ((IOrderedEnumerable<PreloadedSymbolData>)(sorted ?? displayedSymbols.OrderBy((PreloadedSymbolData s) => s.Name))).ToList();
		}
	}
}
