/*
 * Thin generic wrappers that set or read WinForms and DotNetBar members on their first argument,
 * plus a text lookup that rebuilds strings from a shared char table and caches them. The wrappers
 * keep no state of their own. DecodeText reads the three static arrays and fills the label cache
 * on the first request for an entry, so later calls that reach the same index return the stored
 * string.
 */
using System.IO;
using System.Security;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.Forms
{
	internal sealed partial class MainForm : MetroForm
	{
		internal sealed partial class DictionaryHelpers
		{
			/// <summary>
			/// Both arguments are cast to string, so a non-string object throws
			/// InvalidCastException, while a null one concatenates as empty.
			/// </summary>
			[SecuritySafeCritical]
			internal static string ConcatText<T0, T1>(T0 b, T1 c, short d, short e) where T0 : class where T1 : class
			{
				return string.Concat((string)(object)b, (string)(object)c);
			}

			[SecuritySafeCritical]
			internal static void SetWindowState<T0>(T0 b, System.Windows.Forms.FormWindowState c, int d, int e) where T0 : RibbonForm
			{
				b.WindowState = c;
			}

			[SecuritySafeCritical]
			internal static void SetAutoSize<T0>(T0 b, bool c, char d, short e) where T0 : Control
			{
				b.AutoSize = c;
			}

			[SecuritySafeCritical]
			internal static TableLayoutControlCollection GetTableControls<T0>(T0 b, short c, char d) where T0 : TableLayoutPanel
			{
				object f = b.Controls;
				// The as conversion yields null rather than throwing if the collection is not a
				// TableLayoutControlCollection.
				return f as TableLayoutControlCollection;
			}

			[SecuritySafeCritical]
			internal static void AddTableControl<T0, T1>(T1 b, T0 c, int d, int e, int f, short g) where T0 : Control where T1 : TableLayoutControlCollection
			{
				// d and e are passed on as the column and row of the cell that receives the
				// control.
				b.Add(c, d, e);
			}

			[SecuritySafeCritical]
			internal static void ApplyAmbientSettings<T0, T1>(T0 b, T1 c, eAmbientSettings d, int e, int f) where T0 : StyleManagerAmbient where T1 : Control
			{
				b.SetEnableAmbientSettings(c, d);
			}

			[SecuritySafeCritical]
			internal static void SetShowUpDown<T0>(T0 b, bool c, int d, short e) where T0 : NumericInputBase
			{
				b.ShowUpDown = c;
			}

			[SecuritySafeCritical]
			internal static void SetCornerType<T0>(T0 b, eCornerType c, short d, char e) where T0 : ElementStyle
			{
				b.CornerType = c;
			}

			[SecuritySafeCritical]
			internal static void SetShortcut<T0>(T0 b, eShortcut c, char d, short e) where T0 : InputButtonSettings
			{
				b.Shortcut = c;
			}

			[SecuritySafeCritical]
			internal static void SetHeaderStyle<T0>(T0 b, System.Windows.Forms.ColumnHeaderStyle c, short d, char e) where T0 : ListView
			{
				b.HeaderStyle = c;
			}

			/// <summary>
			/// Any key result other than 0 or 1 falls through the switch and changes nothing. For
			/// example, d=62 and e=0 sets AllowEdit, while d=62 and e=1 gives 63 and sets
			/// AllowRowHeaderResize.
			/// </summary>
			[SecuritySafeCritical]
			internal static void SetAllowEdit<T0>(T0 b, bool c, char d, int e) where T0 : GridPanel
			{
				// The keys pick the property, in the designer's name order: 62 AllowEdit, 63
				// AllowRowHeaderResize.
				switch ((d ^ e) - 62)
				{
					case 0:
						b.AllowEdit = c;
						break;
					case 1:
						b.AllowRowHeaderResize = c;
						break;
				}
			}

			[SecuritySafeCritical]
			internal static void SetManagerStyle<T0>(T0 b, eStyle c, int d, short e) where T0 : StyleManager
			{
				b.ManagerStyle = c;
			}

			[SecuritySafeCritical]
			internal static Control.ControlCollection GetControls<T0>(T0 b, int c, char d) where T0 : Control
			{
				return b.Controls;
			}
		}

		internal sealed partial class ControlStyler2
		{
			/// <summary>
			/// Key characters cycled over while decoding.
			/// </summary>
			private static readonly object buffer;

			/// <summary>
			/// Char table where each entry starts with a seed word, a header word and an index
			/// word, followed by the encoded characters.
			/// </summary>
			private static readonly System.Array codes;

			/// <summary>
			/// Cache of decoded results, one slot per index, which stays null until that entry is
			/// first decoded.
			/// </summary>
			private static readonly System.Array labels;

			internal static string DecodeText(string b, int c, int d)
			{
				int offset = d ^ 227641417 ^ c;
				char[] data = (char[])codes;
				// The cache slot comes from the third word XORed with the seed, so a cached entry
				// skips all decoding.
				int index = data[offset + 2] ^ data[offset];
				string cached = ((string[])labels)[index];
				if (cached != null)
				{
					return cached;
				}
				char[] key = (char[])buffer;
				char seed = data[offset];
				int header = data[offset + 1] ^ seed;
				int position = offset + 3;
				// The length takes the low 5 bits of the header plus bits 6 to 15 shifted down
				// one. For example, header 69 gives 5 | (64 >> 1) = 37.
				int length = (header & 31) | ((header & 65472) >> 1);
				if ((header & 32) != 0)
				{
					// When bit 5 is set, the length widens by 15 bits and the next word, XORed
					// with the seed, fills the low part, so the characters start one word later.
					length = (length << 15) | (data[position++] ^ seed);
				}
				StringBuilder builder = new StringBuilder();
				for (int n = 1; n <= length; n++)
				{
					// At n=1 this reads the last word of the run, so characters come out in
					// reverse storage order. Each one is XORed with the seed and a key char chosen
					// by position modulo the key length.
					builder.Append((char)(seed ^ data[position + length - n] ^ key[(n + position + 17) % key.Length]));
				}
				string result = builder.ToString();
				((string[])labels)[index] = result;
				return result;
			}

			[SecuritySafeCritical]
			internal static void WriteBytes<T0>(T0 b, byte[] c, int d, int e, int f, int g) where T0 : Stream
			{
				// Writes e bytes of c, starting at index d.
				b.Write(c, d, e);
			}

			[SecuritySafeCritical]
			internal static byte[] GetBytes<T0>(T0 b, char c, int d) where T0 : MemoryStream
			{
				// ToArray copies the whole stream contents regardless of Position.
				return b.ToArray();
			}

			[SecuritySafeCritical]
			internal static bool HasHandle<T0>(T0 b, short c, char d) where T0 : Control
			{
				return b.IsHandleCreated;
			}

			[SecuritySafeCritical]
			internal static bool IsEmptyText<T0>(T0 b, short c, int d) where T0 : class
			{
				// The argument is cast to string first, so a non-string throws. The result is true
				// for null or zero length.
				return string.IsNullOrEmpty((string)(object)b);
			}
		}
	}
}
