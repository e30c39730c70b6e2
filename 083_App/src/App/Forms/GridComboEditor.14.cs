/*
 * Runs a database-backed combo box edit inside a SuperGrid cell. HandleComboEdit fills the editor
 * with two fixed choices, sizes the drop-down to fit the widest one, preselects the cell's current
 * index and copies the cell's colours. SaveCellToDatabase writes the chosen index for a record
 * inside a transaction, then puts the item's text in the cell and refreshes the column. Both
 * methods set e.Cancel first and clear it only after every step succeeds, so any early return
 * leaves the edit cancelled. Both need ConnectionHolder.Connection2 to be open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.Forms
{
	internal static partial class GridComboEditor
	{
		public static void HandleComboEdit(GridEditEventArgs e)
		{
			e.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
			{
				return;
			}
			if (e.GridPanel == null || e.EditControl == null)
			{
				return;
			}
			GridComboBoxExEditControl editor = e.EditControl as GridComboBoxExEditControl;
			if (editor == null)
			{
				return;
			}
			// The editor is cleared first so that opening it again does not add the two choices a
			// second time.
			editor.Items.Clear();
			editor.StretchBehavior = StretchBehavior.Both;
			CellVisualStyle style = (CellVisualStyle)DataFeedWizardForm.GetCellVisualStyle(e.GridCell, StyleType.Default, '̶', 825);
			int maxWidth = 0;
			foreach (string item in new List<string>
			{
				StringDecoder.ႣႣ('Á', 14, 1455503266, 8),
				StringDecoder.ႣႣ('á', 12, 1455503286, 7)
			})
			{
				// Text is measured only when the style has a font, so maxWidth can stay 0 and use
				// the fallback width below.
				if (style.Font != null)
				{
					Size size = TextRenderer.MeasureText(item, style.Font);
					if (size.Width > maxWidth)
					{
						maxWidth = size.Width;
					}
				}
				editor.Items.Add(item);
			}
			int selectedIndex;
			try
			{
				// The cell must hold a boxed int. Any other value, or null, throws and gives -1,
				// which leaves nothing selected.
				selectedIndex = (int)e.GridCell.Value;
			}
			catch
			{
				selectedIndex = -1;
			}
			if (selectedIndex >= 0)
			{
				editor.SelectedIndex = selectedIndex;
			}
			if (style != null)
			{
				if (style.Background != null)
				{
					editor.BackColor = style.Background.Color1;
				}
				editor.ForeColor = style.TextColor;
			}
			if (maxWidth < 1)
			{
				maxWidth = 100;
			}
			// For example, if the widest text is 80 pixels and the scroll bar is 17, the drop-down
			// is 80 + 17 + 8 = 105 pixels wide.
			maxWidth += SystemInformation.VerticalScrollBarWidth + 8;
			editor.DropDownWidth = maxWidth;
			e.Cancel = false;
		}

		/// <summary>
		/// Stores the selected index, not its text. A recordId of zero or less cancels the edit
		/// without writing.
		/// </summary>
		public static void SaveCellToDatabase(GridEditEventArgs e, int recordId)
		{
			e.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
			{
				return;
			}
			if (e.GridPanel == null || e.EditControl == null)
			{
				return;
			}
			if (recordId <= 0)
			{
				return;
			}
			GridComboBoxExEditControl editor = e.EditControl as GridComboBoxExEditControl;
			if (editor == null)
			{
				return;
			}
			int selectedIndex = editor.SelectedIndex;
			// With no selection the edit is cancelled and nothing is written.
			if (selectedIndex < 0)
			{
				e.Cancel = true;
				return;
			}
			POTransaction transaction = new POTransaction(ConnectionHolder.Connection2);
			try
			{
				MySqlParameter extraParameter = null;
				string sql = (string)StringLookup.ႭႠ(961377868, null, 8, 14L);
				// The statement is extended in one of two ways. Only the second way needs the
				// extra Int32 parameter, which is added before the value and id parameters.
				if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('Ė', 269))
				{
					sql += OptionsPanel.LookupText(7L, 224319312, null, 4);
				}
				else
				{
					sql += SymbolComboHelper.DecryptString(1814567237, 1, 11L, '²');
					extraParameter = new MySqlParameter((string)StringLookup.ႭႠ(961373803, null, 2, 0L), MySqlDbType.Int32);
					extraParameter.Value = DataGridForm.ComputeCode('π', 941);
				}
				using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
				{
					if (extraParameter != null)
					{
						command.Parameters.Add(extraParameter);
					}
					MySqlParameter valueParameter = new MySqlParameter(StringDecoder.ႣႣ('g', recordId, 1455502748, 3), MySqlDbType.Int32);
					valueParameter.Value = selectedIndex;
					command.Parameters.Add(valueParameter);
					MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 11L, 'å'), MySqlDbType.Int32);
					idParameter.Value = recordId;
					command.Parameters.Add(idParameter);
					command.ExecuteNonQuery();
				}
				transaction.Commit();
			}
			catch (Exception ex)
			{
				// On failure the write is rolled back and logged, and the edit stays cancelled, so
				// the cell keeps its old value.
				transaction.Rollback();
				Logger.SymbolManager.Error(ex);
				e.Cancel = true;
				return;
			}
			finally
			{
				if (transaction != null)
				{
					((IDisposable)transaction).Dispose();
				}
			}
			if (editor.SelectedItem != null)
			{
				// The cell then shows the item's text, not the stored index.
				e.GridCell.Value = editor.SelectedItem.ToString();
			}
			e.Cancel = false;
			// Switching AutoSizeMode to None and back to its saved value makes the grid apply the
			// column's sizing again for the new text.
			DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
			e.GridCell.GridColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
			e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			if (e.GridCell.SuperGrid != null)
			{
				((Control)e.GridCell.SuperGrid).Update();
			}
		}
	}
}
