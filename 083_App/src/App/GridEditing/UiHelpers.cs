/*
 * Helpers for the grid-editing UI that parse points and sizes from text, format them back into
 * strings, and wrap single property reads, writes and event subscriptions on connections, grid
 * panels, columns, styles, menu items and controls. ParseSize reuses ParsePoint. The static
 * constructor registers a resource resolver before any helper runs. Two structs group related form
 * and control references so they can be passed around as one value.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;
using beeUI;
namespace App.GridEditing;
internal static class UiHelpers
{
	/// <summary>
	/// Runs once, before the first use of any member, so the resolver is registered before
	/// FormatPoint or FormatSize decode their format strings.
	/// </summary>
	static UiHelpers()
	{
		FuturesSymbolDialog.RegisterResourceResolver();
	}

	/// <summary>
	/// Returns null instead of throwing on any bad input, so callers can treat a missing or
	/// malformed value as "not set".
	/// </summary>
	public static Point? ParsePoint(this string text)
	{
		int x = 0;
		int y = 0;
		if (OptionChainForm2.IsEmptyText(text, 950, '\u03F0'))
		{
			return null;
		}
		// Splits on 'x' and drops empty pieces, so the text must hold exactly two non-empty parts,
		// X first and then Y.
		string[] parts = SymbolLegendForm.SplitText(text, new char[1] { 'x' }, StringSplitOptions.RemoveEmptyEntries, 189, 227);
		if (parts.Length != 2)
		{
			return null;
		}
		if (!DataFeedWizardForm.TryParseText(parts[0], ref x, 823, 816))
		{
			return null;
		}
		if (!DataFeedWizardForm.TryParseText(parts[1], ref y, 311, 304))
		{
			return null;
		}
		return new Point(x, y);
	}

	/// <summary>
	/// Uses the same two-part text as ParsePoint. The Size(Point) constructor maps X to Width and Y
	/// to Height, and null passes straight through.
	/// </summary>
	public static Size? ParseSize(this string text)
	{
		Point? point = text.ParsePoint();
		if (!point.HasValue)
		{
			return null;
		}
		return new Size(point.Value);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static string FormatPoint(Point point)
	{
		// The format string comes from DecodeString, and the two arguments fill it with the
		// point's coordinates.
		return string.Format(FormWizardCommissioni.DecodeString(235224227, '\u008E', 8), FuturesSymbolDialog.GetPointCoordinate(ref point, 'ĕ', 343), FuturesSymbolDialog.GetPointCoordinate(ref point, '˯', 684));
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static string FormatSize(Size size)
	{
		return string.Format(FormWizardCommissioni.DecodeString(235224232, 'Y', 3), FuturesForm.GetWidth(ref size, 584, '\u0236'), BrokerEditForm.GetSizeHeight(ref size, 434, 499));
	}

	internal static ConnectionState GetConnectionState<T0>(T0 connection, short key1, short key2) where T0 : DbConnection
	{
		return connection.State;
	}

	internal static void SetGridPanelFlags<T0>(T0 panel, bool value, int key1, short key2) where T0 : GridPanel
	{
		// The selector (key2 ^ key1) - 97 picks which flag to set. For example, key1 = 96 and key2
		// = 1 give 97 - 97 = 0, which sets AllowRowHeaderResize. Results outside 0 to 3 change
		// nothing.
		switch ((key2 ^ key1) - 97)
		{
		case 0:
			panel.AllowRowHeaderResize = value;
			break;
		case 1:
			panel.ShowGroupExpand = value;
			break;
		case 2:
			panel.ShowToolTips = value;
			break;
		case 3:
			panel.ShowRowHeaders = value;
			break;
		}
	}

	internal static void SetRowHeaderWidth<T0>(T0 panel, int width, short key1, char key2) where T0 : GridPanel
	{
		panel.RowHeaderWidth = width;
	}

	internal static string GetAssemblyLocation<T0>(T0 assembly, char key1, short key2) where T0 : Assembly
	{
		return assembly.Location;
	}

	internal static FileVersionInfo GetFileVersionInfo<T0>(T0 fileName, int key1, int key2) where T0 : class
	{
		// The argument must be a string at runtime, otherwise the cast throws
		// InvalidCastException.
		return FileVersionInfo.GetVersionInfo((string)(object)fileName);
	}

	internal static void SetColumnSortMode<T0>(T0 column, ColumnSortMode mode, char key1, short key2) where T0 : GridColumn
	{
		column.ColumnSortMode = mode;
	}

	internal static void SetVerticalLinePattern<T0>(T0 style, LinePattern pattern, char key1, char key2) where T0 : GridPanelVisualStyle
	{
		style.VerticalLinePattern = pattern;
	}

	internal static GridPanel GetGridPanel<T0>(T0 args, char key1, short key2) where T0 : GridEditEventArgs
	{
		return args.GridPanel;
	}

	internal static void SetItemText<T0, T1>(T0 item, T1 text, char key1, short key2) where T0 : ToolStripItem where T1 : class
	{
		item.Text = (string)(object)text;
	}

	internal static void AddKeyPressHandler<T1>(T1 control, KeyPressEventHandler handler, short key1, char key2) where T1 : Control
	{
		control.KeyPress += handler;
	}

	/// <summary>
	/// Auto layout lets the runtime order the fields, since nothing here depends on their memory
	/// layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct FormState
	{
		internal SplashForm Splash;

		internal IContainer Components;

		internal StyleManager StyleManager;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ControlSet
	{
		internal PanelEx Panel;

		internal System.Windows.Forms.Label Label1;

		internal System.Windows.Forms.Label Label2;

		internal beeDoubleInput Input1;

		internal beeDoubleInput Input2;

		internal ComboBoxEx Combo1;

		internal ComboBoxEx Combo2;

		internal ButtonX Button;

		internal System.Windows.Forms.Label Label3;
	}
}
