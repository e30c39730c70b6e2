/*
 * Holds the settings for an order (price level, spread, symbol list and buy/sell side) and also
 * acts as a static helper set, where each generic method reads or sets one property, or calls one
 * method, on its first argument. Only some of each helper's other arguments are passed on; the
 * rest are not read. The helpers keep no state of their own. The static constructor registers a
 * resource resolver, so that registration happens before any field or helper of this type is first
 * used.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace App.Charting
{
	internal sealed class OrderSettings
	{
		public double PriceLevel;

		public double Spread;

		/// <summary>
		/// Starts as an empty list rather than null, so callers can add symbols without a null
		/// check.
		/// </summary>
		public List<string> Symbols = new List<string>();

		/// <summary>
		/// Defaults to Sell until a caller sets another side.
		/// </summary>
		public jallaLix.ExpertAdvisor.BuyOrSell Side = jallaLix.ExpertAdvisor.BuyOrSell.Sell;

		[SecuritySafeCritical]
		static OrderSettings()
		{
			// Runs once, before the first use of this type.
			miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
		}

		[SecuritySafeCritical]
		internal static void SetSuperTabStyle<T0>(T0 a, DevComponents.DotNetBar.eSuperTabStyle c, char e, int m) where T0 : DevComponents.DotNetBar.SuperTabControl
		{
			a.TabStyle = c;
		}

		[SecuritySafeCritical]
		internal static void SetUpColor<T0>(T0 a, unvell.D2DLib.D2DColor c, char e, int m) where T0 : StockChartDX.ThreeLineBreakParameters
		{
			a.UpColor = c;
		}

		[SecuritySafeCritical]
		internal static string GetParamValue<T0>(T0 a, short c, char e) where T0 : beeScripts.Param
		{
			IComparable<string> comparable = a.Value;
			// The `as` conversion gives null when Value is not a string, rather than throwing.
			return (object)comparable as string;
		}

		[SecuritySafeCritical]
		internal static bool TestAndSetFlag<T0>(T0 a, bool c, bool e, short m, short p) where T0 : calneVo.ThreadSafeBool
		{
			// Returns TestAndSet's result for c and e; m and p are not passed on.
			return a.TestAndSet(c, e);
		}

		[SecuritySafeCritical]
		internal static void SetGridColor<T0>(T0 a, unvell.D2DLib.D2DColor c, char e, int m) where T0 : StockChartDX.StockChartControl
		{
			a.GridColor = c;
		}

		[SecuritySafeCritical]
		internal static int CompareSymbols<T0, T1>(T0 a, T1 c, short e, short m) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
		{
			return a.CompareForOrders(c);
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Font LookupObjectFont<T0, T1>(T1 a, T0 c, char e, char m) where T0 : class where T1 : StockChartDX.StockChartControl
		{
			// c must be null or a string; any other reference type fails this cast with
			// InvalidCastException before the lookup runs.
			System.Runtime.Serialization.ISerializable serializable = a.GetObjectFont((string)(object)c);
			// Gives null when GetObjectFont returns something other than a Font.
			return (object)serializable as System.Drawing.Font;
		}

		[SecuritySafeCritical]
		internal static int GetSpecificUserId<T0>(T0 a, char c, short e) where T0 : PrinoTec.EasyScript.Validator
		{
			return a.SpecificUserID;
		}

		[SecuritySafeCritical]
		internal static void ApplyTimeFrame<T0>(T0 a, DataFeed.Periodicity c, int e, bool m, int p, int @as) where T0 : StockChartDX.Headers.CtlHisoricalSeriesHeader
		{
			// Only c, e and m reach SetTimeFrame; p and @as are ignored.
			a.SetTimeFrame(c, e, m);
		}

		[SecuritySafeCritical]
		internal static bool IsRealMarket<T0>(T0 a, int c, int e) where T0 : miraFen.ChartStrategySettings
		{
			return a.RealMarket;
		}

		[SecuritySafeCritical]
		internal static void ApplyDontShowAgain<T0>(T0 a, bool c, int e, int m) where T0 : jallaLix.frmSignalNotification
		{
			a.SetCheckDontShowAgain(c);
		}

		[SecuritySafeCritical]
		internal static void SetBackgroundTable<T0, T1>(T0 a, T1 c, char e, int m) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable where T1 : DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable
		{
			a.Background = c;
		}

		[SecuritySafeCritical]
		internal static bool ContainsItem<T0, T1>(T1 a, T0 c, char e, char m) where T0 : DevComponents.DotNetBar.BaseItem where T1 : DevComponents.DotNetBar.SubItemsCollection
		{
			return a.Contains(c);
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Font GetSelectedFont<T0>(T0 a, short c, char e) where T0 : beeUI.ctlFontSelection
		{
			object obj = a.SelectedFont;
			// This direct cast throws InvalidCastException for a non-Font value, while null passes
			// through as null.
			return (System.Drawing.Font)obj;
		}

		[SecuritySafeCritical]
		internal static void ApplyTickMarkSize<T0>(T0 a, float c, int e, int m) where T0 : DevComponents.Instrumentation.TickMarkLayout
		{
			a.Length = c;
		}

		[SecuritySafeCritical]
		internal static void SetBorderColorPart<T0>(T0 a, DevComponents.DotNetBar.eColorSchemePart c, int e, char m) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			a.BorderColorSchemePart = c;
		}

		[SecuritySafeCritical]
		internal static void SetBorderLeftWidth<T0>(T0 a, int c, short e, short m) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			a.BorderLeftWidth = c;
		}

		[SecuritySafeCritical]
		internal static void SetLockUpdateChecked<T0>(T0 a, bool c, short e, int m) where T0 : DevComponents.Editors.NumericInputBase
		{
			a.LockUpdateChecked = c;
		}

		[SecuritySafeCritical]
		internal static void SetFirstDayOfWeek<T0>(T0 a, DayOfWeek c, int e, short m) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
		{
			a.FirstDayOfWeek = c;
		}
	}
}
