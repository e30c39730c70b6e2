/*
 * Narrows the grid's list of preloaded symbols by building one lazy LINQ query over
 * displayedSymbols. Each grid column that has a filter value and filtering enabled, and whose tag
 * names a securities column, adds a Where clause through a ColumnFilter bound to that column.
 * Panel-level flags then add clauses for options, category and owner. The query runs only when it
 * is materialized at the end. The result replaces displayedSymbols, so a later call starts from
 * the already narrowed list.
 */
namespace AccountsDetails
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar.SuperGrid;

    internal sealed partial class SymbolGridPanel : UserControl
    {
        private void ApplyColumnFilters()
        {
            // A null list leaves the method with nothing to do, and displayedSymbols stays null.
            if (displayedSymbols != null)
            {
                // The query starts from the current list; every clause below only removes items,
                // never adds them.
                IEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> symbols = displayedSymbols;
                // The enumerator is walked by hand and disposed in the finally block, which
                // matches what a foreach loop over the columns would do.
                IEnumerator enumerator = symbolGrid.PrimaryGrid.Columns.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        // A fresh ColumnFilter is made for each column because Where is deferred.
                        // Each predicate is bound to its own instance, whose Column stays the one
                        // set here until the query runs at the ToList calls below.
                        ColumnFilter filter = new ColumnFilter();
                        // The hard cast throws InvalidCastException if the collection yields
                        // anything other than a GridColumn. A null entry passes the cast and is
                        // skipped by the next check.
                        filter.Column = (GridColumn)enumerator.Current;
                        if (filter.Column != null)
                        {
                            // Both conditions must hold. A column with filtering switched off adds
                            // no clause, even if it still holds a stale filter value.
                            if (filter.Column.FilterValue != null && filter.Column.IsFilteringEnabled)
                            {
                                // The tag carries the column identity. A column with no tag, or
                                // with a tag of another type, adds no clause.
                                GenericColumnTag tag = filter.Column.Tag as GenericColumnTag;
                                if (tag != null)
                                {
                                    // The integer columnID is read as a SecuritiesColumns value.
                                    // Any value with no case below falls through the switch and
                                    // leaves the sequence unchanged.
                                    SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns column = (SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)tag.columnID;
                                    switch (column)
                                    {
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL:
                                            symbols = symbols.Where(filter.MatchesSymbol);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.NAME:
                                            symbols = symbols.Where(filter.MatchesName);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.ISIN:
                                            symbols = symbols.Where(filter.MatchesIsin);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.EXPIRY:
                                            symbols = symbols.Where(filter.MatchesExpiry);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.POINT_VALUE:
                                            symbols = symbols.Where(filter.MatchesPointValue);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.LOT_SIZE:
                                            symbols = symbols.Where(filter.MatchesLotSize);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CATEGORY:
                                            symbols = symbols.Where(filter.MatchesCategoryName);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MARKET:
                                            symbols = symbols.Where(filter.MatchesMarketName);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SECTOR:
                                            symbols = symbols.Where(filter.MatchesSectorName);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CURRENCY:
                                            symbols = symbols.Where(filter.MatchesCurrencyName);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TICK:
                                            symbols = symbols.Where(filter.MatchesTickName);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.OWNER:
                                            symbols = symbols.Where(filter.MatchesOwner);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CATEGORY_ID:
                                            symbols = symbols.Where(filter.MatchesCategoryId);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MARKET_ID:
                                            symbols = symbols.Where(filter.MatchesMarketId);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SECTOR_ID:
                                            symbols = symbols.Where(filter.MatchesSectorId);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CURRENCY_ID:
                                            symbols = symbols.Where(filter.MatchesCurrencyId);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TICK_ID:
                                            symbols = symbols.Where(filter.MatchesTickId);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.HAS_OPTIONS:
                                            symbols = symbols.Where(filter.MatchesHasOptions);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.USE_BIDASK:
                                            symbols = symbols.Where(filter.MatchesUseBidAsk);
                                            break;
                                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TOTAL_RETURN:
                                            symbols = symbols.Where(filter.MatchesTotalReturn);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The check keeps disposal from failing when the grid's enumerator does not
                    // implement IDisposable.
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
                // This clause keeps only the items that pass the cached GetHasOptions predicate,
                // and it applies on top of any HAS_OPTIONS column filter.
                if (filterEnabled)
                {
                    symbols = symbols.Where(FilterDelegateCache.Instance.GetHasOptions);
                }
                // A negative pendingCount skips the category clause. For example, -1 adds nothing,
                // while 0 or more adds the MatchesCategory clause.
                if (pendingCount >= 0)
                {
                    symbols = symbols.Where(MatchesCategory);
                }
                // Null means no category restriction; a non-null set keeps only items
                // IsInCategories accepts, so an empty set removes everything.
                if (allowedCategoryIds != null)
                {
                    symbols = symbols.Where(IsInCategories);
                }
                // When the checkbox is checked, ToList runs the query here. Every earlier
                // predicate is evaluated at this point, and later clauses then work on that
                // in-memory list.
                if (selectAllCheckBox.Checked)
                {
                    symbols = symbols.Where(FilterDelegateCache.Instance.IsOwnerNegative).ToList();
                }
                // This materializes whatever clauses remain. Replacing displayedSymbols means that
                // clearing a column filter does not bring back items that an earlier call removed.
                displayedSymbols = symbols.ToList();
            }
        }
    }
}
