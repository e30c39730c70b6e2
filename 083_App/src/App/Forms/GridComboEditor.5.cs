/*
 * Fills a grid cell's combo-box editor with items and preselects one of them. Each method first
 * returns early unless the shared connection is open and the event args, the cell and their
 * derived values are all non-null. It then gets items from LoadComboItems, passing the font from
 * the cell's default style when there is one. It adds every item to the edit control and selects
 * the item whose int value matches a target, copies the style's colours and sets the drop-down
 * width. PopulateComboEditor takes the target from the cell, and RefreshComboEditor takes it from
 * record.CategoryId.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2.Resources.Forms;
using beeUI;

namespace App.Forms
{
    internal static partial class GridComboEditor
	{
		public static void PopulateComboEditor(GridEditEventArgs e, GridCell cell)
		{
			SymbolManager2.Forms.FormLegend.ႰႤ<CancelEventArgs>(e, true, 'ǂ', 423);
			// A missing or not-Open connection ends the method before the editor is touched.
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (SymbolManager2.Forms.FormLegend.ႰႠ<DbConnection>(ConnectionHolder.Connection2, 'ʨ', 'ʁ') != ConnectionState.Open)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (BrokersPanel.Ⴗ<GridEditEventArgs>(e, 411, 438) == null)
			{
				return;
			}
			if (OrderEntryForm.GetRowOfCell<GridCell>(BrokersPanel.Ⴗ<GridEditEventArgs>(e, 296, 261), '\u0086', 229) == null)
			{
				return;
			}
			if (Common.Ⴗ<GridCell>(BrokersPanel.Ⴗ<GridEditEventArgs>(e, 563, 542), 'Ɯ', 409) == null)
			{
				return;
			}
			if (FuturesPanel.ႠႭ<GridEditEventArgs>(e, 667, 'ˏ') == null)
			{
				return;
			}
			if (SymbolManager2.Resources.Forms.FormLegend.Ⴗ<GridEditEventArgs>(e, 122, 'w') == null)
			{
				return;
			}
			if (cell == null)
			{
				return;
			}
			// Only a GridComboBoxExEditControl editor is filled; any other editor type leaves the
			// method.
			GridComboBoxExEditControl editControl = SymbolManager2.Resources.Forms.FormLegend.Ⴗ<GridEditEventArgs>(e, 655, 'ʂ') as GridComboBoxExEditControl;
			if (editControl == null)
			{
				return;
			}
			// If the cell has no CellVisualStyle, font stays null, LoadComboItems gets null and no
			// colours are copied later.
			CellVisualStyle cellStyle = DataFeedWizardForm.GetCellVisualStyle<GridCell>(BrokersPanel.Ⴗ<GridEditEventArgs>(e, 561, 540), StyleType.Default, 'Ȫ', 549) as CellVisualStyle;
			Font font = null;
			if (cellStyle != null)
			{
				font = FuturesPanel.ႠႷ<VisualStyle>(cellStyle, 10, 46);
			}
			// The loaded state must be a ComboColumnState with a non-null ComboItems list, or
			// nothing is added.
			ComboColumnState state = LoadComboItems(font) as ComboColumnState;
			if (state == null)
			{
				return;
			}
			if (state.ComboItems == null)
			{
				return;
			}
			// The target stays -1 until the cell's value unboxes to int; the cast is an unbox, so
			// a boxed long, a string or null throws.
			int selectedValue = -1;
			try
			{
				selectedValue = (int)BrokersPanel.ႰႤ<GridCell>(cell, 246, 172);
			}
			catch
			{
				// On a failed cast the method returns before clearing or filling, so the control
				// keeps whatever items it already had.
				SymbolManager2.Forms.FormLegend.ႰႤ<CancelEventArgs>(e, true, 'µ', 208);
				return;
			}
			FormWizardCommissioni.Ⴄ<DevComponents.DotNetBar.Controls.ComboBoxEx>(editControl, 1021, 942).Clear();
			FormTicks.ႳႭ<GridComboBoxExEditControl>(editControl, StretchBehavior.Both, '\u001F', '[');
			int selectedIndex = -1;
			int index = 0;
			using (List<ComboItem>.Enumerator enumerator = state.ComboItems.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ComboItem item = enumerator.Current;
					// Values that do not unbox to int become int.MinValue, so they never match a
					// real target; a Value of "3" (a string) will not match a target of 3.
					int itemValue = int.MinValue;
					try
					{
						itemValue = (int)item.Value;
					}
					catch
					{
						itemValue = int.MinValue;
					}
					// Later matches overwrite earlier ones: items matching at positions 1 and 4
					// give selectedIndex 4.
					if (itemValue == selectedValue)
					{
						selectedIndex = index;
					}
					editControl.Items.Add(item);
					index++;
				}
			}
			// With no match, SelectedIndex is left as the control has it.
			if (selectedIndex >= 0)
			{
				editControl.SelectedIndex = selectedIndex;
			}
			if (cellStyle != null)
			{
				// The background colour is copied only when Background exists; TextColor is copied
				// whenever a style was found.
				if (cellStyle.Background != null)
				{
					editControl.BackColor = cellStyle.Background.Color1;
				}
				editControl.ForeColor = cellStyle.TextColor;
			}
			// state.ItemIndex is used as the drop-down width as it is, with no scaling.
			editControl.DropDownWidth = state.ItemIndex;
			// Reached only after every check passed; each early return skips this assignment.
			e.Cancel = false;
		}

		/// <summary>
		/// Follows the same steps as PopulateComboEditor, but the target comes from the record, and
		/// a null record ends the method.
		/// </summary>
		public static void RefreshComboEditor(GridEditEventArgs e, DividendWriter.SecurityRecord record)
		{
			SymbolManager2.Forms.FormLegend.ႰႤ<CancelEventArgs>(e, true, '̎', 875);
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (SymbolManager2.Forms.FormLegend.ႰႠ<DbConnection>(ConnectionHolder.Connection2, '¶', '\u009F') != ConnectionState.Open)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (BrokersPanel.Ⴗ<GridEditEventArgs>(e, 877, 832) == null)
			{
				return;
			}
			if (OrderEntryForm.GetRowOfCell<GridCell>(BrokersPanel.Ⴗ<GridEditEventArgs>(e, 725, 760), 'η', 980) == null)
			{
				return;
			}
			if (Common.Ⴗ<GridCell>(BrokersPanel.Ⴗ<GridEditEventArgs>(e, 445, 400), 'f', 99) == null)
			{
				return;
			}
			if (FuturesPanel.ႠႭ<GridEditEventArgs>(e, 514, 'ɖ') == null)
			{
				return;
			}
			if (SymbolManager2.Resources.Forms.FormLegend.Ⴗ<GridEditEventArgs>(e, 11, '\u0006') == null)
			{
				return;
			}
			if (record == null)
			{
				return;
			}
			GridComboBoxExEditControl editControl = SymbolManager2.Resources.Forms.FormLegend.Ⴗ<GridEditEventArgs>(e, 733, 'ː') as GridComboBoxExEditControl;
			if (editControl == null)
			{
				return;
			}
			CellVisualStyle cellStyle = DataFeedWizardForm.GetCellVisualStyle<GridCell>(BrokersPanel.Ⴗ<GridEditEventArgs>(e, 350, 371), StyleType.Default, 'ȵ', 570) as CellVisualStyle;
			Font font = null;
			if (cellStyle != null)
			{
				font = FuturesPanel.ႠႷ<VisualStyle>(cellStyle, 499, 471);
			}
			ComboColumnState state = LoadComboItems(font) as ComboColumnState;
			if (state == null)
			{
				return;
			}
			if (state.ComboItems == null)
			{
				return;
			}
			// CategoryId is already an int, so there is no cast that can fail here, unlike the
			// cell value in PopulateComboEditor.
			int selectedValue = record.CategoryId;
			FormWizardCommissioni.Ⴄ<DevComponents.DotNetBar.Controls.ComboBoxEx>(editControl, 17, 66).Clear();
			FormTicks.ႳႭ<GridComboBoxExEditControl>(editControl, StretchBehavior.Both, '¨', 'ì');
			int selectedIndex = -1;
			int index = 0;
			using (List<ComboItem>.Enumerator enumerator = state.ComboItems.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ComboItem item = enumerator.Current;
					int itemValue = int.MinValue;
					try
					{
						itemValue = (int)item.Value;
					}
					catch
					{
						itemValue = int.MinValue;
					}
					// If several items share CategoryId, the last one is selected.
					if (itemValue == selectedValue)
					{
						selectedIndex = index;
					}
					editControl.Items.Add(item);
					index++;
				}
			}
			if (selectedIndex >= 0)
			{
				editControl.SelectedIndex = selectedIndex;
			}
			if (cellStyle != null)
			{
				if (cellStyle.Background != null)
				{
					editControl.BackColor = cellStyle.Background.Color1;
				}
				editControl.ForeColor = cellStyle.TextColor;
			}
			editControl.DropDownWidth = state.ItemIndex;
			e.Cancel = false;
		}
	}
}
