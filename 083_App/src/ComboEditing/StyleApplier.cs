/*
 * Static helpers that read or set one property on DotNetBar styles, SuperGrid panels, filters and
 * event args, a TableLayoutPanel or a Type. Only ApplyGridPanelOptions uses its two key arguments,
 * to choose which panel flag to set. The static constructor first calls
 * FuturesSymbolForm.EnsureResourceResolver.
 */
using System;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace ComboEditing
{
	internal sealed class StyleApplier
	{
		public bool IsActive = true;

		public bool IsVisible = true;

		public bool IsReady = true;

		public bool IsEnabled = true;

		public bool IsLoaded = true;

		internal static ColorEx GetBackColor<T>(T m, short key1, char key2) where T : ItemStyle
		{
			return m.BackColor1;
		}

		internal static void SetGradientAngle<T>(T m, int angle, int key1, short key2) where T : ItemStyle
		{
			m.GradientAngle = angle;
		}

		/// <summary>
		/// The flag is picked from key1 XOR key2 minus 14: key1 20 and key2 4 give 16 minus 14,
		/// which is 2, so EnableFiltering is set. Any result outside 0 to 5 leaves the panel
		/// unchanged.
		/// </summary>
		internal static void ApplyGridPanelOptions<T>(T m, bool value, short key1, short key2) where T : GridPanel
		{
			switch ((key1 ^ key2) - 14)
			{
			case 0:
				m.ShowRowDirtyMarker = value;
				break;
			case 1:
				m.ShowToolTips = value;
				break;
			case 2:
				m.EnableFiltering = value;
				break;
			case 3:
				m.FilterIgnoreMatchCase = value;
				break;
			case 4:
				m.AllowEdit = value;
				break;
			case 5:
				m.MultiSelect = value;
				break;
			}
		}

		internal static void SetRowCount<T>(T m, int rowCount, int key1, short key2) where T : TableLayoutPanel
		{
			m.RowCount = rowCount;
		}

		internal static void SetBorderTop<T>(T m, eStyleBorderType border, char key1, short key2) where T : ElementStyle
		{
			m.BorderTop = border;
		}

		internal static ElementStyle GetMouseOverStyle<T>(T m, char key1, short key2) where T : PanelControl
		{
			return m.StyleMouseOver;
		}

		internal static void SetFilterToolTips<T>(T m, bool value, char key1, int key2) where T : GridFilter
		{
			m.ShowToolTips = value;
		}

		internal static GridContainer GetGridContainer<T>(T m, short key1, int key2) where T : GridAfterExpandEventArgs
		{
			return m.GridContainer;
		}

		/// <summary>
		/// The result is null whenever GetStringCell returns a value that is not a string.
		/// </summary>
		internal static string GetCellText<T, TRow, TColumn>(T m, TRow row, TColumn column, short key1, int key2) where T : beeSuperGrid where TRow : GridRow
		{
			IConvertible convertible = m.GetStringCell(row, (object)column);
			return convertible as string;
		}

		internal static Assembly GetAssembly<T>(T m, int key1, short key2) where T : Type
		{
			return m.Assembly;
		}

		public StyleApplier()
		{
		}

		/// <summary>
		/// Runs once, before the first helper call or instance creation.
		/// </summary>
		[SecuritySafeCritical]
		static StyleApplier()
		{
			FuturesSymbolForm.EnsureResourceResolver();
		}
	}
}
