/*
 * Reorders the panel's filteredSymbols list to match the multi-column sort currently set on
 * symbolGrid. SortSymbols walks the grid's SortColumns in order and maps each column to a property
 * of PreloadedSymbolData through the numeric columnID in its GenericColumnTag. From these it
 * builds one LINQ chain: the first usable column starts it with OrderBy or OrderByDescending, and
 * each later one adds a ThenBy or ThenByDescending tie-breaker. When no column yields a key, the
 * list is ordered by SortName ascending. The chain runs once through ToList and the result
 * replaces filteredSymbols, so readers of that field see the new order only after this call
 * returns.
 */
using System.Linq;
using System.Windows.Forms;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Its only effect is replacing filteredSymbols with a newly built list; the grid's own
        /// sort settings are read but never changed. Rows are only reordered, never added or
        /// removed, so the count stays the same.
        /// </summary>
        private void SortSymbols()
        {
            // With no list there is nothing to reorder, so the method exits and filteredSymbols
            // stays null.
            if (filteredSymbols == null)
                return;

            // A null SortColumns collection also exits early, before the SortName fallback, so the
            // list keeps whatever order it had. An empty collection, by contrast, falls through to
            // that fallback below.
            if (symbolGrid.SortColumns == null)
                return;

            // Held as object and cast back with as at each use. It stays null until the first
            // recognised column starts the chain, and later cases use that null to choose between
            // OrderBy and ThenBy.
            object sorted = null;

            // Iteration order sets priority: the first usable column is the primary key, and each
            // later one only breaks ties left by those before it. Example: Market ascending then
            // Name descending yields OrderBy(Market).ThenByDescending(Name).
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in symbolGrid.SortColumns)
            {
                // Null entries are skipped rather than ending the loop, so later columns still
                // take part.
                if (column == null)
                    continue;

                // A column listed with SortDirection None adds no key, and the next column that
                // has a direction takes its place in the chain.
                if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.None)
                    continue;

                // The as cast yields null when Tag is unset or holds some other type, and the next
                // check turns that into a skip.
                object columnTag = column.Tag as beeUI.GenericColumnTag;

                // Columns without a GenericColumnTag are ignored, so a grid column that has none
                // never takes part in sorting.
                if (!(columnTag is beeUI.GenericColumnTag))
                    continue;

                // columnID is cast to SecuritiesColumns and matched against the listed members. A
                // value with no case here leaves sorted untouched, so that column is silently
                // ignored. Every case follows the same pattern and differs only in the property
                // used as the key.
                switch ((SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)((columnTag as beeUI.GenericColumnTag).columnID))
                {
                    // Each case sorts on the same-named PreloadedSymbolData property, compared
                    // with the default comparer for that property's type.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Category:
                        // Null here means no earlier column has contributed, so this column
                        // becomes the primary key.
                        if (sorted == null)
                        {
                            // Only Ascending selects the ascending operator. Because None was
                            // already filtered out, any other direction that reaches this point is
                            // sorted descending.
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Category);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Category);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Category);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Category);
                        // The case ends after adding exactly one key. If SortColumns listed the
                        // same column twice, the second copy would add a redundant ThenBy on the
                        // same key, which leaves the order unchanged.
                        break;

                    // CategoryId is a separate column from Category, so the two can be sorted
                    // independently or chained, for example Category ascending with CategoryId
                    // descending as its tie-breaker.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CategoryId:
                        // Whichever of Category and CategoryId appears first in SortColumns takes
                        // this branch and becomes primary.
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.CategoryId);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.CategoryId);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.CategoryId);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.CategoryId);
                        break;

                    // Example: with Currency values B, A, B and Currency as the only ascending
                    // sort column, OrderBy yields A, B, B. The two B rows keep their relative
                    // order from filteredSymbols because LINQ ordering is stable.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Currency:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Currency);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Currency);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Currency);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Currency);
                        break;

                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CurrencyId:
                        // The later-column branch below casts sorted back to IOrderedEnumerable.
                        // That cast cannot yield null here, because sorted is only ever assigned
                        // from OrderBy, OrderByDescending, ThenBy or ThenByDescending.
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.CurrencyId);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.CurrencyId);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.CurrencyId);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.CurrencyId);
                        break;

                    // Nothing is evaluated while the chain is built: these calls only record the
                    // key selector, and Expiry values are compared once, during the final ToList.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Expiry:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Expiry);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Expiry);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Expiry);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Expiry);
                        break;

                    // Keys are compared with the default comparer of the property's type, so
                    // HasOptions values follow that type's natural ordering rather than any
                    // grid-specific rule.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.HasOptions:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.HasOptions);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.HasOptions);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.HasOptions);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.HasOptions);
                        break;

                    // When a key such as Isin is a string, the default string comparer is
                    // culture-sensitive and places null before any non-null value in ascending
                    // order.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Isin:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Isin);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Isin);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Isin);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Isin);
                        break;

                    // Descending example: LotSize values 100, 1 and 10 with a Descending column
                    // give 100, 10, 1 when LotSize is primary. As a later column, it only reorders
                    // rows within groups that are equal on the earlier keys.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.LotSize:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.LotSize);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.LotSize);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.LotSize);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.LotSize);
                        break;

                    // Example of a later column: after Category ascending, rows that share a
                    // Category are reordered by Market, while rows with different Category values
                    // keep the order Category gave them.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Market:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Market);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Market);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Market);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Market);
                        break;

                    // This sorts by the stored MarketId value on each row, independent of the
                    // Market key handled above.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MarketId:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.MarketId);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.MarketId);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.MarketId);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.MarketId);
                        break;

                    // Name is a different key from the SortName used by the fallback below.
                    // Choosing the Name column replaces that fallback entirely rather than adding
                    // to it.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Name:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Name);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Name);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Name);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Name);
                        break;

                    // Skipped or unrecognised columns do not shift this column's role: it becomes
                    // primary if it is the first to reach a case, whatever its position in
                    // SortColumns.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.OwnerId:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.OwnerId);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.OwnerId);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.OwnerId);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.OwnerId);
                        break;

                    // Descending order comes from OrderByDescending or ThenByDescending, not from
                    // reversing an ascending result, so rows with equal PointValue still keep
                    // their incoming relative order.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.PointValue:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.PointValue);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.PointValue);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.PointValue);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.PointValue);
                        break;

                    // An empty or single-row list still runs through this case. OrderBy on it
                    // simply yields the same rows, so no special handling is needed.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Sector:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Sector);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Sector);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Sector);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Sector);
                        break;

                    // Three-column example: Sector ascending, SectorId descending, Symbol
                    // ascending produce OrderBy(Sector).ThenByDescending(SectorId).ThenBy(Symbol).
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SectorId:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.SectorId);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.SectorId);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.SectorId);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.SectorId);
                        break;

                    // Toggling this column's direction only swaps between the two operators below.
                    // The rest of the chain is rebuilt identically on the next call, since sorted
                    // starts fresh every time.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Symbol:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Symbol);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Symbol);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Symbol);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Symbol);
                        break;

                    // Each call rebuilds the chain from the current list. Sorting an already
                    // sorted filteredSymbols again with the same columns therefore gives the same
                    // order, because the sort is stable.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.Tick:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.Tick);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.Tick);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.Tick);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.Tick);
                        break;

                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TickId:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.TickId);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.TickId);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.TickId);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.TickId);
                        break;

                    // This is the last matched member. SecuritiesColumns values without a case
                    // fall out of the switch with no effect, and the loop moves on to the next
                    // grid column.
                    case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.UseBidAsk:
                        if (sorted == null)
                        {
                            if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                sorted = filteredSymbols.OrderBy(item => item.UseBidAsk);
                            else
                                sorted = filteredSymbols.OrderByDescending(item => item.UseBidAsk);
                        }
                        else
                        if (column.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenBy(item => item.UseBidAsk);
                        else
                            sorted = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ThenByDescending(item => item.UseBidAsk);
                        break;
                }
            }

            // Reached when SortColumns is empty or none of its entries produced a key, for example
            // when all have direction None, lack a tag, or carry an unmatched columnID. SortName
            // ascending is then the default order; it is never added as a tie-breaker after
            // user-chosen columns.
            if (sorted == null)
                sorted = filteredSymbols.OrderBy(item => item.SortName);

            // ToList runs the whole chain once and builds a new list, so filteredSymbols holds
            // concrete, already-sorted rows rather than a deferred query that would re-sort on
            // every enumeration.
            filteredSymbols = (sorted as IOrderedEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData>).ToList();
        }
    }
}
