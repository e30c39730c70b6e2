/*
 * This part of the grid control defines three nested helper types. DelegateCache is a stateless
 * singleton. Its instance methods are grid event handlers plus one-line projections that read a
 * single property of a PreloadedSymbolData, and its static fields have delegate types that match
 * those methods. IdFilterScope holds a control and an id list, and its two predicates test an id
 * against either the control's selected ids or that list. ColumnHolder wraps a single GridColumn.
 */
using OblaRel.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using OblaRel.Resources;
using SymbolManagerConnector;
using System.Reflection;
using calneVo;
using System.Linq;
using PreloadedSymbolData = SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData;

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// The class holds no instance state, so any instance behaves the same as Instance. Its
        /// methods can be used as delegate targets from anywhere in the control without capturing
        /// anything.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            /// <summary>
            /// This is the single shared instance. Delegates built from its methods all target this
            /// object, so it must never be null when they are invoked.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// These are slots for the four grid event handlers and the web-login click handler.
            /// Their signatures match OnFilterPopupLoad, OnFilterHelpOpening,
            /// OnGetCellFormattedValue, OnGetCellStyle and OpenWebLogin. They are null until
            /// assigned.
            /// </summary>
            public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;
            public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;
            public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;
            public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;
            public static EventHandler WebLoginHandler;
            /// <summary>
            /// The bool slots match GetHasOptions and IsTopLevel. IsTopLevel returns true only for
            /// a negative Owner, so a delegate in OwnerTopLevelFilter keeps only unowned symbols
            /// when used in a Where.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> HasOptionsFilter;
            public static Func<PreloadedSymbolData, bool> OwnerTopLevelFilter;
            /// <summary>
            /// Each property of PreloadedSymbolData gets a group of four slots of the same type.
            /// Their matching methods below all return the same property, so any slot in a group
            /// gives identical results.
            /// </summary>
            public static Func<PreloadedSymbolData, string> CategoryNameSelector;
            public static Func<PreloadedSymbolData, string> CategoryNameKeySelector;
            public static Func<PreloadedSymbolData, string> CategoryLabelSelector;
            public static Func<PreloadedSymbolData, string> CategoryTextSelector;
            public static Func<PreloadedSymbolData, int> CategoryIdSelector;
            public static Func<PreloadedSymbolData, int> CategoryKeySelector;
            public static Func<PreloadedSymbolData, int> CategoryCodeSelector;
            public static Func<PreloadedSymbolData, int> CategoryNumberSelector;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelector;
            public static Func<PreloadedSymbolData, string> CurrencyLabelSelector;
            public static Func<PreloadedSymbolData, string> CurrencyTitleSelector;
            public static Func<PreloadedSymbolData, string> CurrencyTextSelector;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelector;
            public static Func<PreloadedSymbolData, int> CurrencyCodeSelector;
            public static Func<PreloadedSymbolData, int> CurrencyKeySelector;
            public static Func<PreloadedSymbolData, int> CurrencyNumberSelector;
            /// <summary>
            /// The expiry slots return DateTime?, so symbols without an expiry yield null. Sorting
            /// or grouping on them must allow for that.
            /// </summary>
            public static Func<PreloadedSymbolData, DateTime?> ExpiryDateSelector;
            public static Func<PreloadedSymbolData, DateTime?> ExpiryValueSelector;
            public static Func<PreloadedSymbolData, DateTime?> ExpiryTimeSelector;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelector;
            public static Func<PreloadedSymbolData, bool> HasOptionsFlagFilter;
            public static Func<PreloadedSymbolData, bool> HasOptionsStateFilter;
            public static Func<PreloadedSymbolData, bool> HasOptionsValueFilter;
            public static Func<PreloadedSymbolData, bool> HasOptionsCheckFilter;
            public static Func<PreloadedSymbolData, string> IsinSelector;
            public static Func<PreloadedSymbolData, string> IsinCodeSelector;
            public static Func<PreloadedSymbolData, string> IsinValueSelector;
            public static Func<PreloadedSymbolData, string> IsinTextSelector;
            public static Func<PreloadedSymbolData, double> LotSizeSelector;
            public static Func<PreloadedSymbolData, double> LotSizeValueSelector;
            public static Func<PreloadedSymbolData, double> LotSizeCopySelector;
            public static Func<PreloadedSymbolData, double> LotSizeRawSelector;
            public static Func<PreloadedSymbolData, string> MarketNameSelector;
            public static Func<PreloadedSymbolData, string> MarketLabelSelector;
            public static Func<PreloadedSymbolData, string> MarketTitleSelector;
            public static Func<PreloadedSymbolData, string> MarketTextSelector;
            public static Func<PreloadedSymbolData, int> MarketIdSelector;
            public static Func<PreloadedSymbolData, int> MarketCodeSelector;
            public static Func<PreloadedSymbolData, int> MarketKeySelector;
            public static Func<PreloadedSymbolData, int> MarketNumberSelector;
            public static Func<PreloadedSymbolData, string> NameSelector;
            public static Func<PreloadedSymbolData, string> DisplayNameSelector;
            public static Func<PreloadedSymbolData, string> NameValueSelector;
            public static Func<PreloadedSymbolData, string> NameTextSelector;
            public static Func<PreloadedSymbolData, int> OwnerIdSelector;
            public static Func<PreloadedSymbolData, int> OwnerSelector;
            public static Func<PreloadedSymbolData, int> OwnerValueSelector;
            public static Func<PreloadedSymbolData, int> OwnerNumberSelector;
            public static Func<PreloadedSymbolData, double> PointValueSelector;
            public static Func<PreloadedSymbolData, double> PointAmountSelector;
            public static Func<PreloadedSymbolData, double> PointScaleSelector;
            public static Func<PreloadedSymbolData, double> PointMultiplierSelector;
            public static Func<PreloadedSymbolData, string> SectorNameSelector;
            public static Func<PreloadedSymbolData, string> SectorLabelSelector;
            public static Func<PreloadedSymbolData, string> SectorTextSelector;
            public static Func<PreloadedSymbolData, string> SectorTitleSelector;
            public static Func<PreloadedSymbolData, int> SectorIdSelector;
            public static Func<PreloadedSymbolData, int> SectorKeySelector;
            public static Func<PreloadedSymbolData, int> SectorCodeSelector;
            public static Func<PreloadedSymbolData, int> SectorNumberSelector;
            public static Func<PreloadedSymbolData, string> SymbolSelector;
            public static Func<PreloadedSymbolData, string> SymbolTextSelector;
            public static Func<PreloadedSymbolData, string> SymbolValueSelector;
            public static Func<PreloadedSymbolData, string> SymbolLabelSelector;
            public static Func<PreloadedSymbolData, string> TickNameSelector;
            public static Func<PreloadedSymbolData, string> TickLabelSelector;
            public static Func<PreloadedSymbolData, string> TickValueSelector;
            public static Func<PreloadedSymbolData, string> TickTextSelector;
            public static Func<PreloadedSymbolData, int> TickIdSelector;
            public static Func<PreloadedSymbolData, int> TickKeySelector;
            public static Func<PreloadedSymbolData, int> TickCodeSelector;
            public static Func<PreloadedSymbolData, int> TickNumberSelector;
            /// <summary>
            /// The UseBidAsk slots follow the same four-of-a-kind pattern. Every matching method
            /// returns symbol.UseBidAsk unchanged.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> UseBidAskFilter;
            public static Func<PreloadedSymbolData, bool> UseBidAskFlagFilter;
            public static Func<PreloadedSymbolData, bool> UseBidAskStateFilter;
            public static Func<PreloadedSymbolData, bool> UseBidAskValueFilter;
            /// <summary>
            /// NameCheckSelector has the same type as the Name accessors, such as GetNameLabel. It
            /// returns the same value as NameSelector would.
            /// </summary>
            public static Func<PreloadedSymbolData, string> NameCheckSelector;

            /// <summary>
            /// This handler ignores the sender and passes the event args to
            /// SymbolGridControl.SetFilterPopupCancel with true. The remaining two arguments are
            /// passed through as given and should not be changed.
            /// </summary>
            internal void OnFilterPopupLoad(object sender, GridFilterPopupLoadEventArgs args)
            {
                SymbolGridControl.SetFilterPopupCancel<GridFilterPopupLoadEventArgs>(args, true, 'ʂ', 690);
            }

            /// <summary>
            /// This handler forwards the args to ComponentHelpers.SetCancel with true. Any grid
            /// that has it attached gets the same outcome for every help-opening event, whichever
            /// column raised it.
            /// </summary>
            internal void OnFilterHelpOpening(object sender, GridFilterHelpOpeningEventArgs args)
            {
                ComponentHelpers.SetCancel<GridFilterHelpOpeningEventArgs>(args, true, 913, 977);
            }

            /// <summary>
            /// The formatted value is produced entirely by ControlStyler.FormatCellValue, which
            /// receives the args object and can write its result into it. Nothing is computed here.
            /// </summary>
            internal void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs args)
            {
                ControlStyler.FormatCellValue<GridGetCellFormattedValueEventArgs>(args, 513, 'ɕ');
            }

            /// <summary>
            /// Cell styling is delegated to Resources.ApplyCellStyle on the same args object. The
            /// handler keeps no state, so it can be shared by several grids.
            /// </summary>
            internal void OnGetCellStyle(object sender, GridGetCellStyleEventArgs args)
            {
                Resources.ApplyCellStyle<GridGetCellStyleEventArgs>(args, 354, 357);
            }

            /// <summary>
            /// This method builds an executable path next to an assembly's location, checks that
            /// the file exists, and then launches it with the current user's credentials as
            /// command-line arguments. The sender and event args are not used, so it works for any
            /// control's click.
            /// </summary>
            internal void OpenWebLogin(object sender, EventArgs args)
            {
                // The path is built inside out. First the location of the assembly is taken, then
                // its directory name, and then that directory is combined with a file name from
                // ControlHelper.GetString. Changing the nesting order would combine the wrong
                // parts.
                string path = Resources.CombinePath<string, string>(
                    GridCellAccess.GetDirectoryName<string>(
                        OblaRel.frmMIFID2.GetLocation<Assembly>(ComponentHelpers.GetAssembly(66, '}'), 733, 728), 700, 654),
                    ControlHelper.GetString(4, 1052495847, 10, 6), 960, 'Δ');
                // A missing file makes the method return quietly. A click then has no visible
                // effect, and no process is started.
                if (!NumericHelpers.FileExists<string>(path, 5, 21))
                {
                    return;
                }

                // The format string receives UserInfo.EMail as argument 0 and UserInfo.Password as
                // argument 1. Swapping them changes which placeholder each value fills.
                string arguments = string.Format(GridCellAccess.GetString(null, 2L, 1205327184, 8), (object)UserInfo.EMail, (object)UserInfo.Password);
                // Process.Start can throw, for example Win32Exception when the file cannot be
                // executed. Nothing here catches it, so the exception reaches the event's caller.
                Process.Start(path, arguments);
            }

            /// <summary>
            /// This returns HasOptions directly. It has the same result as GetHasOptionsFlag,
            /// GetHasOptionsState, GetHasOptionsValue and GetHasOptionsCheck.
            /// </summary>
            internal bool GetHasOptions(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            /// <summary>
            /// Only a negative Owner counts as top level. For example, Owner -1 gives true, while
            /// Owner 0 gives false, so zero is treated as a real owner.
            /// </summary>
            internal bool IsTopLevel(PreloadedSymbolData symbol)
            {
                return symbol.Owner < 0;
            }

            /// <summary>
            /// The four category-name accessors all return CategoryName, so they give identical
            /// results, including null when the name is null.
            /// </summary>
            internal string GetCategoryName(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string GetCategoryNameChecked(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string GetCategoryLabel(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            internal string GetCategoryText(PreloadedSymbolData symbol)
            {
                return symbol.CategoryName;
            }

            /// <summary>
            /// These four accessors all return CategoryID. Any of them can serve as a grouping key,
            /// with identical grouping.
            /// </summary>
            internal int GetCategoryId(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int GetCategoryKey(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int GetCategoryCode(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            internal int GetCategoryIdentifier(PreloadedSymbolData symbol)
            {
                return symbol.CategoryID;
            }

            /// <summary>
            /// The currency accessors mirror the category ones. The next four return CurrencyName,
            /// and the four after them return CurrencyID.
            /// </summary>
            internal string GetCurrencyName(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string GetCurrencyLabel(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string GetCurrencyTitle(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal string GetCurrencyText(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyName;
            }

            internal int GetCurrencyId(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int GetCurrencyCode(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int GetCurrencyKey(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            internal int GetCurrencyNumber(PreloadedSymbolData symbol)
            {
                return symbol.CurrencyID;
            }

            /// <summary>
            /// The four expiry accessors return Expiry as the nullable value it is, without
            /// substituting a default for null.
            /// </summary>
            internal DateTime? GetExpiry(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? GetExpiryDate(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? GetExpiryValue(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            internal DateTime? GetExpiryTime(PreloadedSymbolData symbol)
            {
                return symbol.Expiry;
            }

            /// <summary>
            /// The remaining HasOptions variants are equivalent to GetHasOptions.
            /// </summary>
            internal bool GetHasOptionsFlag(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool GetHasOptionsState(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool GetHasOptionsValue(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            internal bool GetHasOptionsCheck(PreloadedSymbolData symbol)
            {
                return symbol.HasOptions;
            }

            /// <summary>
            /// The four ISIN accessors all return Isin unchanged, so a null or empty ISIN passes
            /// straight through to the caller.
            /// </summary>
            internal string GetIsin(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string GetIsinCode(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string GetIsinValue(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            internal string GetIsinText(PreloadedSymbolData symbol)
            {
                return symbol.Isin;
            }

            /// <summary>
            /// The four lot-size accessors return the double LotSize. Zero or a negative value is
            /// returned as is, with no clamping.
            /// </summary>
            internal double GetLotSize(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double GetLotSizeValue(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double GetLotSizeCopy(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            internal double GetLotSizeRaw(PreloadedSymbolData symbol)
            {
                return symbol.LotSize;
            }

            /// <summary>
            /// The next four accessors return MarketName, and the following four return MarketID.
            /// </summary>
            internal string GetMarketName(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string GetMarketLabel(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string GetMarketTitle(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal string GetMarketText(PreloadedSymbolData symbol)
            {
                return symbol.MarketName;
            }

            internal int GetMarketId(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int GetMarketCode(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int GetMarketKey(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            internal int GetMarketNumber(PreloadedSymbolData symbol)
            {
                return symbol.MarketID;
            }

            /// <summary>
            /// GenericHelper returns symbol.Name. It gives the same result as GetDisplayName,
            /// GetNameValue, GetNameText and GetNameLabel.
            /// </summary>
            internal string GenericHelper(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string GetDisplayName(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string GetNameValue(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            internal string GetNameText(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }

            /// <summary>
            /// CharTable returns symbol.Owner, the same value as GetOwner, GetOwnerValue and
            /// GetOwnerNumber. A negative result marks the symbol as top level under IsTopLevel.
            /// </summary>
            internal int CharTable(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int GetOwner(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int GetOwnerValue(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            internal int GetOwnerNumber(PreloadedSymbolData symbol)
            {
                return symbol.Owner;
            }

            /// <summary>
            /// The four point accessors all return PointValue as a double, without any scaling,
            /// whatever their names suggest.
            /// </summary>
            internal double GetPointValue(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double GetPointAmount(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double GetPointScale(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            internal double GetPointMultiplier(PreloadedSymbolData symbol)
            {
                return symbol.PointValue;
            }

            /// <summary>
            /// The next four accessors return SectorName, and the following four return SectorID.
            /// </summary>
            internal string GetSectorName(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string GetSectorLabel(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string GetSectorText(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal string GetSectorTitle(PreloadedSymbolData symbol)
            {
                return symbol.SectorName;
            }

            internal int GetSectorId(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int GetSectorKey(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int GetSectorCode(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            internal int GetSectorNumber(PreloadedSymbolData symbol)
            {
                return symbol.SectorID;
            }

            /// <summary>
            /// The four symbol accessors all return the Symbol property itself, not Name.
            /// </summary>
            internal string GetSymbol(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string GetSymbolText(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string GetSymbolValue(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            internal string GetSymbolLabel(PreloadedSymbolData symbol)
            {
                return symbol.Symbol;
            }

            /// <summary>
            /// The next four accessors return TickName, and the following four return TickID.
            /// </summary>
            internal string GetTickName(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string GetTickLabel(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string GetTickValue(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal string GetTickText(PreloadedSymbolData symbol)
            {
                return symbol.TickName;
            }

            internal int GetTickId(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int GetTickKey(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int GetTickCode(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            internal int GetTickNumber(PreloadedSymbolData symbol)
            {
                return symbol.TickID;
            }

            /// <summary>
            /// The four UseBidAsk accessors return the flag unchanged.
            /// </summary>
            internal bool GetUseBidAsk(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            internal bool GetUseBidAskFlag(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            internal bool GetUseBidAskState(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            internal bool GetUseBidAskValue(PreloadedSymbolData symbol)
            {
                return symbol.UseBidAsk;
            }

            /// <summary>
            /// This is one more accessor for Name. Its matching slot type is the one
            /// NameCheckSelector uses.
            /// </summary>
            internal string GetNameLabel(PreloadedSymbolData symbol)
            {
                return symbol.Name;
            }
        }

        /// <summary>
        /// The scope carries its two values as fields, so that its methods can be passed as
        /// Func&lt;int, bool&gt; predicates over ids. Both fields must be set before either
        /// predicate is called.
        /// </summary>
        private sealed class IdFilterScope
        {
            /// <summary>
            /// This is the control whose column state supplies the selected ids. If it is null when
            /// IsInSelectedSet runs, a NullReferenceException is thrown.
            /// </summary>
            public SymbolGridControl View;
            /// <summary>
            /// This is the id list that IsInFilterSet tests against. If it is null when that method
            /// runs, the call throws.
            /// </summary>
            public IList<int> Ids;

            /// <summary>
            /// The selected-id set is read from View.columnState on every call rather than copied
            /// in advance. A selection change made after the scope was created is therefore seen by
            /// later calls.
            /// </summary>
            internal bool IsInSelectedSet(int id)
            {
                return View.columnState.SelectedIds.Contains(id);
            }

            /// <summary>
            /// Ids.Contains on an IList searches the list, so a duplicate id in the list does not
            /// change the result. For a plain List the cost grows with the list's length for each
            /// call.
            /// </summary>
            internal bool IsInFilterSet(int id)
            {
                return Ids.Contains(id);
            }
        }

        private sealed partial class ColumnHolder
        {
            /// <summary>
            /// This is the column reference held by the holder. It is a public mutable field, so
            /// any code with the holder can replace it.
            /// </summary>
            public GridColumn Column;
        }
    }
}
