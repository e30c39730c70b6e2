/*
 * Static helpers for the form class. DecodeString rebuilds a string from the shared char arrays
 * charLookup and charTable, and caches it in the string array changedEventKey so later calls with
 * the same arguments return the stored instance. Each other method makes one call on its first
 * argument, for a control, grid, request, task, resource manager or settings object. It does so
 * only when two of its scalar arguments, XORed and offset, come to zero. Otherwise it does nothing
 * or returns null, default or true.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using RestSharp;

using calneVo;

using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace SymbolGrid
{
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
	{
		internal static string DecodeString(int b, byte f, SymbolSelectionForm k, int p)
		{
			// The XOR result is an offset into charLookup. Each entry starts with a mask char, a
			// header char and a char used with the mask to pick the cache slot.
			int index = p ^ 1413244828 ^ b;
			char[] lookup = (char[])charLookup;
			int slot = lookup[index + 2] ^ lookup[index];
			string cached = ((string[])changedEventKey)[slot];
			// A filled slot means the string was built before, so the cached instance is returned
			// and the array is not read again.
			if (cached != null)
			{
				return cached;
			}
			char[] table = (char[])charTable;
			int position = index;
			StringBuilder builder = new StringBuilder();
			char mask = lookup[position];
			int header = lookup[position + 1] ^ mask;
			position += 3;
			// Header bits 0–4 and bits 6–15 form the length, and bit 5 is dropped. For example,
			// header 69 gives 5 | (64 >> 1) = 37, and bit 5 is clear, so no extension char is
			// read.
			int length = (header & 31) | ((header & 0xFFC0) >> 1);
			if ((header & 32) != 0)
			{
				// When bit 5 is set, the length gains 15 low bits from the next char, which is
				// also XORed with the mask.
				length = (length << 15) | (lookup[position++] ^ mask);
			}
			int tableLength = table.Length;
			for (int i = 1; i <= length; i++)
			{
				// Chars are read from the end of the entry backward, so the first output char
				// comes from the last stored one. Each is XORed with the mask and with a charTable
				// char picked by position modulo the table length.
				builder.Append((char)(mask ^ lookup[position + length - i] ^ table[(i + position + 17) % tableLength]));
			}
			string result = builder.ToString();
			((string[])changedEventKey)[slot] = result;
			return result;
		}

		[SecuritySafeCritical]
		internal static string LoadResourceString<T0, T1, T2>(T2 b, T1 f, T0 k, char p, short r) where T0 : CultureInfo where T1 : class where T2 : ResourceManager
		{
			// With any other pair the resource lookup is skipped and null is returned.
			if ((r ^ p) - 24 == 0)
			{
				return b.GetString((string)(object)f, k);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void RefreshControl<T0>(T0 b, char f, int k) where T0 : Control
		{
			// The offset XOR picks one of three calls: 0 creates the control, 1 invalidates it and
			// 2 refreshes it. Any other value does nothing.
			switch ((f ^ k) - 49)
			{
			case 0:
				b.CreateControl();
				break;
			case 1:
				b.Invalidate();
				break;
			case 2:
				b.Refresh();
				break;
			}
		}

		[SecuritySafeCritical]
		internal static bool AreOrderParametersEqual<T0, T1>(T0 b, T1 f, short k, int p) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
		{
			if ((k ^ p) - 126 == 0)
			{
				// When the gate fails, true is returned without comparing.
				return b != f;
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static ItemStyle GetPanelStyle<T0>(T0 b, char f, int k) where T0 : PanelEx
		{
			if ((f ^ k) - 48 == 0)
			{
				return b.Style;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static bool IsAdminUser(int b, char f)
		{
			if ((b ^ f) - 106 == 0)
			{
				return UserInfo.Admin;
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static void SetCheckBoxChecked<T0>(T0 b, bool f, char k, short p) where T0 : CheckBoxX
		{
			if ((k ^ p) - 98 == 0)
			{
				b.Checked = f;
			}
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Color GetControlBackColor<T0>(T0 b, char f, int k) where T0 : Control
		{
			if ((f ^ k) - 17 == 0)
			{
				return b.BackColor;
			}
			return default(System.Drawing.Color);
		}

		[SecuritySafeCritical]
		internal static GridPanel GetPrimaryGridPanel<T0>(T0 b, char f, int k) where T0 : SuperGridControl
		{
			if ((f ^ k) - 126 == 0)
			{
				return b.PrimaryGrid;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetShowTreeButton<T0>(T0 b, bool f, char k, short p) where T0 : GridContainer
		{
			if ((p ^ k) - 127 == 0)
			{
				b.ShowTreeButton = f;
			}
		}

		[SecuritySafeCritical]
		internal static void SetGridElementVisible<T0>(T0 b, bool f, char k, short p) where T0 : GridElement
		{
			// Unlike the other gates, this one needs the two values to be equal, with no offset.
			if ((k ^ p) == 0)
			{
				b.Visible = f;
			}
		}

		[SecuritySafeCritical]
		internal static IEnumerator GetCollectionEnumerator<T0>(T0 b, char f, short k) where T0 : CollectionBase
		{
			if ((k ^ f) - 112 == 0)
			{
				return b.GetEnumerator();
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static SymbolSelection CreateSymbolSelectionCopy<T0>(T0 b, int f, char k) where T0 : SymbolSelection
		{
			if ((k ^ f) - 37 == 0)
			{
				return b.CreateCopy();
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetShowUpDown<T0>(T0 b, bool f, int k, short p) where T0 : NumericInputBase
		{
			if ((p ^ k) - 92 == 0)
			{
				b.ShowUpDown = f;
			}
		}

		[SecuritySafeCritical]
		internal static IRestRequest AddRequestQueryParameter<T0, T1, T2>(T2 b, T0 f, T1 k, int p, char r) where T0 : class where T1 : class where T2 : RestRequest
		{
			if ((p ^ r) - 38 == 0)
			{
				return b.AddQueryParameter((string)(object)f, (string)(object)k);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void WaitForTask<T0>(T0 b, int f, int k) where T0 : Task
		{
			if ((f ^ k) - 57 == 0)
			{
				// This blocks the calling thread until the task ends.
				b.Wait();
			}
		}

		[SecuritySafeCritical]
		internal static object InvokeDelegate<T0, T1>(T0 b, T1 f, short k, int p) where T0 : Control where T1 : Delegate
		{
			if ((k ^ p) - 13 == 0)
			{
				// Control.Invoke runs the delegate on the control's UI thread and returns its
				// result.
				return b.Invoke(f);
			}
			return null;
		}
	}
}
