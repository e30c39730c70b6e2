/*
 * Supplies a static constructor, a completion-event raiser, a chart refresh and small static
 * helpers that each read, set or call one member of a grid, chart, order, security or chain
 * object. Several helpers choose the member by XORing two integer arguments and subtracting a
 * fixed base, so callers must pass a matching pair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using elbeRen;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.UI;

namespace StrategyHelpers
{
	internal sealed partial class StrategyPanel3 : AbstractPartControl
	{
		/// <summary>
		/// Runs once before the type is first used, so the resource resolver is attached before any
		/// instance code runs.
		/// </summary>
		static StrategyPanel3()
		{
			StrategyEntryForm.AttachResourceResolver();
		}

		private void RaiseCompleted()
		{
			// Copying the handler to a local keeps an unsubscribe on another thread from nulling
			// it between the check and the call.
			var evt = this.refreshHandler;
			if (evt != null)
			{
				evt(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Hides the inherited Refresh, so calls made through this type redraw the charts instead.
		/// </summary>
		private new void Refresh()
		{
			this.RefreshCharts();
		}

		internal static void AttachFormClosing<T0>(T0 e, FormClosingEventHandler m, char x, char z) where T0 : Form
		{
			e.FormClosing += m;
		}

		internal static GridColumn ReadColumn<T0>(T0 e, int m, short x) where T0 : GenericColumnTag
		{
			return (GridColumn)e.GetColum();
		}

		internal static int GetMessageType(ref Message e, int m, char x)
		{
			return e.Msg;
		}

		internal static bool IsElementVisible<T0>(T0 e, int m, char x) where T0 : GridElement
		{
			return e.Visible;
		}

		internal static int GetColumnWidth<T0>(T0 e, int m, char x) where T0 : GridColumn
		{
			return e.Width;
		}

		internal static DataFeed.Side GetRequestSide<T0>(T0 e, char m, char x) where T0 : DataFeed.RealMarketOrder
		{
			return e.RequestSide;
		}

		internal static Color MakeColor(int e, int m, int x, int z, short @short)
		{
			return Color.FromArgb(e, m, x);
		}

		internal static void SetRowText<T0, T1>(T1 e, T0 m, short x, short z) where T0 : class where T1 : GridTextRow
		{
			// A null m sets Text to null, and a non-string m throws an InvalidCastException.
			e.Text = (string)(object)m;
		}

		internal static void SetLineDashStyle<T0>(T0 e, ChartDashStyle m, int x, short z) where T0 : System.Windows.Forms.DataVisualization.Charting.Grid
		{
			e.LineDashStyle = m;
		}

		internal static Color PickBackgroundColor<T0>(T0 e, int m, short x) where T0 : Background
		{
			// If m ^ x is 97 the result is Color1, if it is 98 the result is Color2, and any other
			// value gives the default Color.
			switch ((m ^ x) - 97)
			{
				case 0:
					return e.Color1;
				case 1:
					return e.Color2;
				default:
					return default(Color);
			}
		}

		internal static bool IsCrosshairShown<T0>(T0 e, int m, short x) where T0 : ctlChartsCompound
		{
			return e.HasCrosshair;
		}

		internal static double GetOptionValue<T0>(T0 e, short m, int x) where T0 : OptionCalc
		{
			// If m ^ x is 122 the result is Theta, 123 gives TimeValue and 124 gives Price; any
			// other value returns 0.0.
			switch ((m ^ x) - 122)
			{
				case 0:
					return e.Theta;
				case 1:
					return e.TimeValue;
				case 2:
					return e.Price;
				default:
					return 0.0;
			}
		}

		internal static void SetExpiryDate<T0>(T0 e, DateTime m, short x, short z) where T0 : galdaLio.Security
		{
			e.ExpiryDate = m;
		}

		internal static bool AddSecurityToContext<T0, T1>(T0 e, T1 m, short x, char z) where T0 : galdaLio.Strategies.StrategyContext where T1 : galdaLio.Security
		{
			return e.AddSecurity(m);
		}

		internal static int GetExpiryCount<T0>(T0 e, short m, int x) where T0 : galdaLio.Strategies.ChainViewSettings
		{
			return e.NumExpiries;
		}

		internal static void ApplyCustomFilters<T0>(T0 e, int m, int x) where T0 : ctlChain
		{
			// If m ^ x is 107 expiries are filtered, 108 filters strikes, and any other value does
			// nothing.
			switch ((m ^ x) - 107)
			{
				case 0:
					e.CustomFilterExpiries();
					break;
				case 1:
					e.CustomFilterStrikes();
					break;
			}
		}
	}
}
