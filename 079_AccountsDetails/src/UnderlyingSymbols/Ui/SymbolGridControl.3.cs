/*
 * Narrows the preloaded underlying-symbol list to the rows that pass every active column filter in
 * the symbol grid, plus a few control-state conditions. ApplyColumnFilters walks the primary
 * grid's columns and maps each filtered column's tag to a securities column id. For each mapped
 * column it chains a matching Where predicate, then adds refresh, category and checkbox
 * conditions. Nothing is evaluated until the query is materialized, and the result overwrites
 * preloadedSymbols, so each call starts from the previous call's output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private void ApplyColumnFilters()
        {
            // With no preloaded data there is nothing to filter, and the field stays null.
            if (preloadedSymbols == null) return;

            // Starts as the whole list; each active filter below wraps another lazy Where, so all
            // conditions combine with AND.
            IEnumerable<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> query = preloadedSymbols;

            // The enumerator is driven by hand rather than through foreach, which is why the
            // finally block below has to dispose it.
            IEnumerator columns = (IEnumerator)ControlHelper.GetEnumerator<CollectionBase>(GetColumns<GridPanel>(ControlHelper.GetPrimaryGrid<SuperGridControl>(symbolGrid, '|', 99), 344, 308), 206, 136);
            try
            {
                while (columns.MoveNext())
                {
                    // A fresh holder for each column matters because each predicate is bound to
                    // its own holder. Later columns therefore cannot change the column that an
                    // earlier predicate reads when the query finally runs.
                    ColumnHolder holder = new ColumnHolder();
                    holder.Column = (GridColumn)columns.Current;
                    if (holder.Column == null) continue;
                    // A column adds a condition only if it has a filter value, filtering is
                    // enabled on it and its tag is a GenericColumnTag. Any other column is skipped
                    // without error.
                    if (ButtonHelpers.GetFilterValue(holder.Column, 393, 385) == null) continue;
                    if (!NumericHelpers.IsFilterEnabled(holder.Column, 'ì', 'Û')) continue;

                    var genericTag = SymbolSelectionForm2.GetGridElementTag<GridElement>(holder.Column, 'ƺ', 424) as GenericColumnTag;
                    if (genericTag == null) continue;

                    var columnId = (SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)genericTag.columnID;

                    // Column ids with no case here add no condition, so such columns never narrow
                    // the list even when their filter is set.
                    switch (columnId)
                    {
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SYMBOL:
                            query = query.Where(holder.MatchSymbol);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.NAME:
                            query = query.Where(holder.MatchName);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.ISIN:
                            query = query.Where(holder.MatchIsin);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.EXPIRY:
                            query = query.Where(holder.MatchExpiry);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.POINT_VALUE:
                            query = query.Where(holder.MatchPointValue);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.LOT_SIZE:
                            query = query.Where(holder.MatchLotSize);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CATEGORY:
                            query = query.Where(holder.MatchCategoryName);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MARKET:
                            query = query.Where(holder.MatchMarketName);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SECTOR:
                            query = query.Where(holder.MatchSectorName);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CURRENCY:
                            query = query.Where(holder.MatchCurrencyName);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TICK:
                            query = query.Where(holder.MatchTickName);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.OWNER:
                            query = query.Where(holder.MatchOwner);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CATEGORY_ID:
                            query = query.Where(holder.MatchCategoryId);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.MARKET_ID:
                            query = query.Where(holder.MatchMarketId);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.SECTOR_ID:
                            query = query.Where(holder.MatchSectorId);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.CURRENCY_ID:
                            query = query.Where(holder.MatchCurrencyId);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.TICK_ID:
                            query = query.Where(holder.MatchTickId);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.HAS_OPTIONS:
                            query = query.Where(holder.MatchHasOptions);
                            break;
                        case SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns.USE_BIDASK:
                            query = query.Where(holder.MatchUseBidAsk);
                            break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = columns as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            // While refreshing, only symbols that pass the cached has-options predicate are kept,
            // on top of any column filters.
            if (isRefreshing)
            {
                query = query.Where(DelegateCache.Instance.GetHasOptions);
            }

            // A negative index means no category is selected, so no category restriction applies.
            if (columnState.CategoryIndex >= 0)
            {
                query = query.Where(MatchesSelectedCategory);
            }

            // A null set means there is no inclusion list, and the inclusion check is not applied.
            if (columnState.IncludedCategories != null)
            {
                query = query.Where(IsCategoryIncluded);
            }

            // When the box is checked, only top-level rows remain. The ToList here runs every
            // earlier predicate at this point, and the final ToList then copies that list.
            if (ComponentHelpers.IsChecked(filterCheckBox, 'Ǒ', 'Ƙ'))
            {
                query = query.Where(DelegateCache.Instance.IsTopLevel).ToList();
            }

            // Replaces the source list with the filtered copy. Rows dropped here are gone from
            // preloadedSymbols for any later call to this method.
            preloadedSymbols = query.ToList();
        }
    }
}
