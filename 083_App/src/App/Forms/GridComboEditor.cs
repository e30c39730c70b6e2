/*
 * Prepares the grid's combo-box cell editors from cached per-column combo states. ApplyFont passes
 * a font to each loader in turn. GetColumnValue reads a number from the state tied to a securities
 * column. The two populate methods fill a GridComboBoxExEditControl from a loaded state, preselect
 * the item whose int value matches, copy the cell's colors and set the drop-down width. Both set
 * Cancel first and clear it only at the end, so any early return leaves the edit cancelled.
 */
using System.Data;
using System.Drawing;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Forms
{
	internal static partial class GridComboEditor
	{
		/// <summary>
		/// GetColumnValue maps CATEGORY here, MARKET to futuresSource, SECTOR to cachedState,
		/// CURRENCY to cachedInstance and TICK to lastState.
		/// </summary>
		private static ComboColumnState activeSource;

		private static ComboColumnState pendingState;

		private static ComboColumnState cachedInstance;

		private static ComboColumnState futuresSource;

		private static ComboColumnState lastState;

		private static ComboColumnState cachedState;

		public static void ApplyFont(Font m)
		{
			// The false and true calls cover both variants that the populate methods choose
			// between with useAlternate.
			LoadComboItems(m, false);
			LoadComboItems(m, true);
			GetComboCache(m);
			LoadComboItems(m);
			LoadComboItems2(m);
			LoadComboItems3(m);
		}

		public static int GetColumnValue(DividendWriter.SecuritiesColumns m)
		{
			int? num;
			switch (m)
			{
			case DividendWriter.SecuritiesColumns.CATEGORY:
				num = activeSource?.ItemIndex;
				break;
			case DividendWriter.SecuritiesColumns.MARKET:
				num = futuresSource?.ItemIndex;
				break;
			case DividendWriter.SecuritiesColumns.SECTOR:
				num = cachedState?.ItemIndex;
				break;
			case DividendWriter.SecuritiesColumns.CURRENCY:
				num = cachedInstance?.ItemIndex;
				break;
			case DividendWriter.SecuritiesColumns.TICK:
				num = lastState?.ItemIndex;
				break;
			default:
				num = null;
				break;
			}
			// A column without a case, or one whose state is still null, falls through to 100; for
			// example, TICK before lastState is set returns 100.
			if (num != null)
			{
				return num.GetValueOrDefault();
			}
			return 100;
		}

		public static void PopulateComboEditor(GridEditEventArgs m, GridCell cell, bool useAlternate)
		{
			if (m == null)
			{
				return;
			}
			// Cancelled up front so every guard below refuses the edit; only the last line reopens
			// it.
			m.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null || m.GridPanel == null || m.EditControl == null)
			{
				return;
			}
			if (cell == null)
			{
				return;
			}
			if (!(m.EditControl is GridComboBoxExEditControl comboBox))
			{
				return;
			}
			CellVisualStyle style = m.GridCell.GetEffectiveStyle(StyleType.Default);
			// The font is null when the cell has no effective style.
			ComboColumnState state = LoadComboItems(style != null ? style.Font : null, useAlternate);
			if (state == null || state.ComboItems == null)
			{
				return;
			}
			int currentValue = -1;
			try
			{
				// Unboxing throws when the cell holds null or a non-int value, which leaves the
				// edit cancelled.
				currentValue = (int)cell.Value;
			}
			catch
			{
				m.Cancel = true;
				return;
			}
			comboBox.Items.Clear();
			comboBox.StretchBehavior = StretchBehavior.Both;
			int selectedIndex = -1;
			int index = 0;
			foreach (ComboItem item in state.ComboItems)
			{
				int itemValue;
				try
				{
					itemValue = (int)item.Value;
				}
				catch
				{
					// Non-int items are still listed but get int.MinValue, so they match only a
					// current value of int.MinValue.
					itemValue = int.MinValue;
				}
				// If several items share the value, the last one is selected.
				if (itemValue == currentValue)
				{
					selectedIndex = index;
				}
				comboBox.Items.Add(item);
				index++;
			}
			// With no match, no index is assigned.
			if (selectedIndex >= 0)
			{
				comboBox.SelectedIndex = selectedIndex;
			}
			if (style != null)
			{
				if (style.Background != null)
				{
					comboBox.BackColor = style.Background.Color1;
				}
				comboBox.ForeColor = style.TextColor;
			}
			// The state's ItemIndex becomes the drop-down width; it is the same number
			// GetColumnValue returns.
			comboBox.DropDownWidth = state.ItemIndex;
			m.Cancel = false;
		}

		public static void PopulateComboEditorFromSettings(GridEditEventArgs m, DividendWriter.SecurityRecord record, bool useAlternate)
		{
			if (m == null)
			{
				return;
			}
			m.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null || m.GridPanel == null || m.EditControl == null)
			{
				return;
			}
			if (record == null)
			{
				return;
			}
			if (!(m.EditControl is GridComboBoxExEditControl comboBox))
			{
				return;
			}
			CellVisualStyle style = m.GridCell.GetEffectiveStyle(StyleType.Default);
			ComboColumnState state = LoadComboItems(style != null ? style.Font : null, useAlternate);
			if (state == null || state.ComboItems == null)
			{
				return;
			}
			// The match uses the record's lot size instead of a cell value, so no cast can fail
			// here.
			int lotSize = record.LotSize;
			comboBox.Items.Clear();
			comboBox.StretchBehavior = StretchBehavior.Both;
			int selectedIndex = -1;
			int index = 0;
			foreach (ComboItem item in state.ComboItems)
			{
				int itemValue;
				try
				{
					itemValue = (int)item.Value;
				}
				catch
				{
					itemValue = int.MinValue;
				}
				if (itemValue == lotSize)
				{
					selectedIndex = index;
				}
				comboBox.Items.Add(item);
				index++;
			}
			if (selectedIndex >= 0)
			{
				comboBox.SelectedIndex = selectedIndex;
			}
			if (style != null)
			{
				if (style.Background != null)
				{
					comboBox.BackColor = style.Background.Color1;
				}
				comboBox.ForeColor = style.TextColor;
			}
			comboBox.DropDownWidth = state.ItemIndex;
			m.Cancel = false;
		}
	}
}
