/*
 * Narrows the cached symbol list to the rows that pass every active grid filter and stores the
 * result back into cachedSymbols. Each visible column that has a filter value adds one Where
 * clause chosen by the column's ID. After that, the filter toggle, the category selection, the
 * excluded IDs and the checkbox can each add one more clause. The chain is lazy, and all clauses
 * run together only when it is turned into a list at the end. Because the result replaces
 * cachedSymbols, the next call starts from the already narrowed list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace Trading.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private void ApplyColumnFilters()
        {
            // With no cached data there is nothing to filter, and cachedSymbols stays null.
            if (cachedSymbols == null)
            {
                return;
            }

            IEnumerable<PreloadedSymbolData> symbols = cachedSymbols;

            foreach (GridColumn column in activeGrid.SymbolsGrid.PrimaryGrid.Columns)
            {
                // A new predicates object is created for each column because Where runs its
                // predicate later. Every clause must keep its own column; one shared object would
                // leave all clauses reading the last column assigned.
                ColumnFilterPredicates predicates = new ColumnFilterPredicates();
                predicates.Column = column;

                // Columns that are null, have no filter value or are hidden add no clause.
                if (predicates.Column == null || predicates.Column.FilterValue == null || !predicates.Column.Visible)
                {
                    continue;
                }

                GenericColumnTag tag = predicates.Column.Tag as GenericColumnTag;
                // Only columns tagged with GenericColumnTag carry a column ID, so any other column
                // is ignored.
                if (tag == null)
                {
                    continue;
                }

                // Column IDs not listed below fall through the switch and add no filter.
                switch ((SecuritiesColumns)tag.columnID)
                {
                    case SecuritiesColumns.SYMBOL:
                        symbols = symbols.Where(predicates.MatchesSymbol);
                        break;
                    case SecuritiesColumns.NAME:
                        symbols = symbols.Where(predicates.MatchesName);
                        break;
                    case SecuritiesColumns.ISIN:
                        symbols = symbols.Where(predicates.MatchesIsin);
                        break;
                    case SecuritiesColumns.EXPIRY:
                        symbols = symbols.Where(predicates.MatchesExpiry);
                        break;
                    case SecuritiesColumns.POINT_VALUE:
                        symbols = symbols.Where(predicates.MatchesPointValue);
                        break;
                    case SecuritiesColumns.LOT_SIZE:
                        symbols = symbols.Where(predicates.MatchesLotSize);
                        break;
                    case SecuritiesColumns.CATEGORY:
                        symbols = symbols.Where(predicates.MatchesCategoryName);
                        break;
                    case SecuritiesColumns.MARKET:
                        symbols = symbols.Where(predicates.MatchesMarketName);
                        break;
                    case SecuritiesColumns.SECTOR:
                        symbols = symbols.Where(predicates.MatchesSectorName);
                        break;
                    case SecuritiesColumns.CURRENCY:
                        symbols = symbols.Where(predicates.MatchesCurrencyName);
                        break;
                    case SecuritiesColumns.TICK:
                        symbols = symbols.Where(predicates.MatchesTickName);
                        break;
                    case SecuritiesColumns.OWNER:
                        symbols = symbols.Where(predicates.MatchesOwner);
                        break;
                    case SecuritiesColumns.CATEGORY_ID:
                        symbols = symbols.Where(predicates.MatchesCategoryId);
                        break;
                    case SecuritiesColumns.MARKET_ID:
                        symbols = symbols.Where(predicates.MatchesMarketId);
                        break;
                    case SecuritiesColumns.SECTOR_ID:
                        symbols = symbols.Where(predicates.MatchesSectorId);
                        break;
                    case SecuritiesColumns.CURRENCY_ID:
                        symbols = symbols.Where(predicates.MatchesCurrencyId);
                        break;
                    case SecuritiesColumns.TICK_ID:
                        symbols = symbols.Where(predicates.MatchesTickId);
                        break;
                    case SecuritiesColumns.HAS_OPTIONS:
                        symbols = symbols.Where(predicates.MatchesHasOptions);
                        break;
                    case SecuritiesColumns.USE_BIDASK:
                        symbols = symbols.Where(predicates.MatchesUseBidAsk);
                        break;
                    case SecuritiesColumns.TOTAL_RETURN:
                        symbols = symbols.Where(predicates.MatchesTotalReturn);
                        break;
                }
            }

            if (filtersEnabled)
            {
                // The delegate is built on first use and kept in a static field, so later calls
                // reuse the same instance instead of creating a new one each time.
                symbols = symbols.Where(FilterDelegateCache.SelectHasOptions ?? (FilterDelegateCache.SelectHasOptions = FilterDelegateCache.Instance.ReadHasOptions));
            }

            // A negative index means no category is selected, so no category clause is added.
            if (activeGrid.SelectedCategoryIndex >= 0)
            {
                symbols = symbols.Where(MatchesCategory);
            }

            // A null excludedIds means the category filter is off.
            if (excludedIds != null)
            {
                symbols = symbols.Where(IsInCategoryFilter);
            }

            if (filterCheckBox.Checked)
            {
                // This ToList runs every clause added so far and passes the list on, so the final
                // step below copies it once more.
                symbols = symbols.Where(FilterDelegateCache.SelectIsRootSymbol ?? (FilterDelegateCache.SelectIsRootSymbol = FilterDelegateCache.Instance.IsRootSymbol)).ToList();
            }

            // Here every pending clause runs in the order it was added, and a symbol is kept only
            // if it passes all of them. With no active filters, the result is a plain copy of the
            // previous list.
            cachedSymbols = symbols.ToList();
        }
    }
}
