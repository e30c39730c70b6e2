/*
 * Sets up the dropdown editor for a SuperGrid cell that is starting an edit. Each method first
 * cancels the edit, then returns early if Connection2 is not open or any grid piece it needs is
 * missing. Otherwise it loads combo items through LoadComboItems3, using the cell's font, and
 * refills the editor with them. It preselects the item whose integer value matches a target,
 * copies the cell's colours, and only then lets the edit go ahead. ApplyComboEditor matches
 * against the cell's own value, while ApplyComboEditorForState matches against the record's
 * TickSize.
 */
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace App.Forms
{
	internal static partial class GridComboEditor
	{
		public static void ApplyComboEditor(GridEditEventArgs m, GridCell cell)
		{
			((CancelEventArgs)m).Cancel = true;
			// Cancel was already set to true, so every early return below leaves the edit
			// cancelled; it is cleared only after the editor is fully filled.
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m == null || m.GridCell == null)
			{
				return;
			}
			if (OrderEntryForm.GetRowOfCell(m.GridCell, '°', 211) == null)
			{
				return;
			}
			if (m.GridCell.GridColumn == null)
			{
				return;
			}
			if (m.GridPanel == null)
			{
				return;
			}
			if (m.EditControl == null)
			{
				return;
			}
			if (cell == null)
			{
				return;
			}
			GridComboBoxExEditControl gridComboBoxExEditControl = m.EditControl as GridComboBoxExEditControl;
			if (gridComboBoxExEditControl == null)
			{
				return;
			}
			VisualStyle visualStyle = DataFeedWizardForm.GetCellVisualStyle(m.GridCell, StyleType.Default, 'Θ', 919);
			Font font = null;
			if (visualStyle is CellVisualStyle)
			{
				font = ((CellVisualStyle)visualStyle).Font;
			}
			// The result must be a ComboColumnState with non-null ComboItems, or the edit stays
			// cancelled.
			object obj2 = LoadComboItems3(font);
			if (!(obj2 is ComboColumnState))
			{
				return;
			}
			if ((obj2 as ComboColumnState).ComboItems == null)
			{
				return;
			}
			int cellValue;
			// A cell value that is not a boxed int, such as null, a long or a string, throws on
			// unboxing and cancels the edit.
			try
			{
				cellValue = (int)cell.Value;
			}
			catch
			{
				((CancelEventArgs)m).Cancel = true;
				return;
			}
			gridComboBoxExEditControl.Items.Clear();
			gridComboBoxExEditControl.StretchBehavior = StretchBehavior.Both;
			int num = -1;
			int num2 = 0;
			foreach (object obj3 in (obj2 as ComboColumnState).ComboItems)
			{
				ComboItem comboItem = (ComboItem)obj3;
				int num3;
				// An item whose Value is not a boxed int gets int.MinValue, so it is still listed
				// but matches only a cell value of int.MinValue.
				try
				{
					num3 = (int)(object)comboItem.Value;
				}
				catch
				{
					num3 = int.MinValue;
				}
				// The last match wins: if the items at positions 1 and 3 both equal the cell
				// value, num ends as 3.
				if (num3 == cellValue)
				{
					num = num2;
				}
				gridComboBoxExEditControl.Items.Add(comboItem);
				num2++;
			}
			// With no match, num stays -1 and nothing is selected after the Clear.
			if (num >= 0)
			{
				((ListControl)gridComboBoxExEditControl).SelectedIndex = num;
			}
			// The editor takes the cell's first background colour and its text colour so it looks
			// like the cell while editing.
			if (visualStyle is CellVisualStyle)
			{
				if (((CellVisualStyle)visualStyle).Background != null)
				{
					((Control)gridComboBoxExEditControl).BackColor = ((CellVisualStyle)visualStyle).Background.Color1;
				}
				((Control)gridComboBoxExEditControl).ForeColor = ((CellVisualStyle)visualStyle).TextColor;
			}
			((ComboBox)gridComboBoxExEditControl).DropDownWidth = (obj2 as ComboColumnState).ItemIndex;
			((CancelEventArgs)m).Cancel = false;
		}

		/// <summary>
		/// This follows the same steps as ApplyComboEditor, except that the target is
		/// record.TickSize, so there is no unboxing of the cell value that can cancel the edit.
		/// </summary>
		public static void ApplyComboEditorForState(GridEditEventArgs m, DividendWriter.SecurityRecord record)
		{
			((CancelEventArgs)m).Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m == null || m.GridCell == null)
			{
				return;
			}
			if (OrderEntryForm.GetRowOfCell(m.GridCell, 'Ͻ', 926) == null)
			{
				return;
			}
			if (m.GridCell.GridColumn == null)
			{
				return;
			}
			if (m.GridPanel == null)
			{
				return;
			}
			if (m.EditControl == null)
			{
				return;
			}
			if (record == null)
			{
				return;
			}
			GridComboBoxExEditControl gridComboBoxExEditControl = m.EditControl as GridComboBoxExEditControl;
			if (gridComboBoxExEditControl == null)
			{
				return;
			}
			VisualStyle visualStyle = DataFeedWizardForm.GetCellVisualStyle(m.GridCell, StyleType.Default, '\u0002', 13);
			Font font = null;
			if (visualStyle is CellVisualStyle)
			{
				font = ((CellVisualStyle)visualStyle).Font;
			}
			object obj2 = LoadComboItems3(font);
			if (obj2 == null)
			{
				return;
			}
			if ((obj2 as ComboColumnState).ComboItems == null)
			{
				return;
			}
			// TickSize is read once, before the loop, as the value to preselect.
			int tickSize = record.TickSize;
			gridComboBoxExEditControl.Items.Clear();
			gridComboBoxExEditControl.StretchBehavior = StretchBehavior.Both;
			int num = -1;
			int num2 = 0;
			foreach (object obj3 in (obj2 as ComboColumnState).ComboItems)
			{
				// A non-ComboItem entry becomes null here; reading its Value then throws inside
				// the try, so it gets int.MinValue.
				ComboItem comboItem = obj3 as ComboItem;
				int num3;
				try
				{
					num3 = (int)(object)comboItem.Value;
				}
				catch
				{
					num3 = int.MinValue;
				}
				if (num3 == tickSize)
				{
					num = num2;
				}
				gridComboBoxExEditControl.Items.Add(comboItem);
				num2++;
			}
			if (num >= 0)
			{
				((ListControl)gridComboBoxExEditControl).SelectedIndex = num;
			}
			// Colours are copied only when the style is a CellVisualStyle; other styles leave the
			// editor's colours unchanged.
			if (visualStyle is CellVisualStyle)
			{
				if (((CellVisualStyle)visualStyle).Background != null)
				{
					((Control)gridComboBoxExEditControl).BackColor = ((CellVisualStyle)visualStyle).Background.Color1;
				}
				((Control)gridComboBoxExEditControl).ForeColor = ((CellVisualStyle)visualStyle).TextColor;
			}
			((ComboBox)gridComboBoxExEditControl).DropDownWidth = (obj2 as ComboColumnState).ItemIndex;
			((CancelEventArgs)m).Cancel = false;
		}
	}
}
