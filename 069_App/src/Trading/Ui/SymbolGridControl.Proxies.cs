using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using LannoVia.Properties;
using static SymbolManagerConnector.UnderlyingGrid;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

namespace Trading.Ui
{
	internal sealed partial class SymbolGridControl : UserControl
	{
		/// <summary>
		/// This wrapper around DateTime.TryParseExact has generic parameters. The first two
		/// arguments are cast to string and the third is used as the format provider. The last two
		/// parameters are never read.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool TryParseDate<T0, T1, T2>(T0 b, T1 f, T2 k, DateTimeStyles o, ref DateTime p, short s, short t) where T0 : class where T1 : class where T2 : IFormatProvider
		{
			// If the first two arguments are not strings, the cast throws InvalidCastException
			// instead of the method returning false. On a failed parse, p is set to
			// DateTime.MinValue.
			return DateTime.TryParseExact((string)((object)b), (string)((object)f), k, o, out p);
		}

		/// <summary>
		/// This returns the Rows collection of a grid container. The two numeric parameters are
		/// unused.
		/// </summary>
		[SecuritySafeCritical]
		internal static GridItemsCollection GetGridRows<T0>(T0 b, short f, int k) where T0 : GridContainer
		{
			// The "as" cast yields null only if Rows is not a GridItemsCollection.
			object result = ((GridContainer)b).Rows;
			return result as GridItemsCollection;
		}

		/// <summary>
		/// This sets a label's TextAlign. The char and int parameters have no effect.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetLabelAlignment<T0>(T0 b, ContentAlignment f, char k, int o) where T0 : Label
		{
			b.TextAlign = f;
		}

		[Serializable]
		private sealed partial class FilterDelegateCache
		{
			/// <summary>
			/// The static constructor runs once, before the first use of Instance or of any static
			/// field. The resource resolver is registered first, so later lookups through it see it
			/// in place; after that the single shared instance is created.
			/// </summary>
			[SecuritySafeCritical]
			static FilterDelegateCache()
			{
				FeedHelpers.RegisterResourceResolver();
				// Instance is readonly and is assigned only here. Every handler and selector
				// delegate can bind to this one object.
				Instance = new SymbolGridControl.FilterDelegateCache();
			}

			/// <summary>
			/// Setting Cancel to true stops the grid's filter popup from opening. The trailing
			/// numbers are passed through unchanged to the helper.
			/// </summary>
			internal void OnFilterPopupOpening(object b, GridFilterPopupOpeningEventArgs f)
			{
				Resources.SetCancel<GridFilterPopupOpeningEventArgs>(f, true, 646, 752);
			}

			/// <summary>
			/// Cancelling the load stops the filter popup from loading its contents.
			/// </summary>
			internal void OnFilterPopupLoad(object b, GridFilterPopupLoadEventArgs f)
			{
				FeedHelpers.SetFilterPopupCancel<GridFilterPopupLoadEventArgs>(f, true, 425, 'ǒ');
			}

			/// <summary>
			/// Cancelling this event stops the filter help window from opening.
			/// </summary>
			internal void OnFilterHelpOpening(object b, GridFilterHelpOpeningEventArgs f)
			{
				SymbolAccountForm.SetHelpCancel<GridFilterHelpOpeningEventArgs>(f, true, 59, 54);
			}

			/// <summary>
			/// The grid calls this for every formatted cell. Formatting is handed to the details
			/// panel helper, which receives the event args and may change the display value.
			/// </summary>
			internal void OnGetCellFormattedValue(object b, GridGetCellFormattedValueEventArgs f)
			{
				SymbolDetailsPanel.FormatCellValue<GridGetCellFormattedValueEventArgs>(f, 645, 722);
			}

			/// <summary>
			/// Per-cell styling is resolved through the resources helper. Like formatting, it runs
			/// on every cell paint, so it has to stay cheap.
			/// </summary>
			internal void OnGetCellStyle(object b, GridGetCellStyleEventArgs f)
			{
				Resources.ResolveCellStyle<GridGetCellStyleEventArgs>(f, 'ǌ', 475);
			}

