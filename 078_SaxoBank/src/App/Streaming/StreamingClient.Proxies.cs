/*
 * Adds a string decoder and a set of generic wrappers to StreamingClient. DecodeString turns two
 * integers into an offset into lookupTable, reads a masked header there and rebuilds the text by
 * XOR with keyChars. It caches the result in EmptyTable so later calls that reach the same slot
 * return at once. Most wrappers make one property set or library call only when their two key
 * arguments XOR to a fixed constant; otherwise they do nothing or return a default. ConfigureTree
 * instead picks one of two properties.
 */
namespace App.Streaming {
	using DataFeed;
	using DevComponents.AdvTree;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.SuperGrid;
	using Newtonsoft.Json;
	using RestSharp;
	using SaxoBank;
	using System;
	using System.Collections.Concurrent;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Security;
	using System.Text;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using WebSocketSharp;


	internal sealed partial class StreamingClient : IDisposable {
		internal static string DecodeString(Assembly assembly, Type type, int key1, int key2) {
			// Both keys must combine to a valid start in lookupTable, or the reads below go out of
			// range.
			// The table is not in the source, so no text is decoded.
			if (lookupTable == null) return "";
			// The same offset is reached by any key pair whose XOR with each other and with the
			// constant gives the same value, so the key order does not matter.
			int offset = key1 ^ 377742512 ^ key2;
			char[] data = (char[])lookupTable;
			// The cache slot comes from the first and third entries of the record, so two offsets
			// that give equal XORs share one cached string.
			int index = data[offset + 2] ^ data[offset];
			string[] cache = (string[])EmptyTable;
			string cached = cache[index];
			// On a cache hit nothing past the first three entries is read.
			if (cached != null) {
				return cached;
			}

			char[] key = (char[])keyChars;
			int position = offset;
			StringBuilder builder = new StringBuilder();
			char mask = data[position];
			int header = data[position + 1] ^ mask;
			position += 3;
			// Bit 5 (value 32) is taken out as a flag, and bits 6 to 15 shift down by one to close
			// the gap. For header 69 this gives 5 | 64 >> 1 = 37 characters, with the flag clear.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0) {
				// With the flag set, the 15-bit length becomes the high part and one more masked
				// entry supplies the low 15 bits. The text then starts one entry later.
				length = length << 15 | data[position++] ^ mask;
			}

			for (int i = 1; i <= length; i++) {
				// Entries are read from the end of the record backwards, so i = 1 takes the last
				// stored entry. The keyChars index also depends on position, so the same text
				// stored at another offset uses a different key stream.
				builder.Append((char)(mask ^ data[position + length - i] ^ key[(i + position + 17) % key.Length]));
			}

			string result = builder.ToString();
			// The cache write makes later calls for this slot skip decoding, even when they come
			// from a different offset.
			cache[index] = result;
			return result;
		}

		[SecuritySafeCritical]
		internal static void SelectTab<T0, T1>(T1 tabControl, T0 tab, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperTabItem
			where T1 : DevComponents.DotNetBar.SuperTabControl {
			if ((key1 ^ key2) == 62) {
				tabControl.SelectedTab = tab;
			}
		}

		[SecuritySafeCritical]
		internal static void SetGlobalItem<T0>(T0 item, bool value, char key1, char key2) where T0 : DevComponents.DotNetBar.BaseItem {
			if ((key2 ^ key1) == 109) {
				item.GlobalItem = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetRowHeight<T0>(T0 header, int value, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnHeader {
			if ((key2 ^ key1) == 43) {
				header.RowHeight = value;
			}
		}

		[SecuritySafeCritical]
		internal static string JoinStrings<T0>(T0 separator, string[] values, int key1, char key2) where T0 : class {
			if ((key2 ^ key1) == 127) {
				return string.Join(separator as string, values);
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static bool ValidateLogin<T0>(T0 loginControl, int key1, char key2) where T0 : DataFeed.LoginControl {
			if ((key2 ^ key1) == 77) {
				return loginControl.ValidateLoginParameters();
			}

			return false;
		}

		[SecuritySafeCritical]
		internal static void SetAutoSize<T0>(T0 control, bool value, short key1, int key2) where T0 : System.Windows.Forms.Control {
			if ((key2 ^ key1) == 53) {
				control.AutoSize = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity value, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
			if ((key2 ^ key1) == 97) {
				panel.SelectionGranularity = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetTag<T0, T1>(T1 node, T0 value, int key1, short key2) where T1 : DevComponents.AdvTree.Node {
			if ((key1 ^ key2) == 2) {
				node.Tag = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetEnabled<T0>(T0 control, bool value, short key1, int key2) where T0 : System.Windows.Forms.Control {
			if ((key1 ^ key2) == 19) {
				control.Enabled = value;
			}
		}

		[SecuritySafeCritical]
		internal static void ConfigureTree<T0, T1>(T1 tree, T0 value, char key1, char key2) where T0 : class where T1 : DevComponents.AdvTree.AdvTree {
			// A key XOR of 7 sets LicenseKey and 8 sets PathSeparator. Any other value changes
			// nothing.
			int selector = (key1 ^ key2) - 7;
			if (selector == 0) {
				// The value goes through "as string", so a non-string object is stored as null.
				tree.LicenseKey = value as string;
			} else if (selector == 1) {
				tree.PathSeparator = value as string;
			}
		}

		[SecuritySafeCritical]
		internal static void WaitTask<T0>(T0 task, int key1, int key2) where T0 : System.Threading.Tasks.Task {
			if ((key1 ^ key2) == 121) {
				task.Wait();
			}
		}

		[SecuritySafeCritical]
		internal static byte[] ToByteArray<T0>(T0 stream, int key1, short key2) where T0 : System.IO.MemoryStream {
			if ((key2 ^ key1) == 59) {
				return stream.ToArray();
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static void SetRequestFormat<T0>(T0 request, DataFormat value, int key1, int key2) where T0 : RestSharp.RestRequest {
			if ((key1 ^ key2) == 73) {
				request.RequestFormat = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetFilledDateTime<T0>(T0 order, DateTime value, char key1, short key2) where T0 : DataFeed.RealMarketOrder {
			if ((key2 ^ key1) == 23) {
				order.FilledDateTime = value;
			}
		}

		[SecuritySafeCritical]
		internal static string FormatString<T0>(T0 format, object[] args, int key1, int key2) where T0 : class {
			if ((key2 ^ key1) == 74) {
				return string.Format(format as string, args);
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static bool TryParseInt<T0>(T0 text, ref int result, int key1, int key2) where T0 : class {
			if ((key1 ^ key2) == 113) {
				return int.TryParse(text as string, out result);
			}

			// When the keys do not match, this returns true without parsing and leaves result as
			// the caller passed it.
			return true;
		}

		[SecuritySafeCritical]
		internal static void SetAccount<T0, T1>(T1 parameters, T0 account, short key1, char key2) where T0 : class where T1 : DataFeed.BrokerOrderParameters {
			if ((key1 ^ key2) == 102) {
				// As in ConfigureTree, an account that is not a string is set as null.
				parameters.Account = account as string;
			}
		}
	}
}
