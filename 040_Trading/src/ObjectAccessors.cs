/*
 * Thin generic wrappers read or set single members of trading, grid, form, socket and bar objects,
 * so callers reach each member through a static call. Every method takes extra key and salt
 * arguments. Four methods (SymbolSelectionsMatch, SetPriceAndSize, GetBarValue, SetBarLowAndClose)
 * XOR the two and subtract a constant to choose a branch; the rest ignore them and forward
 * straight to one member. The class holds no shared state apart from the nested holder type.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Net.Sockets;
using System.Security;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

internal sealed class ObjectAccessors
{
	[SecuritySafeCritical]
	internal static bool SymbolSelectionsMatch<TOther, TSelection>(TSelection selection, TOther other, int salt, short key) where TOther : SymbolSelection where TSelection : SymbolSelection
	{
		// Only a key XOR salt of 41 yields the inequality test; for example, key 41 and salt 0
		// give 41 - 40 = 1. Every other combination compares for equality.
		if ((key ^ salt) - 40 == 1)
		{
			return selection != other;
		}
		return selection == other;
	}

	[SecuritySafeCritical]
	internal static double GetBracketStopLossAmount<TParameters>(TParameters parameters, int key, int salt) where TParameters : ChartOrderParameters
	{
		return parameters.BracketStopLossPriceAmount;
	}

	[SecuritySafeCritical]
	internal static double GetLastTickValue<TTick>(TTick tick, int key, short salt) where TTick : Tick
	{
		return tick.TryGetLast();
	}

	[SecuritySafeCritical]
	internal static Control.ControlCollection GetControls<TControl>(TControl control, char key, int salt) where TControl : Control
	{
		return control.Controls;
	}

	[SecuritySafeCritical]
	internal static void SetPredefinedColor<TItem>(TItem item, eTabItemColor color, char key, int salt) where TItem : SuperTabItem
	{
		item.PredefinedColor = color;
	}

	[SecuritySafeCritical]
	internal static SubItemsCollection GetSubItems<TItem>(TItem item, short key, int salt) where TItem : BaseItem
	{
		return item.SubItems;
	}

	[SecuritySafeCritical]
	internal static void SetVirtualRowCount<TPanel>(TPanel panel, int rowCount, short key, short salt) where TPanel : GridPanel
	{
		panel.VirtualRowCount = rowCount;
	}

	[SecuritySafeCritical]
	internal static void SetDialogResult<TForm>(TForm form, DialogResult result, int key, int salt) where TForm : Form
	{
		form.DialogResult = result;
	}

	[SecuritySafeCritical]
	internal static void SetAutoSizeMode<TColumn>(TColumn column, ColumnAutoSizeMode mode, short key, char salt) where TColumn : GridColumn
	{
		column.AutoSizeMode = mode;
	}

	[SecuritySafeCritical]
	internal static void CloseSocket<TSocket>(TSocket socket, char key, char salt) where TSocket : Socket
	{
		socket.Close();
	}

	[SecuritySafeCritical]
	internal static long GetThreadSafeValue<TValue>(TValue value, short key, int salt) where TValue : ThreadSafeLong
	{
		return value.Value;
	}

	[SecuritySafeCritical]
	internal static void SetPriceAndSize<TItem>(TItem item, double value, char salt, short key) where TItem : MarketDepthItem
	{
		// A key XOR salt of 76 sets Price and 77 sets Size; for example, key 77 and salt 0 give
		// selector 1. Any other selector leaves the item unchanged.
		int selector = (key ^ salt) - 76;
		if (selector == 0)
		{
			item.Price = value;
		}
		else if (selector == 1)
		{
			item.Size = value;
		}
	}

	[SecuritySafeCritical]
	internal static double GetBarValue<TBar>(TBar bar, char key, int salt) where TBar : BarInterface
	{
		// A key XOR salt of 12 returns Low and every other value returns Volume, so this getter
		// always yields a value, unlike the setters' silent no-op case.
		if ((key ^ salt) - 11 == 1)
		{
			return bar.Low;
		}
		return bar.Volume;
	}

	/// <summary>
	/// Both the callback and the message are cast at call time. A callback that is not an
	/// OnModifyOrderCompleteDelegate, or a non-null message that is not a string, throws
	/// InvalidCastException, and a null callback fails on Invoke.
	/// </summary>
	[SecuritySafeCritical]
	internal static void InvokeModifyOrderComplete<TMessage, TCallback>(TCallback callback, Guid orderId, bool success, Guid newOrderId, TMessage message, char key, short salt) where TMessage : class where TCallback : class
	{
		((OnModifyOrderCompleteDelegate)(object)callback).Invoke(orderId, success, newOrderId, (string)(object)message);
	}

	/// <summary>
	/// The rectangle is taken by reference but only read, never modified.
	/// </summary>
	[SecuritySafeCritical]
	internal static Size GetRectangleSize(ref Rectangle rectangle, char key, char salt)
	{
		return rectangle.Size;
	}

	[SecuritySafeCritical]
	internal static int GetWeekOfYear<TCalendar>(TCalendar calendar, DateTime date, CalendarWeekRule rule, DayOfWeek firstDayOfWeek, char key, char salt) where TCalendar : Calendar
	{
		return calendar.GetWeekOfYear(date, rule, firstDayOfWeek);
	}

	[SecuritySafeCritical]
	internal static void SetBarLowAndClose<TBar>(TBar bar, double value, char key, short salt) where TBar : BarInterface
	{
		// A key XOR salt of 116 writes Low and 117 writes Close. Any other result writes nothing.
		int selector = (key ^ salt) - 116;
		if (selector == 0)
		{
			bar.Low = value;
		}
		else if (selector == 1)
		{
			bar.Close = value;
		}
	}

	[SecuritySafeCritical]
	internal static Guid GetOrderId<TOrder>(TOrder order, short key, short salt) where TOrder : RealMarketOrder
	{
		return order.ID;
	}

	[SecuritySafeCritical]
	internal static Logger GetDefaultLogger(int key, char salt)
	{
		return Logger.DFIB;
	}

	/// <summary>
	/// Holds one mutable panel reference, which is null until a caller assigns it.
	/// </summary>
	internal sealed class LayoutPanelHolder
	{
		internal beeTableLayoutPanel LayoutPanel;

		internal LayoutPanelHolder()
		{
		}
	}
}
