using beeUI;
using static SymbolManagerConnector.UnderlyingGrid;
using System.Linq;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Reorders filteredSymbols in place by the grid's active sort columns. The order of
        /// SortColumns sets key priority: the first active column is the primary key and each later
        /// one only breaks ties left by the ones before it. LINQ ordering is stable, so rows equal
        /// on every key keep their incoming order.
        /// </summary>
        private void ApplyColumnSorting()
        {
            // Nothing is loaded yet, so there is nothing to order and the field is left null.
            if (filteredSymbols == null)
            {
                return;
            }

            // Without a sort column collection the current order is kept as it is, and the
            // fallback to ordering by name does not run either.
            if (superGrid.PrimaryGrid.SortColumns == null)
            {
                return;
            }

            // Holds the ordering built so far. It stays null until the first sortable column is
            // found, and that null is what decides between starting a new ordering (OrderBy) and
            // extending it (ThenBy).
            object f = null;
            // For example, market ascending followed by expiry descending builds
            // OrderBy(marketName).ThenByDescending(expiry).
            foreach (object item in superGrid.PrimaryGrid.SortColumns)
            {
                // Entries that are not grid columns add no key and do not count toward the primary
                // position.
                if (!(item is DevComponents.DotNetBar.SuperGrid.GridColumn gc))
                {
                    continue;
                }

                // A column listed without a direction adds no key, so the next active column can
                // still become the primary key.
                if (gc.SortDirection == DevComponents.DotNetBar.SuperGrid.SortDirection.None)
                {
                    continue;
                }

                // Any direction other than Ascending is treated as descending in the branches
                // below.
                DevComponents.DotNetBar.SuperGrid.SortDirection sd = gc.SortDirection;
                // Columns without a GenericColumnTag, or with a columnID that no case below
                // handles, are skipped, just like unsorted columns.
                if (gc.Tag is beeUI.GenericColumnTag colTag)
                {
                    // Each case uses the same pattern with a different key. Some columns order by
                    // a name field (categoryName, currencyName, marketName, sectorName, tickName)
                    // rather than by the matching ID, and the ID columns have their own cases. A
                    // new column needs its own case here or it will never take part in ordering.
                    switch ((SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)colTag.columnID)
                    {
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.category:
                            // Once f is non-null it always holds the result of an OrderBy or
                            // ThenBy call, so the cast for ThenBy always has an ordered sequence
                            // to extend.
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.categoryName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.categoryName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.categoryName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.categoryName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.categoryID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.categoryID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.categoryID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.categoryID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.categoryID))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.currency:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.currencyName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.currencyName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.currencyName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.currencyName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.currencyID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.currencyID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.currencyID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.currencyID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.currencyID))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.expiry:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.expiry)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.expiry))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.expiry)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.expiry))
                                          );
                            break;
                        // Boolean keys use the default comparer, so an ascending sort places false
                        // before true.
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.hasOptions:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.hasOptions)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.hasOptions))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.hasOptions)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.hasOptions))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.isin:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.isin)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.isin))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.isin)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.isin))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.lotSize:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.lotSize)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.lotSize))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.lotSize)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.lotSize))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.market:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.marketName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.marketName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.marketName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.marketName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.marketID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.marketID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.marketID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.marketID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.marketID))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.name:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.name)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.name))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.name)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.name))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.owner:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.owner)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.owner))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.owner)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.owner))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.pointValue:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.pointValue)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.pointValue))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.pointValue)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.pointValue))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.sector:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.sectorName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.sectorName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.sectorName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.sectorName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.sectorID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.sectorID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.sectorID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.sectorID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.sectorID))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.symbol:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.symbol)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.symbol))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.symbol)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.symbol))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.tick:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.tickName)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.tickName))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.tickName)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.tickName))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.tickID:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.tickID)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.tickID))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.tickID)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.tickID))
                                          );
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.useBidAsk:
                            f = (f == null) ? ((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.useBidAsk)
                                          : filteredSymbols.OrderByDescending(_PreloadedSymbolData => _PreloadedSymbolData.useBidAsk))
                                          : (((sd == DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending)
                                          ? (f as IOrderedEnumerable<PreloadedSymbolData>).ThenBy(_PreloadedSymbolData => _PreloadedSymbolData.useBidAsk)
                                          : (f as IOrderedEnumerable<PreloadedSymbolData>).ThenByDescending(_PreloadedSymbolData => _PreloadedSymbolData.useBidAsk))
                                          );
                            break;
                    }
                }
            }
            // This fallback runs only when no column contributed a key. It then orders by name
            // alone. It does not break ties after a column sort.
            if (f is IOrderedEnumerable<PreloadedSymbolData> == false)
                f = filteredSymbols.OrderBy(_PreloadedSymbolData => _PreloadedSymbolData.name);
            // The ordering is deferred until ToList runs it. OrderBy read filteredSymbols when it
            // was called, so this query runs over the previous sequence, and writing the result
            // back to the same field does not feed the new list into its own sort. Reference-type
            // keys that are null go first in ascending order under the default comparer.
            filteredSymbols = ((IOrderedEnumerable<PreloadedSymbolData>)f).ToList();
        }
    }
}
