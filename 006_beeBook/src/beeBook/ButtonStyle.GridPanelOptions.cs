/*
 * Static generic helpers that each forward to one property, method or library call on a grid
 * panel, control, order, tick or number. Most ignore their key arguments. Three of them XOR their
 * two keys and subtract a constant to choose which grid flag to set or which math operation to
 * run. The methods share no state and can be called in any order.
 */
using DataFeed;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Globalization;
using System.Security;
using System.Windows.Forms;

namespace beeBook
{
	public partial class ButtonStyle
	{
		internal sealed partial class AssemblyResolver
		{
			[SecuritySafeCritical]
			internal static void BringFormToFront<T0>(T0 form, short key1, char key2) where T0 : FrmBaseDOM
			{
				form.BringToFront();
			}

			[SecuritySafeCritical]
			internal static DateTime GetRequestDateTime<T0>(T0 order, int key1, char key2) where T0 : RealMarketOrder
			{
				return order.RequestDateTime;
			}

			[SecuritySafeCritical]
			internal static void ApplyGridPanelDisprinoTec<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
			{
				// The XOR minus 66 picks the flag, 0 to 5. For example, key1 = 64 and key2 = 2
				// give 66, so case 0 sets ShowRowHeaders. Any other result leaves the panel
				// unchanged.
				switch ((key2 ^ key1) - 66)
				{
				case 0:
					panel.ShowRowHeaders = value;
					break;
				case 1:
					panel.ShowTreeButtons = value;
					break;
				case 2:
					panel.ShowTreeLines = value;
					break;
				case 3:
					panel.AllowRowResize = value;
					break;
				case 4:
					panel.ShowRowGridIndex = value;
					break;
				case 5:
					panel.VirtualMode = value;
					break;
				}
			}

			[SecuritySafeCritical]
			internal static GridColumnHeader GetGridColumnHeader<T0>(T0 panel, char key1, int key2) where T0 : GridPanel
			{
				return panel.ColumnHeader;
			}

			[SecuritySafeCritical]
			internal static void ApplyGridPanelEditOptions<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel
			{
				// This uses the same scheme with 114 as the offset. For example, key1 = 112 and
				// key2 = 3 give 115, so case 1 sets MultiSelect. Results outside 0 to 3 are
				// ignored.
				switch ((key2 ^ key1) - 114)
				{
				case 0:
					panel.AllowEdit = value;
					break;
				case 1:
					panel.MultiSelect = value;
					break;
				case 2:
					panel.AllowRowHeaderResize = value;
					break;
				case 3:
					panel.ShowDropShadow = value;
					break;
				}
			}

			[SecuritySafeCritical]
			internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, int key1, int key2) where T0 : GridPanel
			{
				panel.SelectionGranularity = granularity;
			}

			[SecuritySafeCritical]
			internal static void SetControlCursor<T0, T1>(T0 control, T1 cursor, int key1, int key2) where T0 : Control
			{
				// The as cast turns an argument that is not a Cursor into null, and that null is
				// what gets assigned.
				control.Cursor = cursor as Cursor;
			}

			[SecuritySafeCritical]
			internal static int GetWindowMessageId(ref Message message, int key1, short key2)
			{
				return message.Msg;
			}

			[SecuritySafeCritical]
			internal static double GetRoundedMinimum(double value, double other, short key1, int key2)
			{
				// The XOR minus 22 picks the operation. 0 returns the smaller of the two values, 1
				// rounds value through RoundTick with other, and any other result returns value
				// unchanged.
				switch ((key2 ^ key1) - 22)
				{
				case 0:
					return Math.Min(value, other);
				case 1:
					return value.RoundTick(other);
				default:
					return value;
				}
			}

			[SecuritySafeCritical]
			internal static MultiLegSymbol GetMultiLegSymbol<T0>(T0 tick, char key1, int key2) where T0 : MultiLegTick
			{
				return tick.MultiLegSymbol;
			}

			[SecuritySafeCritical]
			internal static double GetAbsoluteValue(double value, short key1, char key2)
			{
				return Math.Abs(value);
			}

			[SecuritySafeCritical]
			internal static double SetThreadSafeDouble<T0>(T0 target, double value, int key1, int key2) where T0 : ThreadSafeDouble
			{
				return target.Set(value);
			}

			[SecuritySafeCritical]
			internal static double GetRequestQuantity<T0>(T0 order, int key1, short key2) where T0 : RealMarketOrder
			{
				return order.RequestQuantity;
			}

			[SecuritySafeCritical]
			internal static CultureInfo GetInvariantCulture(short key1, char key2)
			{
				return CultureInfo.InvariantCulture;
			}

			[SecuritySafeCritical]
			internal static void SetControlTag<T0, T1>(T1 control, T0 tag, int key1, int key2) where T1 : Control
			{
				control.Tag = tag;
			}

			[SecuritySafeCritical]
			internal static string FormatValue<T0>(ref double value, T0 format, char key1, char key2) where T0 : class
			{
				// The as cast makes a format that is not a string null, so ToString falls back to
				// its default format. The ref value is only read.
				return value.ToString(format as string);
			}
		}
	}
}
