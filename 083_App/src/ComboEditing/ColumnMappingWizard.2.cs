/*
 * Handles SuperGrid cell editing for the column mapping wizard. When a cell editor opens, a combo
 * editor is filled from optionsPanel.ValueNames and preselected from the cell's stored name, and a
 * time editor is loaded from a TimeSpan cell. When the edit ends, the chosen item's text or the
 * picked time of day is written back into the cell. Time-column values are formatted for display
 * as TimeSpans. Combo cells hold display text rather than ids, so GetIdByName maps the text back
 * to an id when the editor reopens.
 */
using System;

namespace ComboEditing
{
	internal sealed partial class ColumnMappingWizard : global::DevComponents.DotNetBar.Metro.MetroForm
	{
		private void PopulateEditor(object sender, global::DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
		{
			// Both editor branches below run in turn, and each is skipped when its cast fails.
			if (e == null || e.EditControl == null)
			{
				return;
			}
			global::DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl gridComboBoxExEditControl = e.EditControl as global::DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl;
			if (gridComboBoxExEditControl != null)
			{
				gridComboBoxExEditControl.DropDownStyle =
					global::System.Windows.Forms.ComboBoxStyle.DropDownList;
				gridComboBoxExEditControl.Style =
					global::DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
				gridComboBoxExEditControl.ForeColor = base.ForeColor;
				gridComboBoxExEditControl.BackColor = base.BackColor;
				// The list is cleared before refilling so that each opening holds just the current
				// ValueNames entries.
				gridComboBoxExEditControl.Items.Clear();
				foreach (global::System.Collections.Generic.KeyValuePair<int, string> current in optionsPanel.ValueNames)
				{
					object obj =
						new global::beeUI.ComboItem(current.Value, current.Key);
					gridComboBoxExEditControl.Items.Add(obj as global::beeUI.ComboItem);
				}
				if (e.GridCell.Value != null)
				{
					// The cell holds the option's text, which is mapped back to its id here; a
					// negative id leaves nothing selected.
					int id = GetIdByName(e.GridCell.Value.ToString());
					if (id >= 0)
					{
						int num = -1;
						int num2 = 0;
						// A linear scan finds the index of the item whose Value equals the id; for
						// example, with ids 3, 5 and 9 and an id of 5, num becomes 1.
						foreach (object item in gridComboBoxExEditControl.Items)
						{
							global::beeUI.ComboItem comboItem = item as global::beeUI.ComboItem;
							if (comboItem != null && (int)comboItem.Value == id)
							{
								num = num2;
								break;
							}
							num2++;
						}
						if (num >= 0 && num < gridComboBoxExEditControl.Items.Count)
						{
							gridComboBoxExEditControl.SelectedIndex = num;
						}
					}
				}
			}
			global::DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl gridDateTimeInputEditControl = e.EditControl
				as global::DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl;
			if (gridDateTimeInputEditControl != null)
			{
				gridDateTimeInputEditControl.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
				gridDateTimeInputEditControl.ForeColor = base.ForeColor;
				gridDateTimeInputEditControl.BackColor = base.BackColor;
				gridDateTimeInputEditControl.Format =
					global::DevComponents.Editors.eDateTimePickerFormat.Custom;
				gridDateTimeInputEditControl.CustomFormat = FormText.GetText(7, 1083010676, 2);
				if (e.GridCell.Value != null)
				{
					try
					{
						// A value that is not a boxed TimeSpan throws here and is ignored, so the
						// editor keeps its default.
						global::System.TimeSpan timeSpan = (global::System.TimeSpan)e.GridCell.Value;
						gridDateTimeInputEditControl.EditorValue = timeSpan;
						// Adding the span to today gives the picker a full DateTime whose time
						// part is the span; for example, 02:30 becomes today at 02:30.
						gridDateTimeInputEditControl.Value = global::System.DateTime.Today.Add(timeSpan);
					}
					catch
					{
					}
				}
			}
		}

		private void ValidateCellEdit(object sender, global::DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e)
		{
			if (e == null || e.EditControl == null || e.GridCell == null)
			{
				return;
			}
			if (e.EditControl.EditorValue == null)
			{
				return;
			}
			e.Cancel = false;
			global::DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx = e.EditControl as global::DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl;
			if (comboBoxEx != null)
			{
				// The as cast yields null when nothing is selected, so the edit is cancelled
				// rather than storing a non-item.
				object obj = comboBoxEx.SelectedItem as global::beeUI.ComboItem;
				if (!(obj is global::beeUI.ComboItem))
				{
					e.Cancel = true;
					return;
				}
				// The item's text is stored, not its id; PopulateEditor depends on this through
				// GetIdByName.
				e.GridCell.Value =
					((global::beeUI.ComboItem)obj).Text;
			}
			global::DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl gridDateTimeInputEditControl = e.EditControl
				as global::DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl;
			if (gridDateTimeInputEditControl != null)
			{
				try
				{
					global::System.DateTime value = gridDateTimeInputEditControl.Value;
					// Only the time part is kept, so the cell holds a TimeSpan, which is what the
					// casts in PopulateEditor and FormatCellValue expect.
					e.GridCell.Value = value.TimeOfDay;
				}
				catch
				{
					e.Cancel = true;
					return;
				}
			}
			e.Cancel = false;
		}

		private void FormatCellValue(object sender, global::DevComponents.DotNetBar.SuperGrid.GridGetCellFormattedValueEventArgs e)
		{
			if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.Value == null)
			{
				return;
			}
			// Name-column values keep the grid's default formatting.
			if (e.GridCell.GridColumn == nameColumn)
			{
				return;
			}
			if (e.GridCell.GridColumn == optionsPanel.TimeColumn)
			{
				try
				{
					global::System.TimeSpan timeSpan = (global::System.TimeSpan)e.GridCell.Value;
					// A non-TimeSpan value throws on the cast and is swallowed, leaving the
					// default formatted text.
					e.FormattedValue = timeSpan.ToString(FormText.GetText(2, 1083010673, 3));
				}
				catch
				{
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components is released only when disposing is true, not on a finalizer call.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
