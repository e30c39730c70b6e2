/*
 * Supplies per-field row predicates for a column filter over PreloadedSymbolData, plus a small
 * holder that resolves a symbol selection for a grid row. Each predicate reads the same
 * Column.FilterValue and hands it, with one field of the record, to a static comparison helper of
 * SymbolGridControl chosen by the field's type: integer, double, bool, date or text.
 * SelectionContext gathers a panel, row and order parameters so ApplySelection can compute and
 * keep the result.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using System.Windows.Forms;

namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private sealed partial class CategoryColumnFilter
        {
            /// <summary>
            /// Every predicate in this class takes one record and returns the helper's bool, so any
            /// of them can serve as the test for whichever column Column refers to; integer fields
            /// such as CategoryID and Owner go to IsIntegerEqual.
            /// </summary>
            internal bool FilterByCategoryId(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsIntegerEqual(Column.FilterValue, b.CategoryID);
            }

            /// <summary>
            /// Text fields (currency, ISIN, market, name, sector, symbol and tick names) all use
            /// ContainsIgnoreCase, with the filter value passed first and the record's field
            /// second.
            /// </summary>
            internal bool FilterByCurrencyName(PreloadedSymbolData b)
            {
                return SymbolGridControl.ContainsIgnoreCase(Column.FilterValue, b.CurrencyName);
            }

            internal bool FilterByCurrencyId(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsIntegerEqual(Column.FilterValue, b.CurrencyID);
            }

            /// <summary>
            /// Expiry is the one field routed to IsDateEqual.
            /// </summary>
            internal bool FilterByExpiry(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsDateEqual(Column.FilterValue, b.Expiry);
            }

            /// <summary>
            /// HasOptions, UseBidAsk and TotalReturn are the fields compared with IsBoolEqual.
            /// </summary>
            internal bool FilterByHasOptions(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsBoolEqual(Column.FilterValue, b.HasOptions);
            }

            internal bool FilterByIsin(PreloadedSymbolData b)
            {
                return SymbolGridControl.ContainsIgnoreCase(Column.FilterValue, b.Isin);
            }

            /// <summary>
            /// LotSize and PointValue are the fields compared with IsDoubleEqual.
            /// </summary>
            internal bool FilterByLotSize(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsDoubleEqual(Column.FilterValue, b.LotSize);
            }

            internal bool FilterByMarketName(PreloadedSymbolData b)
            {
                return SymbolGridControl.ContainsIgnoreCase(Column.FilterValue, b.MarketName);
            }

            internal bool FilterByMarketId(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsIntegerEqual(Column.FilterValue, b.MarketID);
            }

            internal bool FilterByName(PreloadedSymbolData b)
            {
                return SymbolGridControl.ContainsIgnoreCase(Column.FilterValue, b.Name);
            }

            internal bool FilterByOwner(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsIntegerEqual(Column.FilterValue, b.Owner);
            }

            internal bool FilterByPointValue(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsDoubleEqual(Column.FilterValue, b.PointValue);
            }

            internal bool FilterBySectorName(PreloadedSymbolData b)
            {
                return SymbolGridControl.ContainsIgnoreCase(Column.FilterValue, b.SectorName);
            }

            internal bool FilterBySectorId(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsIntegerEqual(Column.FilterValue, b.SectorID);
            }

            internal bool FilterBySymbol(PreloadedSymbolData b)
            {
                return SymbolGridControl.ContainsIgnoreCase(Column.FilterValue, b.Symbol);
            }

            internal bool FilterByTickName(PreloadedSymbolData b)
            {
                return SymbolGridControl.ContainsIgnoreCase(Column.FilterValue, b.TickName);
            }

            internal bool FilterByTickId(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsIntegerEqual(Column.FilterValue, b.TickID);
            }

            internal bool FilterByUseBidAsk(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsBoolEqual(Column.FilterValue, b.UseBidAsk);
            }

            internal bool FilterByTotalReturn(PreloadedSymbolData b)
            {
                return SymbolGridControl.IsBoolEqual(Column.FilterValue, b.TotalReturn);
            }
        }

        /// <summary>
        /// Fields are public and set by the caller; Selection keeps its default null until
        /// ApplySelection runs.
        /// </summary>
        private sealed class SelectionContext
        {
            public SymbolGridControl Panel;
            public GridRow Row;
            public BrokerOrderParameters OrderParameters;
            public SymbolSelection Selection;

            /// <summary>
            /// Panel must be assigned first, since the call goes through it, and a null Panel
            /// throws NullReferenceException. Row and OrderParameters are passed through unchanged,
            /// and calling again overwrites Selection with a fresh result.
            /// </summary>
            internal void ApplySelection()
            {
                Selection = Panel.ResolveSymbolSelection(Row, OrderParameters);
            }
        }
    }
}
