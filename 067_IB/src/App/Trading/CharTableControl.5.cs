/*
 * Static helpers for the control: two lazily cached string lookups that decode text out of shared
 * char tables, a date comparison, a color choice, and thin generic wrappers around MySQL loading,
 * reader closing, file checks, assembly lookup and grid or control members. Both string lookups
 * share DecodeCachedText and store the decoded text in a string-array slot, so later calls that
 * reach the same slot return the stored instance without decoding again.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;

namespace App.Trading;

internal sealed partial class CharTableControl : UserControl
{
	internal static bool IsAfterDate(DateTime first, DateTime second, int key, int salt)
	{
		// Only the two dates decide the result; equal dates return false.
		return first > second;
	}

	internal static string ReadCachedString(int index, Type owner, int key)
	{
		int offset = index ^ 158029556 ^ key;
		char[] data = (char[])charsCache;
		// The cache slot is the XOR of the first and third chars at the offset, so any index that
		// lands on the same slot shares one cached string.
		int slot = data[offset] ^ data[offset + 2];
		string[] cache = (string[])syncRoot;
		string text = cache[slot];
		if (text == null)
		{
			// Decoding happens only on the first request for a slot.
			text = DecodeCachedText(data, offset, (char[])CharTableControl.charBuffer);
			cache[slot] = text;
		}
		return text;
	}

	internal static string ReadCachedAltString(int index, Type owner, int key)
	{
		int offset = key ^ 2105431379 ^ index;
		char[] data = (char[])CurrencyKeys;
		int slot = data[offset] ^ data[offset + 2];
		string[] cache = (string[])ToolTipKey;
		string text = cache[slot];
		if (text == null)
		{
			text = DecodeCachedText(data, offset, (char[])CategoryKeys);
			cache[slot] = text;
		}
		return text;
	}

	private static string DecodeCachedText(char[] data, int start, char[] key)
	{
		StringBuilder builder = new StringBuilder();
		int position = start;
		char seed = data[position];
		int header = data[position + 1] ^ seed;
		position += 3;
		// Bits 0–4 and bits 6–15 (shifted down one) form the length. For example, header 69 gives
		// 5 | 32 = 37, and bit 5 is clear, so no extension char is read.
		int length = header & 31 | (header & 65472) >> 1;
		if ((header & 32) != 0)
		{
			// With bit 5 set, the length is shifted left 15 bits and an extra char (XORed with the
			// seed) supplies the low bits.
			length = length << 15 | data[position++] ^ seed;
		}
		int keyLength = key.Length;
		for (int i = 1; i <= length; i++)
		{
			// Chars are read from the end of the run backwards, each XORed with the seed and a key
			// char chosen by position.
			builder.Append((char)(seed ^ data[position + length - i] ^ key[(i + position + 17) % keyLength]));
		}
		return builder.ToString();
	}

	internal static void LoadDefaultValues<T0, T1>(T1 connection, bool flag, T0 name, char key, int salt) where T0 : class where T1 : MySqlConnection
	{
		// The cast throws InvalidCastException if name is not a string.
		SymbolManagerConnector.UnderlyingGrid.ReadDefaultValues(connection, flag, (string)(object)name);
	}

	internal static void PreloadSecurities<T0, T1, T2, T3>(T2 connection, T0 first, T3 second, T1 third, char key, short salt) where T0 : class where T1 : class where T2 : MySqlConnection where T3 : class
	{
		SymbolManagerConnector.UnderlyingGrid.PreloadSecurities(connection, (string)(object)first, (string)(object)second, (string)(object)third);
	}

	internal static void CloseReader<T0>(T0 reader, char key, short salt) where T0 : DbDataReader
	{
		reader.Close();
	}

	internal static bool ReadFlag<T0>(T0 flag, char key, char salt) where T0 : calneVo.ThreadSafeBool
	{
		return flag.Value;
	}

	internal static Assembly FindEntryAssembly(short key, short salt)
	{
		return Assembly.GetEntryAssembly();
	}

	internal static bool CheckFileExists<T0>(T0 path, short key, short salt) where T0 : class
	{
		return File.Exists((string)(object)path);
	}

	internal static void EnsureControlCreated<T0>(T0 control, char key, short salt) where T0 : Control
	{
		control.CreateControl();
	}

	internal static Color PickHighlightColor(short key, int salt)
	{
		// For example, key ^ salt = 120 selects RoyalBlue. Any value other than 119 or 120 yields
		// the empty default Color.
		switch ((key ^ salt) - 119)
		{
			case 0:
				return Color.LightSkyBlue;
			case 1:
				return Color.RoyalBlue;
			default:
				return default(Color);
		}
	}

	internal static Font GetControlFont<T0>(T0 control, int key, short salt) where T0 : Control
	{
		return control.Font;
	}

	internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, char key, char salt) where T0 : GridPanel
	{
		return panel.GroupByRow;
	}

	internal static object InvokeDelegate<T0, T1>(T1 control, T0 method, int key, char salt) where T0 : Delegate where T1 : Control
	{
		// Control.Invoke runs the delegate on the control's UI thread and blocks the caller until
		// it finishes.
		return control.Invoke(method);
	}

	internal static IEnumerable GetSelectedRows<T0>(T0 panel, short key, short salt) where T0 : GridPanel
	{
		return panel.SelectedRows;
	}
}
