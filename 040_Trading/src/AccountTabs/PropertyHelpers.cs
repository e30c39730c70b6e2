/*
 * Wraps single property reads, property writes and method calls on WinForms and DotNetBar
 * controls, grid types, encodings and trading types in static generic methods, so each member is
 * reached through one call. Most methods ignore their trailing short, char or int arguments.
 * CountDecimalDigits and GetEncoding instead XOR those two arguments and subtract a constant to
 * choose a result. The static constructor registers a resource resolver before any of these
 * methods can run. No method keeps state between calls.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DataFeed;

namespace AccountTabs
{
	internal sealed class PropertyHelpers
	{
		public double ScaleFactor;

		public double Tolerance;

		public double MinimumSize;

		public double MaximumSize;

		public double Threshold;

		/// <summary>
		/// The runtime runs this once, before the first call to any static member of the class, so
		/// the resolver is registered before any helper executes.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static PropertyHelpers()
		{
			ResourceLoader.RegisterResourceResolver();
		}

		[System.Security.SecuritySafeCritical]
		internal static bool FileExists<T0>(T0 path, char key1, short key2) where T0 : class
		{
			// The cast through object accepts any reference type. A non-string argument throws
			// InvalidCastException, while null passes through to File.Exists, which returns false.
			return File.Exists((string)(object)path);
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddToTableLayout<T0, T1>(T1 controls, T0 control, int column, int row, short key1, int key2) where T0 : Control where T1 : TableLayoutControlCollection
		{
			controls.Add(control, column, row);
		}

		[System.Security.SecuritySafeCritical]
		internal static int CountDecimalDigits(double value, short key1, int key2)
		{
			// Example: key1 = 5 and key2 = 67 give 5 ^ 67 = 70, so selector is 1 and only the sign
			// of value (-1, 0 or 1) is returned. Any other selector falls through to the
			// decimal-digit count.
			int selector = (key1 ^ key2) - 69;
			if (selector == 1)
			{
				return Math.Sign(value);
			}
			return calneVo.Extensions.GetDecimalDigits(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetControlHeight<T0>(T0 control, int key1, char key2) where T0 : Control
		{
			return control.Height;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetInputHorizontalAlignment<T0>(T0 control, eHorizontalAlignment alignment, char key1, short key2) where T0 : VisualControlBase
		{
			control.InputHorizontalAlignment = alignment;
		}

		[System.Security.SecuritySafeCritical]
		internal static ColorEx GetBorderColor<T0>(T0 style, char key1, short key2) where T0 : ItemStyle
		{
			return style.BorderColor;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, int key1, short key2) where T0 : Control
		{
			control.AccessibleRole = role;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTabIndex<T0>(T0 control, int tabIndex, short key1, short key2) where T0 : Control
		{
			control.TabIndex = tabIndex;
		}

		[System.Security.SecuritySafeCritical]
		internal static SuperTabColorTable GetTabStripColor<T0>(T0 tabControl, int key1, short key2) where T0 : SuperTabControl
		{
			return tabControl.TabStripColor;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetGroupRowHeaderVisibility<T0>(T0 panel, RowHeaderVisibility visibility, int key1, char key2) where T0 : GridPanel
		{
			panel.GroupRowHeaderVisibility = visibility;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRowHeight<T0>(T0 filter, int rowHeight, short key1, int key2) where T0 : GridFilter
		{
			filter.RowHeight = rowHeight;
		}

		[System.Security.SecuritySafeCritical]
		internal static GridRow GetGridRow<T0>(T0 args, int key1, int key2) where T0 : GridVirtualRowEventArgs
		{
			return args.GridRow;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetCellValue<T0, T1>(T1 cell, T0 value, int key1, short key2) where T1 : GridCell
		{
			cell.Value = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatDateTime<T0>(ref DateTime date, T0 format, char key1, char key2) where T0 : class
		{
			// The date is taken by ref but only read. A format that is not a string throws
			// InvalidCastException, and a null format gives the default general format.
			return date.ToString((string)(object)format);
		}

		[System.Security.SecuritySafeCritical]
		internal static IEnumerable GetSelectedRows<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
		{
			return panel.SelectedRows;
		}

		[System.Security.SecuritySafeCritical]
		internal static GridCell GetCellByColumn<T0, T1>(T1 cells, T0 column, char key1, int key2) where T0 : GridColumn where T1 : GridCellCollection
		{
			// The indexer result is cast with as, so an entry that is not a GridCell yields null
			// rather than an exception.
			return cells[column] as GridCell;
		}

		[System.Security.SecuritySafeCritical]
		internal static Encoding GetEncoding(short key1, short key2)
		{
			// Only XOR results 11 and 12 map to an encoding: 11 gives selector 0 (UTF-8) and 12
			// gives selector 1 (ASCII). Every other pair returns null, and callers must check for
			// it before decoding.
			int selector = (key1 ^ key2) - 11;
			if (selector == 0)
			{
				return Encoding.UTF8;
			}
			if (selector == 1)
			{
				return Encoding.ASCII;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static OrderStatus GetOrderStatus<T0>(T0 order, char key1, char key2) where T0 : RealMarketOrder
		{
			return order.Status;
		}

		[System.Security.SecuritySafeCritical]
		internal static OrderRequest GetOrderRequest<T0>(T0 order, char key1, int key2) where T0 : SingleRealMarketOrder
		{
			return order.Request;
		}

		[System.Security.SecuritySafeCritical]
		internal static string DecodeBytes<T0>(T0 encoding, byte[] bytes, int index, int count, int key1, int key2) where T0 : Encoding
		{
			// GetString throws if index and count fall outside bytes. A null encoding, such as an
			// unmatched result from GetEncoding, fails here when GetString is called on it.
			return encoding.GetString(bytes, index, count);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPrice<T0>(T0 item, double price, char key1, char key2) where T0 : MarketDepthItem
		{
			item.Price = price;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetCurrencySymbol<T0, T1>(T1 selection, T0 symbol, char key1, int key2) where T0 : class where T1 : SymbolSelection
		{
			// Same cast rule as FileExists: a non-string symbol throws, and null is stored as a
			// null string.
			selection.CurrencySymbol = (string)(object)symbol;
		}

		[System.Security.SecuritySafeCritical]
		internal static Tick ProcessTick<T0>(T0 tick, short key1, int key2) where T0 : Tick
		{
			// Callers get the value TickCache returns, not the argument they passed in.
			return TickCache.ProcessTick(tick);
		}
	}
}
