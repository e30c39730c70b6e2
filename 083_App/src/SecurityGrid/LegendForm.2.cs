/*
 * Provides static helpers for LegendForm. Two entry points turn integer keys into strings and pass
 * them to DecodeEntry, which reads from shared char tables and fills a string cache on first use.
 * A set of small generic wrappers each make one property access or call, but only when their two
 * key arguments XOR to a fixed constant; otherwise they return a default. Nested types group form
 * controls and hold an interop header that records its own marshalled size.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;

namespace SecurityGrid
{
	internal sealed partial class LegendForm : MetroForm
	{
		// Methods ------------------------------------>

		internal static string DecodeString(int key, int salt, string tag)
		{
			// The table index is key XOR salt XOR a constant, so any key and salt pair with the
			// same XOR reaches the same entry. The tag argument is not read.
			int index = key ^ 174625414 ^ salt;
			return DecodeEntry((char[])ႤႭ, (char[])ႤႤ, (string[])(object)ႤႠ, index);
		}

		internal static string DecodeStringAlt(long tag, byte flags, int salt, int key)
		{
			int index = key ^ 1476781017 ^ salt;
			return DecodeEntry((char[])ႤႼ, (char[])(object)ႤႣ, (string[])ႭႨ, index);
		}

		static string DecodeEntry(char[] data, char[] mask, string[] cache, int index)
		{
			// The cache slot comes from XORing the first and third chars at index. A later call
			// that lands on a filled slot returns the cached string at once, even if its index
			// differs.
			int slot = data[index + 2] ^ data[index];
			string cached = cache[slot];
			if (cached != null)
				return cached;

			char seed = data[index];
			int header = data[index + 1] ^ seed;
			int position = index + 3;
			// Example: a header of 69 gives 69 & 31 = 5, plus (69 & 65472) >> 1 = 32, so length
			// 37. Bit 32 is clear in 69, so no extension char is read. When that bit is set, the
			// length shifts 15 bits, is combined with the next char XOR seed, and position moves
			// past that char.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
				length = length << 15 | data[position++] ^ seed;

			var builder = new StringBuilder();
			// The payload is read back to front: i = 1 takes its last char. Each char is XORed
			// with seed and with a mask char chosen cyclically by (i + position + 17) modulo the
			// mask length.
			for (int i = 1; i <= length; i++)
				builder.Append((char)(seed ^ data[position + length - i] ^ mask[(i + position + 17) % mask.Length]));

			string result = builder.ToString();
			cache[slot] = result;
			return result;
		}

		internal static ConnectionState GetConnectionState<T0>(T0 connection, short keyA, int keyB) where T0 : DbConnection
		{
			// Returns the real state only when keyB XOR keyA equals 31. Any other pair yields
			// Closed without reading the connection.
			return (keyB ^ keyA) - 31 == 0 ? connection.State : ConnectionState.Closed;
		}

		internal static void SetRowHeight<T0>(T0 rowStyle, float height, int keyA, int keyB) where T0 : RowStyle
		{
			if ((keyA ^ keyB) - 56 == 0)
				rowStyle.Height = height;
		}

		internal static void SetDisplayFormat<T0, T1>(T0 input, T1 format, int keyA, int keyB) where T0 : NumericInputBase where T1 : class
		{
			if ((keyA ^ keyB) - 46 == 0)
				input.DisplayFormat = (string)(object)format;
		}

		internal static int GetLayoutMetric(char selector, short key)
		{
			// Example: selector 54 with key 0 gives case 0, the scroll bar width. Key 1 gives 55 -
			// 54 = 1, the processor count. Every other pair returns 5.
			switch ((key ^ selector) - 54)
			{
				case 0:
					return SystemInformation.VerticalScrollBarWidth;
				case 1:
					return Environment.ProcessorCount;
				default:
					return 5;
			}
		}

		internal static SQLiteParameterCollection GetCommandParameters<T0>(T0 command, char keyA, int keyB) where T0 : class
		{
			// The cast runs only for a matching key pair. A mismatched pair returns null without
			// touching the command.
			return (keyB ^ keyA) - 64 == 0 ? ((SQLiteCommand)(object)command).Parameters : null;
		}

		internal static int AddParameter<T0, T1>(T1 parameters, T0 parameter, int keyA, int keyB) where T0 : System.Data.Common.DbParameter where T1 : System.Data.Common.DbParameterCollection
		{
			// A mismatched key pair returns 12 in place of an index, and the parameter is not
			// added.
			return (keyA ^ keyB) - 17 == 0 ? parameters.Add(parameter) : 12;
		}

		internal static string GetResourceString<T0, T1>(T1 resources, T0 name, short keyA, char keyB) where T0 : class where T1 : ResourceManager
		{
			return (keyB ^ keyA) - 79 == 0 ? resources.GetString((string)(object)name) : null;
		}

		internal static ElementStyle GetBackgroundStyle<T0>(T0 control, int keyA, int keyB) where T0 : ItemControl
		{
			return (keyA ^ keyB) - 91 == 0 ? control.BackgroundStyle : null;
		}

		internal static FileVersionInfo GetFileVersion<T0>(T0 path, short keyA, int keyB) where T0 : class
		{
			return (keyB ^ keyA) - 116 == 0 ? FileVersionInfo.GetVersionInfo((string)(object)path) : null;
		}

		internal static void SetBorderColorScheme<T0>(T0 style, eColorSchemePart part, short keyA, char keyB) where T0 : ElementStyle
		{
			// A result of 0 sets the whole border scheme part and 1 sets only the top border. Any
			// other value leaves the style unchanged.
			switch ((keyA ^ keyB) - 43)
			{
				case 0:
					style.BorderColorSchemePart = part;
					break;
				case 1:
					style.BorderTopColorSchemePart = part;
					break;
			}
		}

		internal static Size GetClientSize<T0>(T0 control, char keyA, char keyB) where T0 : Control
		{
			return (keyA ^ keyB) - 98 == 0 ? control.ClientSize : default(Size);
		}

		// Structs --->

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private sealed class InteropHeader
		{
			public uint HeaderSize;
			public ulong Payload;

			public InteropHeader()
			{
				// Stores the marshalled size of the whole object, this field included, at
				// construction.
				HeaderSize = (uint)Marshal.SizeOf<InteropHeader>(this);
			}
		}

		/// <summary>
		/// Groups references to dialog controls and their container. The empty constructor leaves
		/// every field null or zero.
		/// </summary>
		internal sealed class DialogControls
		{
			internal int RowCount;
			internal int ColumnCount;
			internal IContainer Components;
			internal System.Windows.Forms.Label TitleLabel;
			internal System.Windows.Forms.Label PathLabel;
			internal System.Windows.Forms.Label NameLabel;
			internal System.Windows.Forms.Label DescriptionLabel;
			internal TextBoxX NameTextBox;
			internal TextBoxX ValueTextBox;
			internal ButtonX OkButton;
			internal ButtonX CancelButton;

			internal DialogControls()
			{
			}
		}

		/// <summary>
		/// With LayoutKind.Auto the runtime may reorder these fields, so this struct cannot be
		/// marshalled to native code.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct LayoutControls
		{
			internal IContainer Components;
			internal ButtonX ActionButton;
			internal beeUI.beeTableLayoutPanel LayoutPanel;
		}
	}
}
