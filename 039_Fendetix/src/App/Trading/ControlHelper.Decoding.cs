/*
 * Turns records held in static char arrays into strings and caches each result, and wraps single
 * library calls (JSON serialization, tree, cell and column collections, colors, the clock, panel
 * styling and binary saving) in static generic methods. DecodeString and DecodeText each derive a
 * record offset from their arguments, read a cache slot index from that record and call
 * DecodeChars only when that slot is still empty. The caches are shared static arrays, so a
 * decoded string is reused by later calls that reach the same slot.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Text;
using DataFeed;
using DevComponents.DotNetBar;
using Newtonsoft.Json;

namespace App.Trading
{
	internal sealed partial class ControlHelper : LoginControl
	{
		internal static string DecodeString(int seed, int key, string text, int salt)
		{
			int offset = salt ^ 706866156 ^ key;
			char[] data = charKeys;
			// The slot index comes from characters 0 and 2 of the record. DecodeChars treats
			// character 0 as the mask and skips character 2.
			int slot = data[offset + 2] ^ data[offset];
			string[] cache = stringCache;
			string cached = cache[slot];
			if (cached != null)
				return cached;
			string result = DecodeChars(data, charLookup, offset);
			// There is no lock, so concurrent first calls may each decode and then write the same
			// slot.
			cache[slot] = result;
			return result;
		}

		internal static string DecodeText(int seed, char key, int salt)
		{
			int offset = salt ^ 544009628 ^ seed;
			char[] data = charBuffer;
			int slot = data[offset + 2] ^ data[offset];
			string[] cache = cipherTableC;
			string cached = cache[slot];
			if (cached != null)
				return cached;
			// This works like DecodeString but uses charBuffer, charPool and cipherTableC in place
			// of charKeys, charLookup and stringCache.
			string result = DecodeChars(data, charPool, offset);
			cache[slot] = result;
			return result;
		}

		private static string DecodeChars(char[] data, char[] keys, int position)
		{
			StringBuilder builder = new StringBuilder();
			char mask = data[position];
			int header = data[position + 1] ^ mask;
			position += 3;
			// The length keeps bits 0 to 4 and moves bits 6 to 15 down one place, while bit 5 is a
			// flag. For example, a header of 69 gives 5 | 32 = 37, and its flag is clear.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
				length = length << 15 | data[position++] ^ mask;
			int keyLength = keys.Length;
			for (int index = 1; index <= length; index++)
				builder.Append((char)(mask ^ data[position + length - index] ^ keys[(index + position + 17) % keyLength]));
			return builder.ToString();
		}

		[SecuritySafeCritical]
		internal static void WriteJson<T0, T1, T2>(T2 serializer, T0 writer, T1 value, short key1, short key2)
			where T0 : JsonWriter
			where T2 : JsonSerializer
		{
			serializer.Serialize(writer, value);
		}

		[SecuritySafeCritical]
		internal static string ToText<T0>(T0 value, short key1, short key2)
		{
			return value.ToString();
		}

		[SecuritySafeCritical]
		internal static bool IsControlUsable<T0>(T0 control, short key1, char key2)
			where T0 : System.Windows.Forms.Control
		{
			// Only the parity matters here: an even value returns IsHandleCreated and an odd value
			// returns IsDisposed.
			int selector = (key2 ^ key1) - 38;
			if ((selector & 1) == 0)
				return control.IsHandleCreated;
			return control.IsDisposed;
		}

		[SecuritySafeCritical]
		internal static DevComponents.AdvTree.NodeCollection GetNodes<T0>(T0 tree, int key1, short key2)
			where T0 : DevComponents.AdvTree.AdvTree
		{
			return tree.Nodes;
		}

		[SecuritySafeCritical]
		internal static int AddCell<T0, T1>(T0 cells, T1 cell, int key1, int key2)
			where T0 : DevComponents.AdvTree.CellCollection
			where T1 : DevComponents.AdvTree.Cell
		{
			return cells.Add(cell);
		}

		[SecuritySafeCritical]
		internal static string ColorToHex(Color color, short key1, char key2)
		{
			return ColorTranslator.ToHtml(color);
		}

		[SecuritySafeCritical]
		internal static DateTime GetUtcStamp(int key1, int key2)
		{
			return DateTime.UtcNow;
		}

		[SecuritySafeCritical]
		internal static bool AreSelectionsEqual<T0, T1>(T0 first, T1 second, short key1, char key2)
			where T0 : SymbolSelection
			where T1 : SymbolSelection
		{
			return first != second;
		}

		[SecuritySafeCritical]
		internal static void SetCanvasColor<T0>(T0 panel, Color color, short key1, short key2)
			where T0 : PanelEx
		{
			panel.CanvasColor = color;
		}

		[SecuritySafeCritical]
		internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, char key1, int key2)
			where T0 : ElementStyle
		{
			style.CornerType = cornerType;
		}

		[SecuritySafeCritical]
		internal static int AddColumn<T0, T1>(T1 columns, T0 column, short key1, char key2)
			where T0 : DevComponents.AdvTree.ColumnHeader
			where T1 : DevComponents.AdvTree.ColumnHeaderCollection
		{
			return columns.Add(column);
		}

		[SecuritySafeCritical]
		internal static void SetLicenseKey<T0, T1>(T0 tree, T1 licenseKey, int key1, short key2)
			where T0 : DevComponents.AdvTree.AdvTree
			where T1 : class
		{
			// The `as` cast assigns null when licenseKey is not a string.
			tree.LicenseKey = licenseKey as string;
		}

		[SecuritySafeCritical]
		internal static void SetEditable<T0>(T0 column, bool editable, short key1, char key2)
			where T0 : DevComponents.AdvTree.ColumnHeader
		{
			column.Editable = editable;
		}

		[SecuritySafeCritical]
		internal static void SaveSelection<T0, T1>(T1 selection, T0 writer, int key1, short key2)
			where T0 : BinaryWriter
			where T1 : SymbolSelection
		{
			selection.SaveBinaryWriter(writer);
		}
	}
}
