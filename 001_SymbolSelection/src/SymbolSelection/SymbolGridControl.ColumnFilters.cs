/*
 * Per-column filter predicates for the symbol grid, each testing one field of a
 * PreloadedSymbolData record against the FilterValue of the column held by ColumnFilterContext,
 * plus a small holder that turns a grid row into a symbol selection. The predicates differ only in
 * the shared SymbolGridControl helper they call, chosen by field type: text fields use
 * ContainsIgnoreCase, ID fields and Owner use MatchesValue, Expiry uses MatchesDateTime, lot size
 * and point value use MatchesDouble, and flags use MatchesBoolean.
 */
namespace SymbolSelection;

using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;

internal sealed partial class SymbolGridControl : UserControl
{
    #region Nested types

    private sealed partial class ColumnFilterContext
    {
        /// <summary>
        /// Each predicate reads Column.FilterValue on every call rather than caching it, so a
        /// changed filter applies on the next evaluation without rebuilding the context.
        /// </summary>
        internal bool MatchesCategoryName(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.CategoryName);
        }

        /// <summary>
        /// The ID columns use the value helper rather than the text helper, so their filter is not
        /// matched as a case-insensitive substring.
        /// </summary>
        internal bool MatchesCategoryId(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesValue(this.Column.FilterValue, b.CategoryID);
        }

        internal bool MatchesCurrencyName(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.CurrencyName);
        }

        internal bool MatchesCurrencyId(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesValue(this.Column.FilterValue, b.CurrencyID);
        }

        /// <summary>
        /// Expiry is the only field that goes through the date-time helper.
        /// </summary>
        internal bool MatchesExpiry(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesDateTime(this.Column.FilterValue, b.Expiry);
        }

        internal bool MatchesHasOptions(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesBoolean(this.Column.FilterValue, b.HasOptions);
        }

        internal bool MatchesIsin(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.Isin);
        }

        /// <summary>
        /// LotSize and PointValue share the double helper, which keeps those two numeric columns
        /// consistent with each other.
        /// </summary>
        internal bool MatchesLotSize(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesDouble(this.Column.FilterValue, b.LotSize);
        }

        internal bool MatchesMarketName(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.MarketName);
        }

        internal bool MatchesMarketId(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesValue(this.Column.FilterValue, b.MarketID);
        }

        internal bool MatchesName(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.Name);
        }

        /// <summary>
        /// Owner is matched with the same value helper as the ID columns, not with text
        /// containment.
        /// </summary>
        internal bool MatchesOwner(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesValue(this.Column.FilterValue, b.Owner);
        }

        internal bool MatchesPointValue(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesDouble(this.Column.FilterValue, b.PointValue);
        }

        internal bool MatchesSectorName(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.SectorName);
        }

        internal bool MatchesSectorId(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesValue(this.Column.FilterValue, b.SectorID);
        }

        internal bool MatchesSymbol(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.Symbol);
        }

        internal bool MatchesTickName(PreloadedSymbolData b)
        {
            return SymbolGridControl.ContainsIgnoreCase(this.Column.FilterValue, b.TickName);
        }

        internal bool MatchesTickId(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesValue(this.Column.FilterValue, b.TickID);
        }

        /// <summary>
        /// UseBidAsk, TotalReturn and HasOptions all go through the boolean helper.
        /// </summary>
        internal bool MatchesUseBidAsk(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesBoolean(this.Column.FilterValue, b.UseBidAsk);
        }

        internal bool MatchesTotalReturn(PreloadedSymbolData b)
        {
            return SymbolGridControl.MatchesBoolean(this.Column.FilterValue, b.TotalReturn);
        }
    }

    /// <summary>
    /// Panel and Row must both be assigned before ResolveSelection runs, since it calls
    /// Panel.GetSymbolSelection with Row and stores the result in Selection.
    /// </summary>
    private sealed class RowSelectionHandler
    {
        public SymbolGridControl Panel;

        public GridRow Row;

        /// <summary>
        /// Written with global:: and DataFeed in full because SymbolSelection is also the name of
        /// this file's namespace.
        /// </summary>
        public global::DataFeed.SymbolSelection Selection;

        /// <summary>
        /// Each call overwrites any earlier Selection with the value for the current Row.
        /// </summary>
        internal void ResolveSelection() => Selection = Panel.GetSymbolSelection(Row);
    }
    #endregion
}
