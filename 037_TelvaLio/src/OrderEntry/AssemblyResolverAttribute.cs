/*
 * Serves encoded strings and thin call wrappers from one static class, and hooks a resource
 * resolver into the application domain once. Each of the three decode methods XORs its integer
 * arguments into a start index in its own char table and reads a cache slot from that table. On a
 * cache miss it decodes the entry with DecodeEntry and its own key, then stores the result in that
 * slot. The generic wrappers forward straight to .NET, SignalR or Json.NET calls; their trailing
 * check arguments are never read.
 */
using System;
using System.Text;

using calneVo;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;

namespace OrderEntry {
	internal sealed partial class AssemblyResolverAttribute : Attribute {
		/// <summary>
		/// Set under the type lock, so later calls to AttachResourceResolver return early without
		/// locking.
		/// </summary>
		private static bool resolverAttached;
		private static readonly Array primaryKey;
		private static readonly Array primaryData;
		private static readonly object primaryCache;
		private static readonly Array secondaryKey;
		private static readonly Array secondaryData;
		private static readonly object secondaryCache;
		private static readonly Array tertiaryKey;
		private static readonly object tertiaryData;
		private static readonly object tertiaryCache;

		/// <summary>
		/// Casts the result of ResolveEmbeddedResource, so that call must return an Assembly or
		/// null, or the cast throws.
		/// </summary>
		internal static System.Reflection.Assembly ResolveResourceAssembly(object sender, ResolveEventArgs args) {
			return (System.Reflection.Assembly) ResolveEmbeddedResource(138, 8, "fa5965c6-6c4a-4795-8d95-c140fc3d7c2b", 66467, args);
		}

		[System.Security.SecuritySafeCritical]
		internal static void AttachResourceResolver() {
			// Unlocked fast path; the flag is checked again inside the lock so that two racing
			// threads cannot both subscribe the handler.
			if (resolverAttached) {
				return;
			}
			Type lockType = typeof(AssemblyResolverAttribute);
			Monitor.Enter(lockType);
			try {
				if (!resolverAttached) {
					resolverAttached = true;
					// A second subscription would run the resolver twice for each event; the flag
					// prevents that.
					AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ResolveResourceAssembly);
				}
			} finally {
				Monitor.Exit(lockType);
			}
		}

		internal static string DecodeString(int seed, char check, int mask) {
			char[] data = (char[]) primaryData;
			// The XOR of both arguments and the constant must land on an entry start, because
			// index + 2 is read next.
			int index = seed ^ 612440176 ^ mask;
			// Characters 0 and 2 of an entry XOR to its cache slot, so a repeat call for the same
			// index skips decoding.
			int slot = data[index] ^ data[index + 2];
			string cached = ((string[]) primaryCache)[slot];
			if (cached != null) {
				return cached;
			}
			string decoded = DecodeEntry(data, index, (char[]) primaryKey);
			((string[]) primaryCache)[slot] = decoded;
			return decoded;
		}

		internal static string DecodeStringKeyed(int seed, char check, int mask, string tag) {
			char[] data = (char[]) secondaryData;
			// Same lookup as DecodeString but over the secondary tables; tag is not read.
			int index = mask ^ 197283816 ^ seed;
			int slot = data[index] ^ data[index + 2];
			string cached = ((string[]) secondaryCache)[slot];
			if (cached != null) {
				return cached;
			}
			string decoded = DecodeEntry(data, index, (char[]) secondaryKey);
			((string[]) secondaryCache)[slot] = decoded;
			return decoded;
		}

		internal static string DecodeStringFromKey(string tag, int seed, string label, int mask) {
			char[] data = (char[]) tertiaryData;
			// Tertiary tables; tag and label are not read.
			int index = seed ^ 573628381 ^ mask;
			int slot = data[index] ^ data[index + 2];
			string cached = ((string[]) tertiaryCache)[slot];
			if (cached != null) {
				return cached;
			}
			string decoded = DecodeEntry(data, index, (char[]) tertiaryKey);
			((string[]) tertiaryCache)[slot] = decoded;
			return decoded;
		}

		private static string DecodeEntry(char[] data, int position, char[] key) {
			StringBuilder builder = new StringBuilder();
			// The first character is a salt XORed into the header, the optional extra length
			// character and every payload character.
			char salt = data[position];
			int header = data[position + 1] ^ salt;
			position += 3;
			// Bits 0–4 and 6–15 make up the length, and bit 5 flags an extra length character. For
			// header 69, 69 & 31 = 5 and (69 & 64) >> 1 = 32, so length = 37 and bit 5 is clear.
			int length = (header & 31) | ((header & 65472) >> 1);
			if ((header & 32) != 0) {
				length = (length << 15) | (data[position++] ^ salt);
			}
			for (int offset = 1; offset <= length; offset++) {
				// Reads the payload backwards: offset 1 takes the last character. The key index
				// uses the position after any length extension.
				builder.Append((char) (salt ^ data[position + length - offset] ^ key[(offset + position + 17) % key.Length]));
			}
			return builder.ToString();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetThreadSafeFlag<TFlag>(TFlag flag, bool value, char check, short checkKey) where TFlag : calneVo.ThreadSafeBool {
			flag.Value = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static string ConcatPair<TSecond, TFirst>(TFirst first, TSecond second, short check, int checkKey) where TSecond : class where TFirst : class {
			return string.Concat(first as string, second as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool CompareStrings<TFirst, TSecond>(TFirst first, TSecond second, int mode, int modeKey) where TFirst : class where TSecond : class {
			// For mode 85 and modeKey 5, 85 ^ 5 = 80, so case 0 compares for equality. Any code
			// other than 0 or 1 returns true.
			switch ((mode ^ modeKey) - 80) {
			case 0:
				// A non-string argument becomes null through as, and null equals only null.
				return (first as string) == (second as string);
			case 1:
				return (first as string) != (second as string);
			default:
				return true;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool CheckValidPrice(double price, short check, char checkKey) {
			return price.IsValidPrice();
		}

		[System.Security.SecuritySafeCritical]
		internal static Task InvokeHubMethodAsync<TConnection, TName>(TConnection connection, TName methodName, CancellationToken cancellationToken, short check, int checkKey) where TConnection : HubConnection where TName : class {
			return connection.InvokeAsync(methodName as string, cancellationToken);
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatText<TThird, TFirst, TSecond, TFormat>(TFormat format, TFirst first, TSecond second, TThird third, char check, int checkKey) where TFormat : class {
			// A format that is null or not a string throws ArgumentNullException from
			// String.Format.
			return String.Format(format as string, first, second, third);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool TryParseDate<TText>(TText text, ref DateTime result, char check, short checkKey) where TText : class {
			// When parsing fails, TryParse sets result to default(DateTime).
			bool parsed = DateTime.TryParse(text as string, out result);
			return parsed;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatDate<TFormat>(ref DateTime date, TFormat format, char check, short checkKey) where TFormat : class {
			return date.ToString(format as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static string SerializeToJson<TValue, TSettings>(TValue value, TSettings settings, char check, int checkKey) where TSettings : Newtonsoft.Json.JsonSerializerSettings {
			return JsonConvert.SerializeObject(value, settings);
		}

		[System.Security.SecuritySafeCritical]
		internal static Task DelayAsync(int milliseconds, short check, char checkKey) {
			return Task.Delay(milliseconds);
		}
	}
}
