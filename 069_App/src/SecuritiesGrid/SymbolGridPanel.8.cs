/*
 * Supplies the per-symbol value readers, grid event handlers and filter predicates used by the
 * symbol grid panel. ColumnAccessorCache is a single shared instance whose methods each read one
 * property of a PreloadedSymbolData row; its static delegate fields match those methods'
 * signatures, so a delegate can be bound to an instance method once and then reused. FilterContext
 * and ColumnFilter hold the state a predicate needs (the owning panel, an id list, or a grid
 * column), so their methods can be passed wherever a one-argument test is expected. The grid event
 * handlers pass their event arguments straight to helper routines, and the tool-click handler
 * starts an external program placed beside the running assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using LannoVia.Resources;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SecuritiesGrid
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		/// Holds no per-instance data, so the single Instance is enough. Every accessor and handler
		/// is an instance method on it.
		/// </summary>
		[Serializable]
		private sealed class ColumnAccessorCache
		{
			/// <summary>
			/// Created when the class is first used. Delegates built from its methods all share
			/// this one object.
			/// </summary>
			public static readonly ColumnAccessorCache Instance = new ColumnAccessorCache();

			/// <summary>
			/// Static slots for the grid event handlers. Their types match OnFilterPopupLoad,
			/// OnFilterHelpOpening, OnGetCellFormattedValue, OnGetCellStyle and OnExternalToolClick
			/// below.
			/// </summary>
			public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;

			public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;

			public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;

			public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;

			public static EventHandler GenericEventHandler;

			/// <summary>
			/// Accessor slots are grouped in fours by result type (bool, string, int, DateTime?,
			/// double). This matches the sets of four identical getters further down, so each slot
			/// can hold its own delegate even when several slots read the same property.
			/// </summary>
			public static Func<PreloadedSymbolData, bool> BoolAccessor1;

			public static Func<PreloadedSymbolData, bool> BoolAccessor2;

			public static Func<PreloadedSymbolData, string> TextAccessor1;

			public static Func<PreloadedSymbolData, string> TextAccessor2;

			public static Func<PreloadedSymbolData, string> TextAccessor3;

			public static Func<PreloadedSymbolData, string> TextAccessor4;

			public static Func<PreloadedSymbolData, int> IntAccessor1;

			public static Func<PreloadedSymbolData, int> IntAccessor2;

			public static Func<PreloadedSymbolData, int> IntAccessor3;

			public static Func<PreloadedSymbolData, int> IntAccessor4;

			public static Func<PreloadedSymbolData, string> TextAccessor5;

			public static Func<PreloadedSymbolData, string> TextAccessor6;

			public static Func<PreloadedSymbolData, string> TextAccessor7;

			public static Func<PreloadedSymbolData, string> TextAccessor8;

			public static Func<PreloadedSymbolData, int> IntAccessor5;

			public static Func<PreloadedSymbolData, int> IntAccessor6;

			public static Func<PreloadedSymbolData, int> IntAccessor7;

			public static Func<PreloadedSymbolData, int> IntAccessor8;

			/// <summary>
			/// Nullable because Expiry is nullable, so a row with no expiry yields null rather than
			/// a default date.
			/// </summary>
			public static Func<PreloadedSymbolData, DateTime?> DateAccessor1;

			public static Func<PreloadedSymbolData, DateTime?> DateAccessor2;

			public static Func<PreloadedSymbolData, DateTime?> DateAccessor3;

			public static Func<PreloadedSymbolData, DateTime?> DateAccessor4;

			public static Func<PreloadedSymbolData, bool> BoolAccessor3;

			public static Func<PreloadedSymbolData, bool> BoolAccessor4;

			public static Func<PreloadedSymbolData, bool> BoolAccessor5;

			public static Func<PreloadedSymbolData, bool> BoolAccessor6;

			public static Func<PreloadedSymbolData, string> TextAccessor9;

			public static Func<PreloadedSymbolData, string> TextAccessor10;

			public static Func<PreloadedSymbolData, string> TextAccessor11;

			public static Func<PreloadedSymbolData, string> TextAccessor12;

			public static Func<PreloadedSymbolData, double> DoubleAccessor1;

			public static Func<PreloadedSymbolData, double> DoubleAccessor2;

			public static Func<PreloadedSymbolData, double> DoubleAccessor3;

			public static Func<PreloadedSymbolData, double> DoubleAccessor4;

			public static Func<PreloadedSymbolData, string> TextAccessor13;

			public static Func<PreloadedSymbolData, string> TextAccessor14;

			public static Func<PreloadedSymbolData, string> TextAccessor15;

			public static Func<PreloadedSymbolData, string> TextAccessor16;

			public static Func<PreloadedSymbolData, int> IntAccessor9;

			public static Func<PreloadedSymbolData, int> IntAccessor10;

			public static Func<PreloadedSymbolData, int> IntAccessor11;

			public static Func<PreloadedSymbolData, int> IntAccessor12;

			public static Func<PreloadedSymbolData, string> TextAccessor17;

			public static Func<PreloadedSymbolData, string> TextAccessor18;

			public static Func<PreloadedSymbolData, string> TextAccessor19;

			public static Func<PreloadedSymbolData, string> TextAccessor20;

			public static Func<PreloadedSymbolData, int> IntAccessor13;

			public static Func<PreloadedSymbolData, int> IntAccessor14;

			public static Func<PreloadedSymbolData, int> IntAccessor15;

			public static Func<PreloadedSymbolData, int> IntAccessor16;

			public static Func<PreloadedSymbolData, double> DoubleAccessor5;

			public static Func<PreloadedSymbolData, double> DoubleAccessor6;

			public static Func<PreloadedSymbolData, double> DoubleAccessor7;

			public static Func<PreloadedSymbolData, double> DoubleAccessor8;

			public static Func<PreloadedSymbolData, string> TextAccessor21;

			public static Func<PreloadedSymbolData, string> TextAccessor22;

			public static Func<PreloadedSymbolData, string> TextAccessor23;

			public static Func<PreloadedSymbolData, string> TextAccessor24;

			public static Func<PreloadedSymbolData, int> IntAccessor17;

			public static Func<PreloadedSymbolData, int> IntAccessor18;

			public static Func<PreloadedSymbolData, int> IntAccessor19;

			public static Func<PreloadedSymbolData, int> IntAccessor20;

			public static Func<PreloadedSymbolData, string> TextAccessor25;

			public static Func<PreloadedSymbolData, string> TextAccessor26;

			public static Func<PreloadedSymbolData, string> TextAccessor27;

			public static Func<PreloadedSymbolData, string> TextAccessor28;

			public static Func<PreloadedSymbolData, string> TextAccessor29;

			public static Func<PreloadedSymbolData, string> TextAccessor30;

			public static Func<PreloadedSymbolData, string> TextAccessor31;

			public static Func<PreloadedSymbolData, string> TextAccessor32;

			public static Func<PreloadedSymbolData, int> IntAccessor21;

			public static Func<PreloadedSymbolData, int> IntAccessor22;

			public static Func<PreloadedSymbolData, int> IntAccessor23;

			public static Func<PreloadedSymbolData, int> IntAccessor24;

			public static Func<PreloadedSymbolData, bool> BoolAccessor7;

			public static Func<PreloadedSymbolData, bool> BoolAccessor8;

			public static Func<PreloadedSymbolData, bool> BoolAccessor9;

			public static Func<PreloadedSymbolData, bool> BoolAccessor10;

			public static Func<PreloadedSymbolData, string> TextAccessor33;

			/// <summary>
			/// Gives the popup-load event arguments to Checks.SetFlag with a fixed true flag and
			/// two fixed character arguments. No other work is done here.
			/// </summary>
			internal void OnFilterPopupLoad(object b, GridFilterPopupLoadEventArgs f)
			{
				Checks.SetFlag(f, true, 'ɴ', 'ɘ');
			}

			/// <summary>
			/// Same pattern as the popup handler, but it goes through LogHelper.SetFlag and uses a
			/// char and an int as the fixed trailing arguments.
			/// </summary>
			internal void OnFilterHelpOpening(object b, GridFilterHelpOpeningEventArgs f)
			{
				LogHelper.SetFlag(f, true, 'Ǟ', 506);
			}

			/// <summary>
			/// Leaves the formatted-value work for the cell to ErrCodes.FormatCellValue, which
			/// receives the event arguments it needs to fill in.
			/// </summary>
			internal void OnGetCellFormattedValue(object b, GridGetCellFormattedValueEventArgs f)
			{
				ErrCodes.FormatCellValue(f, '\u000E', 49);
			}

			/// <summary>
			/// Leaves cell styling to SocketExtensions.ApplyCellStyle. The sender is ignored, so
			/// one instance can serve every grid.
			/// </summary>
			internal void OnGetCellStyle(object b, GridGetCellStyleEventArgs f)
			{
				SocketExtensions.ApplyCellStyle(f, 'τ', 988);
			}

			/// <summary>
			/// Launches an external tool with the current user's login details as command-line
			/// arguments. It does nothing when the tool file is not there.
			/// </summary>
			internal void OnExternalToolClick(object b, EventArgs f)
			{
				// The path is built from the directory of the loaded assembly's location, joined
				// with a file name taken from the SocketExtensions string table. The tool
				// therefore has to sit in the same folder as the assembly.
				string path = LannoVia.Resources.LannoVia.CombinePath(ColumnChecks.GetDirectoryName(ErrCodes.GetLocation(ControlHelpers.GetAssembly('ī', 355), 15, 6), 453, 392), SocketExtensions.GetString(571641038, 4, null, 7), 'ɫ', 'ɣ');
				// If the file is missing, the handler returns quietly and the click has no visible
				// effect.
				if (!LannoVia.Resources.LannoVia.FileExists(path, 'ϒ', 'Ϲ'))
				{
					return;
				}
				// The format string comes from the string table. It receives EMail as {0} and
				// Password as {1}, so it must not use an index above 1, or string.Format throws a
				// FormatException.
				string arguments = string.Format(SocketExtensions.GetString(571641040, 1, null, 5), calneVo.UserInfo.EMail, calneVo.UserInfo.Password);
				// Starts the process and returns without waiting for it. Nothing here catches an
				// exception that Process.Start raises, so it reaches whoever raised the click
				// event.
				Process.Start(path, arguments);
			}

			/// <summary>
			/// Same result as GetHasOptions1 through GetHasOptions4. It is kept as a separate
			/// method so it can be bound to a delegate of its own.
			/// </summary>
			internal bool GetHasOptions(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			/// <summary>
			/// An owner value below zero counts as having no owner. For example, Owner = -1 gives
			/// true, while 0 or 5 gives false.
			/// </summary>
			internal bool IsWithoutOwner(PreloadedSymbolData b)
			{
				return b.Owner < 0;
			}

			/// <summary>
			/// Category name getters 1 through 4 return the same field. Each copy exists so it can
			/// be bound to its own accessor slot, and any copy can serve any of the text slots.
			/// </summary>
			internal string GetCategoryName1(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string GetCategoryName2(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string GetCategoryName3(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string GetCategoryName4(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			/// <summary>
			/// Category id getters 1 through 4 return the raw CategoryID with no range check, so
			/// zero or negative ids pass through unchanged.
			/// </summary>
			internal int GetCategoryId1(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int GetCategoryId2(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int GetCategoryId3(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int GetCategoryId4(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal string GetCurrencyName1(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string GetCurrencyName2(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string GetCurrencyName3(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string GetCurrencyName4(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal int GetCurrencyId1(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int GetCurrencyId2(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int GetCurrencyId3(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int GetCurrencyId4(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			/// <summary>
			/// Expiry getters 1 through 4 return the nullable Expiry as it stands. A consumer must
			/// handle null for rows that have no expiry.
			/// </summary>
			internal DateTime? GetExpiry1(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? GetExpiry2(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? GetExpiry3(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? GetExpiry4(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			/// <summary>
			/// Four more HasOptions readers with the same result as GetHasOptions. Together there
			/// are five ways to read that flag.
			/// </summary>
			internal bool GetHasOptions1(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool GetHasOptions2(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool GetHasOptions3(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool GetHasOptions4(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal string GetIsin1(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string GetIsin2(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string GetIsin3(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string GetIsin4(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			/// <summary>
			/// Lot size is returned as a double with no rounding. The same is true of copies 2
			/// through 4.
			/// </summary>
			internal double GetLotSize1(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double GetLotSize2(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double GetLotSize3(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double GetLotSize4(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal string GetMarketName1(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string GetMarketName2(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string GetMarketName3(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string GetMarketName4(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal int GetMarketId1(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int GetMarketId2(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int GetMarketId3(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int GetMarketId4(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal string GetName1(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string GetName2(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string GetName3(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string GetName4(PreloadedSymbolData b)
			{
				return b.Name;
			}

			/// <summary>
			/// Owner getters return the signed value as stored. IsWithoutOwner is the only method
			/// here that reads a negative value as "no owner".
			/// </summary>
			internal int GetOwner1(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int GetOwner2(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int GetOwner3(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int GetOwner4(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			/// <summary>
			/// Point value getters 1 through 4 return the field directly with no scaling.
			/// </summary>
			internal double GetPointValue1(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double GetPointValue2(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double GetPointValue3(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double GetPointValue4(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal string GetSectorName1(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string GetSectorName2(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string GetSectorName3(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string GetSectorName4(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal int GetSectorId1(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int GetSectorId2(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int GetSectorId3(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int GetSectorId4(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal string GetSymbol1(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string GetSymbol2(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string GetSymbol3(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string GetSymbol4(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string GetTickName1(PreloadedSymbolData b)
			{
				return b.TickName;
			}

			internal string GetTickName2(PreloadedSymbolData b)
			{
				return b.TickName;
			}

			internal string GetTickName3(PreloadedSymbolData b)
			{
				return b.TickName;
			}

			internal string GetTickName4(PreloadedSymbolData b)
			{
				return b.TickName;
			}

			internal int GetTickId1(PreloadedSymbolData b)
			{
				return b.TickID;
			}

			internal int GetTickId2(PreloadedSymbolData b)
			{
				return b.TickID;
			}

			internal int GetTickId3(PreloadedSymbolData b)
			{
				return b.TickID;
			}

			internal int GetTickId4(PreloadedSymbolData b)
			{
				return b.TickID;
			}

			internal bool GetUseBidAsk1(PreloadedSymbolData b)
			{
				return b.UseBidAsk;
			}

			internal bool GetUseBidAsk2(PreloadedSymbolData b)
			{
				return b.UseBidAsk;
			}

			internal bool GetUseBidAsk3(PreloadedSymbolData b)
			{
				return b.UseBidAsk;
			}

			internal bool GetUseBidAsk4(PreloadedSymbolData b)
			{
				return b.UseBidAsk;
			}

			/// <summary>
			/// A fifth reader of Name, returning the same value as GetName1 through GetName4. It
			/// matches the final single text slot, TextAccessor33.
			/// </summary>
			internal string GetName5(PreloadedSymbolData b)
			{
				return b.Name;
			}
		}

		/// <summary>
		/// Captures the panel and an id list so its membership tests can be used as one-argument
		/// predicates. Both fields must be set before either test is called.
		/// </summary>
		private sealed class FilterContext
		{
			/// <summary>
			/// Must not be null when IsInGridSet runs, because that method reads
			/// controlSet.Selection through it.
			/// </summary>
			public SymbolGridPanel Panel;

			/// <summary>
			/// Must not be null when IsInIdList runs. Duplicate ids make no difference to the
			/// Contains result.
			/// </summary>
			public IList<int> IdList;

			/// <summary>
			/// Tests an id against the panel's current selection at the moment of the call. If the
			/// selection changes between calls, the same id can give different answers.
			/// </summary>
			internal bool IsInGridSet(int b)
			{
				return Panel.controlSet.Selection.Contains(b);
			}

			/// <summary>
			/// Membership in the captured list. For a List-backed IList this is a linear scan, so a
			/// test over many rows costs rows times list length.
			/// </summary>
			internal bool IsInIdList(int b)
			{
				return IdList.Contains(b);
			}
		}

		private sealed partial class ColumnFilter
		{
			/// <summary>
			/// The grid column whose filter value each Matches method reads. It must be set before
			/// any predicate runs.
			/// </summary>
			public GridColumn Column;

			/// <summary>
			/// Reads the column's current filter value through SymbolSelectionDialog.GetFilterValue
			/// on every call. It then passes that value with the row's CategoryName to
			/// SymbolGridPanel.ContainsText, so changes to the filter take effect without
			/// rebuilding the predicate.
			/// </summary>
			internal bool MatchesCategoryName(PreloadedSymbolData b)
			{
				return SymbolGridPanel.ContainsText(SymbolSelectionDialog.GetFilterValue(Column, '\u0015', 33), b.CategoryName);
			}

			/// <summary>
			/// Same lookup as the name test, but the row's integer CategoryID goes to
			/// SymbolGridPanel.MatchesInt, which decides how the filter value is compared with the
			/// number.
			/// </summary>
			internal bool MatchesCategoryId(PreloadedSymbolData b)
			{
				return SymbolGridPanel.MatchesInt(SymbolSelectionDialog.GetFilterValue(Column, '¯', 155), b.CategoryID);
			}

			/// <summary>
			/// Text match on CurrencyName. It follows the same order as MatchesCategoryName: get
			/// the filter value first, then compare it through ContainsText.
			/// </summary>
			internal bool MatchesCurrencyName(PreloadedSymbolData b)
			{
				return SymbolGridPanel.ContainsText(SymbolSelectionDialog.GetFilterValue(Column, '^', 106), b.CurrencyName);
			}

			/// <summary>
			/// Integer match on CurrencyID through MatchesInt. Only the character and int arguments
			/// given to GetFilterValue differ from MatchesCategoryId.
			/// </summary>
			internal bool MatchesCurrencyId(PreloadedSymbolData b)
			{
				return SymbolGridPanel.MatchesInt(SymbolSelectionDialog.GetFilterValue(Column, 'ʣ', 663), b.CurrencyID);
			}
		}
	}
}
