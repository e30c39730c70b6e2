/*
 * Gives the control static helpers: a one-time hookup of a resource-resolve handler, a cached
 * string decoder over the shared char arrays _seriesNames and _axisNames, and small accessors.
 * Each accessor reads or writes one grid, panel, control or diagram property only when its two key
 * arguments XOR to a fixed value. LookupString keeps each decoded string in _titleNames by slot,
 * so repeat lookups skip decoding.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

namespace ForwardTestUi
{
	internal sealed partial class ChartStyleHelper : System.Windows.Forms.UserControl
	{
		[SecuritySafeCritical]
		internal static void RegisterResourceResolver()
		{
			// The unlocked check skips the lock once set; the second check inside the lock stops
			// two threads from both adding the handler.
			if (_initialized)
			{
				return;
			}
			lock (typeof(ChartStyleHelper))
			{
				if (!_initialized)
				{
					_initialized = true;
					AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ResolveAssembly);
				}
			}
		}

		internal static string LookupString(Assembly assembly, int key1, int key2)
		{
			// The two keys and the constant together pick where the entry starts in the data
			// array.
			int offset = key1 ^ 979573764 ^ key2;
			char[] data = (char[])_seriesNames;
			// The cache slot comes from the entry's first and third chars, so a later call for the
			// same entry returns at the null check below.
			int index = data[offset + 2] ^ data[offset];
			string[] cache = (string[])_titleNames;
			string text = cache[index];
			if (text != null)
			{
				return text;
			}
			char[] mask = (char[])_axisNames;
			int position = offset;
			char seed = data[position];
			int header = data[position + 1] ^ seed;
			position += 3;
			// Example: a header of 69 gives (69 & 31) = 5 plus (64 >> 1) = 32, so length 37; bit
			// 32 is clear, so no extra length char is read and the text starts three chars after
			// the offset.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				// With bit 32 set, the next char, XORed with the seed, supplies the low 15 bits
				// and widens the length.
				length = length << 15 | data[position++] ^ seed;
			}
			StringBuilder builder = new StringBuilder();
			for (int i = 1; i <= length; i++)
			{
				// Chars are read from the end of the entry backwards (i = 1 takes the last one),
				// each combined by XOR with the seed and with a mask char whose index depends on i
				// and position.
				builder.Append((char)(seed ^ data[position + length - i] ^ mask[(i + position + 17) % mask.Length]));
			}
			text = builder.ToString();
			cache[index] = text;
			return text;
		}

		[SecuritySafeCritical]
		internal static GridItemsCollection GetRows<T0>(T0 container, short key1, short key2) where T0 : GridContainer
		{
			// When the key check fails, the getters here return null, false or a default value,
			// and the setters change nothing.
			if ((key1 ^ key2) == 88)
			{
				return container.Rows;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetElementTag<T0, T1>(T1 element, T0 tag, int key1, char key2) where T1 : GridElement
		{
			if ((key1 ^ key2) == 69)
			{
				element.Tag = tag;
			}
		}

		[SecuritySafeCritical]
		internal static Color ResolveColor(int key, char selector)
		{
			// Example: a key ^ selector of 43 picks case 2, White; any result outside 41 to 46
			// yields the empty default Color.
			switch ((key ^ selector) - 41)
			{
				case 0:
					return Color.Cyan;
				case 1:
					return Color.Lime;
				case 2:
					return Color.White;
				case 3:
					return Color.Orange;
				case 4:
					return SystemColors.Control;
				case 5:
					return SystemColors.ControlText;
				default:
					return default(Color);
			}
		}

		[SecuritySafeCritical]
		internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, char key1, char key2)
		{
			if ((key2 ^ key1) == 100)
			{
				return parameters.CanvasColor;
			}
			return default(Color);
		}

		[SecuritySafeCritical]
		internal static bool IsContainerSelected<T0>(T0 container, char key1, int key2) where T0 : GridContainer
		{
			if ((key1 ^ key2) == 19)
			{
				return container.IsSelected;
			}
			return false;
		}

		[SecuritySafeCritical]
		internal static object GetCellValue<T0>(T0 cell, short key1, int key2) where T0 : GridCell
		{
			if ((key2 ^ key1) == 11)
			{
				return cell.Value;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, char key1, short key2) where T0 : System.Windows.Forms.Control where T1 : Delegate
		{
			if ((key2 ^ key1) == 17)
			{
				// Control.Invoke runs the delegate on the control's UI thread and returns its
				// result.
				return control.Invoke(method);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static object GetElementTag<T0>(T0 element, short key1, char key2) where T0 : IxroLio.Workflow.Diagram.BaseElement
		{
			if ((key2 ^ key1) == 10)
			{
				return element.Tag;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, char key1, int key2) where T0 : PanelEx
		{
			if ((key2 ^ key1) == 51)
			{
				panel.ColorSchemeStyle = style;
			}
		}

		[SecuritySafeCritical]
		internal static void SetControlNameAndText<T0, T1>(T1 control, T0 value, char key1, int key2) where T0 : class where T1 : System.Windows.Forms.Control
		{
			// An XOR of 111 sets Name, 112 sets Text, and any other value changes nothing; the
			// value is cast to string, so a non-string reference throws.
			switch ((key2 ^ key1) - 111)
			{
				case 0:
					control.Name = (string)(object)value;
					break;
				case 1:
					control.Text = (string)(object)value;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBorderType<T0>(T0 style, eBorderType border, short key1, int key2) where T0 : ItemStyle
		{
			if ((key2 ^ key1) == 102)
			{
				style.Border = border;
			}
		}

		[SecuritySafeCritical]
		internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, int key1, short key2) where T0 : GridPanel
		{
			if ((key1 ^ key2) == 18)
			{
				panel.FilterLevel = level;
			}
		}

		[SecuritySafeCritical]
		internal static void SetWatermarkText<T0, T1>(T1 row, T0 text, int key1, int key2) where T0 : class where T1 : GridGroupByRow
		{
			if ((key2 ^ key1) == 17)
			{
				row.WatermarkText = (string)(object)text;
			}
		}

		[SecuritySafeCritical]
		internal static DateTime GetExpiry<T0>(T0 selection, int key1, short key2) where T0 : OptionChainTradingClassExpirySelection
		{
			if ((key1 ^ key2) == 41)
			{
				return selection.Expiry;
			}
			return default(DateTime);
		}
	}
}
