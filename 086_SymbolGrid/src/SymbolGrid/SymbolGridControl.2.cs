/*
 * Narrows the control's symbol list in place: ApplyFilters takes the current filteredSymbols,
 * chains one Where condition per filtered grid column, then adds conditions from the control's own
 * state (hasActiveFilter, gridState, selectedIds, filterCheckBox), and stores the result back.
 * Conditions are combined with AND, so a symbol stays only if it passes every condition. Because
 * the result replaces filteredSymbols, a later call starts from the already narrowed list rather
 * than from a full set.
 */
using System.Collections.Generic;
using System.Linq;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
    {
        private void ApplyFilters()
        {
            // A null list means there is nothing to filter, and the method returns without
            // changing any state.
            if (filteredSymbols == null)
            {
                return;
            }

            // The Where calls below are deferred: no predicate runs until the list is materialised
            // by ToList.
            IEnumerable<PreloadedSymbolData> symbols = filteredSymbols;

            foreach (GridColumn gridColumn in superGrid.PrimaryGrid.Columns)
            {
                // A new filter is created for each column because its Match methods are bound to
                // this instance as predicates and only run after the loop ends.
                CategoryNameFilter filter = new CategoryNameFilter();
                filter.Column = gridColumn;
                // A column is skipped if it has no filter value, has filtering turned off, or
                // lacks a GenericColumnTag; such columns add no condition.
                if (filter.Column == null)
                {
                    continue;
                }
                if (filter.Column.FilterValue == null)
                {
                    continue;
                }
                if (!filter.Column.IsFilteringEnabled)
                {
                    continue;
                }

                GenericColumnTag tag = filter.Column.Tag as GenericColumnTag;
                if (tag == null)
                {
                    continue;
                }

                // Column ids with no case here add nothing. For example, with both SYMBOL and
                // CURRENCY filtered, two Where calls are chained and a symbol must pass both.
                switch ((SecuritiesColumns)tag.columnID)
                {
                    case SecuritiesColumns.SYMBOL:
                        symbols = symbols.Where(filter.MatchesSymbol);
                        break;
                    case SecuritiesColumns.NAME:
                        symbols = symbols.Where(filter.MatchesName);
                        break;
                    case SecuritiesColumns.ISIN:
                        symbols = symbols.Where(filter.MatchesIsin);
                        break;
                    case SecuritiesColumns.EXPIRY:
                        symbols = symbols.Where(filter.MatchesExpiry);
                        break;
                    case SecuritiesColumns.POINT_VALUE:
                        symbols = symbols.Where(filter.MatchesPointValue);
                        break;
                    case SecuritiesColumns.LOT_SIZE:
                        symbols = symbols.Where(filter.MatchesLotSize);
                        break;
                    case SecuritiesColumns.CATEGORY:
                        symbols = symbols.Where(filter.MatchesCategoryName);
                        break;
                    case SecuritiesColumns.MARKET:
                        symbols = symbols.Where(filter.MatchesMarketName);
                        break;
                    case SecuritiesColumns.SECTOR:
                        symbols = symbols.Where(filter.MatchesSectorName);
                        break;
                    case SecuritiesColumns.CURRENCY:
                        symbols = symbols.Where(filter.MatchesCurrencyName);
                        break;
                    case SecuritiesColumns.TICK:
                        symbols = symbols.Where(filter.MatchesTickName);
                        break;
                    case SecuritiesColumns.OWNER:
                        symbols = symbols.Where(filter.MatchesOwner);
                        break;
                    case SecuritiesColumns.CATEGORY_ID:
                        symbols = symbols.Where(filter.MatchesCategoryId);
                        break;
                    case SecuritiesColumns.MARKET_ID:
                        symbols = symbols.Where(filter.MatchesMarketId);
                        break;
                    case SecuritiesColumns.SECTOR_ID:
                        symbols = symbols.Where(filter.MatchesSectorId);
                        break;
                    case SecuritiesColumns.CURRENCY_ID:
                        symbols = symbols.Where(filter.MatchesCurrencyId);
                        break;
                    case SecuritiesColumns.TICK_ID:
                        symbols = symbols.Where(filter.MatchesTickId);
                        break;
                    case SecuritiesColumns.HAS_OPTIONS:
                        symbols = symbols.Where(filter.MatchesHasOptions);
                        break;
                    case SecuritiesColumns.USE_BIDASK:
                        symbols = symbols.Where(filter.MatchesUseBidAsk);
                        break;
                }
            }

            if (hasActiveFilter)
            {
                symbols = symbols.Where(FilterCache.Instance.GetHasOptions1);
            }

            // A negative SortOrder skips the MatchesCategory condition entirely.
            if (gridState.SortOrder >= 0)
            {
                symbols = symbols.Where(MatchesCategory);
            }

            // A null selectedIds places no restriction by IsInCategoryList.
            if (selectedIds != null)
            {
                symbols = symbols.Where(IsInCategoryList);
            }

            if (filterCheckBox.Checked)
            {
                // ToList here runs the whole chain built so far, so every earlier predicate is
                // evaluated at this point.
                symbols = symbols.Where(FilterCache.Instance.IsRootOwner).ToList();
            }

            // The chain is fully enumerated before the assignment, so filteredSymbols is read
            // completely as the source before it is replaced.
            filteredSymbols = symbols.ToList();
        }
    }
}
