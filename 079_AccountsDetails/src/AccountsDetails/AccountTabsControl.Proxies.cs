/*
 * Provides static helpers for the account tabs control. LookupString rebuilds text from the shared
 * EncodedData and KeyTable arrays and stores it in StringCache, while the other generic methods
 * each forward to one member of a WinForms, DotNetBar, data-reader, task or DataFeed object. On
 * the string path, a slot and a header are read from EncodedData and the characters are decoded,
 * so later calls for the same slot return the cached instance. EncodedData, KeyTable and
 * StringCache are shared static arrays that must be set before any call. ApplyControlText is the
 * only forwarder that branches on its extra arguments.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace AccountsDetails
{
	internal sealed partial class AccountTabsControl : DataFeed.AccountsDetailsControl
	{
		internal static string LookupString(string text, int key1, int key2, Assembly assembly)
		{
			// The start offset into EncodedData comes from both keys XORed with a fixed constant,
			// so a given key pair always selects the same entry.
			int index = key2 ^ 1658871109 ^ key1;
			char[] data = (char[])EncodedData;
			int slot = data[index];
			// The cache slot is the XOR of the entry's first and third characters; the second
			// holds the header.
			slot = data[index + 2] ^ slot;

			string[] cache = (string[])StringCache;
			string cached = cache[slot];
			// A non-null cache entry means this slot was already decoded, so it is returned
			// without reading the data again.
			if (cached != null)
				return cached;

			char[] keyChars = (char[])KeyTable;
			int position = index;
			var builder = new StringBuilder();
			char mask = data[position];
			int header = data[position + 1] ^ mask;
			position += 3;
			// Length packs header bits 0–4 with bits 6–15 shifted down one, and bit 5 is a flag;
			// for example, header 69 gives 5 | 32 = 37 with the flag clear.
			int length = header & 31 | (header & 65472) >> 1;
			// With the flag set, the header length moves up 15 bits and the next masked character
			// is ORed in below it.
			if ((header & 32) != 0)
				length = length << 15 | data[position++] ^ mask;

			int keyLength = keyChars.Length;
			// Characters are read backwards from the end of the run, each unmasked with the entry
			// mask and a KeyTable character at (i + position + 17) modulo the table length.
			for (int i = 1; i <= length; i++)
				builder.Append((char)(mask ^ data[position + length - i] ^ keyChars[(i + position + 17) % keyLength]));

			string result = builder.ToString();
			cache[slot] = result;
			return result;
		}

		[SecuritySafeCritical]
		internal static void SetThreadSafeValue<TFlag>(TFlag flag, bool value, short key1, short key2) where TFlag : calneVo.ThreadSafeBool
		{
			flag.Value = value;
		}

		[SecuritySafeCritical]
		internal static zalneBex.Logger GetDfZenvirelLogger(short key1, int key2)
		{
			return zalneBex.Logger.DFZenvirel;
		}

		[SecuritySafeCritical]
		internal static bool IsColumnNull<TReader>(TReader reader, int ordinal, char key1, short key2) where TReader : DbDataReader
		{
			return reader.IsDBNull(ordinal);
		}

		[SecuritySafeCritical]
		internal static Control.ControlCollection GetControls<TControl>(TControl control, char key1, char key2) where TControl : Control
		{
			return control.Controls;
		}

		[SecuritySafeCritical]
		internal static ComboBox.ObjectCollection GetItems<TComboBox>(TComboBox comboBox, short key1, short key2) where TComboBox : ComboBoxEx
		{
			return comboBox.Items;
		}

		[SecuritySafeCritical]
		internal static void ApplyControlText<TControl, TText>(TControl control, TText text, short selector1, int selector2) where TControl : Control where TText : class
		{
			// XORing the selectors and subtracting 50 picks the property: 0 sets Text, 1 sets
			// Name, and any other result changes nothing. For example, 51 and 0 give 1 and set
			// Name.
			switch ((selector1 ^ selector2) - 50)
			{
				case 0:
					// The cast through object throws InvalidCastException when text is not a
					// string.
					control.Text = (string)(object)text;
					break;
				case 1:
					control.Name = (string)(object)text;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static void RemoveSubItem<TItems, TItem>(TItems items, TItem item, short key1, short key2) where TItems : SubItemsCollection where TItem : BaseItem
		{
			items.Remove(item);
		}

		[SecuritySafeCritical]
		internal static Color GetBackColor<TControl>(TControl control, char key1, int key2) where TControl : Control
		{
			return control.BackColor;
		}

		[SecuritySafeCritical]
		internal static DateTime GetDatePart(ref DateTime value, short key1, short key2)
		{
			// Date keeps the day and sets the time of day to midnight.
			return value.Date;
		}

		[SecuritySafeCritical]
		internal static GridRow GetGridRow<TArgs>(TArgs args, int key1, short key2) where TArgs : GridVirtualRowEventArgs
		{
			return args.GridRow;
		}

		[SecuritySafeCritical]
		internal static void SetStyle<TControl>(TControl control, eDotNetBarStyle style, short key1, short key2) where TControl : PopupItemControl
		{
			control.Style = style;
		}

		[SecuritySafeCritical]
		internal static DataFeed.OrderRequest GetRequest<TOrder>(TOrder order, char key1, int key2) where TOrder : DataFeed.SingleRealMarketOrder
		{
			return order.Request;
		}

		[SecuritySafeCritical]
		internal static DataFeed.BrokerOrderParameters CreateBrokerParametersCopy<TParameters>(TParameters parameters, int key1, int key2) where TParameters : DataFeed.BrokerOrderParameters
		{
			return DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(parameters);
		}

		[SecuritySafeCritical]
		internal static Task CreateDelayTask(int milliseconds, char key1, int key2)
		{
			// The task is returned unawaited, so the caller decides whether to wait on it.
			return Task.Delay(milliseconds);
		}

		[SecuritySafeCritical]
		internal static void SetAccountString<TAccount, TParameters>(TParameters parameters, TAccount account, char key1, char key2) where TAccount : class where TParameters : DataFeed.BrokerOrderParameters
		{
			// As in ApplyControlText, this cast fails at run time when account is not a string.
			parameters.AccountString = (string)(object)account;
		}

		[SecuritySafeCritical]
		internal static void LogDebug<TLogger, TMessage>(TLogger logger, TMessage message, short key1, char key2) where TLogger : zalneBex.Logger
		{
			logger.Debug(message);
		}
	}
}
