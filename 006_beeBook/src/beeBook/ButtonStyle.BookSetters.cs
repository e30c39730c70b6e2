/*
 * Static generic wrappers that each forward one call or one property read or write to a member of
 * a book control, a WinForms control, a ribbon, a price text box or a thread-safe double, and
 * return its result. Callers pass the target object plus any values. ReadControlFlag and
 * IsInvalidPrice work differently: they compute which check to run from two arguments. The class
 * holds no state, so the helpers can be called in any order.
 */
using System;
using System.Security;
using System.Windows.Forms;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;

namespace beeBook
{
	public partial class ButtonStyle
	{
		internal sealed partial class ControlHelpers
		{
			[SecuritySafeCritical]
			internal static void SetPricePopupSide<T0>(T0 book, TextBoxPriceControl.PopupSide side, char check1, short check2)
				where T0 : CtlBaseBook
			{
				book.PricePopupSide = side;
			}

			[SecuritySafeCritical]
			internal static Control.ControlCollection GetControls<T0>(T0 control, short check1, short check2)
				where T0 : Control
			{
				return control.Controls;
			}

			[SecuritySafeCritical]
			internal static void ApplyWarningVisibility<T0>(T0 book, bool visible, short check1, int check2)
				where T0 : CtlBaseBook
			{
				book.SetWarningVisibility(visible);
			}

			[SecuritySafeCritical]
			internal static void ApplyChartSelection<T0, T1>(T1 book, T0 selection, double price, bool flag, short check1, short check2)
				where T0 : SymbolSelection
				where T1 : CtlBaseBook
			{
				book.ChangeChartSelection(selection, price, flag);
			}

			[SecuritySafeCritical]
			internal static bool AreSymbolsDifferent<T0, T1>(T1 first, T0 second, short check1, short check2)
				where T0 : SymbolSelection
				where T1 : SymbolSelection
			{
				// With both type parameters constrained to SymbolSelection, the comparison uses
				// any != operator that SymbolSelection defines, otherwise reference inequality.
				return first != second;
			}

			[SecuritySafeCritical]
			internal static bool ReadControlFlag<T0>(T0 control, int selector, char key)
				where T0 : Control
			{
				// The case index is key XOR selector minus 15: when key ^ selector equals 15 the
				// result is IsDisposed, 16 gives Disposing, 17 gives Enabled, and any other value,
				// including ones below 15, returns true.
				switch ((key ^ selector) - 15)
				{
					case 0:
						return control.IsDisposed;
					case 1:
						return control.Disposing;
					case 2:
						return control.Enabled;
					default:
						return true;
				}
			}

			[SecuritySafeCritical]
			internal static void ApplyMicroChartSymbol<T0, T1>(T1 book, T0 symbol, short check1, short check2)
				where T0 : SymbolSelection
				where T1 : CtlBaseBook
			{
				book.SetMicroChartSymbol(symbol);
			}

			[SecuritySafeCritical]
			internal static bool IsEmptyString<T0>(T0 value, int check1, char check2)
				where T0 : class
			{
				// The cast through object throws InvalidCastException when value is a non-null
				// object of a type other than string; a null value passes the cast and yields
				// true.
				return string.IsNullOrEmpty((string)(object)value);
			}

			[SecuritySafeCritical]
			internal static void SetImagesMedium<T0, T1>(T1 ribbon, T0 images, short check1, char check2)
				where T0 : System.ComponentModel.Component
				where T1 : RibbonControl
			{
				// The cast throws InvalidCastException unless images is null or an ImageList.
				ribbon.ImagesMedium = (ImageList)(object)images;
			}

			[SecuritySafeCritical]
			internal static void SetPadding<T0>(T0 control, System.Windows.Forms.Padding padding, short check1, char check2)
				where T0 : Control
			{
				control.Padding = padding;
			}

			[SecuritySafeCritical]
			internal static RibbonLocalization GetRibbonLocalization<T0>(T0 ribbon, short check1, int check2)
				where T0 : RibbonControl
			{
				// The as cast yields null when SystemText is not a RibbonLocalization, so callers
				// must handle a null result.
				return ribbon.SystemText as RibbonLocalization;
			}

			[SecuritySafeCritical]
			internal static void SetTabIndex<T0>(T0 control, int tabIndex, char check1, int check2)
				where T0 : Control
			{
				control.TabIndex = tabIndex;
			}

			[SecuritySafeCritical]
			internal static void SetMultiLegSymbol<T0, T1>(T0 book, T1 symbol, char check1, short check2)
				where T0 : CtlBaseBook
				where T1 : MultiLegSymbol
			{
				book.MLSymbol = symbol;
			}

			[SecuritySafeCritical]
			internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, short check1, char check2)
				where T0 : Control
				where T1 : Delegate
			{
				// Control.Invoke runs the delegate synchronously on the thread that owns the
				// control's handle and returns what the delegate returns; no argument array is
				// passed, so the delegate must take no parameters.
				return control.Invoke(method);
			}

			[SecuritySafeCritical]
			internal static double GetThreadSafeValue<T0>(T0 value, short check1, char check2)
				where T0 : calneVo.ThreadSafeDouble
			{
				return value.Value;
			}

			[SecuritySafeCritical]
			internal static bool IsInvalidPrice(double price, char selector, char key)
			{
				// The case index is selector XOR key minus 75: 75 tests for NaN, 76 tests for
				// infinity, 77 returns whatever calneVo.Extensions.IsValidPrice reports, and any
				// other value returns true.
				switch ((selector ^ key) - 75)
				{
					case 0:
						return double.IsNaN(price);
					case 1:
						return double.IsInfinity(price);
					case 2:
						return calneVo.Extensions.IsValidPrice(price);
					default:
						return true;
				}
			}

			[SecuritySafeCritical]
			internal static TextBoxPriceControl.PopupSide GetOpenPopupSide<T0>(T0 priceBox, short check1, int check2)
				where T0 : TextBoxPriceControl
			{
				return priceBox.OpenPopupSide;
			}

			[SecuritySafeCritical]
			internal static void SetOpenPopupSide<T0>(T0 priceBox, TextBoxPriceControl.PopupSide side, char check1, short check2)
				where T0 : TextBoxPriceControl
			{
				priceBox.OpenPopupSide = side;
			}
		}
	}
}
