/*
 * Static pass-through helpers that each read or set one property, or make one framework call, on
 * DotNetBar controls, grid parts, sockets, dates, paths, delegates or trading-order objects. Each
 * helper takes trailing char, short or int key arguments. All but two ignore them;
 * GetDecimalDigits and SetFillDetails XOR their pair to choose a branch. The static constructor
 * calls ValueHelpers.RegisterResourceResolver once, before any static member here runs. Two nested
 * classes only hold data: a panel and tab control pair, and a set of thread-safe feed fields.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
namespace Trading.Helpers;

internal sealed class ControlUtilities
{
	public double Ratio;

	public double Offset;

	public double Scale;

	public double Weight;

	public double Threshold;

	/// <summary>
	/// Runs once per AppDomain, before the first static call, so every helper below runs after the
	/// resolver registration.
	/// </summary>
	[SecuritySafeCritical]
	static ControlUtilities()
	{
		ValueHelpers.RegisterResourceResolver();
	}

	/// <summary>
	/// Takes the struct by ref and returns its CanvasColor field as it stands.
	/// </summary>
	[SecuritySafeCritical]
	internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, char key1, short key2)
	{
		return parameters.CanvasColor;
	}

	/// <summary>
	/// The cast through object throws InvalidCastException if T0 is not string; a null path passes
	/// the cast and File.Exists then returns false.
	/// </summary>
	[SecuritySafeCritical]
	internal static bool CheckFileExists<T0>(T0 path, short key1, char key2) where T0 : class
	{
		return File.Exists((string)(object)path);
	}

	[SecuritySafeCritical]
	internal static void ApplyResources<T0, T1, T2>(T0 manager, T2 target, T1 name, char key1, short key2) where T0 : ComponentResourceManager where T1 : class
	{
		manager.ApplyResources(target, (string)(object)name);
	}

	[SecuritySafeCritical]
	internal static double GetDoubleInputValue<T0>(T0 input, int key1, short key2) where T0 : DoubleInput
	{
		return input.Value;
	}

	[SecuritySafeCritical]
	internal static bool GetExpanded<T0>(T0 panel, char key1, char key2) where T0 : ExpandablePanel
	{
		return panel.Expanded;
	}

	/// <summary>
	/// Picks a branch from (key1 ^ key2) - 22. For example, key1 = 10 and key2 = 28 give 10 ^ 28 =
	/// 22, so case 0 delegates to calneVo.Extensions.GetDecimalDigits. A result of 1 returns the
	/// sign of value (-1, 0 or 1), and any other result returns 14.
	/// </summary>
	[SecuritySafeCritical]
	internal static int GetDecimalDigits(double value, short key1, int key2)
	{
		switch ((key1 ^ key2) - 22)
		{
		case 0:
			return calneVo.Extensions.GetDecimalDigits(value);
		case 1:
			return Math.Sign(value);
		default:
			return 14;
		}
	}

	[SecuritySafeCritical]
	internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, short key1, char key2) where T0 : ItemStyle
	{
		style.Alignment = alignment;
	}

	[SecuritySafeCritical]
	internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, char key1, int key2) where T0 : Control
	{
		control.AccessibleRole = role;
	}

	[SecuritySafeCritical]
	internal static void SetSize<T0>(T0 control, Size size, char key1, int key2) where T0 : Control
	{
		control.Size = size;
	}

	[SecuritySafeCritical]
	internal static void SetRowHeight<T0>(T0 header, int height, char key1, int key2) where T0 : GridColumnHeader
	{
		header.RowHeight = height;
	}

	[SecuritySafeCritical]
	internal static GridColumnCollection GetColumns<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
	{
		return panel.Columns;
	}

	[SecuritySafeCritical]
	internal static SubItemsCollection GetTabs<T0>(T0 tabControl, short key1, char key2) where T0 : SuperTabControl
	{
		return tabControl.Tabs;
	}

	[SecuritySafeCritical]
	internal static SuperTabControlBox GetControlBox<T0>(T0 tabControl, char key1, short key2) where T0 : SuperTabControl
	{
		return tabControl.ControlBox;
	}

	[SecuritySafeCritical]
	internal static void SetReadOnly<T0>(T0 container, bool readOnly, char key1, short key2) where T0 : GridContainer
	{
		container.ReadOnly = readOnly;
	}

	[SecuritySafeCritical]
	internal static void SetVisible<T0>(T0 element, bool visible, short key1, int key2) where T0 : GridElement
	{
		element.Visible = visible;
	}

	[SecuritySafeCritical]
	internal static void SetFilterMatchType<T0>(T0 panel, FilterMatchType matchType, char key1, int key2) where T0 : GridPanel
	{
		panel.FilterMatchType = matchType;
	}

	[SecuritySafeCritical]
	internal static GridFilter GetFilter<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
	{
		return panel.Filter;
	}

	[SecuritySafeCritical]
	internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
	{
		return panel.DefaultVisualStyles;
	}

	[SecuritySafeCritical]
	internal static TypeCode GetTypeCode<T0>(T0 type, short key1, int key2) where T0 : Type
	{
		// Type.GetTypeCode returns TypeCode.Empty for a null type, and returns the underlying
		// integral code for an enum type.
		return Type.GetTypeCode(type);
	}

	[SecuritySafeCritical]
	internal static DateTime GetDate(ref DateTime value, char key1, int key2)
	{
		// Drops the time of day to midnight and keeps the Kind of value.
		return value.Date;
	}

	[SecuritySafeCritical]
	internal static bool GetFilteringEnabled<T0>(T0 column, char key1, char key2) where T0 : GridColumn
	{
		return column.IsFilteringEnabled;
	}

	[SecuritySafeCritical]
	internal static string FormatValue<T0>(ref DateTime value, T0 format, int key1, char key2) where T0 : class
	{
		return value.ToString((string)(object)format);
	}

	[SecuritySafeCritical]
	internal static IEnumerable GetSelectedRows<T0>(T0 panel, short key1, int key2) where T0 : GridPanel
	{
		// The as cast yields null, not an exception, when SelectedRows does not implement
		// IEnumerable.
		return panel.SelectedRows as IEnumerable;
	}

	[SecuritySafeCritical]
	internal static Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, char key1, int key2) where T0 : Delegate where T1 : Delegate
	{
		// Returns null when value was the only entry in source's invocation list, and returns
		// source unchanged when value is not in it.
		return Delegate.Remove(source, value);
	}

	/// <summary>
	/// Selects the field from (key2 ^ key1) - 58. For example, key2 = 58 and key1 = 0 set
	/// FilledPrice; key1 = 1 gives 59 - 58 = 1 and sets FilledQuantity. Any other pair leaves the
	/// order untouched.
	/// </summary>
	[SecuritySafeCritical]
	internal static void SetFillDetails<T0>(T0 order, double value, char key1, int key2) where T0 : RealMarketOrder
	{
		switch ((key2 ^ key1) - 58)
		{
		case 0:
			order.FilledPrice = value;
			break;
		case 1:
			order.FilledQuantity = value;
			break;
		}
	}

	[SecuritySafeCritical]
	internal static void DisposeSocket<T0>(T0 socket, int key1, char key2) where T0 : Socket
	{
		socket.Dispose();
	}

	/// <summary>
	/// The key arguments have defaults, so callers may omit them.
	/// </summary>
	[SecuritySafeCritical]
	internal static void SetThreadSafeValue<T0>(T0 flag, bool value, short key1 = 0, char key2 = default) where T0 : ThreadSafeBool
	{
		flag.Value = value;
	}

	[SecuritySafeCritical]
	internal static bool TryParseDateExact<T0, T1, T2>(T0 text, T1 format, T2 provider, DateTimeStyles styles, ref DateTime result, int key1, short key2) where T0 : class where T1 : class where T2 : IFormatProvider
	{
		// On failure DateTime.TryParseExact sets result to default(DateTime) and returns false;
		// the ref parameter is written either way.
		return DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out result);
	}

	[SecuritySafeCritical]
	internal static Assembly LoadExecutingAssembly(char key1, int key2)
	{
		return Assembly.GetExecutingAssembly();
	}

	[SecuritySafeCritical]
	internal static Task DelayTask(int milliseconds, int key1, short key2)
	{
		// Task.Delay treats -1 as an infinite wait and throws ArgumentOutOfRangeException for
		// other negative values.
		return Task.Delay(milliseconds);
	}

	[SecuritySafeCritical]
	internal static OrderRequest GetResult<T0>(T0 editor, char key1, int key2) where T0 : CtlGenericEditOrder
	{
		return editor.Result;
	}

	[SecuritySafeCritical]
	internal static void SetRequestDateTime<T0>(T0 order, DateTime value, char key1, int key2) where T0 : RealMarketOrder
	{
		order.RequestDateTime = value;
	}

	[SecuritySafeCritical]
	internal static bool IsBefore(DateTime first, DateTime second, int key1, short key2)
	{
		// DateTime comparison uses Ticks only, so values with different Kind compare without
		// conversion.
		return first < second;
	}

	[SecuritySafeCritical]
	internal static string CombinePaths<T0, T1>(T0 first, T1 second, int key1, short key2) where T0 : class where T1 : class
	{
		// If second is a rooted path, Path.Combine returns second and discards first.
		return Path.Combine((string)(object)first, (string)(object)second);
	}

	/// <summary>
	/// Plain holder that pairs a PanelEx with a SuperTabControl, so both can travel as one object.
	/// </summary>
	internal sealed class TabPanelContext
	{
		internal DevComponents.DotNetBar.PanelEx PanelEx;

		internal DevComponents.DotNetBar.SuperTabControl SuperTabControl;
	}

	/// <summary>
	/// Holds feed state, mostly in thread-safe wrappers and concurrent dictionaries keyed by
	/// string, so that several threads can read and update it.
	/// </summary>
	internal sealed class FeedState
	{
		internal ThreadSafeObject<DateTime> LastUpdate;

		internal ConcurrentDictionary<string, int> Counts;

		internal ConcurrentDictionary<string, ConfigLoader> Pending;

		internal ThreadSafeLong Sequence;

		internal ConcurrentDictionary<string, Tick> Ticks;

		internal ThreadSafeBool IsRunning;

		internal NewQuoteHandler QuoteReceived;

		internal bool IsConnected;
	}
}