			/// <summary>
			/// This is an event handler with the plain EventHandler signature, so it can be wired
			/// to a click or similar event. Both parameters are ignored.
			/// </summary>
			internal void LaunchRegistrationPage(object b, EventArgs f)
			{
				// The executable path is the directory of the application assembly joined with a
				// file name held as an encoded string. The name is resolved at run time, so the
				// target cannot be found by searching for a literal.
				string tasklink = PropertyGridControl.CombinePath<string, string>(AccountSelectorPanel.GetDirectoryPath<string>(SymbolEditForm.GetAssemblyLocation<Assembly>(PropertyGridControl.GetAppAssembly(630, 548), 'ɀ', 'ɼ'), 'ĵ', 278), QuoteRecord.DecodeString(8, 1849356947, '\u0015'), 'ŀ', 297);
				// The launch goes ahead only when the program file exists. Otherwise the handler
				// returns before the argument string is built or a process is started.
				if (!System.IO.File.Exists(tasklink))
				{
					return;
				}
				// The signed-in user's e-mail and password are formatted into the command line of
				// the companion program. The format string is encoded too, so the argument order
				// and separators come from that string and not from this line.
				string arguments = string.Format(QuoteRecord.DecodeString(0, 1849356983, 'Â'), UserInfo.EMail, UserInfo.Password);
				// Process.Start with a file name uses the shell by default on .NET Framework. It
				// returns without waiting for the started program, and any failure to start it
				// throws here, inside the event handler.
				Process.Start(tasklink, arguments);
			}

