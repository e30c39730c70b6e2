/*
 * Exposes single property reads, property writes and calls on charts, grids, tool strips, date
 * pickers, window messages and strategy objects, each gated by a check on two integer arguments.
 * Every method XORs its key and salt, subtracts a fixed constant and acts only when the result
 * matches a case. Otherwise it does nothing or returns a fallback value. The methods are static,
 * keep no state and do not depend on one another, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ForwardTestUi
{
	internal sealed partial class ChartStyleHelper : UserControl
	{
		[SecuritySafeCritical]
		internal static AxisScrollBar GetScrollBar<T>(T axis, int key, short salt) where T : Axis
		{
			// Only a key/salt pair whose XOR is 30 returns the axis scroll bar; for example, key 0
			// with salt 30 gives 30 - 30 = 0. Any other pair returns null, so callers must handle
			// null.
			if ((salt ^ key) - 30 == 0)
			{
				return axis.ScrollBar;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetStripLineColors<T>(T stripLine, Color color, int key, char salt) where T : StripLine
		{
			// The char salt is widened to int before the XOR. An XOR of 103 sets the back colour
			// and 104 sets the border colour; any other value leaves the strip line unchanged.
			switch ((key ^ salt) - 103)
			{
			case 0:
				stripLine.BackColor = color;
				break;
			case 1:
				stripLine.BorderColor = color;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetChartAreaBackColor<T>(T area, Color color, char key, int salt) where T : ChartArea
		{
			if ((key ^ salt) - 87 == 0)
			{
				area.BackColor = color;
			}
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.Cursor GetCursor<T>(T area, int key, short salt) where T : ChartArea
		{
			// An XOR of 47 selects the X cursor, 48 selects the Y cursor, and anything else
			// returns null.
			switch ((salt ^ key) - 47)
			{
			case 0:
				return area.CursorX;
			case 1:
				return area.CursorY;
			default:
				return null;
			}
		}

		[SecuritySafeCritical]
		internal static void SetElementName<T, S>(S element, T name, short key, char salt) where T : class where S : ChartNamedElement
		{
			if ((salt ^ key) - 32 == 0)
			{
				// The double cast accepts null, but any non-string T throws InvalidCastException
				// at run time.
				element.Name = (string)(object)name;
			}
		}

		[SecuritySafeCritical]
		internal static DataPointCustomProperties GetEmptyPointStyle<T>(T series, int key, char salt) where T : Series
		{
			if ((key ^ salt) - 42 == 0)
			{
				return series.EmptyPointStyle;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static bool CompareAssemblies<T, S>(T first, S second, int key, short salt) where T : System.Reflection.Assembly where S : System.Reflection.Assembly
		{
			if ((key ^ salt) - 35 == 0)
			{
				// A matching pair returns true when the two assembly references are not equal. Any
				// other pair returns false whatever the assemblies are.
				return first != second;
			}
			return false;
		}

		[SecuritySafeCritical]
		internal static int GetMessageId(ref Message message, short key, char salt)
		{
			if ((salt ^ key) - 10 == 0)
			{
				return message.Msg;
			}
			// A non-matching pair returns the constant 12 rather than the message's own
			// identifier.
			return 12;
		}

		[SecuritySafeCritical]
		internal static bool PostWindowMessage(HandleRef handle, uint msg, IntPtr wParam, IntPtr lParam, short key, char salt)
		{
			if ((key ^ salt) - 69 == 0)
			{
				return beeUI.UIExtensions.PostMessage(handle, msg, wParam, lParam);
			}
			// A non-matching pair reports success without posting anything.
			return true;
		}

		[SecuritySafeCritical]
		internal static void SetCalendarColors<T>(T picker, Color color, int key, short salt) where T : DateTimePicker
		{
			// An XOR of 9 sets the month background and 10 sets the calendar fore colour.
			switch ((key ^ salt) - 9)
			{
			case 0:
				picker.CalendarMonthBackground = color;
				break;
			case 1:
				picker.CalendarForeColor = color;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridFooter GetGridFooter<T>(T panel, short key, short salt) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			if ((key ^ salt) - 80 == 0)
			{
				return ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).Footer;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridTitle GetGridTitle<T>(T panel, int key, char salt) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			if ((key ^ salt) - 77 == 0)
			{
				return ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).Title;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static ToolStripItemCollection GetToolStripItems<T>(T toolStrip, char key, short salt) where T : ToolStrip
		{
			if ((salt ^ key) - 54 == 0)
			{
				return toolStrip.Items;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void ReleaseStrategy<S>(S strategy, int key, int salt) where S : galdaLio.Strategies.StrategyContext
		{
			// An XOR of 99 hands the strategy to CloseByStrategy, 100 disposes it directly, and
			// other values do nothing.
			switch ((salt ^ key) - 99)
			{
			case 0:
				beeTheoreticalsUI.Forms.frmVolatilitySurface.CloseByStrategy(strategy);
				break;
			case 1:
				strategy.Dispose();
				break;
			}
		}

		[SecuritySafeCritical]
		internal static Exception GetLastLoadSaveException(char key, short salt)
		{
			if ((salt ^ key) - 104 == 0)
			{
				return calneVo.LoadSave.GetLastException();
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetStrategyFlags<S>(S settings, bool value, char key, char salt) where S : galdaLio.Strategies.StrategySettings
		{
			// XOR results 34 to 37 each pick one of the four flags; values outside that range
			// leave the settings untouched.
			switch ((salt ^ key) - 34)
			{
			case 0:
				settings.WHATIF = value;
				break;
			case 1:
				settings.GlobalHedgeEnable = value;
				break;
			case 2:
				settings.GlobalAlertsEnable = value;
				break;
			case 3:
				settings.VerifyUnderlyingBidAsk = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetHedgingPlaceMode<S>(S settings, galdaLio.Strategies.AutoOrdersPlaceMode mode, char key, char salt) where S : galdaLio.Strategies.StrategySettings
		{
			// The mode is written only when the XOR is 4.
			if ((salt ^ key) - 4 == 0)
			{
				settings.HedgingPlaceMode = mode;
			}
		}
	}
}
