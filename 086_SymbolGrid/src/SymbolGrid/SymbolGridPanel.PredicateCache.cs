/*
 * Adds to SymbolGridPanel four static generic helpers for reflection members and SuperGrid styles,
 * plus a nested PredicateCache class. PredicateCache pairs grid event handlers and a launcher with
 * dozens of one-line readers over PreloadedSymbolData, mostly in groups of four that return the
 * same field. The event handlers only forward their event arguments to helpers on other classes.
 * The public static delegate fields have the same Func and EventHandler shapes as those methods,
 * but nothing here assigns them, so they start as null and must be set before they are invoked.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using static SymbolManagerConnector.UnderlyingGrid;
using calneVo;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridPanel : UserControl
	{
		/// <summary>
		/// The result depends on b and f alone; the two char arguments are accepted but do not
		/// enter the comparison.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool ArePropertiesEqual<T0, T1>(T1 b, T0 f, char k, char p) where T0 : PropertyInfo where T1 : PropertyInfo
		{
			return b == f;
		}

		[SecuritySafeCritical]
		internal static string GetMemberName<T0>(T0 b, char f, char k) where T0 : MemberInfo
		{
			return b.Name;
		}

		/// <summary>
		/// Thickness has to be a class for this constraint to compile, so setting Top changes the
		/// caller's own instance rather than a copy.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetThicknessTop<T0>(T0 b, int f, short k, int p) where T0 : Thickness
		{
			b.Top = f;
		}

		/// <summary>
		/// The cast through object unboxes f, which succeeds only when the runtime value of f is
		/// exactly a Padding; any other T1 throws InvalidCastException when the method runs.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyImagePadding<T0, T1>(T0 b, T1 f, int k, char p) where T0 : CellVisualStyle
		{
			// Padding is a struct, which C# refuses as a constraint (CS0701): the cast stands in for it.
			((CellVisualStyle)b).ImagePadding = (DevComponents.DotNetBar.SuperGrid.Style.Padding)(object)f;
		}

		[Serializable]
		internal sealed partial class PredicateCache
		{
			/// <summary>
			/// DefaultInstance at the end of the class is built with this constructor.
			/// </summary>
			public PredicateCache()
			{
			}

			/// <summary>
			/// The signature matches EventHandler&lt;GridFilterPopupLoadEventArgs&gt;, so this
			/// method can be stored in FilterPopupLoadHandler. It passes the event arguments and
			/// true to CellWriter.SetCancel, and the char and number arguments go through
			/// unchanged.
			/// </summary>
			internal void OnFilterPopupLoad(object b, GridFilterPopupLoadEventArgs f)
			{
				CellWriter.SetCancel<GridFilterPopupLoadEventArgs>(f, true, 'ĺ', 292);
			}

			/// <summary>
			/// This method follows the same pattern as the popup-load handler, passing true to
			/// SelectionHolder.SetFilterCancelled, and it fits the FilterHelpOpeningHandler type.
			/// </summary>
			internal void OnFilterHelpOpening(object b, GridFilterHelpOpeningEventArgs f)
			{
				SelectionHolder.SetFilterCancelled<GridFilterHelpOpeningEventArgs>(f, true, 539, 589);
			}

			/// <summary>
			/// The formatted-value work is done entirely in SymbolEditor.FormatGridCell; the sender
			/// is ignored.
			/// </summary>
			internal void OnGetCellFormattedValue(object b, GridGetCellFormattedValueEventArgs f)
			{
				SymbolEditor.FormatGridCell<GridGetCellFormattedValueEventArgs>(f, 'ϙ', 1000);
			}

			/// <summary>
			/// This method fits CellStyleHandler and hands the style event arguments to
			/// EventRaiser.GetCellStyle along with two fixed numbers.
			/// </summary>
			internal void OnGetCellStyle(object b, GridGetCellStyleEventArgs f)
			{
				EventRaiser.GetCellStyle<GridGetCellStyleEventArgs>(f, 924, 931);
			}

			/// <summary>
			/// The signature is a plain EventHandler, matching DefaultEventHandler. The method
			/// launches an executable next to the running assembly and passes it the current user's
			/// email and password.
			/// </summary>
			internal void OpenSupportLink(object b, EventArgs f)
			{
				// The path is built inside out: executing assembly, then its location, then that
				// location's directory, then that directory combined with the file name returned
				// by EventArgsHelper.Ⴐ.
				string path = LiquiditySummary.CombinePath<string, string>(EventArgsHelper.GetDirectoryName<string>(SymbolSelectionDialog.GetAssemblyLocation<Assembly>(DelegateHelper.GetExecutingAssembly(788, '̌'), 'ǭ', 414), 'ċ', 323), EventArgsHelper.Ⴐ(448979021, typeof(Obbeno.Obbeno), 4), 59, 7);
				// A missing file makes the method return silently, so no error reaches the caller.
				if (!Obbeno.Resources.Obbeno.Exists<string>(path, '-', 't'))
				{
					return;
				}
				string arguments = string.Format("email={0}&password={1}&utm_source=obbeno&utm_campaign=desktop-online-trader", Uri.EscapeDataString(UserInfo.EMail), Uri.EscapeDataString(UserInfo.Password));
				// Process.Start is not wrapped, so a failure to launch, such as a Win32Exception,
				// propagates to whoever raised the event.
				Process.Start(path, arguments);
			}

			internal bool SymbolHasOptions(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			/// <summary>
			/// Only a negative Owner counts as top level: an Owner of -1 gives true, while 0 gives
			/// false, just like any positive owner id.
			/// </summary>
			internal bool IsTopLevelSymbol(PreloadedSymbolData b)
			{
				return b.Owner < 0;
			}

			/// <summary>
			/// This method and the next three all return CategoryName unchanged, so any of them
			/// fits a Func&lt;PreloadedSymbolData, string&gt; selector for the category name.
			/// </summary>
			internal string GetCategoryNameFromData(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string GetCategoryLabel(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string GetCategoryTitle(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string GetCategoryText(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			/// <summary>
			/// These four category readers return the same CategoryID, with no mapping or fallback.
			/// </summary>
			internal int GetCategoryKey(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int GetCategoryIdentifier(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int GetCategoryNumber(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int GetCategoryCode(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			/// <summary>
			/// The four currency-name readers return CurrencyName as stored; a null name comes back
			/// as null.
			/// </summary>
			internal string GetCurrencyLabel(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string GetCurrencyTitle(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string GetCurrencyText(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string GetCurrencyDisplay(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			/// <summary>
			/// All four currency readers here return CurrencyID.
			/// </summary>
			internal int GetCurrencyKey(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int GetCurrencyIdentifier(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int GetCurrencyNumber(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int GetCurrencyCode(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			/// <summary>
			/// Expiry is nullable, and all four expiry readers pass a null through instead of
			/// substituting a default date.
			/// </summary>
			internal DateTime? GetExpiryDate(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? GetExpiryDateChecked(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? GetExpiryDateCopy(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? GetExpiryDateValue(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			/// <summary>
			/// Together with SymbolHasOptions, these four make five readers of HasOptions, and any
			/// of them suits the bool selector fields.
			/// </summary>
			internal bool IsOptionable(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool HasOptionsFlag(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool HasOptionsChecked(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool HasOptionsState(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			/// <summary>
			/// Each ISIN reader returns Isin as stored, with no trimming or validation.
			/// </summary>
			internal string GetIsinCode(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string GetIsinValue(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string GetIsinText(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string GetIsinLabel(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			/// <summary>
			/// Each of the four lot-size readers returns LotSize as a double, unrounded.
			/// </summary>
			internal double GetLotSize(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double GetLotSizeValue(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double GetLotSizeAmount(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double GetLotSizeNumber(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			/// <summary>
			/// The four market-name readers all return MarketName.
			/// </summary>
			internal string GetMarketLabel(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string GetMarketTitle(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string GetMarketText(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string GetMarketDisplay(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			/// <summary>
			/// The four market-id readers all return MarketID.
			/// </summary>
			internal int GetMarketKey(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int GetMarketIdentifier(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int GetMarketNumber(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int GetMarketCode(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			/// <summary>
			/// These read Name, which is a different field from Symbol, read by GetSymbolCode and
			/// GetSymbolValue below.
			/// </summary>
			internal string GetSymbolName(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string GetSymbolLabel(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string GetSymbolTitle(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string GetSymbolText(PreloadedSymbolData b)
			{
				return b.Name;
			}

			/// <summary>
			/// These return the same Owner field that IsTopLevelSymbol tests, so a negative result
			/// here means the symbol is top level.
			/// </summary>
			internal int GetOwnerId(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int GetOwnerNumber(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int GetOwnerKey(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int GetOwnerCode(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			/// <summary>
			/// The four point-value readers all return PointValue unchanged.
			/// </summary>
			internal double GetPointValue(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double GetPointAmount(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double GetPointValueChecked(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double GetPointValueCopy(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			/// <summary>
			/// The four sector-name readers return SectorName.
			/// </summary>
			internal string GetSectorLabel(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string GetSectorTitle(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string GetSectorText(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string GetSectorDisplay(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			/// <summary>
			/// The four sector-id readers return SectorID.
			/// </summary>
			internal int GetSectorKey(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int GetSectorNumber(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int GetSectorCode(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int GetSectorIdentifier(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			/// <summary>
			/// Symbol is read here, as opposed to Name; only these two methods read it.
			/// </summary>
			internal string GetSymbolCode(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string GetSymbolValue(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			/// <summary>
			/// This is one shared instance created when the type is initialised; the methods shown
			/// read no instance state, so delegates can be bound to it from any caller.
			/// </summary>
			public static readonly PredicateCache DefaultInstance = new PredicateCache();

			/// <summary>
			/// The handler fields have no initializer, so invoking one before it is assigned throws
			/// NullReferenceException.
			/// </summary>
			public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;

			public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;

			public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;

			public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;

			public static EventHandler DefaultEventHandler;

			/// <summary>
			/// The selector fields are mutable public statics with no initializer, so one
			/// assignment affects every reader in the process.
			/// </summary>
			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorOne;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorTwo;

			public static Func<PreloadedSymbolData, string> CategoryNameSelector;

			public static Func<PreloadedSymbolData, string> CurrencyNameSelector;

			public static Func<PreloadedSymbolData, string> IsinSelector;

			public static Func<PreloadedSymbolData, string> MarketNameSelector;

			public static Func<PreloadedSymbolData, int> CategoryIdSelector;

			public static Func<PreloadedSymbolData, int> CurrencyIdSelector;

			public static Func<PreloadedSymbolData, int> MarketIdSelector;

			public static Func<PreloadedSymbolData, int> OwnerIdSelector;

			public static Func<PreloadedSymbolData, string> SymbolNameSelector;

			public static Func<PreloadedSymbolData, string> SectorNameSelector;

			public static Func<PreloadedSymbolData, string> CategoryLabelSelector;

			public static Func<PreloadedSymbolData, string> CurrencyLabelSelector;

			public static Func<PreloadedSymbolData, int> SectorIdSelector;

			public static Func<PreloadedSymbolData, int> CategoryKeySelector;

			public static Func<PreloadedSymbolData, int> CurrencyKeySelector;

			public static Func<PreloadedSymbolData, int> MarketKeySelector;

			public static Func<PreloadedSymbolData, DateTime?> ExpirySelector;

			public static Func<PreloadedSymbolData, DateTime?> ExpiryDateSelector;

			public static Func<PreloadedSymbolData, DateTime?> ExpiryValueSelector;

			public static Func<PreloadedSymbolData, DateTime?> ExpiryCheckSelector;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorThree;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorFour;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorFive;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorSix;

			public static Func<PreloadedSymbolData, string> IsinLabelSelector;

			public static Func<PreloadedSymbolData, string> MarketLabelSelector;

			public static Func<PreloadedSymbolData, string> SymbolLabelSelector;

			public static Func<PreloadedSymbolData, string> SectorLabelSelector;

			public static Func<PreloadedSymbolData, double> LotSizeSelector;

			public static Func<PreloadedSymbolData, double> PointValueSelector;

			public static Func<PreloadedSymbolData, double> LotSizeAmountSelector;

			public static Func<PreloadedSymbolData, double> PointValueAmountSelector;

			public static Func<PreloadedSymbolData, string> CategoryTitleSelector;

			public static Func<PreloadedSymbolData, string> CurrencyTitleSelector;

			public static Func<PreloadedSymbolData, string> IsinTitleSelector;

			public static Func<PreloadedSymbolData, string> MarketTitleSelector;

			public static Func<PreloadedSymbolData, int> OwnerKeySelector;

			public static Func<PreloadedSymbolData, int> SectorKeySelector;

			public static Func<PreloadedSymbolData, int> CategoryNumberSelector;

			public static Func<PreloadedSymbolData, int> CurrencyNumberSelector;

			public static Func<PreloadedSymbolData, string> SymbolTitleSelector;

			public static Func<PreloadedSymbolData, string> SectorTitleSelector;

			public static Func<PreloadedSymbolData, string> CategoryCodeSelector;

			public static Func<PreloadedSymbolData, string> CurrencyCodeSelector;

			public static Func<PreloadedSymbolData, int> MarketNumberSelector;

			public static Func<PreloadedSymbolData, int> OwnerNumberSelector;

			public static Func<PreloadedSymbolData, int> SectorNumberSelector;

			public static Func<PreloadedSymbolData, int> CategoryCodeIdSelector;

			public static Func<PreloadedSymbolData, double> LotSizeValueSelector;

			public static Func<PreloadedSymbolData, double> PointValueNumberSelector;

			public static Func<PreloadedSymbolData, double> LotSizeNumberSelector;

			public static Func<PreloadedSymbolData, double> PointValueKeySelector;

			public static Func<PreloadedSymbolData, string> IsinCodeSelector;

			public static Func<PreloadedSymbolData, string> MarketCodeSelector;

			public static Func<PreloadedSymbolData, string> SymbolCodeSelector;

			public static Func<PreloadedSymbolData, string> SectorCodeSelector;

			public static Func<PreloadedSymbolData, int> CurrencyCodeIdSelector;

			public static Func<PreloadedSymbolData, int> MarketCodeIdSelector;

			public static Func<PreloadedSymbolData, int> OwnerCodeIdSelector;

			public static Func<PreloadedSymbolData, int> SectorCodeIdSelector;

			public static Func<PreloadedSymbolData, string> CategoryValueSelector;

			public static Func<PreloadedSymbolData, string> CurrencyValueSelector;

			public static Func<PreloadedSymbolData, string> IsinValueSelector;

			public static Func<PreloadedSymbolData, string> MarketValueSelector;

			public static Func<PreloadedSymbolData, string> SymbolValueSelector;

			public static Func<PreloadedSymbolData, string> SectorValueSelector;

			public static Func<PreloadedSymbolData, string> CategoryTextSelector;

			public static Func<PreloadedSymbolData, string> CurrencyTextSelector;

			public static Func<PreloadedSymbolData, int> OwnerTextIdSelector;

			public static Func<PreloadedSymbolData, int> MarketTextIdSelector;

			public static Func<PreloadedSymbolData, int> CurrencyTextIdSelector;

			public static Func<PreloadedSymbolData, int> CategoryTextIdSelector;

			/// <summary>
			/// With One through Six above, there are ten HasOptions selector fields, all
			/// Func&lt;PreloadedSymbolData, bool&gt;.
			/// </summary>
			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorSeven;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorEight;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorNine;

			public static Func<PreloadedSymbolData, bool> HasOptionsSelectorTen;

			/// <summary>
			/// Any of the four ISIN readers matches this field's type; like the other fields, it
			/// stays null until assigned.
			/// </summary>
			public static Func<PreloadedSymbolData, string> IsinTextSelector;
		}
	}
}
