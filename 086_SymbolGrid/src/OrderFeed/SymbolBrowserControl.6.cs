/*
 * Supplies per-column row tests and a small holder used by the symbol browser. ColumnFilter wraps
 * one grid column and has one predicate per PreloadedSymbolData field, each passing the column's
 * current FilterValue and that field to a comparison helper from UnderlyingGrid chosen by the
 * field's kind. BrowserResources carries the panel and a grid row so the row's selection can be
 * resolved and kept on the same object.
 */
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace OrderFeed
{
    internal sealed partial class SymbolBrowserControl : UserControl
    {
        /// <summary>
        /// FilterValue is read on every call rather than copied, so a change to the column's filter
        /// applies to the next test without rebuilding the ColumnFilter. Column must be assigned
        /// before any Match method runs, or the dereference throws NullReferenceException.
        /// </summary>
        private sealed class ColumnFilter
        {
            public GridColumn Column;

            /// <summary>
            /// Text fields (category, currency, ISIN, market, name, sector, symbol and tick names)
            /// go through IsNullOrMatch, while the ID fields and Owner go through IsNullOrEqual.
            /// </summary>
            internal bool MatchCategoryName(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.CategoryName);
            }

            internal bool MatchCategoryId(PreloadedSymbolData b)
            {
                return IsNullOrEqual(Column.FilterValue, b.CategoryID);
            }

            internal bool MatchCurrencyName(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.CurrencyName);
            }

            internal bool MatchCurrencyId(PreloadedSymbolData b)
            {
                return IsNullOrEqual(Column.FilterValue, b.CurrencyID);
            }

            /// <summary>
            /// Expiry uses the date helper, LotSize and PointValue the number helper, and
            /// HasOptions, UseBidAsk and TotalReturn the flag helper.
            /// </summary>
            internal bool MatchExpiry(PreloadedSymbolData b)
            {
                return IsNullOrEqualDate(Column.FilterValue, b.Expiry);
            }

            internal bool MatchHasOptions(PreloadedSymbolData b)
            {
                return IsNullOrEqualFlag(Column.FilterValue, b.HasOptions);
            }

            internal bool MatchIsin(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.Isin);
            }

            internal bool MatchLotSize(PreloadedSymbolData b)
            {
                return IsNullOrEqualNumber(Column.FilterValue, b.LotSize);
            }

            internal bool MatchMarketName(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.MarketName);
            }

            internal bool MatchMarketId(PreloadedSymbolData b)
            {
                return IsNullOrEqual(Column.FilterValue, b.MarketID);
            }

            internal bool MatchName(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.Name);
            }

            internal bool MatchOwner(PreloadedSymbolData b)
            {
                return IsNullOrEqual(Column.FilterValue, b.Owner);
            }

            internal bool MatchPointValue(PreloadedSymbolData b)
            {
                return IsNullOrEqualNumber(Column.FilterValue, b.PointValue);
            }

            internal bool MatchSectorName(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.SectorName);
            }

            internal bool MatchSectorId(PreloadedSymbolData b)
            {
                return IsNullOrEqual(Column.FilterValue, b.SectorID);
            }

            internal bool MatchSymbol(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.Symbol);
            }

            internal bool MatchTickName(PreloadedSymbolData b)
            {
                return IsNullOrMatch(Column.FilterValue, b.TickName);
            }

            internal bool MatchTickId(PreloadedSymbolData b)
            {
                return IsNullOrEqual(Column.FilterValue, b.TickID);
            }

            internal bool MatchUseBidAsk(PreloadedSymbolData b)
            {
                return IsNullOrEqualFlag(Column.FilterValue, b.UseBidAsk);
            }

            internal bool MatchTotalReturn(PreloadedSymbolData b)
            {
                return IsNullOrEqualFlag(Column.FilterValue, b.TotalReturn);
            }
        }

        /// <summary>
        /// The caller fills these public fields, and ResolveSelection needs Panel and Row set
        /// first.
        /// </summary>
        private sealed class BrowserResources
        {
            public SymbolBrowserControl Panel;
            public GridRow Row;
            public SymbolSelection Selection;

            internal void ResolveSelection()
            {
                // This overwrites any earlier Selection, and if Row is reassigned afterwards,
                // Selection keeps the old row's result until this runs again.
                Selection = Panel.GetSymbolSelection(Row);
            }
        }
    }
}
