/*
 * Each method is a thin static wrapper that forwards to a single property, method or framework
 * call on its typed argument. Parameters constrained only to class are cast through object to
 * string, so any other runtime type throws InvalidCastException. The trailing key parameters are
 * never read. The only shared state is isInitialized, which RegisterResourceResolver uses so the
 * ResourceResolve handler is attached at most once per application domain.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;

namespace Trading.Ui
{
	internal sealed partial class FeedHelpers
	{

		[System.Security.SecuritySafeCritical]
		internal static void RegisterResourceResolver()
		{
			// This unlocked check is the fast path once setup is done; the repeat check inside the
			// lock stops two threads that both passed here from subscribing the handler twice.
			if (FeedHelpers.isInitialized)
			{
				return;
			}
			lock (typeof(FeedHelpers))
			{
				if (FeedHelpers.isInitialized)
				{
					return;
				}
				// The flag is set before subscribing, so if the subscription throws, later calls
				// still return early without subscribing.
				FeedHelpers.isInitialized = true;
				AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(FeedHelpers.ResolveAssembly);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void AssignBoolValue<T0>(T0 target, bool value, int key1, int key2) where T0 : ThreadSafeBool
		{
			target.Value = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatMessage<T0, T1>(T1 format, T0 argument, short key1, short key2) where T1 : class
		{
			// The format is passed as the whole format string with one argument, so only
			// placeholder {0} is valid; for example "Qty {0}" with 5 gives "Qty 5", while "{1}"
			// throws FormatException.
			return string.Format((string)(object)format, argument);
		}

		[System.Security.SecuritySafeCritical]
		internal static string CombinePathParts<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
		{
			// Path.Combine drops earlier parts when a later one is rooted, so ("a", "b", "c")
			// gives "a\b\c" on Windows, but ("a", @"C:\x", "c") gives "C:\x\c".
			return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
		}

		[System.Security.SecuritySafeCritical]
		internal static SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(T0 colorTable, int key1, char key2) where T0 : SuperTabColorTable
		{
			// This is a direct cast, so a Background of any other color table type throws
			// InvalidCastException instead of returning null.
			return (SuperTabLinearGradientColorTable)((SuperTabColorTable)colorTable).Background;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SuspendControlLayout<T0>(T0 control, short key1, int key2) where T0 : Control
		{
			control.SuspendLayout();
		}

		[System.Security.SecuritySafeCritical]
		internal static ElementStyle GetMouseDownStyle<T0>(T0 panel, int key1, short key2) where T0 : PanelControl
		{
			return ((PanelControl)panel).StyleMouseDown;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFilterPopupCancel<T0>(T0 args, bool cancel, int key1, char key2) where T0 : GridFilterPopupLoadEventArgs
		{
			((GridFilterPopupLoadEventArgs)args).Cancel = cancel;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, char key1, short key2) where T0 : GridPanel
		{
			((GridPanel)panel).SelectionGranularity = granularity;
		}

		[System.Security.SecuritySafeCritical]
		internal static string ObjectToString<T0>(T0 value, int key1, int key2)
		{
			// A null reference-type value throws NullReferenceException here.
			return value.ToString();
		}

		[System.Security.SecuritySafeCritical]
		internal static bool GetCheckedState<T0>(T0 checkBox, char key1, short key2) where T0 : CheckBoxX
		{
			return ((CheckBoxX)checkBox).Checked;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetItemBorder<T0>(T0 style, eBorderType border, short key1, short key2) where T0 : ItemStyle
		{
			((ItemStyle)style).Border = border;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTableColumnSpan<T0, T1>(T1 table, T0 control, int span, int key1, int key2) where T0 : Control where T1 : TableLayoutPanel
		{
			table.SetColumnSpan(control, span);
		}

		[System.Security.SecuritySafeCritical]
		internal static string[] SplitString<T0>(T0 text, string[] separators, StringSplitOptions options, int key1, char key2) where T0 : class
		{
			// For "a,,b" split on ",", RemoveEmptyEntries yields ["a","b"], while None yields
			// ["a","","b"].
			return ((string)(object)text).Split(separators, options);
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseSocket<T0>(T0 socket, char key1, short key2) where T0 : Socket
		{
			socket.Close();
		}

		[System.Security.SecuritySafeCritical]
		internal static SymbolSelection GetSymbolSelection<T0>(T0 request, short key1, int key2) where T0 : OrderRequest
		{
			return request.SymbolSelection;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetOrderStatus<T0>(T0 order, OrderStatus status, char key1, short key2) where T0 : RealMarketOrder
		{
			order.Status = status;
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime GetTimestamp(int key1, char key2)
		{
			// Local wall-clock time, not UTC.
			return DateTime.Now;
		}
	}
}
