/*
 * Wraps single member reads, writes and calls on market-depth items, order requests, grid rows and
 * cells, panels, colors and chart sources in static generic methods. Each method XORs its two
 * selector arguments, subtracts a fixed constant and performs the wrapped action only when the
 * result matches a case. Otherwise it returns a fixed fallback value, null or default, or does
 * nothing. Callers must pass the selector pair that yields the intended case, and no state is kept
 * between calls.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using beeUI;
using DataFeed;

namespace beeBook
{
	public partial class ButtonStyle
	{
		[System.Security.SecuritySafeCritical]
		internal static double GetDepthItemValue<T>(T item, short selectorA, char selectorB) where T : MarketDepthItem
		{
			// A selector XOR of 101 returns Size and 102 returns Price; for example selectorB 'f'
			// (102) with selectorA 0 gives 102 - 101 = 1, so Price. Any other result returns the
			// constant fallback below.
			switch ((selectorB ^ selectorA) - 101)
			{
			case 0:
				return item.Size;
			case 1:
				return item.Price;
			default:
				return 0.792436846125861;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetOrderSideQuantity<T>(T request, int selectorA, short selectorB) where T : OrderRequest
		{
			// The quantity is read only when the XOR equals 19, for example selectorA 16 and
			// selectorB 3 (16 ^ 3 = 19).
			if ((selectorA ^ selectorB) - 19 == 0)
			{
				return request.SideQuantity;
			}
			return 1.2739314685217342;
		}

		[System.Security.SecuritySafeCritical]
		internal static void FillItemValue<T>(T item, double value, char selectorA, short selectorB) where T : ThreadSafeDouble
		{
			// With non-matching selectors the value is silently not written.
			if ((selectorA ^ selectorB) - 21 == 0)
			{
				item.Value = value;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static OrdersFeatures GetSupportedFeatures<T>(T source, short selectorA, int selectorB) where T : IChartSource
		{
			if ((selectorB ^ selectorA) - 93 == 0)
			{
				return source.GetSupportedOrdersFeatures();
			}
			// A mismatch yields the zero value of the OrdersFeatures type instead of anything read
			// from the source.
			return default(OrdersFeatures);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool HasEnumFlag<TFlag, TValue>(TValue value, TFlag flag, int selectorA, short selectorB) where TFlag : Enum where TValue : Enum
		{
			if ((selectorA ^ selectorB) - 98 == 0)
			{
				return value.HasFlag(flag);
			}
			// A mismatch returns false, which the caller cannot tell apart from the flag being
			// absent.
			return false;
		}

		[System.Security.SecuritySafeCritical]
		internal static GridCellCollection GetRowCells<T>(T row, char selectorA, int selectorB) where T : GridRow
		{
			if ((selectorB ^ selectorA) - 66 == 0)
			{
				return ((GridRow)row).Cells;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyGridSettings<T>(T cell, int value, int selectorA, short selectorB) where T : PriceGridCell
		{
			// An XOR of 19 sets Digits and 20 sets HighlightPeriod; any other result leaves the
			// cell unchanged.
			switch ((selectorB ^ selectorA) - 19)
			{
			case 0:
				cell.Digits = value;
				break;
			case 1:
				cell.HighlightPeriod = value;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatAmount<T>(T source, double amount, char selectorA, char selectorB) where T : IChartSource
		{
			if ((selectorB ^ selectorA) - 42 == 0)
			{
				return source.DisplayAmount(amount);
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static ItemStyle GetPanelStyle<T>(T panel, int selectorA, short selectorB) where T : PanelEx
		{
			if ((selectorB ^ selectorA) - 9 == 0)
			{
				return ((PanelEx)panel).Style;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static Color GetColorExColor<T>(T color, short selectorA, short selectorB) where T : ColorEx
		{
			if ((selectorB ^ selectorA) - 73 == 0)
			{
				return ((ColorEx)color).Color;
			}
			return default(Color);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ReadDepthValues<T>(T item, ref int count, ref double price, ref double size, char selectorA, int selectorB) where T : MarketDepthItem
		{
			if ((selectorA ^ selectorB) - 106 == 0)
			{
				// On a mismatch the call is skipped, so count, price and size keep the values the
				// caller passed in.
				item.GetValues(ref count, ref price, ref size);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void ResetHighlightState<T>(T cell, int selectorA, char selectorB) where T : PriceGridCell
		{
			if ((selectorA ^ selectorB) - 100 == 0)
			{
				cell.TestResetHighligh();
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatDateValue<T>(ref DateTime date, T format, char selectorA, char selectorB) where T : class
		{
			if ((selectorA ^ selectorB) - 40 == 0)
			{
				// The cast through object needs format to be a string or null at run time; any
				// other class type throws InvalidCastException.
				return date.ToString((string)(object)format);
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetScaleValue<T>(T source, char selectorA, char selectorB) where T : IChartSource
		{
			// An XOR of 82 returns the multiplier and 83 the pending quantity; other results
			// return the constant fallback.
			switch ((selectorB ^ selectorA) - 82)
			{
			case 0:
				return source.GetMultiplier();
			case 1:
				return source.GetPendingQuantity();
			default:
				return 0.06518509411689444;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static OpenPosition FindOpenPosition<T>(T source, short selectorA, char selectorB) where T : IChartSource
		{
			if ((selectorA ^ selectorB) - 34 == 0)
			{
				return source.GetOpenPosition();
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static BarSerie GetBarSeries<T>(T source, int selectorA, int selectorB) where T : IChartSource
		{
			if ((selectorB ^ selectorA) - 114 == 0)
			{
				// The as-cast gives null when GetBars returns something other than a BarSerie, so
				// null here can mean either a selector mismatch or a different series type.
				return (object)source.GetBars() as BarSerie;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatText<T, S, R>(R format, T first, S second, char selectorA, short selectorB) where R : class
		{
			if ((selectorA ^ selectorB) - 79 == 0)
			{
				// The format must be a non-null string at run time; first and second fill
				// placeholders {0} and {1}.
				return string.Format((string)(object)format, first, second);
			}
			return null;
		}
	}
}
