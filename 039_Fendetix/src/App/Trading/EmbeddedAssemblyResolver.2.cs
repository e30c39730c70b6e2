/*
 * Provides a shared string lookup and a set of guarded call wrappers on a partial class.
 * DecryptString turns an integer key into a position in a static character table, rebuilds the
 * string stored there by XOR with a seed and a second table, and caches it by slot so later calls
 * return the stored instance. Every other method does one property access, comparison or library
 * call only when two of its key arguments pass a fixed XOR check, and otherwise returns a fallback
 * value or does nothing. EmptyValues, StringTable and SecondaryChars are shared static state read
 * by every lookup.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text;
using DataFeed;
using System.Drawing;
using calneVo;
using DevComponents.DotNetBar;
using RestSharp;
using RestRequest = RestSharp.RestRequest;
using Extensions = beeBaseItems.Extensions;

namespace App.Trading
{
    sealed partial class EmbeddedAssemblyResolver : SymbolSelection
    {
		internal static string DecryptString(int key, int offset, long unused, Type owner)
		{
			char[] data = (char[])EmptyValues;
			// The key, a fixed constant and the offset are XORed to find the record start, whose
			// first three chars form its header.
			int position = key ^ 752559209 ^ offset;
			// The cache slot comes from the first and third header chars, so keys that lead to the
			// same slot share one cached string.
			int index = data[position + 2] ^ data[position];
			string[] cache = (string[])StringTable;
			string cached = cache[index];
			if (cached != null)
			{
				return cached;
			}
			char[] secondary = (char[])SecondaryChars;
			StringBuilder builder = new StringBuilder();
			char seed = data[position];
			int header = data[position + 1] ^ seed;
			position += 3;
			// Low five bits and the bits above bit 5 form the length: header 69 gives 5 | 64 >> 1
			// = 37.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				// Bit 5 marks a longer record: the length moves up 15 bits and takes the next
				// char, XORed with the seed, as its low part.
				length = length << 15 | data[position++] ^ seed;
			}
			for (int i = 1; i <= length; i++)
			{
				// Chars are read from the record's end backwards, each XORed with the seed and a
				// char of the second table chosen by index and position.
				builder.Append((char)(seed ^ data[position + length - i] ^ secondary[(i + position + 17) % secondary.Length]));
			}
			string result = builder.ToString();
			// Storing the result makes the next call with this slot return early without
			// rebuilding.
			cache[index] = result;
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetItemBorder<T0>(T0 style, eBorderType border, short key, char salt) where T0 : ItemStyle
		{
			// The style is changed only when salt XOR key equals 115; any other pair leaves it
			// untouched.
			if ((salt ^ key) - 115 == 0)
			{
				style.Border = border;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static ElementStyle GetBackgroundStyle<T0>(T0 tree, short key, char salt) where T0 : DevComponents.AdvTree.AdvTree
		{
			ElementStyle style = null;
			if ((key ^ salt) - 115 == 0)
			{
				style = tree.BackgroundStyle;
			}
			return style;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetNodeStyle<T0,T1>(T0 tree, T1 style, short key, char salt) where T0 : DevComponents.AdvTree.AdvTree where T1 : ElementStyle
		{
			if ((salt ^ key) - 61 == 0)
			{
				tree.NodeStyle = (ElementStyle)style;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreOrderParametersEqual<T0,T1>(T1 first, T0 second, short key, short salt) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
		{
			bool result = false;
			if ((key ^ salt) - 19 == 0)
			{
				result = (BrokerOrderParameters)first == (BrokerOrderParameters)second;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreAssembliesEqual<T0,T1>(T1 first, T0 second, char key, char salt) where T0 : Assembly where T1 : Assembly
		{
			// Starts as true and, when the check passes, holds the result of != so it is true when
			// the two assemblies differ.
			bool result = true;
			if ((key ^ salt) - 46 == 0)
			{
				result = (Assembly)first != (Assembly)second;
			}
			return result;
		}

        [System.Security.SecuritySafeCritical]
        internal static double GetOrderDisplayAmount<T0>(T0 request, double firstValue, double secondValue, char key, short salt) where T0 : OrderRequest
        {
            // This fixed value is returned whenever the key check fails.
            double amount = 0.3081386020876196;
            if ((key ^ salt) - 89 == 0)
            {
                amount = request.GetDisplayOrderAmount(firstValue, secondValue);
            }
            return amount;
        }

		[System.Security.SecuritySafeCritical]
		internal static string FormatPaddedString<T0>(T0 text, int totalWidth, char key, int salt) where T0 : class
		{
			string result = null;
			if ((key ^ salt) - 102 == 0)
			{
				// The (string)(object) cast throws if the argument is not actually a string.
				result = ((string)(object)text).PadLeft(totalWidth);
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static double ToDoubleValue<T0>(T0 value, int key, short salt)
		{
			double result = 0.26820752878798204;
			if ((key ^ salt) - 55 == 0)
			{
				result = Extensions.ConvertToDouble((object)value);
			}
			return result;
		}

        [System.Security.SecuritySafeCritical]
        internal static string FormatGuid<T0>(ref Guid guid, T0 format, short key, char salt) where T0 : class
        {
            string result = null;
            if ((salt ^ key) - 25 == 0)
            {
                result = guid.ToString((string)(object)format);
            }
            return result;
        }

		[System.Security.SecuritySafeCritical]
		internal static int GetHourPart(ref DateTime time, char key, char salt)
		{
			int hour = 1;
			if ((key ^ salt) - 106 == 0)
			{
				hour = time.Hour;
			}
			return hour;
		}

		[System.Security.SecuritySafeCritical]
		internal static RestSharp.IRestRequest AddRequestHeader<T0,T1,T2>(T0 request, T1 name, T2 value, char key, short salt) where T0 : RestRequest where T1 : class where T2 : class
		{
			IRestRequest result = null;
			if ((key ^ salt) - 63 == 0)
			{
				// Name and value pass through the same cast to string, so both must be strings or
				// null.
				result = ((RestRequest)request).AddHeader((string)(object)name, (string)(object)value);
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetEndPointPort<T0>(T0 endPoint, short key, char salt) where T0 : IPEndPoint
		{
			int port = 5;
			if ((key ^ salt) - 124 == 0)
			{
				port = endPoint.Port;
			}
			return port;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetRectangleTop(ref Rectangle bounds, int salt, char key)
		{
			// On a failed check the salt argument itself is returned as the fallback.
			int top = salt;
			if ((key ^ salt) - 77 == 0)
			{
				top = bounds.Top;
			}
			return top;
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogErrorFormat<T0,T1,T2>(T0 logger, T1 format, T2 argument, char key, char salt) where T0 : zalneBex.Logger where T1 : class
		{
			if ((key ^ salt) - 68 == 0)
			{
				((zalneBex.Logger)logger).ErrorFormat((string)(object)format, (object)argument);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreGuidsEqual(Guid first, Guid second, short key, short salt)
		{
			bool result = true;
			if ((salt ^ key) - 127 == 0)
			{
				// Like the assembly wrapper, a passing check yields true when the two GUIDs
				// differ.
				result = first != second;
			}
			return result;
		}
    }
}
