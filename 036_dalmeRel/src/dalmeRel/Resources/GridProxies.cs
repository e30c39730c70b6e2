// Proxy members the watchlist grid (DataManagerUI2) calls and no file holds, written from their calls where the call
// makes the meaning plain (the trailing char/int arguments are obfuscation and are ignored).
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace dalmeRel.Resources
{
	internal static partial class ctlChart
	{
		internal static GridColumn FindColumnById<T0, T1, T2>(T1 grid, T2 id, T0 panel, int keyA, char keyB) where T0 : GridPanel where T1 : beeUI.beeSuperGrid
		{
			return grid.FindColumnById(id, panel);
		}

		internal static void SetGridFont<T0>(T0 grid, Font font, int keyA, int keyB) where T0 : Control
		{
			grid.Font = font;
		}

		internal static void AddExpandedHandler<T0>(T0 panel, DevComponents.DotNetBar.ExpandChangeEventHandler handler, int keyA, int keyB) where T0 : DevComponents.DotNetBar.ExpandablePanel
		{
			panel.ExpandedChanged += handler;
		}

		internal static bool FlagIsSet(DataFeed.DatafeedFeatures features, DataFeed.DatafeedFeatures flag, int keyA, char keyB)
		{
			return (features & flag) == flag;
		}
	}

	internal static partial class DataManagerUI2
	{
		[DllImport("user32.dll")]
		private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		internal static void PostWindowMessage(HandleRef handle, uint msg, IntPtr wParam, IntPtr lParam, int keyA, int keyB)
		{
			PostMessage(handle, msg, wParam, lParam);
		}
	}

	internal static partial class frmWatchlistMoneyManagement
	{
		internal static void SetControlDock<T0>(T0 control, DockStyle dock, int keyA, char keyB) where T0 : Control
		{
			control.Dock = dock;
		}

		internal static zalneBex.Logger GetLogger(int keyA, int keyB)
		{
			return zalneBex.Logger.Main;
		}
	}
}

namespace dalmeRel.Resources
{
	internal static partial class frmWatchlistLoadFromPortfolio
	{
		internal static System.Threading.Thread GetCurrentThread(int keyA, int keyB)
		{
			return System.Threading.Thread.CurrentThread;
		}
	}

	internal sealed partial class DataManager
	{
		internal static void AddResizeHandler<T0>(T0 control, EventHandler handler, char keyA, int keyB) where T0 : Control
		{
			control.Resize += handler;
		}
	}
}

namespace Support
{
	internal sealed partial class ProgressForm
	{
		internal static Graphics CreateGraphicsContext<T0>(T0 control, char keyA, char keyB) where T0 : Control
		{
			return control.CreateGraphics();
		}
	}

	internal sealed partial class SettingsForm
	{
		internal static void SetItemEnabled<T0>(T0 item, bool enabled, int keyA, int keyB) where T0 : ToolStripItem
		{
			item.Enabled = enabled;
		}

		internal static void SetItemText<T0>(T0 item, string text, char keyA, int keyB) where T0 : ToolStripItem
		{
			item.Text = text;
		}

		// The callers compare it with double.Epsilon and give it back its sign (GetSign): the magnitude.
		internal static double RoundOrAbs(double value, int keyA, int keyB)
		{
			return Math.Abs(value);
		}
	}
}

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2
	{
		internal static int GetManagedThreadId(System.Threading.Thread thread, char keyA, char keyB)
		{
			return thread.ManagedThreadId;
		}
	}
}
