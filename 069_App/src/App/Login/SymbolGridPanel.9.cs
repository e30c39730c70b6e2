/*
 * Tests a preloaded symbol record against the filter set on one grid column, and builds a symbol
 * selection for one grid row. Each ColumnFilters method reads the filter value from its Column
 * through GetFilterValue. It then hands that value and one field of the record to a matcher for
 * that field's type: MatchesFilter for text, MatchesIntFilter for integers, MatchesDouble,
 * MatchesBool or MatchesDate. Column has to be assigned before any Match method runs.
 * RowSelectionState pairs the owning panel with a row, and LoadSelection stores whatever the
 * panel's BuildSymbolSelection returns for that row.
 */
using System.Windows.Forms;
using beeUI;
using DataFeed;
using static SymbolManagerConnector.UnderlyingGrid;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Data.Common;

namespace App.Login
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        private sealed partial class IdFilter
        {
        }
        /// <summary>
        /// Every method reads the same Column field, so one instance can test any record field; the
        /// method the caller picks decides which field is compared and with which matcher.
        /// </summary>
        private sealed class ColumnFilters
        {
            /// <summary>
            /// Passed unchanged to GetFilterValue by every Match method, so what an unset column
            /// yields depends on that method.
            /// </summary>
            public DevComponents.DotNetBar.SuperGrid.GridColumn Column;
            internal bool MatchCategoryName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // Each method passes Column plus its own fixed pair of integer constants to
                // GetFilterValue. The pairs differ from method to method, so copying a line to add
                // a column needs its own pair. Name-like text fields such as CategoryName go to
                // MatchesFilter.
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 761, 683), data.CategoryName);
            }
            internal bool MatchCategoryId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // ID fields such as CategoryID go through MatchesIntFilter, so the filter is
                // compared as an integer rather than as text.
                return SymbolGridPanel.MatchesIntFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 643, 721), data.CategoryID);
            }
            internal bool MatchCurrencyName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 771, 849), data.CurrencyName);
            }
            internal bool MatchCurrencyId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesIntFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 474, 392), data.CurrencyID);
            }
            internal bool MatchExpiry(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // Expiry is the only field sent to MatchesDate.
                return SymbolGridPanel.MatchesDate(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 963, 913), data.Expiry);
            }
            internal bool MatchHasOptions(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // HasOptions, like UseBidAsk further down, is compared with MatchesBool.
                return SymbolGridPanel.MatchesBool(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 465, 387), data.HasOptions);
            }
            internal bool MatchIsin(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // Isin is text and goes through MatchesFilter.
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 522, 600), data.Isin);
            }
            internal bool MatchLotSize(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // LotSize, like PointValue, is compared with MatchesDouble.
                return SymbolGridPanel.MatchesDouble(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 381, 303), data.LotSize);
            }
            internal bool MatchMarketName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 727, 645), data.MarketName);
            }
            internal bool MatchMarketId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesIntFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 809, 891), data.MarketID);
            }
            internal bool MatchName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 642, 720), data.Name);
            }
            internal bool MatchOwner(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // Owner has no Id in its name but still goes through the integer matcher
                // MatchesIntFilter.
                return SymbolGridPanel.MatchesIntFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 48, 98), data.Owner);
            }
            internal bool MatchPointValue(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesDouble(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 529, 579), data.PointValue);
            }
            internal bool MatchSectorName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 749, 703), data.SectorName);
            }
            internal bool MatchSectorId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesIntFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 245, 167), data.SectorID);
            }
            internal bool MatchSymbol(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // Symbol is matched as text through MatchesFilter, the same way as Name.
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 383, 301), data.Symbol);
            }
            internal bool MatchTickName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 256, 338), data.TickName);
            }
            internal bool MatchTickId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                return SymbolGridPanel.MatchesIntFilter(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 437, 487), data.TickID);
            }
            internal bool MatchUseBidAsk(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data)
            {
                // UseBidAsk is the last field here and uses the boolean matcher.
                return SymbolGridPanel.MatchesBool(SymbolGridPanel.GetFilterValue<DevComponents.DotNetBar.SuperGrid.GridColumn>(Column, 209, 131), data.UseBidAsk);
            }
        }
        /// <summary>
        /// Holds the inputs and the result of building a selection for a single grid row.
        /// </summary>
        private sealed class RowSelectionState
        {
            /// <summary>
            /// LoadSelection calls through this field, so it must be set before that call.
            /// </summary>
            public SymbolGridPanel Parent;
            /// <summary>
            /// The row handed to BuildSymbolSelection; it has to be assigned together with Parent.
            /// </summary>
            public DevComponents.DotNetBar.SuperGrid.GridRow Row;
            /// <summary>
            /// Keeps its default value until LoadSelection runs, and each later call overwrites it.
            /// </summary>
            public DataFeed.SymbolSelection Selection;
            internal void LoadSelection()
            {
                // All of the work happens in the panel's BuildSymbolSelection; this method only
                // stores the result for the current Row.
                Selection = Parent.BuildSymbolSelection(Row);
            }
        }
    }
}
