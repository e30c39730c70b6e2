/*
 * Reorders the panel's filtered symbol list to match the sort columns currently set on the
 * SuperGrid's primary grid. BuildSortedSymbolList walks those sort columns in order and maps each
 * column's tag to a SecuritiesColumns value. For each one it chains a LINQ ordering on the
 * matching PreloadedSymbolData property: the first usable column starts the ordering, and each
 * later one adds a tie-breaking key. If no column yields a key, the list is ordered by Name
 * ascending. The filteredSymbols field is both the input and the output, so whatever it holds at
 * call time is what gets sorted and then replaced.
 */
using System.Linq;
using static SymbolManagerConnector.UnderlyingGrid;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using GridColumn = DevComponents.DotNetBar.SuperGrid.GridColumn;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds one composite ordering from every active sort column, then materializes it back
        /// into filteredSymbols. Example: sort columns [Market ascending, Name descending] become
        /// filteredSymbols.OrderBy(MarketName).ThenByDescending(Name). Because Enumerable.OrderBy
        /// is a stable sort, rows that tie on every key keep their previous relative order in
        /// filteredSymbols.
        /// </summary>
        private void BuildSortedSymbolList()
        {
            // With no list there is nothing to sort, and the method leaves the field null instead
            // of creating an empty list.
            if (filteredSymbols == null)
                return;

            // A null SortColumns collection returns early, so even the default Name ordering is
            // skipped. An empty, non-null collection instead falls through the loop to the Name
            // fallback below.
            if (gridHost.Grid.PrimaryGrid.SortColumns == null)
                return;

            // A null value here means no key has been applied yet. Each case checks it to decide
            // between starting a new ordering and appending a secondary key. The query is
            // deferred, so no element is compared until ToList runs.
            IOrderedEnumerable<PreloadedSymbolData> sorted = null;
            // Enumeration order sets key priority: the first column that passes the checks below
            // is the primary key, and each later one only breaks ties left by the keys before it.
            foreach (object item in gridHost.Grid.PrimaryGrid.SortColumns)
            {
                // Entries that are not GridColumn instances are skipped without taking up a
                // priority slot.
                if (!(item is GridColumn gcol)) continue;
                // A column with no sort direction is ignored, so the next sorted column can still
                // become the primary key.
                if (gcol.SortDirection == SortDirection.None)
                    continue;

                // Only columns tagged with a GenericColumnTag carry a column id. Other columns
                // cannot be mapped to a property and are skipped.
                if (!(gcol.Tag is GenericColumnTag gh)) continue;
                // The tag's numeric id is cast to SecuritiesColumns. An id with no matching case
                // reaches the default branch and adds no key. Every case below has the same shape
                // and differs only in the property used as the key.
                switch ((SecuritiesColumns)gh.columnID)
                {
                    // Category sorts by the CategoryName text, not by the numeric CategoryID,
                    // which has its own case.
                    case SecuritiesColumns.Category:
                        {
                            // The type test fails only while sorted is still null, so this branch
                            // runs when an earlier column already supplied a key. It then appends
                            // this column as a tie-breaker.
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                // Any direction other than Ascending is treated as descending.
                                // None was already filtered out above.
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.CategoryName);
                                else
                                    sorted = sorted.ThenByDescending(i => i.CategoryName);
                            }
                            else
                            {
                                // This column is the first usable one, so the ordering starts from
                                // the unsorted filteredSymbols.
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.CategoryName);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.CategoryName);
                            }
                        }
                        break;

                    // Orders by the category id value rather than the display name, so this can
                    // differ from the Category column.
                    case SecuritiesColumns.CategoryID:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.CategoryID);
                                else
                                    sorted = sorted.ThenByDescending(i => i.CategoryID);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.CategoryID);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.CategoryID);
                            }
                        }
                        break;

                    // Currency sorts by CurrencyName, and CurrencyID below sorts by the id.
                    case SecuritiesColumns.Currency:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.CurrencyName);
                                else
                                    sorted = sorted.ThenByDescending(i => i.CurrencyName);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.CurrencyName);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.CurrencyName);
                            }
                        }
                        break;

                    // Orders by CurrencyID, using the default comparer of its type.
                    case SecuritiesColumns.CurrencyID:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.CurrencyID);
                                else
                                    sorted = sorted.ThenByDescending(i => i.CurrencyID);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.CurrencyID);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.CurrencyID);
                            }
                        }
                        break;

                    // Expiry is compared with the default comparer of the property's type, so the
                    // resulting order follows that type's own comparison.
                    case SecuritiesColumns.Expiry:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.Expiry);
                                else
                                    sorted = sorted.ThenByDescending(i => i.Expiry);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.Expiry);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.Expiry);
                            }
                        }
                        break;

                    // HasOptions is used directly as the key, so rows are grouped by its value,
                    // with the groups ordered by that value's default comparer.
                    case SecuritiesColumns.HasOptions:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.HasOptions);
                                else
                                    sorted = sorted.ThenByDescending(i => i.HasOptions);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.HasOptions);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.HasOptions);
                            }
                        }
                        break;

                    // Orders by the ISIN property as stored, with no normalization of case or
                    // whitespace before comparing.
                    case SecuritiesColumns.ISIN:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.ISIN);
                                else
                                    sorted = sorted.ThenByDescending(i => i.ISIN);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.ISIN);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.ISIN);
                            }
                        }
                        break;

                    // Orders by LotSize as the key.
                    case SecuritiesColumns.LotSize:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.LotSize);
                                else
                                    sorted = sorted.ThenByDescending(i => i.LotSize);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.LotSize);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.LotSize);
                            }
                        }
                        break;

                    // Market sorts by MarketName, while MarketID below sorts by the id.
                    case SecuritiesColumns.Market:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.MarketName);
                                else
                                    sorted = sorted.ThenByDescending(i => i.MarketName);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.MarketName);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.MarketName);
                            }
                        }
                        break;

                    // Orders by MarketID.
                    case SecuritiesColumns.MarketID:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.MarketID);
                                else
                                    sorted = sorted.ThenByDescending(i => i.MarketID);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.MarketID);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.MarketID);
                            }
                        }
                        break;

                    // Uses the same Name key as the fallback below. When Name is the only active
                    // column, the result matches the fallback in ascending order.
                    case SecuritiesColumns.Name:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.Name);
                                else
                                    sorted = sorted.ThenByDescending(i => i.Name);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.Name);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.Name);
                            }
                        }
                        break;

                    // Orders by the Owner property.
                    case SecuritiesColumns.Owner:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.Owner);
                                else
                                    sorted = sorted.ThenByDescending(i => i.Owner);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.Owner);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.Owner);
                            }
                        }
                        break;

                    // Orders by PointValue.
                    case SecuritiesColumns.PointValue:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.PointValue);
                                else
                                    sorted = sorted.ThenByDescending(i => i.PointValue);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.PointValue);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.PointValue);
                            }
                        }
                        break;

                    // Sector sorts by SectorName, and SectorID below sorts by the id.
                    case SecuritiesColumns.Sector:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.SectorName);
                                else
                                    sorted = sorted.ThenByDescending(i => i.SectorName);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.SectorName);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.SectorName);
                            }
                        }
                        break;

                    // Orders by SectorID.
                    case SecuritiesColumns.SectorID:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.SectorID);
                                else
                                    sorted = sorted.ThenByDescending(i => i.SectorID);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.SectorID);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.SectorID);
                            }
                        }
                        break;

                    // Orders by the Symbol property.
                    case SecuritiesColumns.Symbol:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.Symbol);
                                else
                                    sorted = sorted.ThenByDescending(i => i.Symbol);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.Symbol);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.Symbol);
                            }
                        }
                        break;

                    // Tick sorts by TickName, and TickID below sorts by the id.
                    case SecuritiesColumns.Tick:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.TickName);
                                else
                                    sorted = sorted.ThenByDescending(i => i.TickName);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.TickName);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.TickName);
                            }
                        }
                        break;

                    // Orders by TickID.
                    case SecuritiesColumns.TickID:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.TickID);
                                else
                                    sorted = sorted.ThenByDescending(i => i.TickID);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.TickID);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.TickID);
                            }
                        }
                        break;

                    // UseBidAsk, like HasOptions, groups rows by the property value.
                    case SecuritiesColumns.UseBidAsk:
                        {
                            if (sorted is IOrderedEnumerable<PreloadedSymbolData>)
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = sorted.ThenBy(i => i.UseBidAsk);
                                else
                                    sorted = sorted.ThenByDescending(i => i.UseBidAsk);
                            }
                            else
                            {
                                if (gcol.SortDirection == SortDirection.Ascending)
                                    sorted = filteredSymbols.OrderBy(i => i.UseBidAsk);
                                else
                                    sorted = filteredSymbols.OrderByDescending(i => i.UseBidAsk);
                            }
                        }
                        break;

                    // Unrecognized column ids add no key and do not take a priority slot. Any
                    // column that should be sortable needs its own case above, or clicking it
                    // changes nothing in this list.
                    default: break;
                }
            }

            // Runs only when no sort column produced a key, for example when every column is
            // unsorted or untagged. When keys were applied, Name is not added as a final
            // tie-breaker.
            if (sorted == null)
                sorted = filteredSymbols.OrderBy(i => i.Name);

            // ToList runs the whole query over the current list before the field is reassigned, so
            // replacing filteredSymbols here does not disturb the enumeration. If a key selector
            // throws, for example on a null element, the exception surfaces here and
            // filteredSymbols keeps its previous contents.
            filteredSymbols = sorted.ToList();

        }
    }
}
