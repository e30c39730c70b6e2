/*
 * Wraps single library calls behind a key check: reading a bar date, getting a resolve event's
 * requesting assembly, joining two strings, rounding, getting the ASCII encoding, checking a
 * reader column for null, reading a string and closing a reader. Each method XORs its two key
 * arguments and subtracts a constant. Only a zero result runs the call; any other pair returns the
 * type's default. Two methods also change entries of shared character arrays held by other
 * classes, so the order of calls affects those arrays.
 */
using System;
using System.Data.Common;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using calneVo;
using beeUI;
using DataFeed;

namespace OrderEntry
{
	internal sealed partial class AssemblyResolverAttribute : Attribute
	{
		[System.Security.SecuritySafeCritical]
		internal static DateTime GetBarDate<T0>(T0 bar, int key, char check) where T0 : BarInterface
		{
			DateTime result = default(DateTime);
			// Example: key 0 and check 39 give 39 ^ 0 = 39, and 39 - 39 = 0, so the date is read;
			// any other pair yields default(DateTime).
			switch ((check ^ key) - 39)
			{
			case 0:
				result = bar.Date;
				break;
			default:
				break;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static Assembly GetRequestingAssembly<T0>(T0 args, int key, char check) where T0 : ResolveEventArgs
		{
			Assembly result = null;
			switch ((key ^ check) - 55)
			{
			case 0:
				result = args.RequestingAssembly;
				break;
			default:
				break;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static string JoinAsString<T0, T1>(T1 first, T0 second, int key, short check) where T0 : class where T1 : class
		{
			string result = null;
			switch ((check ^ key) - 51)
			{
			case 0:
				// Both arguments are cast to string, so objects of other types throw
				// InvalidCastException; a null operand joins as empty.
				result = (string)(object)first + (string)(object)second;
				break;
			default:
				break;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static double RoundDouble(double value, int digits, short key, char check)
		{
			double result = 0.0;
			switch ((check ^ key) - 12)
			{
			case 0:
				result = value;
				// Math.Round uses banker's rounding by default, so 2.5 with zero digits gives 2.
				result = Math.Round(value, digits);
				// Each successful rounding clears bits of entry 34, keeping only bits also set in
				// key and in 69.
				LoginForm.keyChars[34] = (char)(LoginForm.keyChars[34] & key & 69);
				break;
			default:
				break;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static Encoding GetAsciiEncoding(char key, char check)
		{
			Encoding result = null;
			switch ((check ^ key) - 98)
			{
			case 0:
				result = Encoding.ASCII;
				break;
			default:
				break;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsColumnNull<T0>(T0 reader, int ordinal, char key, short check) where T0 : DbDataReader
		{
			bool result = false;
			switch ((key ^ check) - 57)
			{
			case 0:
				result = reader.IsDBNull(ordinal);
				break;
			default:
				break;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static string ReadString<T0>(T0 reader, int ordinal, short key, short check) where T0 : DbDataReader
		{
			string result = null;
			switch ((key ^ check) - 48)
			{
			case 0:
				result = reader.GetString(ordinal);
				break;
			default:
				break;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseReader<T0>(T0 reader, short key, char check) where T0 : DbDataReader
		{
			switch ((key ^ check) - 106)
			{
			case 0:
				reader.Close();
				break;
			default:
				// A mismatched pair leaves the reader open and instead rewrites entry 238 from
				// entries 238 and 369, masked with 49.
				SymbolEditForm.ValueTable[238] = (char)((SymbolEditForm.ValueTable[238] ^ SymbolEditForm.ValueTable[369]) & 49);
				break;
			}
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ItemLayoutPair
		{
			internal ThreadSafeObject<string> SafeItem;

			internal beeTableLayoutPanel LayoutPanel;
		}
	}
}
