/*
 * Supplies small helper objects for filtering and selecting rows in the symbol grid. The accessor
 * methods each read one field of a PreloadedSymbolData and are shaped as single-argument methods
 * that fit Func delegates. ColumnFilterPredicates holds a grid column and tests a symbol record
 * against that column's current filter value. IdSetFilter binds either the owning grid or an id
 * list, so a membership test can run as a one-argument predicate. RowSelectionCapture binds a grid
 * and a row, so the order-type query can run later as a parameterless call whose result stays on
 * the object. Each helper's fields must be assigned before its methods are called.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Trading.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        #region Nested type: FilterDelegateCache

        private sealed partial class FilterDelegateCache
        {
            /// <summary>
            /// Each group of four accessors below returns the same property unchanged, so any
            /// member of a group gives the same result as the others. GetName is the only accessor
            /// for Name.
            /// </summary>
            internal string GetTickName(PreloadedSymbolData b) => b.TickName;
            internal string GetTickNameWithKey(PreloadedSymbolData b) => b.TickName;
            internal string ReadTickName(PreloadedSymbolData b) => b.TickName;
            internal string ReadTickNameWithKey(PreloadedSymbolData b) => b.TickName;
            internal int GetTickId(PreloadedSymbolData b) => b.TickID;
            internal int GetTickIdChecked(PreloadedSymbolData b) => b.TickID;
            internal int ReadTickId(PreloadedSymbolData b) => b.TickID;
            internal int ReadTickIdValue(PreloadedSymbolData b) => b.TickID;
            internal bool GetUseBidAsk(PreloadedSymbolData b) => b.UseBidAsk;
            internal bool GetUseBidAskFlag(PreloadedSymbolData b) => b.UseBidAsk;
            internal bool ReadUseBidAsk(PreloadedSymbolData b) => b.UseBidAsk;
            internal bool ReadUseBidAskFlag(PreloadedSymbolData b) => b.UseBidAsk;
            internal bool GetTotalReturn(PreloadedSymbolData b) => b.TotalReturn;
            internal bool GetTotalReturnFlag(PreloadedSymbolData b) => b.TotalReturn;
            internal bool ReadTotalReturn(PreloadedSymbolData b) => b.TotalReturn;
            internal bool ReadTotalReturnFlag(PreloadedSymbolData b) => b.TotalReturn;
            internal string GetName(PreloadedSymbolData b) => b.Name;
        }

        #endregion

        #region Nested type: IdSetFilter

        /// <summary>
        /// The two tests read different sources: ContainsId uses the owning grid's excludedIds,
        /// while ContainsIdInSet uses the list stored here.
        /// </summary>
        private sealed class IdSetFilter
        {
            #region Fields

            /// <summary>
            /// Must be set before ContainsId is called, because that method reads the grid's
            /// excludedIds through this reference.
            /// </summary>
            public SymbolGridControl Grid;

            /// <summary>
            /// Must be set before ContainsIdInSet is called. The list is used as given, so the test
            /// follows whatever the list contains at the time of the call.
            /// </summary>
            public IList<int> AllowedIds;

            #endregion

            #region Methods

            /// <summary>
            /// Returns true when the id is in the grid's excludedIds collection. It does not
            /// consult AllowedIds.
            /// </summary>
            internal bool ContainsId(int b)
            {
                return Grid.excludedIds.Contains(b);
            }

            /// <summary>
            /// Returns true only when the id is present in AllowedIds. Duplicate entries do not
            /// change the result.
            /// </summary>
            internal bool ContainsIdInSet(int b)
            {
                return AllowedIds.Contains(b);
            }

            #endregion
        }

        #endregion

        #region Nested type: ColumnFilterPredicates

        /// <summary>
        /// Each predicate follows one pattern. It fetches the filter value stored on Column by
        /// calling GetFilterValue with that column's own pair of integer arguments. It then hands
        /// the value and the matching record field to the matcher for the field's type: text, int,
        /// double, bool or date.
        /// </summary>
        private sealed class ColumnFilterPredicates
        {
            #region Fields

            /// <summary>
            /// Must be assigned before any predicate runs, since every method passes it to
            /// GetFilterValue.
            /// </summary>
            public GridColumn Column;

            #endregion

            #region Methods

            internal bool MatchesCategoryName(PreloadedSymbolData b)
            {
                // Both the text and id forms of category, currency, market, sector and tick are
                // available, so a filter can test either the name or the numeric key.
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 754, 674), b.CategoryName);
            }

            internal bool MatchesCategoryId(PreloadedSymbolData b)
            {
                return MatchesInt(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 363, 315), b.CategoryID);
            }

            internal bool MatchesCurrencyName(PreloadedSymbolData b)
            {
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 508, 428), b.CurrencyName);
            }

            internal bool MatchesCurrencyId(PreloadedSymbolData b)
            {
                return MatchesInt(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 607, 527), b.CurrencyID);
            }

            internal bool MatchesExpiry(PreloadedSymbolData b)
            {
                // Expiry is the only field checked by the date matcher.
                return MatchesDate(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 838, 790), b.Expiry);
            }

            internal bool MatchesHasOptions(PreloadedSymbolData b)
            {
                return MatchesBool(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 488, 440), b.HasOptions);
            }

            internal bool MatchesIsin(PreloadedSymbolData b)
            {
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 54, 102), b.Isin);
            }

            internal bool MatchesLotSize(PreloadedSymbolData b)
            {
                // LotSize and PointValue are the two fields routed through the double matcher.
                return MatchesDouble(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 901, 981), b.LotSize);
            }

            internal bool MatchesMarketName(PreloadedSymbolData b)
            {
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 828, 876), b.MarketName);
            }

            internal bool MatchesMarketId(PreloadedSymbolData b)
            {
                return MatchesInt(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 830, 878), b.MarketID);
            }

            internal bool MatchesName(PreloadedSymbolData b)
            {
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 761, 681), b.Name);
            }

            internal bool MatchesOwner(PreloadedSymbolData b)
            {
                return MatchesInt(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 19, 67), b.Owner);
            }

            internal bool MatchesPointValue(PreloadedSymbolData b)
            {
                return MatchesDouble(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 21, 69), b.PointValue);
            }

            internal bool MatchesSectorName(PreloadedSymbolData b)
            {
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 890, 810), b.SectorName);
            }

            internal bool MatchesSectorId(PreloadedSymbolData b)
            {
                return MatchesInt(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 554, 634), b.SectorID);
            }

            internal bool MatchesSymbol(PreloadedSymbolData b)
            {
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 622, 574), b.Symbol);
            }

            internal bool MatchesTickName(PreloadedSymbolData b)
            {
                return MatchesText(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 257, 337), b.TickName);
            }

            internal bool MatchesTickId(PreloadedSymbolData b)
            {
                return MatchesInt(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 470, 390), b.TickID);
            }

            internal bool MatchesUseBidAsk(PreloadedSymbolData b)
            {
                return MatchesBool(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 373, 293), b.UseBidAsk);
            }

            internal bool MatchesTotalReturn(PreloadedSymbolData b)
            {
                // This method uses the same argument pair as MatchesHasOptions, so both read the
                // filter value fetched with those arguments.
                return MatchesBool(AccountSelectorPanel.GetFilterValue<GridColumn>(Column, 488, 440), b.TotalReturn);
            }

            #endregion
        }

        #endregion

        #region Nested type: RowSelectionCapture

        /// <summary>
        /// Holds its inputs and its output on one object, so code that can only run a parameterless
        /// call can still produce a selection the caller reads back afterwards.
        /// </summary>
        private sealed class RowSelectionCapture
        {
            #region Fields

            public SymbolGridControl Grid;

            public GridRow Row;

            /// <summary>
            /// Holds the result of the most recent CaptureSelection call. It stays at its default
            /// until that method runs.
            /// </summary>
            public SymbolSelection Selection;

            #endregion

            #region Methods

            /// <summary>
            /// Grid must be non-null here, or the instance call throws a NullReferenceException.
            /// Each call replaces the previous Selection.
            /// </summary>
            internal void CaptureSelection()
            {
                Selection = Grid.OnQueryOrderType(Row);
            }

            #endregion
        }

        #endregion
    }
}
