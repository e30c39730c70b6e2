/*
 * Narrows the grid's displayed symbol list by stacking one lazy predicate per active column filter
 * and then extra state-driven conditions. The predicates all run in one pass when the result is
 * materialized and written back to displayedSymbols. Because the filtered list replaces its own
 * source, a later call starts from the already narrowed set.
 */
namespace OrderEntry
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar.SuperGrid;
    using static SymbolManagerConnector.UnderlyingGrid;

    internal sealed partial class SymbolGridControl : UserControl
    {
        void ApplyColumnFilters()
        {
            // With no list loaded there is nothing to filter, so the method leaves state
            // untouched.
            if (displayedSymbols is null)
            {
                return;
            }

            IEnumerable<PreloadedSymbolData> symbols = displayedSymbols;

            foreach (GridColumn column in gridHost.GridControl.PrimaryGrid.Columns)
            {
                // A fresh filter object per column is required: Where is deferred, so each stored
                // predicate is bound to its own instance; reusing one object would make every
                // earlier predicate see the last column assigned.
                var filter = new CategoryColumnFilter();
                filter.Column = column;

                // Hidden columns and columns without a filter value add no predicate, so they
                // never exclude rows.
                if (filter.Column == null || filter.Column.FilterValue == null || !filter.Column.Visible)
                {
                    continue;
                }

                // Columns lacking a GenericColumnTag have no column ID to switch on and are
                // skipped.
                var tag = filter.Column.Tag as GenericColumnTag;
                if (tag == null)
                {
                    continue;
                }

                // Each case adds a condition combined by AND with earlier ones; a column whose ID
                // matches no case adds nothing.
                switch ((SecuritiesColumns)tag.columnID)
                {
                    case SecuritiesColumns.SYMBOL:
                        symbols = symbols.Where(filter.FilterBySymbol);
                        break;
                    case SecuritiesColumns.NAME:
                        symbols = symbols.Where(filter.FilterByName);
                        break;
                    case SecuritiesColumns.ISIN:
                        symbols = symbols.Where(filter.FilterByIsin);
                        break;
                    case SecuritiesColumns.EXPIRY:
                        symbols = symbols.Where(filter.FilterByExpiry);
                        break;
                    case SecuritiesColumns.POINT_VALUE:
                        symbols = symbols.Where(filter.FilterByPointValue);
                        break;
                    case SecuritiesColumns.LOT_SIZE:
                        symbols = symbols.Where(filter.FilterByLotSize);
                        break;
                    case SecuritiesColumns.CATEGORY:
                        symbols = symbols.Where(filter.MatchesCategoryName);
                        break;
                    case SecuritiesColumns.MARKET:
                        symbols = symbols.Where(filter.FilterByMarketName);
                        break;
                    case SecuritiesColumns.SECTOR:
                        symbols = symbols.Where(filter.FilterBySectorName);
                        break;
                    case SecuritiesColumns.CURRENCY:
                        symbols = symbols.Where(filter.FilterByCurrencyName);
                        break;
                    case SecuritiesColumns.TICK:
                        symbols = symbols.Where(filter.FilterByTickName);
                        break;
                    case SecuritiesColumns.OWNER:
                        symbols = symbols.Where(filter.FilterByOwner);
                        break;
                    case SecuritiesColumns.CATEGORY_ID:
                        symbols = symbols.Where(filter.FilterByCategoryId);
                        break;
                    case SecuritiesColumns.MARKET_ID:
                        symbols = symbols.Where(filter.FilterByMarketId);
                        break;
                    case SecuritiesColumns.SECTOR_ID:
                        symbols = symbols.Where(filter.FilterBySectorId);
                        break;
                    case SecuritiesColumns.CURRENCY_ID:
                        symbols = symbols.Where(filter.FilterByCurrencyId);
                        break;
                    case SecuritiesColumns.TICK_ID:
                        symbols = symbols.Where(filter.FilterByTickId);
                        break;
                    case SecuritiesColumns.HAS_OPTIONS:
                        symbols = symbols.Where(filter.FilterByHasOptions);
                        break;
                    case SecuritiesColumns.USE_BIDASK:
                        symbols = symbols.Where(filter.FilterByUseBidAsk);
                        break;
                    case SecuritiesColumns.TOTAL_RETURN:
                        symbols = symbols.Where(filter.FilterByTotalReturn);
                        break;
                }
            }

            // These conditions apply on top of the column filters, whatever the columns hold.
            if (isBusy)
            {
                symbols = symbols.Where(DelegateCache.Instance.HasOptionsFilter);
            }

            // A negative pendingSelectionId means no pending selection, so this check is skipped.
            if (pendingSelectionId >= 0)
            {
                symbols = symbols.Where(IsSelectedCategory);
            }

            // A null categoryIds means no category restriction; a non-null but empty list goes
            // through IsInCategoryList like any other.
            if (categoryIds != null)
            {
                symbols = symbols.Where(IsInCategoryList);
            }

            // The checkbox state is read only here, so toggling it has no effect until this method
            // runs again.
            if (gridHost.AcceptCheckBox.Checked)
            {
                symbols = symbols.Where(DelegateCache.Instance.IsOwnerNegative).ToList();
            }

            // Every stacked predicate is evaluated here, and a symbol survives only if all pass;
            // for example, a SYMBOL filter plus a CATEGORY filter keeps only rows matching both.
            displayedSymbols = symbols.ToList();
        }
    }
}
