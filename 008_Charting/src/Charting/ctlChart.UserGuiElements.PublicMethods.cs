/*
 * Holds a small order record that pairs a timestamp with a label, plus static helpers that each
 * forward to one member of an order, chart source, chart, control, grid cell or list item. Each
 * helper first XORs its two numeric arguments and compares the result with a fixed value. Only a
 * matching pair reaches the real member. Any other pair gets a fixed fallback value, or no action
 * for the void helpers, so callers must pass a matching pair to get real data.
 */
using AxSTOCKCHARTXLib;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using STOCKCHARTXLib;
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

namespace Charting
{
	/// <summary>
	/// Record of a chart order; the constructor stores the order GUID string as the label.
	/// </summary>
	internal sealed class ChartOrder
	{
		private DateTime timeStamp;

		private string label;

		public DateTime GetTimestamp()
		{
			return timeStamp;
		}

		public void SetTimestamp(DateTime value)
		{
			timeStamp = value;
		}

		public string GetLabel()
		{
			return label;
		}

		public void SetLabel(string value)
		{
			label = value;
		}

		/// <summary>
		/// Both values go through the setters, so any logic later added to them also runs at
		/// construction.
		/// </summary>
		public ChartOrder(DateTime time_stamp, string order_guid)
		{
			SetTimestamp(time_stamp);
			SetLabel(order_guid);
		}

		[SecuritySafeCritical]
		internal static string FormatOrderHeader<T0>(T0 order, int key, char check) where T0 : RealMarketOrder
		{
			// For example, key 50 with a check whose character code is 4 gives 54 and returns the
			// header; any other pair returns null.
			if ((check ^ key) != 54)
			{
				return null;
			}
			return order.GetOrderHeader();
		}

		[SecuritySafeCritical]
		internal static Color PickColor(int key, char check)
		{
			// Subtracting 112 maps an XOR result of 112 to Black and 113 to Green. Every other
			// result gives default(Color), which is the empty color, not a named one.
			switch ((key ^ check) - 112)
			{
				case 0:
					return Color.Black;
				case 1:
					return Color.Green;
				default:
					return default(Color);
			}
		}

		[SecuritySafeCritical]
		internal static bool IsReadyForHistoricalData<T0>(T0 source, short key, short check) where T0 : IChartSource
		{
			// An XOR of 94 reports the loading state and 95 reports the broker-difference
			// capability. Any other pair returns true, so a mismatched call reports the source as
			// ready.
			switch ((check ^ key) - 94)
			{
				case 0:
					return source.IsLoading();
				case 1:
					return source.CanHaveHistoricalDataDifferencesFromBroker();
				default:
					return true;
			}
		}

		[SecuritySafeCritical]
		internal static double GetStartValue<T0>(T0 param, short key, char check) where T0 : beeScripts.Param
		{
			// A mismatched pair returns this fixed constant rather than zero, so the fallback
			// cannot be told apart from a real start value.
			if ((check ^ key) != 42)
			{
				return 0.028856498623799746;
			}
			return param.StartValue;
		}

		[SecuritySafeCritical]
		internal static OpenPosition FindOpenPosition<T0>(T0 source, char key, int check) where T0 : IChartSource
		{
			if ((key ^ check) != 16)
			{
				return null;
			}
			return source.GetOpenPosition();
		}

		[SecuritySafeCritical]
		internal static Type ResolveType<T0>(T0 value, int key, int check)
		{
			// A mismatched pair yields the BarDateFilter type instead of null. On a match, a null
			// value makes GetType throw.
			if ((key ^ check) != 20)
			{
				return typeof(DataEditForm.BarDateFilter);
			}
			return value.GetType();
		}

		[SecuritySafeCritical]
		internal static IAsyncResult BeginInvokeControl<T0, T1>(T0 control, T1 method, short key, short check) where T0 : Control where T1 : Delegate
		{
			// Only equal key and check (XOR of zero) dispatch the delegate; otherwise there is no
			// IAsyncResult to end.
			if ((check ^ key) != 0)
			{
				return null;
			}
			return control.BeginInvoke(method);
		}

		[SecuritySafeCritical]
		internal static void RefreshControl<T0>(T0 control, char key, char check) where T0 : Control
		{
			// Update forces a synchronous repaint of invalidated areas, only when the XOR is 64.
			if ((key ^ check) == 64)
			{
				control.Update();
			}
		}

		[SecuritySafeCritical]
		internal static void SetScaleType<T0>(T0 chart, ScaleType scaleType, int key, char check) where T0 : AxStockChartX
		{
			if ((check ^ key) == 1)
			{
				chart.ScaleType = scaleType;
			}
		}

		[SecuritySafeCritical]
		internal static bool IsChecked<T0>(T0 checkBox, int key, int check) where T0 : CheckBoxX
		{
			if ((check ^ key) != 7)
			{
				return false;
			}
			return checkBox.Checked;
		}

		[SecuritySafeCritical]
		internal static Point GetCursorPosition(int key, short check)
		{
			if ((key ^ check) != 24)
			{
				return default(Point);
			}
			return System.Windows.Forms.Cursor.Position;
		}

		[SecuritySafeCritical]
		internal static TimeSpan GetTimeOfDay(ref DateTime time, short key, int check)
		{
			// The time is passed by ref but only read, never modified.
			if ((check ^ key) != 86)
			{
				return default(TimeSpan);
			}
			return time.TimeOfDay;
		}

		[SecuritySafeCritical]
		internal static void ApplyOrderPriceChange<T0>(T0 source, Guid orderId, double price, ref bool result, short key, char check) where T0 : IChartSource
		{
			// When the gate fails, result keeps the caller's prior value because only the out call
			// writes to it.
			if ((check ^ key) == 20)
			{
				source.ChangeOrderPrice(orderId, price, out result);
			}
		}

		[SecuritySafeCritical]
		internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, int key, short check) where T0 : ComboBox
		{
			if ((check ^ key) == 123)
			{
				comboBox.DropDownStyle = style;
			}
		}

		[SecuritySafeCritical]
		internal static void SetTransparentColor<T0>(T0 imageList, Color color, char key, char check)
		{
			// The as-cast gives null for a non-ImageList argument, so a passing gate with another
			// type throws.
			if ((check ^ key) == 61)
			{
				(imageList as ImageList).TransparentColor = color;
			}
		}

		[SecuritySafeCritical]
		internal static SuperTabColorTable GetTabColorTable<T0>(T0 tabControl, short key, char check) where T0 : SuperTabControl
		{
			if ((check ^ key) != 37)
			{
				return null;
			}
			return tabControl.TabStripColor;
		}

		[SecuritySafeCritical]
		internal static GridRow GetParentRow<T0>(T0 cell, int key, short check) where T0 : GridCell
		{
			if ((key ^ check) != 55)
			{
				return null;
			}
			return cell.GridRow;
		}

		[SecuritySafeCritical]
		internal static void SetItemTag<T0, T1>(T1 item, T0 tag, short key, char check) where T1 : ListViewItem
		{
			// Only an XOR of 107 assigns the tag; otherwise the item keeps its existing Tag.
			if ((check ^ key) == 107)
			{
				item.Tag = tag;
			}
		}
	}
}
