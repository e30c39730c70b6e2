/*
 * Provides combo-box editors for SuperGrid filter cells and data cells, both backed by the MySQL
 * connection in ConnectionHolder.Connection2. ConfigureFilterEditor fills a filter combo with
 * items from LoadComboItems, copies the header colours onto it and sizes the column.
 * SaveGridCellValue writes the selected item's integer value to a named column of one record
 * inside a transaction, then updates the grid cells. Both methods set e.Cancel to true first and
 * clear it only as their last step, so any early return cancels the edit.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Data;
using System.Drawing;

namespace App.Forms
{
	internal static partial class GridComboEditor
	{
		/// <summary>
		/// Editing is allowed only when the connection is open, the column's editor is a
		/// GridComboBoxExEditControl, and LoadComboItems returns a ComboColumnState with a non-null
		/// item list.
		/// </summary>
		public static void ConfigureFilterEditor(GridFilterBeginEditEventArgs e, bool option)
		{
			e.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (e == null || e.GridColumn == null || e.FilterPanel == null)
			{
				return;
			}
			GridComboBoxExEditControl gridComboBoxExEditControl = FormTicks.ႳႰ<GridColumn>(e.GridColumn, 720, 'ʥ') as GridComboBoxExEditControl;
			if (gridComboBoxExEditControl == null)
			{
				return;
			}
			BaseVisualStyle baseVisualStyle = FuturesPanel.ႠႤ<FilterPanel>(e.FilterPanel, 56, 120);
			// The font stays null unless the panel style is a FilterColumnHeaderVisualStyle, and
			// LoadComboItems then receives null.
			Font font = null;
			if (baseVisualStyle is FilterColumnHeaderVisualStyle)
			{
				font = ((FilterColumnHeaderVisualStyle)baseVisualStyle).Font;
			}
			ComboColumnState state = LoadComboItems(font, option) as ComboColumnState;
			if (state == null || state.ComboItems == null)
			{
				return;
			}
			// Clearing first stops repeated begin-edit events from adding the same items again.
			gridComboBoxExEditControl.Items.Clear();
			FormTicks.ႳႭ<GridComboBoxExEditControl>(gridComboBoxExEditControl, StretchBehavior.Both, '±', 'õ');
			foreach (ComboItem comboItem in state.ComboItems)
			{
				gridComboBoxExEditControl.Items.Add(comboItem);
			}
			FilterColumnHeaderVisualStyle headerStyle = baseVisualStyle as FilterColumnHeaderVisualStyle;
			if (headerStyle != null && headerStyle.Background != null)
			{
				gridComboBoxExEditControl.BackColor = headerStyle.Background.Color1;
				gridComboBoxExEditControl.ForeColor = headerStyle.TextColor;
			}
			// One value, state.ItemIndex, sets the column width, minimum width, control width and
			// drop-down width. For example, 150 makes all four 150.
			e.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			e.GridColumn.Width = state.ItemIndex;
			e.GridColumn.MinimumWidth = state.ItemIndex;
			e.GridColumn.InvalidateLayout();
			gridComboBoxExEditControl.Width = state.ItemIndex;
			gridComboBoxExEditControl.DropDownWidth = state.ItemIndex;
			e.Cancel = false;
		}

		/// <summary>
		/// The edit is cancelled unless columnName is non-empty and passes IsSafeColumnName,
		/// recordId is above zero, targetCell is non-null and a ComboItem is selected.
		/// </summary>
		public static void SaveGridCellValue(GridEditEventArgs e, string columnName, int recordId, GridCell targetCell)
		{
			e.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null || e.EditControl == null)
			{
				return;
			}
			if (StringDecoder.ႣႭ<string>(columnName, 541, 'ȵ') || !IsSafeColumnName(columnName) || recordId <= 0 || targetCell == null)
			{
				return;
			}
			GridComboBoxExEditControl gridComboBoxExEditControl = e.EditControl as GridComboBoxExEditControl;
			if (gridComboBoxExEditControl == null)
			{
				return;
			}
			ComboItem comboItem = gridComboBoxExEditControl.SelectedItem as ComboItem;
			if (comboItem == null)
			{
				return;
			}
			int num = -1;
			try
			{
				// The cast throws unless Value is a boxed int, so a long or string value cancels
				// the edit before any database call.
				num = (int)comboItem.Value;
			}
			catch (Exception)
			{
				e.Cancel = true;
				return;
			}
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					IDataParameter dataParameter = null;
					// The column name goes into the SQL text itself and not into a parameter,
					// which is why its characters are checked beforehand.
					string sql = BrokerSelectionForm.FormatText<object, string>(StringDecoder.ႣႣ('8', 11, 1455502983, 0), columnName, 668, 767) as string;
					if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ͨ', 883))
					{
						sql = DataFeedForm2.ConcatToString<string, string>(sql, SymbolComboHelper.DecryptString(1814567233, 5, 8L, '/'), 'ō', 303) as string;
						MySqlParameter userParameter = new MySqlParameter(StringLookup.ႭႠ(961373800, null, 1, 4L), MySqlDbType.Int32);
						userParameter.Value = DataGridForm.ComputeCode('s', 30);
						dataParameter = userParameter;
					}
					else
					{
						sql = DataFeedForm2.ConcatToString<string, string>(sql, OptionsPanel.LookupText(4L, 224319313, null, 5), 'Ȋ', 616) as string;
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(sql, ConnectionHolder.Connection2))
					{
						// The type test is also false when dataParameter is still null, so the
						// extra parameter is added only in the branch above.
						if (dataParameter is MySqlParameter)
						{
							mySqlCommand.Parameters.Add((MySqlParameter)dataParameter);
						}
						MySqlParameter valueParameter = new MySqlParameter(StringDecoder.ႣႣ('Ü', recordId, 1455502743, 8), MySqlDbType.Int32);
						valueParameter.Value = num;
						mySqlCommand.Parameters.Add(valueParameter);
						MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 9L, '\u0088'), MySqlDbType.Int32);
						idParameter.Value = recordId;
						mySqlCommand.Parameters.Add(idParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					// After any failure, the transaction is rolled back, the error is logged and
					// the edit is cancelled, and neither grid cell changes.
					transaction.Rollback();
					zalneBex.Logger.SymbolManager.Error(ex);
					e.Cancel = true;
					return;
				}
			}
			// targetCell keeps the stored integer, while the edited cell shows the item's display
			// text.
			targetCell.Value = num;
			e.GridCell.Value = comboItem.Text;
			e.Cancel = false;
			ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
			e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			if (e.GridCell.SuperGrid != null)
			{
				e.GridCell.SuperGrid.Update();
			}
		}

		/// <summary>
		/// Returns true only for a non-empty name made entirely of letters, digits and underscores.
		/// For example, "price_2" passes and "price-2" fails. char.IsLetterOrDigit also accepts
		/// non-ASCII letters.
		/// </summary>
		private static bool IsSafeColumnName(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}
			foreach (char c in name)
			{
				if (!char.IsLetterOrDigit(c) && c != '_')
				{
					return false;
				}
			}
			return true;
		}
	}
}
