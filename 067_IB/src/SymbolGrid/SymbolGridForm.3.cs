/*
 * Reconstructs strings from shared static char tables and caches them, and wraps single members of
 * grid, form, trading-API and order objects behind static methods. Many wrappers take extra small
 * arguments that only pick a branch: two arguments are XORed, a constant is subtracted, and the
 * result is switched on. Unmatched selectors do nothing, return null or return a fixed value. The
 * two decoders share one algorithm but read separate tables and caches, so a string is built once
 * per cache slot and reused afterwards.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using DevComponents.DotNetBar;
using zalneBex;
using IBApi;

namespace SymbolGrid
{
	internal sealed partial class SymbolGridForm : SymbolSelectionWindow
	{
		internal static string DecodeString(int b, byte c, int e)
		{
			// The arguments are XORed with a constant to get the start of an entry in the data
			// table; the cache slot is the XOR of the entry's first and third chars.
			int offset = e ^ 580421515 ^ b;
			char[] data = (char[])ItemChangedKey;
			int index = data[offset + 2] ^ data[offset];
			string[] cache = (string[])LoadedKey;
			string cached = cache[index];
			if (cached != null)
			{
				return cached;
			}
			char[] key = (char[])ItemSelectedKey;
			int position = offset;
			// The entry's first char is a seed. The second char, XORed with the seed, is a header
			// holding the length. The third char is skipped.
			char seed = data[position];
			int header = data[position + 1] ^ seed;
			position += 3;
			// Example: header 69 gives 69 & 31 = 5 and (69 & 65472) >> 1 = 32, so the length is
			// 37. Bit 32 is clear, so no extension char is read.
			int length = (header & 31) | ((header & 65472) >> 1);
			if ((header & 32) != 0)
			{
				// When bit 32 is set, the length is shifted left by 15 and combined with the next
				// char XORed with the seed.
				length = (length << 15) | (data[position++] ^ seed);
			}
			StringBuilder builder = new StringBuilder();
			for (int i = 1; i <= length; i++)
			{
				// The payload is read backwards: i = 1 takes the last char. Each char is XORed
				// with the seed and a key char chosen by position modulo the key length.
				builder.Append((char)(seed ^ data[position + length - i] ^ key[(i + position + 17) % key.Length]));
			}
			string result = builder.ToString();
			// The cache is filled only after a full build, so later calls with the same slot
			// return early.
			cache[index] = result;
			return result;
		}

		internal static string DecodeTypedString(int b, Type c, int e)
		{
			int offset = b ^ 1110614118 ^ e;
			char[] data = (char[])ClickedKey;
			int index = data[offset + 2] ^ data[offset];
			string[] cache = (string[])ValidatedKey;
			string cached = cache[index];
			if (cached != null)
			{
				return cached;
			}
			char[] key = (char[])ClosedKey;
			int position = offset;
			char seed = data[position];
			int header = data[position + 1] ^ seed;
			position += 3;
			int length = (header & 31) | ((header & 65472) >> 1);
			if ((header & 32) != 0)
			{
				length = (length << 15) | (data[position++] ^ seed);
			}
			StringBuilder builder = new StringBuilder();
			for (int i = 1; i <= length; i++)
			{
				builder.Append((char)(seed ^ data[position + length - i] ^ key[(i + position + 17) % key.Length]));
			}
			string result = builder.ToString();
			cache[index] = result;
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyStyleFromDatabase<T0>(T0 b_d7210522, int c_b762ec0f, int e_e565de90, char f_94a4b4a8, short k_ab095576) where T0 : OptionsSymbol
		{
			b_d7210522.SetStyleMethodFromDB(c_b762ec0f, e_e565de90);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetUserFolderPath(int b, int c)
		{
			// Example: b = 3 and c = 52 give 55, so the selector is 0 and AppData is returned.
			switch ((c ^ b) - 55)
			{
				case 0:
					return UserFolders.AppData;
				case 1:
					return UserFolders.Documents;
				default:
					return null;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void RefreshControl<T0>(T0 b, short c, int e) where T0 : Control
		{
			// Selectors 0, 1 and 2 choose create, repaint or bring to front. Any other value
			// leaves the control unchanged.
			switch ((e ^ c) - 47)
			{
				case 0:
					b.CreateControl();
					break;
				case 1:
					b.Invalidate();
					break;
				case 2:
					b.BringToFront();
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static IEnumerator GetCollectionEnumerator<T0>(T0 b, char c, short e) where T0 : CollectionBase
		{
			return b.GetEnumerator();
		}

		[System.Security.SecuritySafeCritical]
		internal static GridCellCollection GetRowCells<T0>(T0 b, char c, int e) where T0 : GridRow
		{
			return b.Cells;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetGradientAngle<T0>(T0 b, int c, char e, char f) where T0 : ItemStyle
		{
			b.GradientAngle = c;
		}

		[System.Security.SecuritySafeCritical]
		internal static int FindComboItemIndex<T0, T1>(T0 b, T1 c, char e, int f) where T0 : ComboBox where T1 : class
		{
			// A non-string c is passed as null.
			return b.FindStringExact(c as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetContractMultiplier<T0, T1>(T1 b, T0 c, int e, int f) where T0 : class where T1 : Contract
		{
			b.Multiplier = c as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static void RequestPnLSingle<T0, T1, T2>(T0 b, int c, T2 e, T1 f, int k, char p, int q) where T0 : EClient where T1 : class where T2 : class
		{
			// The arguments map in order to request id, account, model code and contract id.
			b.reqPnLSingle(c, e as string, f as string, k);
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatMessage<T0, T1, T2, T3>(T3 b, T2 c, T1 e, T0 f, short k, char p) where T3 : class
		{
			return string.Format(b as string, c, e, f);
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogError<T0, T1>(T1 b, T0 c, int e, char f) where T0 : Exception where T1 : Logger
		{
			b.Error(c);
		}

		[System.Security.SecuritySafeCritical]
		internal static string CreateTempFilePath(int b, short c)
		{
			// GetTempFileName also creates an empty file on disk, so the caller owns its cleanup.
			if ((c ^ b) - 116 == 0)
			{
				return Path.GetTempFileName();
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetOrderQuantities<T0>(T0 b, double c, short e, short f) where T0 : RealMarketOrder
		{
			// Selector 0 sets the filled quantity, 1 sets the requested quantity, and anything
			// else does nothing.
			switch ((f ^ e) - 92)
			{
				case 0:
					b.FilledQuantity = c;
					break;
				case 1:
					b.RequestQuantity = c;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetCommissionAndFees<T0>(T0 b, char c, char e) where T0 : OrderState
		{
			// Selectors other than 0 and 1 return a fixed constant instead of reading the order
			// state.
			switch ((c ^ e) - 22)
			{
				case 0:
					return b.CommissionAndFees;
				case 1:
					return b.MaxCommissionAndFees;
				default:
					return 0.0433581040498324;
			}
		}
	}
}
