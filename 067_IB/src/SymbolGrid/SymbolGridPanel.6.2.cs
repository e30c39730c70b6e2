/*
 * Supplies the helper objects the panel builds callbacks and queries from: a cache of instance
 * methods that each read one field of PreloadedSymbolData, a per-column filter holder, an id-set
 * holder and a row-selection holder. Many selector methods return the same property unchanged, so
 * delegates with different names can read the same field. FilterContext, ColumnFilter and
 * RowSelection keep their state in public fields, and the caller must fill these before any of
 * their methods run. ColumnFilter pairs a value taken from its Column with the matching symbol
 * field and hands both to panel-level comparison helpers chosen by field type. GridDelegateCache
 * also holds a cell-style handler and an action that starts an external program next to the entry
 * assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;
using DataFeed;
using IB.Resources;
using System.Diagnostics;
using beeNetwork;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : System.Windows.Forms.UserControl
    {
        private sealed partial class GridDelegateCache
        {
            /// <summary>
            /// Grid event handler that ignores the sender and passes the event args to
            /// SymbolGridWindow.HandleCellStyleRequest, so the grid gets whatever style that shared
            /// method writes into e.
            /// </summary>
            internal void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
            {
                // The two integer arguments are fixed constants passed through on every call, so
                // any per-cell difference can only come from e itself.
                SymbolGridWindow.HandleCellStyleRequest<GridGetCellStyleEventArgs>(e, 199, 196);
            }

            /// <summary>
            /// Starts an external executable in the same folder as the entry assembly and passes
            /// the current user's sign-in details on its command line; nothing happens when the
            /// file is absent.
            /// </summary>
            internal void LaunchExternalPage(object sender, EventArgs e)
            {
                // The path is built in three steps: the entry assembly is loaded and its location
                // taken, the directory of that location is found, and that directory is combined
                // with a file name read from the resource table. If the application folder moves,
                // the lookup moves with it.
                string text2 = RequestDispatcher.CombinePaths<string, string>(RequestDispatcher.GetDirectoryOf<string>(SymbolGridPanel.GetAssemblyLocation<Assembly>(BookSettingsPanel.LoadEntryAssembly(612, 613), 435, 'ǆ'), 88, '\u001E'), IB.Resources.IB.Ⴗ(3, 1373077712, null, null), 325, 'ő');
                // Process.Start would throw for a missing file, so this check runs first; with no
                // file the method returns without any message to the user.
                if (BookSettingsPanel.CheckFileExists<string>(text2, 'ȕ', 'Ȭ'))
                {
                    // The argument string comes from a resource format string filled with
                    // UserInfo.EMail and UserInfo.Password as arguments 0 and 1; string.Format
                    // writes a null argument as an empty string.
                    string text = string.Format(IB.Resources.IB.Ⴗ(5, 1373077730, null, null), UserInfo.EMail, UserInfo.Password);
                    // The returned Process is discarded, so this method neither waits for the
                    // program nor sees how it exits.
                    Process.Start(text2, text);
                }
            }

            /// <summary>
            /// Returns the HasOptions flag unchanged; SelectOptionsFlag, SelectOptionsEnabled,
            /// SelectOptionsState and SelectOptionsValue below return the same property, so any of
            /// them can stand in for this one.
            /// </summary>
            internal bool SelectHasOptions(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            /// <summary>
            /// Predicate on the Owner id that is true only for negative values: Owner -1 gives
            /// true, while 0 and 5 give false, so zero counts as non-negative.
            /// </summary>
            internal bool IsOwnerNegative(PreloadedSymbolData symbol)
            {
                return symbol.Owner < 0;
            }

            /// <summary>
            /// Category selectors: the four string variants all return CategoryName and the four
            /// int variants below all return CategoryID, so delegates built from different names
            /// still read the same field.
            /// </summary>
            internal string SelectCategoryName(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string SelectCategoryLabel(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string SelectCategoryText(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string SelectCategoryValue(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            /// <summary>
            /// The int category selectors return CategoryID as stored, with no mapping or range
            /// check, so an unset id passes through unchanged.
            /// </summary>
            internal int SelectCategoryId(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int SelectCategoryKey(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int SelectCategoryCode(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int SelectCategoryIndex(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            /// <summary>
            /// Currency selectors follow the same pattern: Name, Label, Text and Title return
            /// CurrencyName, and Id, Key, Code and Index return CurrencyID.
            /// </summary>
            internal string SelectCurrencyName(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string SelectCurrencyLabel(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string SelectCurrencyText(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string SelectCurrencyTitle(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal int SelectCurrencyId(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int SelectCurrencyKey(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int SelectCurrencyCode(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int SelectCurrencyIndex(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            /// <summary>
            /// The expiry selectors return the nullable DateTime as it is; a symbol with no expiry
            /// gives null, and callers must check HasValue themselves.
            /// </summary>
            internal DateTime? SelectExpiry(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? SelectExpiryDate(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? SelectExpiryValue(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? SelectExpiryTime(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal bool SelectOptionsFlag(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool SelectOptionsEnabled(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool SelectOptionsState(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool SelectOptionsValue(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            /// <summary>
            /// The ISIN selectors return the Isin string unchanged, null or empty values included.
            /// </summary>
            internal string SelectIsin(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string SelectIsinCode(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string SelectIsinText(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string SelectIsinValue(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            /// <summary>
            /// The lot selectors all return LotSize as a double, with no rounding.
            /// </summary>
            internal double SelectLotSize(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double SelectLotValue(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double SelectLotQuantity(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double SelectLotAmount(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            /// <summary>
            /// Market selectors: the four string variants return MarketName and the four int
            /// variants return MarketID.
            /// </summary>
            internal string SelectMarketName(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string SelectMarketLabel(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string SelectMarketText(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string SelectMarketTitle(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal int SelectMarketId(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int SelectMarketKey(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int SelectMarketCode(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int SelectMarketIndex(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            /// <summary>
            /// SelectName, SelectDisplayName, SelectItemName, SelectTitle and SelectItemLabel at
            /// the end of the class all return Name.
            /// </summary>
            internal string SelectName(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string SelectDisplayName(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string SelectItemName(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string SelectTitle(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            /// <summary>
            /// The owner selectors return the raw Owner int, negative values included;
            /// IsOwnerNegative above is the only member here that reads meaning into it.
            /// </summary>
            internal int SelectOwnerId(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int SelectOwner(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int SelectOwnerKey(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int SelectOwnerIndex(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            /// <summary>
            /// The point selectors return PointValue as stored, with no scaling.
            /// </summary>
            internal double SelectPointValue(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double SelectPointAmount(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double SelectPointNumber(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double SelectPointScale(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            /// <summary>
            /// Sector selectors: the four string variants return SectorName and the four int
            /// variants return SectorID.
            /// </summary>
            internal string SelectSectorName(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string SelectSectorLabel(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string SelectSectorText(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string SelectSectorTitle(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal int SelectSectorId(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int SelectSectorKey(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int SelectSectorCode(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int SelectSectorIndex(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            /// <summary>
            /// The symbol selectors return the Symbol string unchanged.
            /// </summary>
            internal string SelectSymbol(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string SelectSymbolText(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string SelectSymbolLabel(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string SelectSymbolValue(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            /// <summary>
            /// Tick selectors: the four string variants return TickName and the four int variants
            /// return TickID.
            /// </summary>
            internal string SelectTickName(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string SelectTickLabel(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string SelectTickText(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string SelectTickTitle(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal int SelectTickId(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int SelectTickKey(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int SelectTickCode(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int SelectTickIndex(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            /// <summary>
            /// The bid/ask selectors all return the same UseBidAsk flag.
            /// </summary>
            internal bool SelectUseBidAsk(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            internal bool SelectBidAskFlag(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            internal bool SelectBidAskMode(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            internal bool SelectBidAskState(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            /// <summary>
            /// Returns Name, the same value as SelectName.
            /// </summary>
            internal string SelectItemLabel(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }
        }

        /// <summary>
        /// Holds two id sources for membership predicates; Panel and AllowedIds are public fields
        /// that must be set before the matching predicate runs, or the access throws
        /// NullReferenceException.
        /// </summary>
        private sealed class FilterContext
        {
            public FilterContext()
            {
            }

            /// <summary>
            /// True when id is in the panel's categoryIds collection; the field is read on each
            /// call, so later changes to that collection change the result.
            /// </summary>
            internal bool IsInAllowedSet(int id)
            {
                return this.Panel.categoryIds.Contains(id);
            }

            /// <summary>
            /// Membership test against AllowedIds through IList.Contains, which uses default int
            /// equality; an empty list rejects every id.
            /// </summary>
            internal bool IsInRequestedSet(int id)
            {
                return this.AllowedIds.Contains(id);
            }

            /// <summary>
            /// Panel whose categoryIds collection IsInAllowedSet reads.
            /// </summary>
            public SymbolGridPanel Panel;

            /// <summary>
            /// Ids that IsInRequestedSet checks; null until the caller assigns it.
            /// </summary>
            public IList<int> AllowedIds;
        }

        /// <summary>
        /// Binds one grid column to per-field predicates over PreloadedSymbolData; each method
        /// takes a value from Column through GridHelper.Ⴓ and passes it with one symbol field to a
        /// panel comparison helper picked by the field's type.
        /// </summary>
        private sealed class ColumnFilter
        {
            public ColumnFilter()
            {
            }

            /// <summary>
            /// The string fields (category, currency, market, sector and tick names, ISIN, name and
            /// symbol) go through ObjectContainsText.
            /// </summary>
            internal bool FilterCategoryName(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, 'ο', 993), symbol.CategoryName);
            }

            /// <summary>
            /// The int ids and Owner go through ObjectEqualsInt.
            /// </summary>
            internal bool FilterCategoryId(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectEqualsInt(GridHelper.Ⴓ<GridColumn>(this.Column, '̪', 884), symbol.CategoryID);
            }

            internal bool FilterCurrencyName(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, 'æ', 184), symbol.CurrencyName);
            }

            internal bool FilterCurrencyId(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectEqualsInt(GridHelper.Ⴓ<GridColumn>(this.Column, 'ɴ', 554), symbol.CurrencyID);
            }

            /// <summary>
            /// The nullable Expiry goes through MatchesDateValue, so a symbol without an expiry
            /// reaches the helper as null.
            /// </summary>
            internal bool FilterExpiry(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.MatchesDateValue(GridHelper.Ⴓ<GridColumn>(this.Column, '˓', 653), symbol.Expiry);
            }

            /// <summary>
            /// The boolean flags HasOptions and UseBidAsk go through MatchesTypedValue.
            /// </summary>
            internal bool FilterOptions(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.MatchesTypedValue(GridHelper.Ⴓ<GridColumn>(this.Column, 'Ĉ', 342), symbol.HasOptions);
            }

            internal bool FilterIsin(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, 'ʻ', 741), symbol.Isin);
            }

            /// <summary>
            /// The double fields LotSize and PointValue go through MatchesDoubleValue.
            /// </summary>
            internal bool FilterLotSize(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.MatchesDoubleValue(GridHelper.Ⴓ<GridColumn>(this.Column, 'ϲ', 940), symbol.LotSize);
            }

            internal bool FilterMarketName(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, 'Ư', 497), symbol.MarketName);
            }

            internal bool FilterMarketId(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectEqualsInt(GridHelper.Ⴓ<GridColumn>(this.Column, 'Ț', 580), symbol.MarketID);
            }

            internal bool FilterName(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, 'ϓ', 909), symbol.Name);
            }

            internal bool FilterOwner(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectEqualsInt(GridHelper.Ⴓ<GridColumn>(this.Column, 'ř', 263), symbol.Owner);
            }

            internal bool FilterPointValue(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.MatchesDoubleValue(GridHelper.Ⴓ<GridColumn>(this.Column, '˹', 679), symbol.PointValue);
            }

            internal bool FilterSectorName(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, 'ž', 288), symbol.SectorName);
            }

            internal bool FilterSectorId(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectEqualsInt(GridHelper.Ⴓ<GridColumn>(this.Column, '̨', 886), symbol.SectorID);
            }

            internal bool FilterSymbol(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, '\u0014', 74), symbol.Symbol);
            }

            internal bool FilterTickName(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectContainsText(GridHelper.Ⴓ<GridColumn>(this.Column, 'Ƃ', 476), symbol.TickName);
            }

            internal bool FilterTickId(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.ObjectEqualsInt(GridHelper.Ⴓ<GridColumn>(this.Column, 'Ĳ', 364), symbol.TickID);
            }

            internal bool FilterUseBidAsk(PreloadedSymbolData symbol)
            {
                return SymbolGridPanel.MatchesTypedValue(GridHelper.Ⴓ<GridColumn>(this.Column, 'ŀ', 286), symbol.UseBidAsk);
            }

            /// <summary>
            /// Column that every filter method reads; it must be set before any of them runs.
            /// </summary>
            public GridColumn Column;
        }

        /// <summary>
        /// Captures the arguments of a later GetSelectedSymbol call so it can run as a
        /// parameterless delegate, with the result read from Selection afterwards.
        /// </summary>
        private sealed class RowSelection
        {
            public SymbolGridPanel Panel;

            public GridRow Row;

            /// <summary>
            /// Order parameters passed unchanged to GetSelectedSymbol.
            /// </summary>
            public BrokerOrderParameters OrderParameters;

            /// <summary>
            /// Result slot; it stays null until ApplySelection runs.
            /// </summary>
            public SymbolSelection Selection;

            public RowSelection()
            {
            }

            /// <summary>
            /// Panel, Row and OrderParameters must be set first; each call overwrites any earlier
            /// Selection.
            /// </summary>
            internal void ApplySelection()
            {
                this.Selection = this.Panel.GetSelectedSymbol(this.Row, this.OrderParameters);
            }
        }
    }
}
