/*
 * Supplies FeedSession with a holder for a titled list of DataFeed bars with a busy flag, a cache
 * class with a shared instance and static delegate slots, and a set of static helpers that each
 * cast generic arguments to concrete types and forward to one framework call. The calls cover
 * string splitting and replacing, exact date parsing, Path.Combine, Monitor.Enter, Math.Max and
 * WinForms or DotNetBar property access. ReplaceOrJoin, ApplyGridOptions and GetColor choose their
 * operation from the XOR of their two key arguments minus an offset, and do nothing or return null
 * outside that range. CallbackCache registers a resource resolver in its static constructor before
 * building the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace App.SymbolSelection
{
	internal sealed partial class FeedSession : IDisposable
	{
		/// <summary>
		/// Bars is a public field, so callers may replace or share the list itself, not just its
		/// contents.
		/// </summary>
		internal sealed class ByteTable
		{
			public string Title
			{
				get
				{
					return title;
				}
				set
				{
					// The test checks the stored title, not the incoming value, so whether an
					// assignment takes effect depends on what was stored before; when the test
					// fails the new value is dropped without error.
					if (SubscriptionManager.IsNullOrEmptyValue(title, 'ː', '˭'))
					{
						title = value;
					}
				}
			}

			public List<DataFeed.Bar> Bars = new List<DataFeed.Bar>();

			/// <summary>
			/// Readonly fixes only the reference; the flag's value still changes, for example
			/// through SetFlag.
			/// </summary>
			public readonly ThreadSafeBool BusyFlag = new ThreadSafeBool(false);

			private string title = string.Empty;
		}

		[Serializable]
		private sealed partial class CallbackCache
		{
			[SecuritySafeCritical]
			static CallbackCache()
			{
				// The static constructor runs once, on first use of the class, so registration
				// always precedes creation of the shared instance.
				SubscriptionManager.RegisterResourceResolver();
				CallbackTargets = new CallbackCache();
			}

			public CallbackCache()
			{
			}

			/// <summary>
			/// Each To method returns its fixed state whatever key and state it gets, and each
			/// KeepTable returns its table unchanged; their signatures match the StateUpdate and
			/// TableUpdate delegate types.
			/// </summary>
			internal CacheState ToFailed(string key, CacheState state)
			{
				return CacheState.Failed;
			}

			internal ByteTable KeepTable(string key, ByteTable table)
			{
				return table;
			}

			internal CacheState ToLoaded(string key, CacheState state)
			{
				return CacheState.Loaded;
			}

			internal ByteTable KeepTable2(string key, ByteTable table)
			{
				return table;
			}

			internal CacheState ToLoading(string key, CacheState state)
			{
				return CacheState.Loading;
			}

			internal ByteTable KeepTable3(string key, ByteTable table)
			{
				return table;
			}

			internal CacheState ToPending(string key, CacheState state)
			{
				return CacheState.Pending;
			}

			internal ByteTable KeepTable4(string key, ByteTable table)
			{
				return table;
			}

			public static readonly CallbackCache CallbackTargets;

			/// <summary>
			/// These delegate fields have no initializers and the static constructor does not set
			/// them, so they start null until assigned.
			/// </summary>
			public static Func<string, CacheState, CacheState> StateUpdate1;

			public static Func<string, ByteTable, ByteTable> TableUpdate1;

			public static Func<string, CacheState, CacheState> StateUpdate2;

			public static Func<string, ByteTable, ByteTable> TableUpdate2;

			public static Func<string, CacheState, CacheState> StateUpdate3;

			public static Func<string, ByteTable, ByteTable> TableUpdate3;

			public static Func<string, CacheState, CacheState> StateUpdate4;

			public static Func<string, ByteTable, ByteTable> TableUpdate4;

			public static Func<string, CacheState, CacheState> StateUpdate5;

			public static Func<string, ByteTable, ByteTable> TableUpdate5;

			public static Func<string, List<DataFeed.SymbolSelection>, List<DataFeed.SymbolSelection>> SelectionListUpdate;

			public static Func<string, OptionChain, OptionChain> OptionChainUpdate;

			public static Func<string, Tuple<DataFeed.SymbolSelection, bool>, Tuple<DataFeed.SymbolSelection, bool>> SelectionTupleUpdate;

			public static Func<string, OptionChain, OptionChain> OptionChainUpdate2;
		}

		[SecuritySafeCritical]
		internal static void AcquireLock<T0>(T0 lockObject, ref bool lockTaken, char key1, char key2)
		{
			// lockTaken must be false on entry or Monitor.Enter throws; when it comes back true
			// the caller owns the lock and must release it with Monitor.Exit.
			Monitor.Enter(lockObject, ref lockTaken);
		}

		[SecuritySafeCritical]
		internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, short key1, short key2) where T0 : class
		{
			// A null text reaches Split as null and throws NullReferenceException; a non-string
			// argument fails the cast with InvalidCastException.
			return ((string)(object)text).Split(separators, options);
		}

		[SecuritySafeCritical]
		internal static string ReplaceOrJoin<T0, T1, T2>(T2 first, T0 second, T1 third, int key1, int key2) where T0 : class where T1 : class where T2 : class
		{
			// For example key1 = 16 and key2 = 3 give 16 ^ 3 = 19, so case 0 and Replace; an XOR
			// of 20 selects the three-part path join, and any other value returns null.
			switch ((key2 ^ key1) - 19)
			{
			case 0:
				return ((string)(object)first).Replace((string)(object)second, (string)(object)third);
			case 1:
				return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
			default:
				return null;
			}
		}

		[SecuritySafeCritical]
		internal static bool TryParseDate<T0, T1, T2>(T2 text, T1 format, T0 provider, DateTimeStyles styles, ref DateTime result, int key1, char key2) where T0 : IFormatProvider where T1 : class where T2 : class
		{
			// On failure TryParseExact sets result to DateTime.MinValue, so the ref argument is
			// overwritten either way.
			return DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out result);
		}

		[SecuritySafeCritical]
		internal static char GetCharAt<T0>(T0 text, int index, int key1, int key2) where T0 : class
		{
			// An index outside the string throws IndexOutOfRangeException.
			return ((string)(object)text)[index];
		}

		[SecuritySafeCritical]
		internal static string CombinePath<T0, T1, T2, T3>(T2 path1, T3 path2, T0 path3, T1 path4, short key1, char key2) where T0 : class where T1 : class where T2 : class where T3 : class
		{
			// Path.Combine discards earlier parts when a later one is rooted, so an absolute path4
			// yields path4 alone.
			return Path.Combine((string)(object)path1, (string)(object)path2, (string)(object)path3, (string)(object)path4);
		}

		[SecuritySafeCritical]
		internal static void SetFlag<T0>(T0 flag, bool value, int key1, char key2) where T0 : ThreadSafeBool
		{
			flag.Value = value;
		}

		[SecuritySafeCritical]
		internal static double PickMax(double first, double second, short key1, int key2)
		{
			// Math.Max returns NaN if either argument is NaN.
			return Math.Max(first, second);
		}

		[SecuritySafeCritical]
		internal static System.Drawing.Font GetFont<T0>(T0 control, int key1, short key2) where T0 : Control
		{
			return control.Font;
		}

		[SecuritySafeCritical]
		internal static void ApplyGridOptions<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel
		{
			// An XOR of 117 to 122 maps to cases 0 to 5; for example 118 gives case 1 and sets
			// MultiSelect, while values outside that range leave the panel untouched.
			switch ((key1 ^ key2) - 117)
			{
			case 0:
				panel.ShowRowHeaders = value;
				break;
			case 1:
				panel.MultiSelect = value;
				break;
			case 2:
				panel.ShowTreeButtons = value;
				break;
			case 3:
				panel.ShowTreeLines = value;
				break;
			case 4:
				panel.AllowRowHeaderResize = value;
				break;
			case 5:
				panel.AllowRowResize = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetEnabled<T0>(T0 control, bool value, int key1, short key2) where T0 : Control
		{
			control.Enabled = value;
		}

		[SecuritySafeCritical]
		internal static ColorEx GetColor<T0>(T0 style, char key1, char key2) where T0 : ItemStyle
		{
			// An XOR of 53 reads BackColor1, 54 reads BorderColor, and any other value returns
			// null, which callers must handle.
			switch ((key1 ^ key2) - 53)
			{
			case 0:
				return style.BackColor1;
			case 1:
				return style.BorderColor;
			default:
				return null;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBorder<T0>(T0 style, eBorderType borderType, short key1, int key2) where T0 : ItemStyle
		{
			style.Border = borderType;
		}

		[SecuritySafeCritical]
		internal static ElementStyle GetElementStyle<T0>(T0 textBox, short key1, char key2) where T0 : TextBoxX
		{
			return textBox.Border;
		}
	}
}
