/*
 * Static wrappers that each perform one framework or DotNetBar operation: reading a control
 * collection, setting a property, waiting on a handle, loading an assembly image or combining
 * paths. Most ignore their trailing key arguments, while the element style, default colour and
 * rounding helpers use key2 XOR key1 to choose a result. The helpers share no state and can be
 * called in any order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolGrid
{
	internal sealed partial class BrokerOrderSelectionWindow : SymbolSelectionWindow
	{
		internal static Control.ControlCollection GetControlCollection<T0>(T0 target, char key1, int key2) where T0 : Control
		{
			return target.Controls;
		}

		internal static TableLayoutControlCollection GetTableLayoutControlCollection<T0>(T0 target, char key1, short key2) where T0 : TableLayoutPanel
		{
			return target.Controls;
		}

		internal static void SetDisabledBackColor<T0>(T0 target, Color value, char key1, short key2) where T0 : GroupPanel
		{
			((GroupPanel)target).DisabledBackColor = value;
		}

		internal static ElementStyle GetElementStyle<T0>(T0 target, char key1, short key2) where T0 : PanelControl
		{
			// The selector is key2 XOR key1 minus 56; for example key1 = (char)0 and key2 = 57
			// gives 1 and returns the mouse-over style, while any value other than 0 or 1 returns
			// null, which callers must handle.
			switch ((key2 ^ key1) - 56)
			{
			case 0:
				return ((PanelControl)target).Style;
			case 1:
				return ((PanelControl)target).StyleMouseOver;
			default:
				return null;
			}
		}

		internal static void SetTextAlignment<T0>(T0 target, eStyleTextAlignment value, char key1, short key2) where T0 : ElementStyle
		{
			((ElementStyle)target).TextAlignment = value;
		}

		internal static void SetDropDownStyle<T0>(T0 target, ComboBoxStyle value, int key1, int key2) where T0 : ComboBox
		{
			target.DropDownStyle = value;
		}

		internal static void SetDialogResult<T0>(T0 target, DialogResult value, int key1, int key2) where T0 : Form
		{
			target.DialogResult = value;
		}

		/// <summary>
		/// Both key arguments are ignored; the call loads the assembly from the raw image bytes,
		/// with optional symbol bytes.
		/// </summary>
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, int key1, int key2)
		{
			return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
		}

		/// <summary>
		/// Each argument is cast through object to string, so a non-string reference type throws
		/// InvalidCastException, and a null reaches Path.Combine, which throws
		/// ArgumentNullException.
		/// </summary>
		internal static string CombinePaths<T0, T1>(T1 first, T0 second, int key1, short key2) where T0 : class where T1 : class
		{
			return Path.Combine((string)(object)first, (string)(object)second);
		}

		internal static Color GetDefaultColor(char key1, char key2)
		{
			// Black is returned only when key2 XOR key1 is 19, for example key1 = (char)1 and key2
			// = (char)18; otherwise default(Color), an empty colour, is returned.
			if ((key2 ^ key1) - 19 == 0)
			{
				return Color.Black;
			}
			return default(Color);
		}

		internal static double ComputeRoundedValue(double value, char key1, int key2)
		{
			// A selector of 0 rounds with Math.Round's default to-even rule, so 2.5 becomes 2; 1
			// returns the absolute value; anything else returns the input unchanged.
			switch ((key2 ^ key1) - 25)
			{
			case 0:
				return Math.Round(value);
			case 1:
				return Math.Abs(value);
			default:
				return value;
			}
		}

		internal static void SetAccessibleRole<T0>(T0 target, AccessibleRole value, int key1, short key2) where T0 : Control
		{
			target.AccessibleRole = value;
		}

		internal static void SetCursor<T0>(T0 target, Cursor value, short key1, short key2) where T0 : Control
		{
			target.Cursor = value;
		}

		internal static string GetOrderId<T0>(T0 order, int key1, short key2) where T0 : SingleRealMarketOrder
		{
			return order.OrderID;
		}

		/// <summary>
		/// Returns false on timeout; with exitContext true the synchronization context is exited
		/// before the wait and reacquired afterwards.
		/// </summary>
		internal static bool WaitForSignalWithContext<T0>(T0 handle, int millisecondsTimeout, bool exitContext, int key1, char key2) where T0 : WaitHandle
		{
			return handle.WaitOne(millisecondsTimeout, exitContext);
		}

		internal static bool WaitForSignal<T0>(T0 handle, int millisecondsTimeout, char key1, short key2) where T0 : WaitHandle
		{
			return handle.WaitOne(millisecondsTimeout);
		}

		internal static bool GetVisible<T0>(T0 element, int key1, int key2) where T0 : GridElement
		{
			return ((GridElement)element).Visible;
		}

		internal static void SetTextColor<T0>(T0 target, Color value, char key1, short key2) where T0 : ButtonX
		{
			((ButtonX)target).TextColor = value;
		}
	}
}
