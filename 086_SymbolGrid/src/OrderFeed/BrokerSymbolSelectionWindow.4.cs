/*
 * Resolves strings from shared character tables, caching each result, and forwards calls to single
 * members of user info, DotNetBar items and styles, list controls, grid panels, assemblies and the
 * symbol-creation form. The two resolvers derive a table position from their arguments and read a
 * cache slot from it. They call DecodeString only when that slot is empty, then store the result
 * so later calls for the same slot return it directly. Most other methods ignore their trailing
 * key parameters, while PickStatusColor and ApplyElementStyleBorder use them to choose a branch.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;

namespace OrderFeed
{
	internal sealed partial class BrokerSymbolSelectionWindow : SymbolSelectionWindow
	{
		internal static string ResolveCachedStringA(Type owner, int first, int second)
		{
			int position = second ^ 548266773 ^ first;
			char[] encoded = (char[])charTableB;
			// The cache slot is the XOR of the characters at position and position + 2, so
			// argument sets that reach the same position share one cached string.
			int index = encoded[position] ^ encoded[position + 2];
			string cached = ((string[])stringCacheA)[index];
			if (cached != null)
			{
				return cached;
			}
			string decoded = DecodeString(encoded, (char[])charTableA, position);
			((string[])stringCacheA)[index] = decoded;
			return decoded;
		}

		internal static string ResolveCachedStringB(int first, char second, int third)
		{
			int position = third ^ 275942027 ^ first;
			char[] encoded = (char[])charTableD;
			int index = encoded[position] ^ encoded[position + 2];
			string cached = ((string[])stringCacheB)[index];
			if (cached != null)
			{
				return cached;
			}
			// Same steps as ResolveCachedStringA, but reading charTableD, keyed by charTableC and
			// cached in stringCacheB.
			string decoded = DecodeString(encoded, (char[])charTableC, position);
			((string[])stringCacheB)[index] = decoded;
			return decoded;
		}

		private static string DecodeString(char[] encoded, char[] key, int position)
		{
			StringBuilder builder = new StringBuilder();
			char mask = encoded[position];
			int header = encoded[position + 1] ^ mask;
			position += 3;
			// The length joins bits 0–4 with bits 6–15 shifted down one place, dropping bit 5; for
			// example, header 69 gives 5 | 64 >> 1 = 37.
			int length = header & 31 | (header & 65472) >> 1;
			if ((header & 32) != 0)
			{
				// When bit 5 of the header is set, one more masked character extends the length by
				// 15 bits.
				length = length << 15 | encoded[position++] ^ mask;
			}
			int keyLength = key.Length;
			for (int i = 1; i <= length; i++)
			{
				// The data is read backwards from its last character, and each character is
				// unmasked and XORed with a key character chosen cyclically.
				builder.Append((char)(mask ^ encoded[position + length - i] ^ key[(i + position + 17) % keyLength]));
			}
			return builder.ToString();
		}

		internal static int GetSymbolManagerSlot(short keyA, char keyB)
		{
			return calneVo.UserInfo.SymbolManagerID;
		}

		internal static Color PickStatusColor(int keyA, short keyB)
		{
			// A result of 0 gives Transparent, 1 gives Control and 2 gives Green; any other value
			// returns the default empty Color.
			switch ((keyA ^ keyB) - 33)
			{
				case 0:
					return Color.Transparent;
				case 1:
					return SystemColors.Control;
				case 2:
					return Color.Green;
				default:
					return default(Color);
			}
		}

		internal static SuperTabLinearGradientColorTable GetGradientColorTable<T0>(T0 colorTable, short keyA, short keyB) where T0 : SuperTabColorTable
		{
			return colorTable.Background;
		}

		internal static int AddSubItemIndex<T0, T1>(T0 items, T1 item, short keyA, short keyB) where T0 : SubItemsCollection where T1 : BaseItem
		{
			return items.Add(item);
		}

		internal static void RemoveSubItem<T0, T1>(T0 items, T1 item, short keyA, short keyB) where T0 : SubItemsCollection where T1 : BaseItem
		{
			items.Remove(item);
		}

		internal static bool AreOrderParametersEqual<T0, T1>(T1 left, T0 right, char keyA, char keyB) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
		{
			// Returns true when the two objects differ under the != operator of
			// BrokerOrderParameters.
			return (BrokerOrderParameters)left != (BrokerOrderParameters)right;
		}

		internal static void ApplyElementStyleBorder<T0>(T0 style, int value, char keyA, short keyB) where T0 : ElementStyle
		{
			// A result of 0 sets the gradient angle and 1 sets the left border width; any other
			// value leaves the style unchanged.
			switch ((keyB ^ keyA) - 90)
			{
				case 0:
					style.BackColorGradientAngle = value;
					break;
				case 1:
					style.BorderLeftWidth = value;
					break;
			}
		}

		internal static void SetListFormattingEnabled<T0>(T0 control, bool enabled, short keyA, short keyB) where T0 : ListControl
		{
			control.FormattingEnabled = enabled;
		}

		internal static string GetAssemblyLocation<T0>(T0 assembly, short keyA, char keyB) where T0 : Assembly
		{
			return assembly.Location;
		}

		internal static bool IsAdminUser(int keyA, char keyB)
		{
			return calneVo.UserInfo.Admin;
		}

		internal static void SetGridFiltering<T0>(T0 panel, bool enabled, int keyA, int keyB) where T0 : GridPanel
		{
			panel.EnableFiltering = enabled;
		}

		internal static bool IsSameValue<T0, T1>(T0 left, T1 right, short keyA, int keyB) where T0 : class where T1 : class
		{
			// Both arguments are cast to string, so a non-string argument throws
			// InvalidCastException, and the comparison is by string value.
			return (string)(object)left == (string)(object)right;
		}

		internal static void SetProgressMessage<T0, T1>(T1 form, T0 message, short keyA, short keyB) where T0 : class where T1 : FrmSymbolsCreation
		{
			form.SetMessage((string)(object)message);
		}

		internal static void ReportProgress<T0>(T0 form, int current, int total, short keyA, int keyB) where T0 : FrmSymbolsCreation
		{
			form.NotifyProgress(current, total);
		}
	}
}
