/*
 * Rebuilds strings from a shared character table, keeping each result in a slot array so that
 * every slot is decoded once, and wraps single member reads or calls in small static methods.
 * DecodeString depends on charTableA, LockSecondary and LockPrimary having been filled before its
 * first call.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;

#pragma warning disable 1591

namespace galdaLio
{

	public static partial class SerializationSupport
	{
		internal static string DecodeString(char seed, int keyA, int keyB)
		{
			char[] data = (char[])charTableA;
			string[] cache = (string[])LockSecondary;
			// The two keys select where the record begins in the character table.
			int start = keyB ^ 809580756 ^ keyA;
			// The cache slot is stored in the record's third character, XORed with the first one.
			int slot = data[start + 2] ^ data[start];
			string result = cache[slot];
			if (result != null)
				return result;

			char[] key = (char[])LockPrimary;
			int pos = start;
			StringBuilder builder = new StringBuilder();
			char mask = data[pos];
			int header = data[pos + 1] ^ mask;
			// Skips the mask, header and slot characters to reach the payload.
			pos += 3;
			// Bits 0–4 are kept and bits 6–15 are shifted down by one. Bit 5 signals an extra
			// length character. Example: header 69 gives 5 + 32 = 37.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
				length = length << 15 | data[pos++] ^ mask;

			// The payload is read from its last character backward, and each character is XORed
			// with the mask and with a key character chosen by position.
			for (int i = 1; i <= length; i++)
				builder.Append((char)(mask ^ data[pos + length - i] ^ key[(i + pos + 17) % key.Length]));

			result = builder.ToString();
			// Later calls with the same slot return this string without decoding it again.
			cache[slot] = result;
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static int ResolveColorArgb(ref Color color, int keyA, short keyB)
		{
			return color.ToArgb();
		}

		[System.Security.SecuritySafeCritical]
		internal static elbeRen.FX.VolatilityTerm GetVolatilityTerm<T0>(T0 structure, double expiry, short keyA, short keyB) where T0 : elbeRen.FX.FXVolatilityTermStructure
		{
			object term = structure.GetVolatilityTermByExpiry(expiry);
			return term as elbeRen.FX.VolatilityTerm;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetSteps<T0>(T0 calc, int keyA, char keyB) where T0 : elbeRen.OptionCalc
		{
			return calc.Steps;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBarValues<T0>(
			T0 bar,
			DateTime time,
			double open,
			double high,
			double low,
			double close,
			double adjustedClose,
			long volume,
			int keyA,
			int keyB)
			where T0 : DataFeed.BarInterface
		{
			bar.SetValues(time, open, high, low, close, adjustedClose, volume);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetFileNameOnly<T0>(T0 path, int keyA, int keyB) where T0 : class
		{
			// Returns just the final name part of the path.
			object fileName = Path.GetFileName((string)(object)path);
			return fileName as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetOldFullPath<T0>(T0 args, char keyA, int keyB) where T0 : RenamedEventArgs
		{
			object text = args.OldFullPath;
			return text as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetElementTag<T0>(T0 element, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			return element.Tag;
		}
	}
}