			/// <summary>
			/// The Read methods below return one property of the preloaded symbol. Each one
			/// dereferences its argument, so passing null throws NullReferenceException.
			/// </summary>
			internal bool ReadHasOptions(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			/// <summary>
			/// A negative Owner marks a root symbol; an owner of zero or more means the symbol has
			/// a parent. Reading the value 0 as a root would change this rule.
			/// </summary>
			internal bool IsRootSymbol(PreloadedSymbolData b)
			{
				return b.Owner < 0;
			}

			internal string ReadCategoryName(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string ReadCategoryNameCopy(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string ReadCategoryNameCached(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal string ReadCategoryNameSnapshot(PreloadedSymbolData b)
			{
				return b.CategoryName;
			}

			internal int ReadCategoryId(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int ReadCategoryIdCopy(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int ReadCategoryIdCached(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal int ReadCategoryIdSnapshot(PreloadedSymbolData b)
			{
				return b.CategoryID;
			}

			internal string ReadCurrencyName(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string ReadCurrencyNameCopy(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string ReadCurrencyNameCached(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal string ReadCurrencyNameSnapshot(PreloadedSymbolData b)
			{
				return b.CurrencyName;
			}

			internal int ReadCurrencyId(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int ReadCurrencyIdCopy(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int ReadCurrencyIdCached(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			internal int ReadCurrencyIdSnapshot(PreloadedSymbolData b)
			{
				return b.CurrencyID;
			}

			/// <summary>
			/// Expiry is nullable, and a symbol without an expiry gives null instead of a default
			/// date.
			/// </summary>
			internal DateTime? ReadExpiry(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? ReadExpiryCopy(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? ReadExpiryCached(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal DateTime? ReadExpirySnapshot(PreloadedSymbolData b)
			{
				return b.Expiry;
			}

			internal bool ReadHasOptionsCopy(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool ReadHasOptionsCached(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool ReadHasOptionsSnapshot(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal bool ReadHasOptionsValue(PreloadedSymbolData b)
			{
				return b.HasOptions;
			}

			internal string ReadIsin(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string ReadIsinCopy(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string ReadIsinCached(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal string ReadIsinSnapshot(PreloadedSymbolData b)
			{
				return b.Isin;
			}

			internal double ReadLotSize(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double ReadLotSizeCopy(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double ReadLotSizeCached(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal double ReadLotSizeSnapshot(PreloadedSymbolData b)
			{
				return b.LotSize;
			}

			internal string ReadMarketName(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string ReadMarketNameCopy(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string ReadMarketNameCached(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal string ReadMarketNameSnapshot(PreloadedSymbolData b)
			{
				return b.MarketName;
			}

			internal int ReadMarketId(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int ReadMarketIdCopy(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int ReadMarketIdCached(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal int ReadMarketIdSnapshot(PreloadedSymbolData b)
			{
				return b.MarketID;
			}

			internal string ReadName(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string ReadNameCopy(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string ReadNameCached(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal string ReadNameSnapshot(PreloadedSymbolData b)
			{
				return b.Name;
			}

			internal int ReadOwnerId(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int ReadOwnerIdCopy(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int ReadOwnerIdCached(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal int ReadOwnerIdSnapshot(PreloadedSymbolData b)
			{
				return b.Owner;
			}

			internal double ReadPointValue(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double ReadPointValueCopy(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double ReadPointValueCached(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal double ReadPointValueSnapshot(PreloadedSymbolData b)
			{
				return b.PointValue;
			}

			internal string ReadSectorName(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string ReadSectorNameCopy(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string ReadSectorNameCached(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal string ReadSectorNameSnapshot(PreloadedSymbolData b)
			{
				return b.SectorName;
			}

			internal int ReadSectorId(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int ReadSectorIdCopy(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int ReadSectorIdCached(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal int ReadSectorIdSnapshot(PreloadedSymbolData b)
			{
				return b.SectorID;
			}

			internal string ReadSymbol(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string ReadSymbolCopy(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string ReadSymbolCached(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			internal string ReadSymbolSnapshot(PreloadedSymbolData b)
			{
				return b.Symbol;
			}

			public static readonly SymbolGridControl.FilterDelegateCache Instance;

			/// <summary>
			/// The handler and selector fields are not readonly and start as null. Code that uses
			/// them has to assign them before first use.
			/// </summary>
			public static EventHandler<GridFilterPopupOpeningEventArgs> FilterPopupOpeningHandler;

			public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;

			public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;

			public static EventHandler<GridGetCellFormattedValueEventArgs> GetCellFormattedValueHandler;

			public static EventHandler<GridGetCellStyleEventArgs> GetCellStyleHandler;

			public static EventHandler ActionHandler;

			/// <summary>
			/// Several selectors of the same type share a property name and differ only by suffix.
			/// Each one gets its own field, so one selector can be replaced without affecting the
			/// others.
			/// </summary>
			public static Func<PreloadedSymbolData, bool> SelectHasOptions;

			public static Func<PreloadedSymbolData, bool> SelectIsRootSymbol;

			public static Func<PreloadedSymbolData, string> SelectCategoryName;

			public static Func<PreloadedSymbolData, string> SelectCategoryLabel;

			public static Func<PreloadedSymbolData, string> SelectCategoryTitle;

			public static Func<PreloadedSymbolData, string> SelectCategoryText;

			public static Func<PreloadedSymbolData, int> SelectCategoryId;

			public static Func<PreloadedSymbolData, int> SelectCategoryIdAlt;

			public static Func<PreloadedSymbolData, int> SelectCategoryIdThird;

			public static Func<PreloadedSymbolData, int> SelectCategoryIdFourth;

			public static Func<PreloadedSymbolData, string> SelectCurrencyName;

			public static Func<PreloadedSymbolData, string> SelectCurrencyLabel;

			public static Func<PreloadedSymbolData, string> SelectCurrencyTitle;

			public static Func<PreloadedSymbolData, string> SelectCurrencyText;

			public static Func<PreloadedSymbolData, int> SelectCurrencyId;

			public static Func<PreloadedSymbolData, int> SelectCurrencyIdAlt;

			public static Func<PreloadedSymbolData, int> SelectCurrencyIdThird;

			public static Func<PreloadedSymbolData, int> SelectCurrencyIdFourth;

			public static Func<PreloadedSymbolData, DateTime?> SelectExpiry;

			public static Func<PreloadedSymbolData, DateTime?> SelectExpiryAlt;

			public static Func<PreloadedSymbolData, DateTime?> SelectExpiryThird;

			public static Func<PreloadedSymbolData, DateTime?> SelectExpiryFourth;

			public static Func<PreloadedSymbolData, bool> SelectHasOptionsChecked;

			public static Func<PreloadedSymbolData, bool> SelectHasOptionsCached;

			public static Func<PreloadedSymbolData, bool> SelectHasOptionsValue;

			public static Func<PreloadedSymbolData, bool> SelectHasOptionsState;

			public static Func<PreloadedSymbolData, string> SelectIsin;

			public static Func<PreloadedSymbolData, string> SelectIsinCode;

			public static Func<PreloadedSymbolData, string> SelectIsinValue;

			public static Func<PreloadedSymbolData, string> SelectIsinText;

			public static Func<PreloadedSymbolData, double> SelectLotSize;

			public static Func<PreloadedSymbolData, double> SelectLotSizeAlt;

			public static Func<PreloadedSymbolData, double> SelectLotSizeThird;

			public static Func<PreloadedSymbolData, double> SelectLotSizeFourth;

			public static Func<PreloadedSymbolData, string> SelectMarketName;

			public static Func<PreloadedSymbolData, string> SelectMarketLabel;

			public static Func<PreloadedSymbolData, string> SelectMarketTitle;

			public static Func<PreloadedSymbolData, string> SelectMarketText;

			public static Func<PreloadedSymbolData, int> SelectMarketId;

			public static Func<PreloadedSymbolData, int> SelectMarketIdAlt;

			public static Func<PreloadedSymbolData, int> SelectMarketIdThird;

			public static Func<PreloadedSymbolData, int> SelectMarketIdFourth;

			public static Func<PreloadedSymbolData, string> SelectName;

			public static Func<PreloadedSymbolData, string> SelectNameAlt;

			public static Func<PreloadedSymbolData, string> SelectNameThird;

			public static Func<PreloadedSymbolData, string> SelectNameFourth;

			public static Func<PreloadedSymbolData, int> SelectOwnerId;

			public static Func<PreloadedSymbolData, int> SelectOwnerIdAlt;

			public static Func<PreloadedSymbolData, int> SelectOwnerIdThird;

			public static Func<PreloadedSymbolData, int> SelectOwnerIdFourth;

			public static Func<PreloadedSymbolData, double> SelectPointValue;

			public static Func<PreloadedSymbolData, double> SelectPointValueAlt;

			public static Func<PreloadedSymbolData, double> SelectPointValueThird;

			public static Func<PreloadedSymbolData, double> SelectPointValueFourth;

			public static Func<PreloadedSymbolData, string> SelectSectorName;

			public static Func<PreloadedSymbolData, string> SelectSectorLabel;

			public static Func<PreloadedSymbolData, string> SelectSectorTitle;

			public static Func<PreloadedSymbolData, string> SelectSectorText;

			public static Func<PreloadedSymbolData, int> SelectSectorId;

			public static Func<PreloadedSymbolData, int> SelectSectorIdAlt;

			public static Func<PreloadedSymbolData, int> SelectSectorIdThird;

			public static Func<PreloadedSymbolData, int> SelectSectorIdFourth;

			public static Func<PreloadedSymbolData, string> SelectSymbol;

			public static Func<PreloadedSymbolData, string> SelectSymbolAlt;

			public static Func<PreloadedSymbolData, string> SelectSymbolThird;

			public static Func<PreloadedSymbolData, string> SelectSymbolFourth;

			public static Func<PreloadedSymbolData, string> SelectNameFifth;

			public static Func<PreloadedSymbolData, string> SelectNameSixth;

			public static Func<PreloadedSymbolData, string> SelectNameSeventh;

			public static Func<PreloadedSymbolData, string> SelectNameEighth;

			public static Func<PreloadedSymbolData, int> SelectMarketIdFifth;

			public static Func<PreloadedSymbolData, int> SelectMarketIdSixth;

			public static Func<PreloadedSymbolData, int> SelectMarketIdSeventh;

			public static Func<PreloadedSymbolData, int> SelectMarketIdEighth;

			public static Func<PreloadedSymbolData, bool> SelectFlagOne;

			public static Func<PreloadedSymbolData, bool> SelectFlagTwo;

			public static Func<PreloadedSymbolData, bool> SelectFlagThree;

			public static Func<PreloadedSymbolData, bool> SelectFlagFour;

			public static Func<PreloadedSymbolData, bool> SelectFlagFive;

			public static Func<PreloadedSymbolData, bool> SelectFlagSix;

			public static Func<PreloadedSymbolData, bool> SelectFlagSeven;

			public static Func<PreloadedSymbolData, bool> SelectFlagEight;

			public static Func<PreloadedSymbolData, string> SelectSectorNameAlt;
		}
	}
}
