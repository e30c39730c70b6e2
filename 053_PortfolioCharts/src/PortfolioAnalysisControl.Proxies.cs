/*
 * Static forwarding helpers for the portfolio analysis control, each reading or writing one
 * property of a control, theme table, portfolio, security or settings object. Apart from
 * GetPortfolioMetric, the key and salt arguments are accepted but never read, so callers may pass
 * any values. PostUpdateMessage is the only instance member; it posts message 1025 to
 * viewModel.Host unless a readiness check returns true. The static constructor registers a
 * resource resolver before any of these helpers can run.
 */
using System;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioAnalysisControl : UserControl
	{
		private void PostUpdateMessage()
		{
			// When IsReady reports true for this control with the two char arguments, the method
			// returns without posting anything.
			if (BackgroundHelpers.IsReady<Control>(this, 'ʸ', 'ʇ'))
			{
				return;
			}
			beeUI.UIExtensions.PostMessage(viewModel.Host, 1025u, IntPtr.Zero, IntPtr.Zero); // called as an extension; UIExtensions.PostMessage is a plain static
		}

		[SecuritySafeCritical]
		static PortfolioAnalysisControl()
		{
			// Runs once, before the first instance is created or any static helper here is called,
			// as the runtime guarantees for a static constructor.
			SimulationOptions.RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static double GetVolatility<T>(T point, short key, int salt) where T : AnalysisPointData
		{
			return point.Volatility;
		}

		[SecuritySafeCritical]
		internal static double GetRiskFreeRate<T>(T point, int key, char salt) where T : AnalysisPointData
		{
			return point.RiskFreeRate;
		}

		[SecuritySafeCritical]
		internal static StrategyContext CreateAnalysisContext<T, U>(T context, U cancellation, int index, char key, char salt) where T : StrategyContext where U : CancellationTokenSource
		{
			// If the copy is not a StrategyContext, the as cast yields null rather than throwing,
			// so callers receive null.
			object copy = context.CreateCopyForAnalysis(cancellation, index);
			return copy as StrategyContext;
		}

		[SecuritySafeCritical]
		internal static bool IsDisposing<T>(T control, short key, int salt) where T : Control
		{
			return control.Disposing;
		}

		[SecuritySafeCritical]
		internal static void SetVisible<T>(T control, bool visible, int key, char salt) where T : Control
		{
			control.Visible = visible;
		}

		[SecuritySafeCritical]
		internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, short key, int salt)
		{
			return parameters.CanvasColor;
		}

		[SecuritySafeCritical]
		internal static SuperTabControlBoxStateColorTable GetControlBoxStateColors<T>(T colorTable, char key, char salt) where T : SuperTabColorTable
		{
			object result = colorTable.ControlBoxDefault;
			return result as SuperTabControlBoxStateColorTable;
		}

		[SecuritySafeCritical]
		internal static double GetPortfolioMetric<T>(T history, char key, short salt) where T : PortfolioHistoryData
		{
			// Only a pair whose salt XOR key equals 114 selects Theta; for example key 0 and salt
			// 114 gives 114 - 113 = 1. Every other pair falls through to MarkToMarket.
			if (((salt ^ key) - 113) == 1)
			{
				return history.Theta;
			}
			return history.MarkToMarket;
		}

		[SecuritySafeCritical]
		internal static string GetControlText<T>(T control, short key, short salt) where T : Control
		{
			IComparable<string> result = control.Text;
			// Passing through IComparable<string> and back with as returns the same string
			// reference; a null Text stays null.
			return (object)result as string;
		}

		[SecuritySafeCritical]
		internal static object GetItemTag<T>(T item, char key, char salt) where T : ToolStripItem
		{
			return item.Tag;
		}

		[SecuritySafeCritical]
		internal static void SetContextMenu<T, U>(U control, T menu, int key, short salt) where T : ContextMenuStrip where U : Control
		{
			control.ContextMenuStrip = menu;
		}

		[SecuritySafeCritical]
		internal static bool IsDifferent<T, U>(T first, U second, int key, int salt) where T : class where U : class
		{
			// Both arguments are cast to string, so a non-null argument of another type throws
			// InvalidCastException. The comparison uses string value inequality rather than
			// reference inequality, and two nulls count as equal.
			return (string)(object)first != (string)(object)second;
		}

		[SecuritySafeCritical]
		internal static string GetCurrencySymbol<T>(T security, char key, int salt) where T : Security
		{
			IComparable<string> result = security.CurrencySymbol;
			return (object)result as string;
		}

		[SecuritySafeCritical]
		internal static int GetIncomeCallTransparency<T>(T settings, char key, int salt) where T : galdaLio.Portfolio.PortfolioViewCashFlowSettings
		{
			return settings.IncomeCallTransparency;
		}

		[SecuritySafeCritical]
		internal static void SetSliderValue<T>(T slider, int value, int key, short salt) where T : Slider
		{
			slider.Value = value;
		}

		[SecuritySafeCritical]
		internal static string GetCurrency<T>(T currencies, int key, short salt) where T : galdaLio.BloombergImport.DbBloombergCurrencies
		{
			IComparable result = currencies.Currency;
			// Direct cast: a null Currency passes through as null, while a non-string value throws
			// InvalidCastException.
			return (string)(object)result;
		}
	}
}
