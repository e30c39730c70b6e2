/*
 * Holds a nested class, DelegateCache, that pairs static delegate fields with instance methods:
 * grid event handlers that hand their event arguments on to static helpers in other classes, and
 * one-line readers that each return a single field of a PreloadedSymbolData. The grid handlers
 * take no decisions of their own; their behaviour lies entirely in the helpers they call.
 * OpenAccountPage builds an executable path from the startup assembly's location and starts that
 * program with the current user's email and password, but only when the file exists.
 * SectorIdFilter tests an integer id either against the owning control's categoryIds or against
 * its own Ids list. CategoryColumnFilter compares a symbol's category name with the filter value
 * read from its Column.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using PreloadedSymbolData = SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData;

namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Keeps no per-instance state, so the single Instance is enough to bind every instance
        /// method below to a delegate; the static fields give those delegates a place to be stored
        /// and reused.
        /// </summary>
        [Serializable]
        internal sealed class DelegateCache
        {
            /// <summary>
            /// Created once, when the class is first used, and never replaced because it is
            /// readonly; every delegate built over these methods can share this one object.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// The language sets static reference fields to null by default and nothing in this
            /// class assigns them, so each handler field stays null until code elsewhere stores a
            /// delegate in it.
            /// </summary>
            public static EventHandler<GridFilterPopupOpeningEventArgs> FilterPopupOpeningHandler;
            public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;
            public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;
            public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;
            public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;
            public static EventHandler SelectionChangedHandler;
            /// <summary>
            /// These two predicates and the selectors below take a symbol record and return one of
            /// its fields; they match HasOptionsFilter and IsOwnerNegative further down.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> HasOptionsPredicate;
            public static Func<PreloadedSymbolData, bool> OwnerNegativePredicate;
            /// <summary>
            /// The selectors come in sets of four with the same delegate type, one for each
            /// numbered copy of the matching getter method below; the copies return the same field,
            /// so they give the same result for the same symbol.
            /// </summary>
            public static Func<PreloadedSymbolData, string> CategoryNameSelector;
            public static Func<PreloadedSymbolData, string> CategoryNameSelector2;
            public static Func<PreloadedSymbolData, string> CategoryNameSelector3;
            public static Func<PreloadedSymbolData, string> CategoryNameSelector4;
            public static Func<PreloadedSymbolData, int> CategoryIdSelector;
            public static Func<PreloadedSymbolData, int> CategoryIdSelector2;
            public static Func<PreloadedSymbolData, int> CategoryIdSelector3;
            public static Func<PreloadedSymbolData, int> CategoryIdSelector4;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelector;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelector2;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelector3;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelector4;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelector;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelector2;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelector3;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelector4;
            /// <summary>
            /// Expiry selectors return DateTime?, so a symbol that has no expiry value yields null
            /// rather than a default date.
            /// </summary>
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelector;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelector2;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelector3;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelector4;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelector;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelector2;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelector3;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelector4;
            public static Func<PreloadedSymbolData, string> IsinSelector;
            public static Func<PreloadedSymbolData, string> IsinSelector2;
            public static Func<PreloadedSymbolData, string> IsinSelector3;
            public static Func<PreloadedSymbolData, string> IsinSelector4;
            public static Func<PreloadedSymbolData, double> LotSizeSelector;
            public static Func<PreloadedSymbolData, double> LotSizeSelector2;
            public static Func<PreloadedSymbolData, double> LotSizeSelector3;
            public static Func<PreloadedSymbolData, double> LotSizeSelector4;
            public static Func<PreloadedSymbolData, string> MarketNameSelector;
            public static Func<PreloadedSymbolData, string> MarketNameSelector2;
            public static Func<PreloadedSymbolData, string> MarketNameSelector3;
            public static Func<PreloadedSymbolData, string> MarketNameSelector4;
            public static Func<PreloadedSymbolData, int> MarketIdSelector;
            public static Func<PreloadedSymbolData, int> MarketIdSelector2;
            public static Func<PreloadedSymbolData, int> MarketIdSelector3;
            public static Func<PreloadedSymbolData, int> MarketIdSelector4;
            public static Func<PreloadedSymbolData, string> NameSelector;
            public static Func<PreloadedSymbolData, string> NameSelector2;
            public static Func<PreloadedSymbolData, string> NameSelector3;
            public static Func<PreloadedSymbolData, string> NameSelector4;
            public static Func<PreloadedSymbolData, int> OwnerSelector;
            public static Func<PreloadedSymbolData, int> OwnerSelector2;
            public static Func<PreloadedSymbolData, int> OwnerSelector3;
            public static Func<PreloadedSymbolData, int> OwnerSelector4;
            public static Func<PreloadedSymbolData, double> PointValueSelector;
            public static Func<PreloadedSymbolData, double> PointValueSelector2;
            public static Func<PreloadedSymbolData, double> PointValueSelector3;
            public static Func<PreloadedSymbolData, double> PointValueSelector4;
            public static Func<PreloadedSymbolData, string> SectorNameSelector;
            public static Func<PreloadedSymbolData, string> SectorNameSelector2;
            public static Func<PreloadedSymbolData, string> SectorNameSelector3;
            public static Func<PreloadedSymbolData, string> SectorNameSelector4;
            public static Func<PreloadedSymbolData, int> SectorIdSelector;
            public static Func<PreloadedSymbolData, int> SectorIdSelector2;
            public static Func<PreloadedSymbolData, int> SectorIdSelector3;
            public static Func<PreloadedSymbolData, int> SectorIdSelector4;
            public static Func<PreloadedSymbolData, string> SymbolSelector;
            public static Func<PreloadedSymbolData, string> SymbolSelector2;
            public static Func<PreloadedSymbolData, string> SymbolSelector3;
            public static Func<PreloadedSymbolData, string> SymbolSelector4;
            public static Func<PreloadedSymbolData, string> TickNameSelector;
            public static Func<PreloadedSymbolData, string> TickNameSelector2;
            public static Func<PreloadedSymbolData, string> TickNameSelector3;
            public static Func<PreloadedSymbolData, string> TickNameSelector4;
            public static Func<PreloadedSymbolData, int> TickIdSelector;
            public static Func<PreloadedSymbolData, int> TickIdSelector2;
            public static Func<PreloadedSymbolData, int> TickIdSelector3;
            public static Func<PreloadedSymbolData, int> TickIdSelector4;
            /// <summary>
            /// The UseBidAsk predicates match GetUseBidAsk, ControlBootstrap, ByteBuffers2 and
            /// EventDispatcher, all four of which return symbol.UseBidAsk despite their differing
            /// names.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> UseBidAskPredicate;
            public static Func<PreloadedSymbolData, bool> UseBidAskPredicate2;
            public static Func<PreloadedSymbolData, bool> UseBidAskPredicate3;
            public static Func<PreloadedSymbolData, bool> UseBidAskPredicate4;
            /// <summary>
            /// The TotalReturn predicates match GetTotalReturn, GetTotalReturn2,
            /// CellStyleDispatcher and GetTotalReturn4, all four of which return
            /// symbol.TotalReturn.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> TotalReturnPredicate;
            public static Func<PreloadedSymbolData, bool> TotalReturnPredicate2;
            public static Func<PreloadedSymbolData, bool> TotalReturnPredicate3;
            public static Func<PreloadedSymbolData, bool> TotalReturnPredicate4;
            /// <summary>
            /// A fifth Name selector, matching GetName5, which also returns symbol.Name.
            /// </summary>
            public static Func<PreloadedSymbolData, string> NameSelector5;

            /// <summary>
            /// Takes no decision itself; it passes the popup event arguments, true and two integer
            /// arguments to ItemGridControl.SetFilterCancel, so whatever happens to the popup is
            /// decided there.
            /// </summary>
            internal void OnFilterPopupOpening(object sender, GridFilterPopupOpeningEventArgs e)
            {
                ItemGridControl.SetFilterCancel(e, true, 181, 140);
            }

            /// <summary>
            /// Same pattern as OnFilterPopupOpening, but for the popup load event, forwarding to
            /// DataHelper.SetFilterPopupCancel with true and two integers.
            /// </summary>
            internal void OnFilterPopupLoad(object sender, GridFilterPopupLoadEventArgs e)
            {
                DataHelper.SetFilterPopupCancel(e, true, 822, 775);
            }

            /// <summary>
            /// Forwards the filter help event arguments to SymbolSelectionPanel.SetFilterCancel
            /// with true and two integers; the sender is not used.
            /// </summary>
            internal void OnFilterHelpOpening(object sender, GridFilterHelpOpeningEventArgs e)
            {
                SymbolSelectionPanel.SetFilterCancel(e, true, 663, 651);
            }

            /// <summary>
            /// The formatted cell value is produced inside IB.frmLoginNotice.FormatCellValue, which
            /// receives the event arguments and two character arguments; this method adds nothing
            /// to the result.
            /// </summary>
            internal void OnCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
            {
                IB.frmLoginNotice.FormatCellValue(e, '®', '\u009E');
            }

            /// <summary>
            /// Cell styling is left to MarketOrderForm.ApplyGridCellStyle, which receives the event
            /// arguments, an integer and a character.
            /// </summary>
            internal void OnCellStyle(object sender, GridGetCellStyleEventArgs e)
            {
                MarketOrderForm.ApplyGridCellStyle(e, 522, 'ɚ');
            }

            /// <summary>
            /// Matches the EventHandler signature, so it can be stored in a field such as
            /// SelectionChangedHandler and raised by a UI event; both sender and e are ignored.
            /// </summary>
            internal void OpenAccountPage(object sender, EventArgs e)
            {
                // The path is built from the inside out: get the startup assembly, take its
                // location, pass that through ApplyStringOperation, then combine the result with a
                // second string from DecodeResourceString. The executable's location therefore
                // depends on where the startup assembly is installed.
                string path = ItemGridControl.CombinePaths(
                    OptionChainSelectionSnapshot.ApplyStringOperation(
                        ExpirySelectionForm.GetAssemblyLocation(ItemGridControl.GetStartupAssembly(630, 598), 937, 'Π'), 506, 498),
                    ChartOrderForm.DecodeResourceString(null, 32552775, 8, 8L), 'ÿ', 235);
                // Returns early without starting anything or reporting an error when the file is
                // missing, so the call does nothing on an installation that lacks the program.
                if (!ExpirySelectionForm.FileExists(path, 640, 746))
                {
                    return;
                }
                // string.Format fills placeholders {0} and {1} in the format string with the
                // user's email and password from calneVo.UserInfo; if the format string has fewer
                // placeholders, the extra values are dropped, and if it refers to a higher index,
                // string.Format throws FormatException.
                string arguments = string.Format(ChartOrderForm.DecodeResourceString(null, 32552800, 3, 7L), calneVo.UserInfo.EMail, calneVo.UserInfo.Password);
                // Process.Start returns as soon as the process has been launched and does not wait
                // for it to finish; it throws if the file cannot be started, for instance when it
                // is removed between the check above and this call.
                Process.Start(path, arguments);
            }

            /// <summary>
            /// Returns symbol.HasOptions as it is; GetHasOptions through GetHasOptions4 below give
            /// the same value.
            /// </summary>
            internal bool HasOptionsFilter(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            /// <summary>
            /// Owner is compared with zero only: Owner -1 gives true, while Owner 0 and Owner 5
            /// both give false.
            /// </summary>
            internal bool IsOwnerNegative(PreloadedSymbolData symbol)
            {
                return symbol.Owner < 0;
            }

            /// <summary>
            /// Returns the category name unchanged, so a null or empty name passes straight through
            /// to whatever sorts, groups or filters on it.
            /// </summary>
            internal string GetCategoryName(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            /// <summary>
            /// Second of four identical category-name readers; the copies let each selector field
            /// hold its own delegate instance.
            /// </summary>
            internal string GetCategoryName2(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string GetCategoryName3(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string GetCategoryName4(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            /// <summary>
            /// CategoryID is returned as an int with no range check, so 0 or negative ids reach the
            /// caller unchanged.
            /// </summary>
            internal int GetCategoryId(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int GetCategoryId2(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int GetCategoryId3(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int GetCategoryId4(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            /// <summary>
            /// Currency name readers repeat the same one-field pattern; GetCurrencyName2 to
            /// GetCurrencyName4 return the same value.
            /// </summary>
            internal string GetCurrencyName(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string GetCurrencyName2(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string GetCurrencyName3(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string GetCurrencyName4(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            /// <summary>
            /// Returns CurrencyID as stored; the name and id readers are separate, so any agreement
            /// between the two comes from the symbol record itself.
            /// </summary>
            internal int GetCurrencyId(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int GetCurrencyId2(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int GetCurrencyId3(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int GetCurrencyId4(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            /// <summary>
            /// A null Expiry is passed through as null, which lets callers tell a missing expiry
            /// apart from any real date.
            /// </summary>
            internal DateTime? GetExpiry(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? GetExpiry2(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? GetExpiry3(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? GetExpiry4(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            /// <summary>
            /// Gives the same result as HasOptionsFilter above, returning symbol.HasOptions.
            /// </summary>
            internal bool GetHasOptions(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool GetHasOptions2(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool GetHasOptions3(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool GetHasOptions4(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            /// <summary>
            /// Returns the ISIN string as stored, including null or empty values.
            /// </summary>
            internal string GetIsin(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string GetIsin2(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string GetIsin3(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string GetIsin4(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            /// <summary>
            /// LotSize is a double and comes back unrounded; for example, a stored 0.5 is returned
            /// as 0.5.
            /// </summary>
            internal double GetLotSize(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double GetLotSize2(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double GetLotSize3(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double GetLotSize4(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            /// <summary>
            /// Market name readers follow the same pattern; GetMarketName2 to GetMarketName4 are
            /// exact copies.
            /// </summary>
            internal string GetMarketName(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string GetMarketName2(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string GetMarketName3(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string GetMarketName4(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            /// <summary>
            /// Returns MarketID without any lookup; the id and the market name come from the same
            /// record but are read separately.
            /// </summary>
            internal int GetMarketId(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int GetMarketId2(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int GetMarketId3(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int GetMarketId4(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            /// <summary>
            /// GetName through GetName4, and GetName5 at the end of the class, all return
            /// symbol.Name.
            /// </summary>
            internal string GetName(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string GetName2(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string GetName3(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string GetName4(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            /// <summary>
            /// Returns the raw Owner value; IsOwnerNegative applies the &lt; 0 test to this same
            /// field.
            /// </summary>
            internal int GetOwner(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int GetOwner2(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int GetOwner3(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int GetOwner4(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            /// <summary>
            /// PointValue is returned as a double exactly as stored, including zero.
            /// </summary>
            internal double GetPointValue(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double GetPointValue2(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double GetPointValue3(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double GetPointValue4(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            /// <summary>
            /// Sector name readers repeat the one-field pattern across four copies.
            /// </summary>
            internal string GetSectorName(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string GetSectorName2(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string GetSectorName3(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string GetSectorName4(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            /// <summary>
            /// Returns SectorID as an int; SectorIdFilter below tests ids but does not call these
            /// readers.
            /// </summary>
            internal int GetSectorId(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int GetSectorId2(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int GetSectorId3(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int GetSectorId4(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            /// <summary>
            /// Returns the symbol code string; the four copies behave the same.
            /// </summary>
            internal string GetSymbol(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string GetSymbol2(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string GetSymbol3(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string GetSymbol4(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            /// <summary>
            /// Returns TickName as stored; GetTickName2 to GetTickName4 are copies.
            /// </summary>
            internal string GetTickName(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string GetTickName2(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string GetTickName3(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string GetTickName4(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            /// <summary>
            /// Returns TickID with no lookup or check.
            /// </summary>
            internal int GetTickId(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int GetTickId2(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int GetTickId3(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int GetTickId4(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            /// <summary>
            /// The first of four methods returning symbol.UseBidAsk; the next three use unrelated
            /// names but have the same body.
            /// </summary>
            internal bool GetUseBidAsk(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            /// <summary>
            /// Despite its name, it only reads symbol.UseBidAsk and returns it.
            /// </summary>
            internal bool ControlBootstrap(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            /// <summary>
            /// Same result as GetUseBidAsk, returning symbol.UseBidAsk.
            /// </summary>
            internal bool ByteBuffers2(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            /// <summary>
            /// Same result as GetUseBidAsk; it neither dispatches nor has side effects.
            /// </summary>
            internal bool EventDispatcher(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            /// <summary>
            /// The first of four methods returning symbol.TotalReturn.
            /// </summary>
            internal bool GetTotalReturn(PreloadedSymbolData symbol)
            {
                return symbol.TotalReturn;
            }

            internal bool GetTotalReturn2(PreloadedSymbolData symbol)
            {
                return symbol.TotalReturn;
            }

            /// <summary>
            /// Despite its name, it only returns symbol.TotalReturn, the same as GetTotalReturn.
            /// </summary>
            internal bool CellStyleDispatcher(PreloadedSymbolData symbol)
            {
                return symbol.TotalReturn;
            }

            internal bool GetTotalReturn4(PreloadedSymbolData symbol)
            {
                return symbol.TotalReturn;
            }

            /// <summary>
            /// A fifth copy of the Name reader, matching the NameSelector5 field.
            /// </summary>
            internal string GetName5(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }
        }

        /// <summary>
        /// Carries two sources of ids: the owning control, reached through Owner, and a list of its
        /// own, Ids. Each test method reads only one of them, so callers must fill whichever field
        /// the method they use depends on.
        /// </summary>
        private sealed class SectorIdFilter
        {
            /// <summary>
            /// Must be set before ContainsItem is called, since that method reads categoryIds
            /// through it.
            /// </summary>
            public SymbolGridControl Owner;
            /// <summary>
            /// Must be set before ContainsId is called; a null list makes that call throw.
            /// </summary>
            public IList<int> Ids;

            /// <summary>
            /// Checks membership in the owner's categoryIds rather than in Ids. For example, if
            /// categoryIds holds 4 and 9, id 9 gives true and id 5 gives false.
            /// </summary>
            internal bool ContainsItem(int id)
            {
                return Owner.categoryIds.Contains(id);
            }

            /// <summary>
            /// Uses the list's own Contains, so for ints this is a plain value match: with Ids
            /// holding 3 and 7, id 7 gives true and id 8 gives false, and an empty list always
            /// gives false.
            /// </summary>
            internal bool ContainsId(int id)
            {
                return Ids.Contains(id);
            }
        }

        private sealed partial class CategoryColumnFilter
        {
            /// <summary>
            /// The grid column whose current filter value MatchesCategoryName reads; it must be
            /// assigned before that method is used.
            /// </summary>
            public GridColumn Column;

            /// <summary>
            /// Gets the filter value for Column from SymbolDetailsPanel.GetFilterValue, then passes
            /// it with the symbol's category name to ContainsIgnoreCase. The result is whatever
            /// that helper returns for the two strings, with nothing cached between calls.
            /// </summary>
            internal bool MatchesCategoryName(PreloadedSymbolData symbol)
            {
                return SymbolGridControl.ContainsIgnoreCase(SymbolDetailsPanel.GetFilterValue(Column, 224, 192), symbol.CategoryName);
            }
        }
    }
}
