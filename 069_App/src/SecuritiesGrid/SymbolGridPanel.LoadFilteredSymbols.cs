/*
 * Narrows the symbol list in filteredSymbols by stacking lazy LINQ Where predicates. Each grid
 * column that passes several checks and carries a GenericColumnTag adds a ColumnFilter match
 * method chosen by its column ID. Up to four more predicates are then added, depending on panel
 * state. Nothing is evaluated until the final ToList, which runs every stacked predicate once and
 * replaces filteredSymbols with the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;

namespace SecuritiesGrid
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Rebuilds filteredSymbols from its current contents, so a symbol survives only if every
        /// added predicate accepts it.
        /// </summary>
        private void LoadFilteredSymbols()
        {
            // With no list there is nothing to filter, and the field stays null.
            if (filteredSymbols == null)
                return;

            // Starting from the whole list, each Where wraps the previous sequence; for example, a
            // Symbol filter plus a Name filter gives list.Where(MatchesSymbol).Where(MatchesName).
            IEnumerable<PreloadedSymbolData> symbols = filteredSymbols;
            // The non-generic enumerator returns object, hence the cast to GridColumn when reading
            // Current.
            IEnumerator columns = (IEnumerator)ControlUtil.ႠႰ<CollectionBase>(
                LannoVia.Resources.LannoVia.ႤႨ<GridPanel>(
                    ControlAccess.Ⴍ<SuperGridControl>(controlSet.ႠႣ, 'Ƕ', 'ǻ'), 'ʳ', 746), '˰', 707);

            try
            {
                while (columns.MoveNext())
                {
                    // A fresh ColumnFilter per column matters because each Where keeps a delegate
                    // bound to this instance until ToList runs; one shared instance would make
                    // every predicate see the last column.
                    ColumnFilter filter = new ColumnFilter();
                    filter.Column = (GridColumn)columns.Current;
                    // Null columns, columns whose GetFilterValue result is null and columns
                    // failing the following helper check add no predicate.
                    if (filter.Column == null)
                        continue;
                    if (SymbolSelectionDialog.GetFilterValue<GridColumn>(filter.Column, 'Ɲ', 425) == null)
                        continue;
                    if (!EventArgsReader.ႨႨ<GridColumn>(filter.Column, '6', 1))
                        continue;

                    // The as cast yields null for tags of other types, and those columns are
                    // skipped.
                    GenericColumnTag tag = ControlAccess.ႨႳ<GridElement>(filter.Column, 8, 67) as GenericColumnTag;
                    if (tag == null)
                        continue;

                    // Column IDs with no case here add no predicate.
                    switch ((SecuritiesColumns)tag.columnID)
                    {
                        case SecuritiesColumns.Symbol:
                            symbols = symbols.Where(filter.MatchesSymbol);
                            break;
                        case SecuritiesColumns.Name:
                            symbols = symbols.Where(filter.MatchesName);
                            break;
                        case SecuritiesColumns.Isin:
                            symbols = symbols.Where(filter.MatchesIsin);
                            break;
                        case SecuritiesColumns.Expiry:
                            symbols = symbols.Where(filter.MatchesExpiry);
                            break;
                        case SecuritiesColumns.LotSize:
                            symbols = symbols.Where(filter.MatchesLotSize);
                            break;
                        case SecuritiesColumns.PointValue:
                            symbols = symbols.Where(filter.MatchesPointValue);
                            break;
                        case SecuritiesColumns.CategoryName:
                            symbols = symbols.Where(filter.MatchesCategoryName);
                            break;
                        case SecuritiesColumns.MarketName:
                            symbols = symbols.Where(filter.MatchesMarketName);
                            break;
                        case SecuritiesColumns.SectorName:
                            symbols = symbols.Where(filter.MatchesSectorName);
                            break;
                        case SecuritiesColumns.CurrencyName:
                            symbols = symbols.Where(filter.MatchesCurrencyName);
                            break;
                        case SecuritiesColumns.TickName:
                            symbols = symbols.Where(filter.MatchesTickName);
                            break;
                        case SecuritiesColumns.Owner:
                            symbols = symbols.Where(filter.MatchesOwner);
                            break;
                        case SecuritiesColumns.CategoryId:
                            symbols = symbols.Where(filter.MatchesCategoryId);
                            break;
                        case SecuritiesColumns.MarketId:
                            symbols = symbols.Where(filter.MatchesMarketId);
                            break;
                        case SecuritiesColumns.SectorId:
                            symbols = symbols.Where(filter.MatchesSectorId);
                            break;
                        case SecuritiesColumns.CurrencyId:
                            symbols = symbols.Where(filter.MatchesCurrencyId);
                            break;
                        case SecuritiesColumns.TickId:
                            symbols = symbols.Where(filter.MatchesTickId);
                            break;
                        case SecuritiesColumns.HasOptions:
                            symbols = symbols.Where(filter.MatchesHasOptions);
                            break;
                        case SecuritiesColumns.UseBidAsk:
                            symbols = symbols.Where(filter.MatchesUseBidAsk);
                            break;
                    }
                }
            }
            finally
            {
                // Running this in finally disposes the enumerator even when a cast or helper call
                // in the loop throws.
                System.IDisposable disposable = columns as System.IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }

            // Panel-level predicates follow the column filters, each added only when its condition
            // holds.
            if (isLoaded)
                symbols = symbols.Where(ColumnAccessorCache.Instance.ႨႷ);
            // A negative selectedIndex means no category selection, so no category predicate is
            // added.
            if (selectedIndex >= 0)
                symbols = symbols.Where(MatchesSelectedCategory);
            if (controlSet.Ⴀ != null)
                symbols = symbols.Where(MatchesCategoryFilter);
            if (System.Net.Sockets.SocketExtensions.ႰႨ<CheckBoxX>(checkBoxShowAll, 'υ', 914))
                symbols = symbols.Where(ColumnAccessorCache.Instance.ႨႨ).ToList();

            // Materialising here runs all predicates over the original list; if one throws,
            // filteredSymbols keeps its previous value.
            filteredSymbols = symbols.ToList();
        }
    }
}
