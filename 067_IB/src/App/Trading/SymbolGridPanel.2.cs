/*
 * Narrows the panel's preloaded symbol list to the symbols that pass every active column filter of
 * the result grid and several grid-state conditions, then stores the narrowed list back in
 * PreloadedSymbols. ApplyColumnFilters walks the grid's primary columns, maps each filtered
 * column's GenericColumnTag to a SecuritiesColumns value, and chains the matching ColumnFilter
 * predicate onto a lazy LINQ query. Predicates from the grid accessor, the selected rows and the
 * check box are chained after that, so a symbol is kept only if it passes all of them.
 */
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;
namespace App.Trading
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        private void ApplyColumnFilters()
        {
            // A null list leaves PreloadedSymbols untouched and adds no predicates.
            if (this.PreloadedSymbols == null)
            {
                return;
            }

            // The query stays deferred, so no predicate runs until a ToList call evaluates the
            // chain.
            IEnumerable<PreloadedSymbolData> symbols = this.PreloadedSymbols;
            foreach (GridColumn column in this.gridAccessor.ResultGrid.PrimaryGrid.Columns)
            {
                // A new ColumnFilter is made for each column because each Where keeps a delegate
                // bound to this instance and runs it later; one shared instance would leave every
                // clause testing the last column.
                ColumnFilter filter = new ColumnFilter();
                filter.Column = column;
                if (filter.Column == null)
                {
                    continue;
                }

                // Columns without a filter value, with filtering turned off, or without a
                // GenericColumnTag add no condition.
                if (filter.Column.FilterValue == null)
                {
                    continue;
                }

                if (!filter.Column.IsFilteringEnabled)
                {
                    continue;
                }

                GenericColumnTag columnTag = filter.Column.Tag as GenericColumnTag;
                if (!(columnTag is GenericColumnTag))
                {
                    continue;
                }

                // The tag's columnID picks which ColumnFilter predicate tests each symbol. For
                // example, with filter values on the Symbol and Market columns, a symbol stays
                // only if FilterSymbol and FilterMarketName both return true. IDs not listed fall
                // to default and add nothing.
                switch ((SecuritiesColumns)columnTag.columnID)
                {
                    case SecuritiesColumns.Symbol:
                        {
                            symbols = symbols.Where(filter.FilterSymbol);
                            continue;
                        }
                    case SecuritiesColumns.Name:
                        {
                            symbols = symbols.Where(filter.FilterName);
                            continue;
                        }
                    case SecuritiesColumns.Isin:
                        {
                            symbols = symbols.Where(filter.FilterIsin);
                            continue;
                        }
                    case SecuritiesColumns.PointValue:
                        {
                            symbols = symbols.Where(filter.FilterPointValue);
                            continue;
                        }
                    case SecuritiesColumns.Expiry:
                        {
                            symbols = symbols.Where(filter.MatchesExpiry);
                            continue;
                        }
                    case SecuritiesColumns.LotSize:
                        {
                            symbols = symbols.Where(filter.FilterLotSize);
                            continue;
                        }
                    case SecuritiesColumns.Category:
                        {
                            symbols = symbols.Where(filter.MatchesCategoryName);
                            continue;
                        }
                    case SecuritiesColumns.Market:
                        {
                            symbols = symbols.Where(filter.FilterMarketName);
                            continue;
                        }
                    case SecuritiesColumns.Sector:
                        {
                            symbols = symbols.Where(filter.FilterSectorName);
                            continue;
                        }
                    case SecuritiesColumns.Currency:
                        {
                            symbols = symbols.Where(filter.MatchesCurrencyName);
                            continue;
                        }
                    case SecuritiesColumns.Tick:
                        {
                            symbols = symbols.Where(filter.FilterTickName);
                            continue;
                        }
                    case SecuritiesColumns.Owner:
                        {
                            symbols = symbols.Where(filter.FilterOwner);
                            continue;
                        }
                    case SecuritiesColumns.CategoryID:
                        {
                            symbols = symbols.Where(filter.MatchesCategoryId);
                            continue;
                        }
                    case SecuritiesColumns.MarketID:
                        {
                            symbols = symbols.Where(filter.FilterMarketId);
                            continue;
                        }
                    case SecuritiesColumns.SectorID:
                        {
                            symbols = symbols.Where(filter.FilterSectorId);
                            continue;
                        }
                    case SecuritiesColumns.CurrencyID:
                        {
                            symbols = symbols.Where(filter.MatchesCurrencyId);
                            continue;
                        }
                    case SecuritiesColumns.TickID:
                        {
                            symbols = symbols.Where(filter.FilterTickId);
                            continue;
                        }
                    case SecuritiesColumns.HasOptions:
                        {
                            symbols = symbols.Where(filter.MatchesHasOptions);
                            continue;
                        }
                    case SecuritiesColumns.UseBidAsk:
                        {
                            symbols = symbols.Where(filter.FilterUseBidAsk);
                            continue;
                        }
                    default:
                        {
                            continue;
                        }
                }
            }

            // These tests come from grid state rather than from column filters and are chained
            // after the column predicates, so they combine with them as AND.
            if (this.gridAccessor.IsPaused)
            {
                symbols = symbols.Where(DelegateCache.Instance.ReadHasOptions);
            }
            // A RetryCount of zero or more adds the MatchesCategory test, and a negative count
            // skips it.
            if (this.gridAccessor.RetryCount >= 0)
            {
                symbols = symbols.Where(this.MatchesCategory);
            }
            // A non-null SelectedRows adds the IsInCategoryList test.
            if (this.SelectedRows != null)
            {
                symbols = symbols.Where(this.IsInCategoryList);
            }

            // When the check box is checked, the ReadOwnerIsNegative predicate is added, and this
            // ToList evaluates the chain built so far at once.
            if (this.gridAccessor.EnableCheckBox.Checked)
            {
                symbols = symbols.Where(DelegateCache.Instance.ReadOwnerIsNegative).ToList<PreloadedSymbolData>();
            }
            // The query reads the old list while ToList runs, before the assignment replaces it.
            // The stored result is the input of the next call, so repeated calls can only shrink
            // the list.
            this.PreloadedSymbols = symbols.ToList<PreloadedSymbolData>();
        }
    }
}
