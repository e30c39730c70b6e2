/*
 * Fills a SuperGrid combo-box editor, for either a cell edit or a column filter, with ComboItems
 * from a cache looked up by the font of the cell style or the filter header style. Both methods
 * refuse the edit through e.Cancel unless ConnectionHolder.Connection2 exists and is open, the
 * event parts and editor are present, and the cache has items. The cell version also preselects
 * the item whose value equals the record's Owner. Both copy the style's colors and take the
 * drop-down width from the cache's ItemIndex.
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
		public static void PopulateComboEditor(GridEditEventArgs e, DividendWriter.SecurityRecord record)
		{
			// Cancel stays true on every early return and is cleared only as the last step.
			e.Cancel = true;
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
			{
				return;
			}
			if (record == null)
			{
				return;
			}
			GridComboBoxExEditControl editor = e.EditControl as GridComboBoxExEditControl;
			if (editor == null)
			{
				return;
			}
			object style = DataFeedWizardForm.GetCellVisualStyle(e.GridCell, StyleType.Default, 'Ȉ', 519);
			CellVisualStyle cellStyle = style as CellVisualStyle;
			Font font = cellStyle != null ? cellStyle.Font : null;
			ComboColumnState state = GetComboCache(font) as ComboColumnState;
			if (state == null || state.ComboItems == null)
			{
				return;
			}
			int owner = record.Owner;
			editor.Items.Clear();
			editor.StretchBehavior = StretchBehavior.Both;
			// -1 means no item matched Owner, and SelectedIndex is then left as it is.
			int selectedIndex = -1;
			int index = 0;
			foreach (ComboItem item in state.ComboItems)
			{
				int value;
				try
				{
					// A value that is not a boxed int throws and becomes int.MinValue, so it
					// matches only an Owner of int.MinValue.
					value = (int)item.Value;
				}
				catch
				{
					value = int.MinValue;
				}
				// When several items match, the last one wins: with values 3, 7, 7 and Owner 7,
				// selectedIndex ends as 2.
				if (value == owner)
				{
					selectedIndex = index;
				}
				editor.Items.Add(item);
				index++;
			}
			if (selectedIndex >= 0)
			{
				editor.SelectedIndex = selectedIndex;
			}
			if (cellStyle != null)
			{
				if (cellStyle.Background != null)
				{
					// Only the first background color is copied.
					editor.BackColor = cellStyle.Background.Color1;
				}
				editor.ForeColor = cellStyle.TextColor;
			}
			editor.DropDownWidth = state.ItemIndex;
			e.Cancel = false;
		}

		public static void PopulateFilterComboEditor(GridFilterBeginEditEventArgs e)
		{
			e.Cancel = true;
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (e == null || e.GridColumn == null || e.FilterPanel == null || e.GridColumn.EditControl == null)
			{
				return;
			}
			GridComboBoxExEditControl editor = e.GridColumn.EditControl as GridComboBoxExEditControl;
			if (editor == null)
			{
				return;
			}
			BaseVisualStyle style = e.FilterPanel.GetEffectiveStyle();
			FilterColumnHeaderVisualStyle headerStyle = style as FilterColumnHeaderVisualStyle;
			Font font = headerStyle != null ? headerStyle.Font : null;
			ComboColumnState state = GetComboCache(font) as ComboColumnState;
			if (state == null || state.ComboItems == null)
			{
				return;
			}
			// Unlike the cell editor, no item is preselected here.
			editor.Items.Clear();
			editor.StretchBehavior = StretchBehavior.Both;
			foreach (ComboItem item in state.ComboItems)
			{
				editor.Items.Add(item);
			}
			if (headerStyle != null)
			{
				if (headerStyle.Background != null)
				{
					editor.BackColor = headerStyle.Background.Color1;
				}
				editor.ForeColor = headerStyle.TextColor;
			}
			editor.DropDownWidth = state.ItemIndex;
			e.Cancel = false;
		}
	}
}
