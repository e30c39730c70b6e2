/*
 * Static helpers that each do one property read, property write, comparison or conversion on a
 * chart area, label style, grid, combo box, control or resource manager, passing the result
 * straight back. They share no state and need no call order. Generic parameters let callers pass
 * any subtype of the constrained type.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System.Windows.Forms.DataVisualization.Charting;

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2 : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// The format is cast to string, so a non-string argument throws InvalidCastException,
		/// while a null format gives the general "G" pattern. The date is only read, never written
		/// back through the ref.
		/// </summary>
		internal static string FormatDate<T0>(ref DateTime date, T0 format, short keyA, int keyB) where T0 : class
		{
			return date.ToString((string)(object)format);
		}

		internal static void SetChartAreaBackColor<T0>(T0 chartArea, Color color, int keyA, short keyB) where T0 : ChartArea
		{
			chartArea.BackColor = color;
		}

		internal static void SetLabelStyleForeColor<T0>(T0 labelStyle, Color color, short keyA, int keyB) where T0 : LabelStyle
		{
			labelStyle.ForeColor = color;
		}

		internal static int GetControlWidth<T0>(T0 control, short keyA, char keyB) where T0 : Control
		{
			return control.Width;
		}

		internal static void SetItemStyleBorder<T0>(T0 style, eBorderType border, int keyA, char keyB) where T0 : ItemStyle
		{
			style.Border = border;
		}

		/// <summary>
		/// Alpha is always 255, and a component outside 0 to 255 makes Color.FromArgb throw
		/// ArgumentException.
		/// </summary>
		internal static Color ColorFromArgbValues(int red, int green, int blue, int keyA, int keyB)
		{
			return Color.FromArgb(red, green, blue);
		}

		internal static ComboBox.ObjectCollection GetComboBoxItems<T0>(T0 comboBox, short keyA, short keyB) where T0 : ComboBoxEx
		{
			return comboBox.Items;
		}

		internal static bool AreSymbolSelectionsEqual<T0, T1>(T1 first, T0 second, char keyA, char keyB) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
		{
			// The operator is bound at compile time against SymbolSelection, so an equality
			// operator declared only on a derived type is not used here.
			return first == second;
		}

		internal static void AddControlToTableLayout<T0, T1>(T1 controls, T0 control, int column, int row, char keyA, short keyB) where T0 : Control where T1 : TableLayoutControlCollection
		{
			controls.Add(control, column, row);
		}

		internal static ElementStyle GetBackgroundStyle<T0>(T0 control, int keyA, short keyB) where T0 : VisualControlBase
		{
			return control.BackgroundStyle;
		}

		internal static void SetComboBoxDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, short keyA, short keyB) where T0 : ComboBox
		{
			comboBox.DropDownStyle = style;
		}

		/// <summary>
		/// GetString returns null when the name is missing for that culture and its fallbacks, and
		/// a null culture means the current UI culture.
		/// </summary>
		internal static string GetLocalizedString<T0, T1, T2>(T1 manager, T0 name, T2 culture, short keyA, short keyB) where T0 : class where T1 : ResourceManager where T2 : CultureInfo
		{
			return manager.GetString((string)(object)name, culture);
		}

		internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, char keyA, short keyB) where T0 : SuperGridControl
		{
			return grid.PrimaryGrid;
		}

		// The older grid (DataManagerUIVirtual*.cs) passes its lorreRia.WatchlistItem, the newer one a RowTag: the constraint is
		// dropped and the argument cast (CS0311).
		internal static DataFeed.ChartSelection GetChartSelection<T0>(T0 rowTag, short keyA, short keyB)
		{
			// A null rowTag fails this test and reaches the RowTag cast, which yields null and
			// then throws NullReferenceException. Any other type throws InvalidCastException.
			if ((object)rowTag is lorreRia.WatchlistItem item)
				return item.ChartSelection;
			return ((lorreRia.RowTag)(object)rowTag).ChartSelection;
		}

		internal static double GetThreadSafeDoubleValue<T0>(T0 value, char keyA, short keyB) where T0 : calneVo.ThreadSafeDouble
		{
			return value.Value;
		}

		internal static void SetPopupItemStyle<T0>(T0 control, eDotNetBarStyle style, char keyA, short keyB) where T0 : PopupItemControl
		{
			control.Style = style;
		}
	}
}
