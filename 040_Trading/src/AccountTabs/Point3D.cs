/*
 * Holds a point with three public coordinates and a culture-invariant text form, plus static
 * helpers that each forward a single call to a framework, grid or trading object. Each helper
 * takes two key arguments and does its work only when their XOR equals a fixed constant. On any
 * other key pair it returns a fixed fallback, null or default, or does nothing. The static
 * constructor registers a resource resolver once, before the first use of the type.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace AccountTabs
{
	internal sealed class Point3D
	{
		[SecuritySafeCritical]
		static Point3D()
		{
			// Runs once, before any static member or instance of the type is first used, so
			// registration happens before ToString or any helper runs.
			ResourceLoader.RegisterResourceResolver();
		}

		public override string ToString()
		{
			// Builds the text from a looked-up format string and the three coordinates; X and Y
			// get their format and culture from lookups, while Z uses the invariant culture
			// directly.
			return string.Format(ViewMetrics.ResolveString('M', 1, 839186758),
				this.X.ToString(EmbeddedResources.DecodeStringEntry(5, null, 1020558361), (IFormatProvider)BarFeedSession.GetInvariantCulture('¦', 129)),
				this.Y.ToString(EmbeddedResources.DecodeStringEntry(8, null, 1020558356), (IFormatProvider)BarFeedSession.GetInvariantCulture('ɡ', 582)),
				this.Z.ToString(EmbeddedResources.DecodeStringEntry(8, null, 1020558356), CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Public mutable fields, so ToString reflects whatever values they hold at call time.
		/// </summary>
		public double X;

		public double Y;

		public double Z;

		[SecuritySafeCritical]
		internal static int GetLuminanceBucket(Color color, short key1, int key2)
		{
			// The gate passes only when key2 XOR key1 is 37, for example key1 = 5 and key2 = 32
			// (000101 ^ 100000 = 100101 = 37); any other pair yields 1 instead of a luminance.
			if ((key2 ^ key1) - 37 == 0)
			{
				return calneVo.Extensions.Luminance(color);
			}
			return 1;
		}

		[SecuritySafeCritical]
		internal static bool IsControlUsable<T0>(T0 control, char key1, char key2) where T0 : Control
		{
			// The key XOR minus 99 picks the check: 99 reads Visible, 100 or 102 read IsDisposed,
			// 101 calls Focus, which moves input focus as a side effect, 103 reads Disposing, and
			// any other value returns true.
			switch ((key2 ^ key1) - 99)
			{
				case 0:
					return control.Visible;
				case 1:
				case 3:
					return control.IsDisposed;
				case 2:
					return control.Focus();
				case 4:
					return control.Disposing;
				default:
					return true;
			}
		}

		[SecuritySafeCritical]
		internal static bool IsBlankText<T0>(T0 text, short key1, short key2) where T0 : class
		{
			// Short-circuits, so the string test runs only when the keys XOR to 56; a non-string
			// argument makes the cast throw InvalidCastException, while null counts as blank.
			return (key2 ^ key1) - 56 == 0 && string.IsNullOrEmpty((string)(object)text);
		}

		[SecuritySafeCritical]
		internal static double GetInputValue<T0>(T0 input, short key1, char key2) where T0 : DoubleInput
		{
			// Only a key pair that XORs to 27 reads the input's Value; any other pair returns the
			// constant below.
			if ((key2 ^ key1) - 27 == 0)
			{
				return input.Value;
			}
			return 3.271386699987328;
		}

		[SecuritySafeCritical]
		internal static double GetBracketTakeProfitAmount<T0>(T0 parameters, int key1, short key2) where T0 : ChartOrderParameters
		{
			if ((key2 ^ key1) - 90 == 0)
			{
				return parameters.BracketTakeProfitPriceAmount;
			}
			return 2.8991453990484364;
		}

		[SecuritySafeCritical]
		internal static double AbsoluteValue(double value, char key1, char key2)
		{
			// XOR is commutative, so the key order makes no difference; a mismatch returns the
			// value unchanged, sign included.
			if ((key1 ^ key2) - 46 == 0)
			{
				return Math.Abs(value);
			}
			return value;
		}

		[SecuritySafeCritical]
		internal static Tick LookupCachedTick<T0>(T0 key, int key1, char key2) where T0 : class
		{
			if ((key1 ^ key2) - 56 == 0)
			{
				// The cached object is cast to Tick, so an entry of an incompatible type throws
				// InvalidCastException here.
				return (Tick)TickCache.GetCacheDataByKey((string)(object)key);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, char key1, int key2) where T0 : VisualControlBase
		{
			if ((key2 ^ key1) - 75 == 0)
			{
				return control.BackgroundStyle;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static Control.ControlCollection GetControlCollection<T0>(T0 control, char key1, char key2) where T0 : Control
		{
			if ((key2 ^ key1) - 36 == 0)
			{
				return control.Controls;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static int AddGridColumn<T0, T1>(T0 columns, T1 column, char key1, int key2) where T0 : GridColumnCollection where T1 : GridColumn
		{
			if ((key1 ^ key2) - 71 == 0)
			{
				// Returns the index that Add reports; a mismatched pair returns 7 without adding
				// the column.
				return columns.Add(column);
			}
			return 7;
		}

		[SecuritySafeCritical]
		internal static void SetGradientColors<T0>(T0 colorTable, Color[] colors, int key1, char key2) where T0 : SuperTabLinearGradientColorTable
		{
			if ((key2 ^ key1) - 71 == 0)
			{
				// Replaces the table's color array with the given reference; a mismatch leaves the
				// table unchanged.
				colorTable.Colors = colors;
			}
		}

		[SecuritySafeCritical]
		internal static void SetItemTag<T0, T1>(T0 item, T1 tag, short key1, int key2) where T0 : BaseItem
		{
			if ((key1 ^ key2) - 15 == 0)
			{
				item.Tag = tag;
			}
		}

		[SecuritySafeCritical]
		internal static IEnumerator GetItemEnumerator<T0>(T0 collection, short key1, int key2) where T0 : CollectionBase
		{
			if ((key1 ^ key2) - 59 == 0)
			{
				return collection.GetEnumerator();
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void AddSubItems<T0>(T0 subItems, BaseItem[] items, short key1, int key2) where T0 : SubItemsCollection
		{
			if ((key2 ^ key1) - 46 == 0)
			{
				subItems.AddRange(items);
			}
		}

		[SecuritySafeCritical]
		internal static void ConfigureMultiSelect<T0>(T0 panel, bool value, short key1, int key2) where T0 : GridPanel
		{
			// The key XOR minus 6 selects which panel property receives value: 6 sets MultiSelect,
			// 7 sets ShowTreeLines, and any other value changes nothing.
			switch ((key1 ^ key2) - 6)
			{
				case 0:
					panel.MultiSelect = value;
					break;
				case 1:
					panel.ShowTreeLines = value;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 panel, int key1, short key2) where T0 : GridPanel
		{
			if ((key1 ^ key2) - 122 == 0)
			{
				return panel.DefaultVisualStyles;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetFilteringEnabled<T0>(T0 column, Tbool value, short key1, short key2) where T0 : GridColumn
		{
			if ((key2 ^ key1) - 94 == 0)
			{
				column.EnableFiltering = value;
			}
		}

		[SecuritySafeCritical]
		internal static Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, short key1, int key2) where T0 : Delegate where T1 : Delegate
		{
			if ((key2 ^ key1) - 126 == 0)
			{
				// Delegates are immutable, so the caller must keep the returned delegate, which is
				// null when nothing remains after the removal.
				return Delegate.Remove(source, value);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static int GetTextLength<T0>(T0 text, char key1, short key2) where T0 : class
		{
			if ((key2 ^ key1) - 89 == 0)
			{
				// A null text throws NullReferenceException; a mismatched pair returns 6.
				return ((string)(object)text).Length;
			}
			return 6;
		}

		[SecuritySafeCritical]
		internal static void SetRejectedReason<T0, T1>(T1 order, T0 reason, int key1, short key2) where T0 : class where T1 : RealMarketOrder
		{
			if ((key2 ^ key1) - 39 == 0)
			{
				order.RejectedReason = (string)(object)reason;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBoolValue<T0>(T0 flag, bool value, short key1, char key2) where T0 : ThreadSafeBool
		{
			if ((key1 ^ key2) - 56 == 0)
			{
				flag.Value = value;
			}
		}

		[SecuritySafeCritical]
		internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, char key1, short key2) where T0 : class where T1 : class where T2 : class
		{
			if ((key1 ^ key2) - 113 == 0)
			{
				// Replace throws when oldValue is null or empty, so callers must pass a non-empty
				// search string.
				return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static bool IsOrderPending<T0>(T0 order, int key1, int key2) where T0 : RealMarketOrder
		{
			return (key1 ^ key2) - 4 == 0 && order.IsPending;
		}

		[SecuritySafeCritical]
		internal static bool IsNotEqual<T0, T1>(T1 left, T0 right, char key1, int key2) where T0 : class where T1 : class
		{
			// Both operands are cast to string, so != compares text content rather than
			// references.
			return (key2 ^ key1) - 35 == 0 && (string)(object)left != (string)(object)right;
		}

		[SecuritySafeCritical]
		internal static Guid CreateNewGuid(char key1, char key2)
		{
			if ((key1 ^ key2) - 51 == 0)
			{
				// A mismatched pair returns the default Guid rather than a newly generated one.
				return Guid.NewGuid();
			}
			return default(Guid);
		}

		[SecuritySafeCritical]
		internal static SymbolSelection GetSymbolSelection<T0>(T0 order, int key1, short key2) where T0 : SingleRealMarketOrder
		{
			if ((key2 ^ key1) - 78 == 0)
			{
				return order.Symbol;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static char GetCharAt<T0>(T0 text, int index, short key1, short key2) where T0 : class
		{
			if ((key2 ^ key1) - 57 == 0)
			{
				// An index outside the string throws IndexOutOfRangeException.
				return ((string)(object)text)[index];
			}
			return 'È';
		}

		[SecuritySafeCritical]
		internal static void LogError<T0, T1, T2, T3>(T2 logger, T0 format, T1 arg0, T3 arg1, short key1, char key2) where T0 : class where T2 : Logger
		{
			if ((key2 ^ key1) - 30 == 0)
			{
				// Passes exactly two format arguments to ErrorFormat; a mismatched pair logs
				// nothing.
				logger.ErrorFormat((string)(object)format, arg0, arg1);
			}
		}
	}
}
