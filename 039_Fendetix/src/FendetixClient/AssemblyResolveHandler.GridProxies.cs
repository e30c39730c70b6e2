/*
 * Provides static helpers that each read or write one property, or call one method, on a grid,
 * tab, combo box, price, book or order object, or read a static value. Each helper first requires
 * that its two key arguments combine by XOR to a fixed number. Only then does it touch the target.
 * Otherwise it returns a default, a constant or one of its arguments, or does nothing. The helpers
 * share no state and need no call order, and each generic constraint only fixes which type the
 * target must be.
 */
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using calneVo;
using SymbolManagerConnector;

namespace FendetixClient
{
	internal sealed partial class AssemblyResolveHandler : CurrencyDescription
	{
		[SecuritySafeCritical]
		internal static bool TryAcquire<T0>(T0 target, bool testValue, bool setValue, int keyA, short keyB) where T0 : ThreadSafeBool
		{
			// Example: keyA 0 and keyB 29 give 29 - 29 = 0, so TestAndSet runs. Any other XOR
			// result returns false without touching target.
			if ((keyB ^ keyA) - 29 == 0)
			{
				return target.TestAndSet(testValue, setValue);
			}
			return false;
		}

		[SecuritySafeCritical]
		internal static void BindSymbol<T0, T1>(T1 target, T0 symbol, double price, char keyA, int keyB) where T0 : SymbolSelection where T1 : TextBoxPriceControl
		{
			if ((keyA ^ keyB) - 116 == 0)
			{
				// When the keys do not match, the symbol is silently not bound, and the caller
				// gets no signal.
				target.SetupSymbol(symbol, price);
			}
		}

		[SecuritySafeCritical]
		internal static int GetRowIndexLimit<T0>(T0 target, int value, short key) where T0 : GridVirtualRows
		{
			if ((value ^ key) - 53 == 0)
			{
				return target.MaxRowIndex;
			}
			// On a key mismatch the caller's own value comes back, not MaxRowIndex, so the two
			// cases can't be told apart by the result.
			return value;
		}

		[SecuritySafeCritical]
		internal static string GetPriceHtml<T0>(T0 target, double price, int keyA, int keyB) where T0 : SymbolSelection
		{
			object result = null;
			if ((keyA ^ keyB) - 75 == 0)
			{
				result = target.GetHTMLPriceString(price);
			}
			// The result stays null when the keys do not match, so callers may receive a null
			// string.
			return (string)result;
		}

		[SecuritySafeCritical]
		internal static void SetRowCount<T0>(T0 target, int count, int keyA, char keyB) where T0 : GridPanel
		{
			if ((keyB ^ keyA) - 105 == 0)
			{
				target.VirtualRowCount = count;
			}
		}

		[SecuritySafeCritical]
		internal static ProfitLossPrice GetProfitLossPriceType<T0>(T0 target, char keyA, short keyB) where T0 : CtlBaseBook
		{
			if ((keyA ^ keyB) - 2 == 0)
			{
				return target.ProfitLossPriceType;
			}
			return default(ProfitLossPrice);
		}

		[SecuritySafeCritical]
		internal static Size GetElementSize<T0>(T0 target, int keyA, short keyB) where T0 : GridElement
		{
			if ((keyB ^ keyA) - 64 == 0)
			{
				return target.Size;
			}
			return default(Size);
		}

		[SecuritySafeCritical]
		internal static int GetRowCount<T0>(T0 target, short keyA, int keyB) where T0 : GridPanel
		{
			if ((keyA ^ keyB) - 74 == 0)
			{
				return target.VirtualRowCount;
			}
			// On a mismatch keyB itself is returned as the row count.
			return keyB;
		}

		[SecuritySafeCritical]
		internal static SuperTabControlBox GetControlBox<T0>(T0 target, short keyA, char keyB) where T0 : SuperTabControl
		{
			object result = null;
			if ((keyA ^ keyB) - 74 == 0)
			{
				result = target.ControlBox;
			}
			// The cast of a null object succeeds, so a mismatch yields a null control box.
			return (SuperTabControlBox)result;
		}

		[SecuritySafeCritical]
		internal static void SetWatermarkText<T0, T1>(T1 target, T0 text, int keyA, int keyB) where T0 : class where T1 : GridGroupByRow
		{
			if ((keyA ^ keyB) - 17 == 0)
			{
				// The cast through object needs text to be a string or null at run time, or it
				// throws InvalidCastException.
				target.WatermarkText = (string)(object)text;
			}
		}

		[SecuritySafeCritical]
		internal static void SetHeaderText<T0, T1>(T1 target, T0 text, int keyA, int keyB) where T0 : class where T1 : GridColumn
		{
			if ((keyA ^ keyB) - 7 == 0)
			{
				// Same rule as above: a non-string text throws instead of setting the header.
				target.HeaderText = (string)(object)text;
			}
		}

		[SecuritySafeCritical]
		internal static void SetSortIndicator<T0>(T0 target, SortIndicator indicator, int keyA, char keyB) where T0 : GridColumn
		{
			if ((keyB ^ keyA) - 26 == 0)
			{
				target.SortIndicator = indicator;
			}
		}

		[SecuritySafeCritical]
		internal static void SetItemHeight<T0>(T0 target, int height, int keyA, short keyB) where T0 : ComboBox
		{
			if ((keyA ^ keyB) - 120 == 0)
			{
				target.ItemHeight = height;
			}
		}

		[SecuritySafeCritical]
		internal static LanguageSettings.Language GetCurrentLanguage(char keyA, int keyB)
		{
			if ((keyA ^ keyB) - 45 == 0)
			{
				// This reads static state, so no target argument is involved.
				return LanguageSettings.CurrentLanguageID;
			}
			return default(LanguageSettings.Language);
		}

		[SecuritySafeCritical]
		internal static Color GetHighlightColor(short keyA, short keyB)
		{
			if ((keyB ^ keyA) - 66 == 0)
			{
				return Color.PaleGreen;
			}
			// default(Color) equals Color.Empty, not a named color.
			return default(Color);
		}

		[SecuritySafeCritical]
		internal static double GetBracketStopLossAmount<T0>(T0 target, short keyA, int keyB) where T0 : ChartOrderParameters
		{
			if ((keyA ^ keyB) - 22 == 0)
			{
				return target.BracketStopLossPriceAmount;
			}
			// A mismatch yields this fixed nonzero constant rather than zero.
			return 0.2710298194346231;
		}

		[SecuritySafeCritical]
		internal static void SetClientSize<T0>(T0 target, Size size, short keyA, int keyB) where T0 : Control
		{
			if ((keyB ^ keyA) - 116 == 0)
			{
				target.ClientSize = size;
			}
		}
	}
}
