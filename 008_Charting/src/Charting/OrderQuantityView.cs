/*
 * Wraps one RealMarketOrder and exposes its id, quantity, side, limit price, filled total,
 * description and request price through read-only members that check for a missing order on every
 * read. With no order, the id, numbers, side and text fall back to Guid.Empty, 0.0, the default
 * Side and an empty string, while GetPrice gives NaN. Dispose closes and releases the quantity
 * form the view holds. The static helpers forward single calls to scripting, optimizer, bar
 * series, logging, order lookup and control APIs, and the nested class groups one order form's
 * controls.
 */
using jallaLix;
using zalneBex;
using beeOptimizer;
using beeScripts;
using DataFeed;
using DataFeed.ChartSources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System;
using System.Security;
using System.Windows.Forms;

namespace Charting
{
	internal sealed class OrderQuantityView : IDisposable
	{
		private DataFeed.ChartSources.FrmChartOrderQuantity quantityForm;

		/// <summary>
		/// Public and writable, so every getter rereads it and repeats the null check rather than
		/// caching values.
		/// </summary>
		public RealMarketOrder Order;

		public Guid OrderId
		{
			get
			{
				if (Order == null)
				{
					return Guid.Empty;
				}
				// Guid.Empty from the branch above stands for no order.
				return ProgressPanel.GetOrderGuid(Order, 164, '\u0099');
			}
		}

		public double Quantity
		{
			get
			{
				if (Order == null)
				{
					return 0.0;
				}
				return ChartSelectionForm.GetOrderQuantity(Order, 878, '͎');
			}
		}

		public Side Side
		{
			get
			{
				if (Order == null)
				{
					return default(Side);
				}
				return ChartSettingsPanel2.ResolveSide(Order, 'ϒ', 953);
			}
		}

		public double LimitPrice
		{
			get
			{
				if (Order == null)
				{
					return 0.0;
				}
				return ChartSelectionForm.GetOrderLimitPrice(Order, 902, 'Χ');
			}
		}

		public double Total
		{
			get
			{
				if (Order == null)
				{
					return 0.0;
				}
				// Total comes from the filled price lookup, not from Quantity times LimitPrice.
				return BacktestChartPanel.GetFilledPrice(Order, 696, 663);
			}
		}

		public string Description
		{
			get
			{
				if (Order == null)
				{
					return string.Empty;
				}
				return ChartOrder.FormatOrderHeader(Order, 544, 'Ȗ');
			}
		}

		public OrderQuantityView(DataFeed.RealMarketOrder order)
		{
			Order = order;
		}

		public void Dispose()
		{
			Dispose2(true);
		}

		protected void Dispose2(bool disposing)
		{
			// Both liveness checks must return false before the form is closed and disposed.
			if (disposing && quantityForm != null && !ControllerSelectionForm.IsControlAlive<Control>(quantityForm, 506, 509) && !ControllerSelectionForm.IsControlAlive<Control>(quantityForm, 891, 893))
			{
				quantityForm.Close();
				quantityForm.Dispose();
				// Clearing the field makes a second Dispose call skip this block.
				quantityForm = null;
			}
		}

		public override string ToString()
		{
			if (Order != null)
			{
				return beeChart.Resources.ctlSidebarAlerts.ToText<object>(Order, '·', 216);
			}
			return base.ToString();
		}

		public double GetPrice()
		{
			RealMarketOrder c = Order;
			// Unlike the properties, no order yields NaN instead of 0.0; NaN compares false with
			// every number, so callers must test double.IsNaN.
			return (double?)c?.GetRequestPrice() ?? double.NaN;
		}

		/// <summary>
		/// Runs once, before the type's first use.
		/// </summary>
		static OrderQuantityView()
		{
			ChartGroupForm.ChartGroupEditor();
		}

		[SecuritySafeCritical]
		internal static IndicatorScript LoadIndicator<T0>(T0 name, ref string error, int key1, char key2) where T0 : class
		{
			// A non-string name becomes null through the as cast; error is whatever GetIndicator
			// writes.
			ScriptBase scriptBase = EditorFileList.GetIndicator(name as string, out error);
			// A script that exists but is not an IndicatorScript also comes back as null.
			return scriptBase as IndicatorScript;
		}

		[SecuritySafeCritical]
		internal static int CountCombinations<T0>(T0 script, int key1, int key2) where T0 : ScriptBase
		{
			return beeOptimizerBase.GetCombinationCount(script);
		}

		[SecuritySafeCritical]
		internal static string ToUpperCase<T0>(T0 text, int key1, int key2) where T0 : class
		{
			// A non-string argument casts to null and ToUpper then throws NullReferenceException;
			// ToUpper follows the current culture.
			return (text as string).ToUpper();
		}

		[SecuritySafeCritical]
		internal static BarSerieInterface LoadBarSeries<T0>(T0 fileName, short key1, char key2) where T0 : class
		{
			return BarSerieInterface.LoadFromFile(fileName as string);
		}

		[SecuritySafeCritical]
		internal static void SetVisible<T0>(T0 control, bool visible, char key1, char key2) where T0 : Control
		{
			control.Visible = visible;
		}

		// The chart's indicator code calls it without keys.
		internal static void LogDebug(Logger logger, string format, object arg1, object arg2, object arg3)
		{
			logger.DebugFormat(format, arg1, arg2, arg3);
		}

		[SecuritySafeCritical]
		internal static void LogDebug<T0, T1, T2, T3, T4>(T3 logger, T0 format, T1 arg1, T2 arg2, T4 arg3, char key1, short key2) where T0 : class where T3 : Logger
		{
			// A non-string format reaches DebugFormat as null.
			logger.DebugFormat(format as string, arg1, arg2, arg3);
		}

		[SecuritySafeCritical]
		internal static RealMarketOrder FindOrder(Guid orderId, short key1, int key2)
		{
			return RealMarketOrder.GetByID(orderId);
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.ComboBox.ObjectCollection GetItems<T0>(T0 comboBox, short key1, short key2) where T0 : ComboBoxEx
		{
			return comboBox.Items;
		}

		[SecuritySafeCritical]
		internal static DateTime GetNextBarTime<T0>(T0 source, char key1, int key2) where T0 : IChartSource
		{
			return source.GetNextBarDateTime();
		}

		[SecuritySafeCritical]
		internal static SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, int key1, short key2) where T0 : SuperTabControlBox
		{
			return controlBox.MenuBox;
		}

		[SecuritySafeCritical]
		internal static void SetHigh<T0>(T0 bar, double high, char key1, short key2) where T0 : BarInterface
		{
			bar.High = high;
		}

		/// <summary>
		/// Holds the title label, content panel and combo items for side (buy, sell, short, long)
		/// and order type (stop, limit, market) of one order form.
		/// </summary>
		internal sealed class OrderFormControls
		{
			internal System.Windows.Forms.Label TitleLabel;

			internal PanelEx ContentPanel;

			internal ComboItem BuyItem;

			internal ComboItem SellItem;

			internal ComboItem ShortItem;

			internal ComboItem LongItem;

			internal ComboItem StopItem;

			internal ComboItem LimitItem;

			internal ComboItem MarketItem;
		}
	}
}
