/*
 * Reorders the control's filtered symbol list so it matches the sort state of the SuperGrid's
 * primary grid. ApplyColumnSorting walks the grid's sort columns in their listed order and maps
 * each sorted column's tag ID to one PreloadedSymbolData property. It chains those keys into one
 * LINQ ordering: the first recognised column becomes the primary key and each later one a
 * tie-breaker. When no column contributes a key, the list falls back to ascending order by Name.
 * The ordering is materialised and written back into filteredSymbols, so code that reads that
 * field after the call sees the new order.
 */
using beeUI;
using static SymbolManagerConnector.UnderlyingGrid;
using System.Linq;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds the ordering in the local f. It stays null until the first usable sort column is
        /// found, and after that it always holds an IOrderedEnumerable&lt;PreloadedSymbolData&gt;.
        /// Each case below tests that null-or-ordered state to decide whether to start a new
        /// ordering or extend the current one. Example: sort columns MARKET ascending then NAME
        /// descending yield filteredSymbols.OrderBy(MarketName).ThenByDescending(Name).
        /// </summary>
        private void ApplyColumnSorting()
        {
            // With no list there is nothing to reorder. Returning here also keeps the LINQ calls
            // below from running on a null source, and the field stays null.
            if (filteredSymbols == null)
            {
                return;
            }

            // A null sort collection leaves filteredSymbols in its current order. An empty
            // collection behaves differently: it reaches the end of the method and triggers the
            // Name fallback.
            if (superGrid.PrimaryGrid.SortColumns == null)
            {
                return;
            }

            // Typed as object so one variable can carry both the not-yet-started state (null) and
            // the growing ordered chain. The chain stays deferred and does no comparing until
            // ToList runs at the end.
            object f = null;
            // The order of this collection sets key priority. Earlier columns are compared first,
            // and later ones only break ties among rows that are equal on every earlier key.
            foreach (object item in superGrid.PrimaryGrid.SortColumns)
            {
                // Entries that are not grid columns are skipped and leave the chain as it is.
                if (!(item is DevComponents.DotNetBar.SuperGrid.GridColumn gc))
                {
                    continue;
                }

                // A column listed with no direction adds no key, so the next directed column can
                // still become the primary key.
                if (gc.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.None)
                {
                    continue;
                }

                // Every branch below treats Ascending as ascending and any other remaining
                // direction as descending.
                DevComponents.DotNetBar.SuperGrid.SortDirection sd = gc.SortDirection;
                // Columns whose Tag is not a GenericColumnTag are ignored, and so are IDs that
                // match none of the cases. If every column is ignored this way, f stays null and
                // the Name fallback applies.
                if (gc.Tag is beeUI.GenericColumnTag colTag)
                {
                    // Each case has the same shape and differs only in the key selector. While f
                    // is null it starts the ordering from filteredSymbols with OrderBy or
                    // OrderByDescending; otherwise it appends ThenBy or ThenByDescending to the
                    // existing chain. A new column needs a case of this same shape. Calling
                    // OrderBy when f is already set would throw away the earlier keys instead of
                    // adding a tie-breaker.
                    switch ((SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)colTag.columnID)
                    {
                        // Sorts by the category's name. CATEGORY_ID below is a separate column
                        // keyed on the ID, so the two can put the same rows in different orders.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CATEGORY:
                            // The as-casts in the else branch act on a non-null f that was only
                            // ever assigned from OrderBy, OrderByDescending, ThenBy or
                            // ThenByDescending. All of these return IOrderedEnumerable, so the
                            // cast always succeeds here.
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.CategoryName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CategoryName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.CategoryName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CategoryName))
                                          );
                            break;
                        // Keys on CategoryID rather than CategoryName, and competes for priority
                        // like any other column.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CATEGORY_ID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.CategoryID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CategoryID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.CategoryID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CategoryID))
                                          );
                            break;
                        // Currency name here; the next case keys on CurrencyID.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CURRENCY:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CURRENCY_ID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.CurrencyID))
                                          );
                            break;
                        // Like every key in this switch, Expiry is compared with the default
                        // comparer for its property type. No custom comparer is passed anywhere,
                        // so that type decides what ascending means.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.EXPIRY:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.Expiry)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Expiry))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.Expiry)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Expiry))
                                          );
                            break;
                        // HasOptions is keyed on the raw property value in the same way as the
                        // text and ID columns. The same holds for USE_BIDASK further down.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.HAS_OPTIONS:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.HasOptions)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.HasOptions))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.HasOptions)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.HasOptions))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.ISIN:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.Isin)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Isin))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.Isin)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Isin))
                                          );
                            break;
                        // LotSize and POINT_VALUE below are keyed directly on their properties,
                        // with no conversion before comparison.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.LOT_SIZE:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.LotSize)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.LotSize))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.LotSize)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.LotSize))
                                          );
                            break;
                        // MARKET keys on MarketName and MARKET_ID on MarketID. The category,
                        // currency, sector and tick column pairs follow the same name-versus-ID
                        // split.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MARKET:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.MarketName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.MarketName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.MarketName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.MarketName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MARKET_ID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.MarketID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.MarketID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.MarketID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.MarketID))
                                          );
                            break;
                        // An explicit NAME column uses the same key as the fallback after the
                        // loop. Here, though, its direction follows the column, and it can sit at
                        // any position in the key priority.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.NAME:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.Name)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Name))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.Name)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Name))
                                          );
                            break;
                        // Owner is used as a key exactly as stored on each row.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.OWNER:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.Owner)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Owner))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.Owner)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Owner))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.POINT_VALUE:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.PointValue)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.PointValue))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.PointValue)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.PointValue))
                                          );
                            break;
                        // Sector name here; SECTOR_ID below keys on SectorID.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SECTOR:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.SectorName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.SectorName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.SectorName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.SectorName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SECTOR_ID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.SectorID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.SectorID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.SectorID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.SectorID))
                                          );
                            break;
                        // Two rows equal on every chosen key keep their relative order from
                        // filteredSymbols, because LINQ's OrderBy, ThenBy and their descending
                        // forms are stable sorts.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.Symbol)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Symbol))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.Symbol)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.Symbol))
                                          );
                            break;
                        // TICK keys on TickName, and TICK_ID in the next case keys on TickID.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TICK:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.TickName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.TickName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.TickName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.TickName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TICK_ID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.TickID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.TickID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.TickID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.TickID))
                                          );
                            break;
                        // USE_BIDASK is the last mapped column. Any SecuritiesColumns value
                        // without a case falls out of the switch and adds no key.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.USE_BIDASK:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.UseBidAsk)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.UseBidAsk))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.UseBidAsk)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.UseBidAsk))
                                          );
                            break;
                    }
                }
            }
            // f is still null here only if no column produced a key. That happens when the sort
            // collection is empty, every column is undirected, or none is mapped. Ascending Name
            // then becomes the whole ordering, so the list still ends up sorted rather than kept
            // in its previous order.
            if (f is IOrderedEnumerable<PreloadedSymbolData> == false)
                f = filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.Name);
            // ToList enumerates the deferred chain before the field is overwritten. The chain
            // reads from the list object captured when OrderBy was first called, so the field
            // receives a new list and the previous list object is not modified. An empty input
            // produces an empty list.
            filteredSymbols = ((IOrderedEnumerable<PreloadedSymbolData>)f).ToList();
        }
    }
}
