/*
 * Reorders the panel's displayedSymbols list to match the sort columns currently set on
 * symbolGrid's primary grid. BuildSortedSymbols walks PrimaryGrid.SortColumns in order and maps
 * each column's GenericColumnTag.columnID to a SecuritiesColumns value. It chains one LINQ
 * ordering key per column, reading each key through a method on FilterDelegateCache.Instance. The
 * first usable column starts the chain with OrderBy or OrderByDescending, and every later one
 * extends it with ThenBy or ThenByDescending. When no column yields a key, the list is ordered by
 * ReadNameText, and the result replaces displayedSymbols, so callers see the new order only after
 * the call returns.
 */
using System.Linq;
using System.Windows.Forms;
using beeUI;

using DevComponents.DotNetBar.SuperGrid;

using static SymbolManagerConnector.UnderlyingGrid;
namespace AccountsDetails
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Builds one composite ordering from the grid's sort columns and stores a sorted copy back
        /// in displayedSymbols. The old list is not reordered in place, so code that still holds a
        /// reference to it keeps the old order and must read displayedSymbols again after this
        /// returns.
        /// </summary>
        private void BuildSortedSymbols()
        {
            // With no list to sort, the method returns without touching displayedSymbols, so a
            // null field stays null rather than becoming an empty list.
            if (displayedSymbols == null)
                return;
            // A null SortColumns collection returns before the ReadNameText fallback below, so the
            // existing order is kept as it is. An empty collection instead falls through and is
            // sorted by ReadNameText.
            if (symbolGrid.PrimaryGrid.SortColumns == null)
                return;

            // Stays null until the first column that matches a case below. That null check decides
            // whether a column starts the chain with OrderBy or extends it with ThenBy.
            IOrderedEnumerable<PreloadedSymbolData> sorted = null;
            // Collection order sets precedence: the first matching column is the primary key, and
            // later ones only break its ties. Items are read as object and cast below, so anything
            // that is not a GridColumn adds no key.
            foreach (object item in symbolGrid.PrimaryGrid.SortColumns)
            {
                // A failed cast gives null, which the next check skips instead of throwing.
                GridColumn column = item as GridColumn;
                // A column with SortDirection.None is skipped here, so it never takes the primary
                // slot, and the next sorted column becomes the primary key instead.
                if (column == null || column.SortDirection == SortDirection.None)
                    continue;
                // Only columns tagged with a GenericColumnTag carry a columnID to map; untagged
                // columns add no key.
                GenericColumnTag tag = column.Tag as GenericColumnTag;
                if (tag == null)
                    continue;
                // Any direction other than Ascending that reaches this point is treated as
                // descending, since None was already filtered out.
                bool ascending = column.SortDirection == SortDirection.Ascending;
                // The integer columnID is cast straight to SecuritiesColumns. An ID that matches
                // none of the cases below falls out of the switch, which has no default, adds no
                // key and leaves sorted unchanged, so a following column can still become the
                // primary key.
                switch ((SecuritiesColumns)tag.columnID)
                {
                    // Worked example: with SortColumns holding SYMBOL ascending then CATEGORY
                    // descending, the first pass finds sorted null and sets
                    // displayedSymbols.OrderBy(ReadSymbol). The second pass finds it set and
                    // appends ThenByDescending(QueryCategoryName).
                    case SecuritiesColumns.SYMBOL:
                        // Each case has this same two-level shape: a non-null sorted means a
                        // higher-priority key already exists, so this column only orders rows that
                        // tie on it.
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadSymbolCode(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadSymbolLabel(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadSymbol(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadSymbolText(symbol));
                        // Nothing is evaluated yet. The LINQ query is deferred, so the key
                        // delegates run only when ToList enumerates it at the end of the method.
                        break;
                    // The category name key is read through FilterDelegateCache.Instance for each
                    // symbol at enumeration time, not at the moment this case is chosen.
                    case SecuritiesColumns.CATEGORY:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.FetchCategoryName(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.QueryCategoryName(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetCategoryName(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadCategoryName(symbol));
                        break;
                    // ThenBy and ThenByDescending return a new ordered sequence rather than
                    // changing the previous one, which is why every branch assigns its result back
                    // to sorted.
                    case SecuritiesColumns.ISIN:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.FetchIsin(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.QueryIsin(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetIsin(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadIsin(symbol));
                        break;
                    // If EXPIRY appears twice in SortColumns, both entries are applied, and the
                    // second only orders rows that already tie on the first EXPIRY key.
                    case SecuritiesColumns.EXPIRY:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.FetchExpiry(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.QueryExpiry(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetExpiry(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadExpiry(symbol));
                        break;
                    // CATEGORY_ID and CATEGORY are separate cases, so sorting by both gives two
                    // chained keys in the order the grid lists them.
                    case SecuritiesColumns.CATEGORY_ID:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.FetchCategoryId(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.QueryCategoryId(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetCategoryId(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadCategoryId(symbol));
                        break;
                    case SecuritiesColumns.LOT_SIZE:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.FetchLotSize(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.QueryLotSize(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetLotSize(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadLotSize(symbol));
                        break;
                    case SecuritiesColumns.CURRENCY:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.FetchCurrencyName(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.QueryCurrencyName(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetCurrencyName(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadCurrencyName(symbol));
                        break;
                    case SecuritiesColumns.CURRENCY_ID:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.FetchCurrencyId(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.QueryCurrencyId(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetCurrencyId(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadCurrencyId(symbol));
                        break;
                    case SecuritiesColumns.SECTOR:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadSectorTitle(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadSectorDisplay(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadSectorName(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadSectorLabel(symbol));
                        break;
                    case SecuritiesColumns.MARKET:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadMarketName(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadMarketLabel(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.GetMarketName(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadMarketName2(symbol));
                        break;
                    case SecuritiesColumns.TICK:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadTickText(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadTickDisplay(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadTickName(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadTickLabel(symbol));
                        break;
                    // The owner, market ID, point value, sector ID and tick ID cases below keep
                    // the same pattern; only the enum value and the key read method differ.
                    case SecuritiesColumns.OWNER:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadOwnerNumber(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadOwnerIndex(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadOwnerId(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadOwnerCode(symbol));
                        break;
                    case SecuritiesColumns.NAME:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadFullName(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadShortName(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadName(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadDisplayName(symbol));
                        break;
                    case SecuritiesColumns.MARKET_ID:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadMarketNumber(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadMarketIndex(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadMarketId(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadMarketCode(symbol));
                        break;
                    case SecuritiesColumns.POINT_VALUE:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadPointValueScaled(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadPointValueCopy(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadPointValue(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadPointValueRaw(symbol));
                        break;
                    case SecuritiesColumns.SECTOR_ID:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadSectorNumber(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadSectorIndex(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadSectorId(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadSectorCode(symbol));
                        break;
                    case SecuritiesColumns.TICK_ID:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadTickNumber(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadTickIndex(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadTickId(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadTickCode(symbol));
                        break;
                    case SecuritiesColumns.HAS_OPTIONS:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.QueryHasOptions(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.LoadHasOptions(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadHasOptions(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.FetchHasOptions(symbol));
                        break;
                    case SecuritiesColumns.USE_BIDASK:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadBidAskMode(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadBidAskSetting(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadUseBidAsk(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadBidAskFlag(symbol));
                        break;
                    case SecuritiesColumns.TOTAL_RETURN:
                        if (sorted != null)
                            sorted = ascending
                                ? sorted.ThenBy(symbol => FilterDelegateCache.Instance.ReadTotalReturnMode(symbol))
                                : sorted.ThenByDescending(symbol => FilterDelegateCache.Instance.ReadTotalReturnSetting(symbol));
                        else
                            sorted = ascending
                                ? displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadTotalReturn(symbol))
                                : displayedSymbols.OrderByDescending(symbol => FilterDelegateCache.Instance.ReadTotalReturnFlag(symbol));
                        break;
                }
            }

            // Reached when SortColumns is empty or none of its entries gave a key. The list is
            // then ordered by ReadNameText ascending, so a grid with no active sort still shows
            // rows in name order.
            if (sorted == null)
                sorted = displayedSymbols.OrderBy(symbol => FilterDelegateCache.Instance.ReadNameText(symbol));
            // ToList runs the whole query now and stores a new list. LINQ ordering is stable, so
            // rows equal on every key keep their relative order from the previous
            // displayedSymbols, and an empty source gives an empty list.
            displayedSymbols = sorted.ToList();
        }
    }
}
