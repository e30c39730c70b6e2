/*
 * Fills a grid cell's combo box editor with two fixed choices and saves the chosen one for a
 * record through the MySQL connection in ConnectionHolder.Connection2. ApplyComboEdit runs before
 * editing: it loads the items, preselects the one matching the cell value, copies the cell's
 * colours and sizes the drop-down. SaveComboSelection runs after a choice: it writes the selected
 * index for the given id inside a transaction, then shows the item text in the cell. Both methods
 * set Cancel to true first and clear it only at the end, so any early return leaves the edit
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace SecurityGrid
{
	internal static partial class ComboCellEditor
	{
		public static void ApplyComboEdit(GridEditEventArgs m)
		{
			m.Cancel = true;
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m == null)
			{
				return;
			}
			if (m.GridCell == null)
			{
				return;
			}
			if (m.GridCell.GridRow == null)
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

			GridComboBoxExEditControl comboBox = m.EditControl as GridComboBoxExEditControl;
			if (comboBox == null)
			{
				return;
			}
			// Clearing first stops repeated calls from appending the two items again.
			comboBox.Items.Clear();
			comboBox.StretchBehavior = StretchBehavior.Both;

			CellVisualStyle style = m.GridCell.GetEffectiveStyle(StyleType.Default);

			// Holds the widest item text in pixels and stays 0 when the style has no font.
			int dropDownWidth = 0;
			List<string> items = new List<string>
			{
				PurchaseOrderPanel.ReadTableString(15, 1, typeof(LegendLoader.GridButtonEditor), 1009692135),
				LegendForm.DecodeStringAlt(7L, 5, 6, 1476783605)
			};
			foreach (string item in items)
			{
				if (style.Font != null)
				{
					Size size = TextRenderer.MeasureText(item, style.Font);
					if (size.Width > dropDownWidth)
					{
						dropDownWidth = size.Width;
					}
				}
				comboBox.Items.Add(item);
			}

			int selectedIndex;
			try
			{
				// The cell value is read as an item index; a null or non-int value, such as item
				// text, makes the unboxing cast throw, so no item is preselected.
				selectedIndex = (int)m.GridCell.Value;
			}
			catch
			{
				selectedIndex = -1;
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

			// Example: with no font the width falls back to 100, and with a 17-pixel scroll bar it
			// becomes 100 + 17 + 8 = 125.
			if (dropDownWidth < 1)
			{
				dropDownWidth = 100;
			}
			dropDownWidth += SystemInformation.VerticalScrollBarWidth + 8;
			comboBox.DropDownWidth = dropDownWidth;
			m.Cancel = false;
		}

		public static void SaveComboSelection(GridEditEventArgs m, int id)
		{
			m.Cancel = true;
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m == null)
			{
				return;
			}
			if (m.GridCell == null)
			{
				return;
			}
			if (m.GridCell.GridRow == null)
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
			// Only positive ids are written; zero or a negative id leaves the edit cancelled.
			if (id <= 0)
			{
				return;
			}

			GridComboBoxExEditControl comboBox = m.EditControl as GridComboBoxExEditControl;
			if (comboBox == null)
			{
				return;
			}

			// An index below zero means nothing is selected, so nothing is written.
			int selectedIndex = comboBox.SelectedIndex;
			if (selectedIndex < 0)
			{
				m.Cancel = true;
				return;
			}

			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					MySqlParameter managerParameter = null;
					string sql = LegendForm.DecodeString(174621967, 4, null);
					// In admin mode one SQL tail is appended with no manager parameter; otherwise
					// another tail is used and the current manager id is bound.
					if (FeatureFlags.IsAdminMode())
					{
						sql = sql + FormSectors.DecodeText(4, null, typeof(FuturesSymbolForm.FuturesChainState), 1750124427);
					}
					else
					{
						sql = sql + CommissionForm.DecodeText(3, '\t', 659074162, 2);
						managerParameter = new MySqlParameter(LegendForm.DecodeString(174625495, 3, null), MySqlDbType.Int32);
						managerParameter.Value = CommissionEditor.GetManagerId();
					}

					using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
					{
						if (managerParameter != null)
						{
							command.Parameters.Add(managerParameter);
						}

						// The index and id are bound as Int32 parameters rather than joined into
						// the SQL text.
						MySqlParameter indexParameter = new MySqlParameter(BrokersForm.DecodeLookupString(5, 510000206, null), MySqlDbType.Int32);
						indexParameter.Value = selectedIndex;
						command.Parameters.Add(indexParameter);

						MySqlParameter idParameter = new MySqlParameter(FormSectors.DecodeText(2, null, typeof(SymbolManagerForm), 1750130642), MySqlDbType.Int32);
						idParameter.Value = id;
						command.Parameters.Add(idParameter);

						command.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception exc)
				{
					// On any failure the transaction is rolled back, the error is logged and the
					// edit stays cancelled, so the cell keeps its old value.
					transaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(exc);
					m.Cancel = true;
					return;
				}
			}

			if (comboBox.SelectedItem != null)
			{
				// The cell gets the item text, while the database gets the index.
				m.GridCell.Value = comboBox.SelectedItem.ToString();
			}
			m.Cancel = false;
			// The current mode is saved, set to None, then restored, so the column's size is
			// worked out again for the new text.
			ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
			m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			if (m.GridCell.SuperGrid != null)
			{
				// Update repaints the grid at once so the saved text shows.
				m.GridCell.SuperGrid.Update();
			}
		}
	}
}
