/*
 * Fills a grid column's filter combo box from loaded items and styles it to match the filter
 * header. It also writes a combo selection to the database and then mirrors it into the grid. Both
 * handlers share the open connection in ConnectionHolder.cn and do nothing while it is missing or
 * closed. Each handler leaves the event cancelled unless it runs to the end.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManagerConnector;
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using SymbolManager2.Resources.Forms;
using MySql.Data.MySqlClient;
using zalneBex;


namespace App.Forms
{

	internal static partial class GridComboEditor
	{
		public static void PopulateGridCombo(GridFilterBeginEditEventArgs m)
		{
			// Cancel starts true, so every early return below leaves the filter edit cancelled;
			// only the final step enables it.
			m.Cancel = true;
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			if (m == null || m.GridColumn == null || m.FilterPanel == null)
			{
				return;
			}
			if (FormTicks.GetEditControl<GridColumn>(m.GridColumn, 614, 'ȓ') == null)
			{
				return;
			}
			var combo = FormTicks.GetEditControl<GridColumn>(m.GridColumn, 456, 'ƽ') as GridComboBoxExEditControl;
			if (combo == null)
			{
				return;
			}
			var style = FuturesPanel.GetFilterStyle<FilterPanel>(m.FilterPanel, 1023, 959) as FilterColumnHeaderVisualStyle;
			// Font stays null when the panel has no header style, and LoadComboItems2 receives
			// that null.
			Font font = null;
			if (style != null)
			{
				font = style.Font;
			}
			var state = LoadComboItems2(font) as ComboColumnState;
			if (state == null || state.Items == null)
			{
				return;
			}
			// Clearing first keeps items from piling up when the filter editor opens again for the
			// same column.
			combo.Items.Clear();
			combo.StretchBehavior = StretchBehavior.Both;
			foreach (ComboItem item in state.Items)
			{
				combo.Items.Add(item);
			}
			// Colours are copied only from a header style that exists, and the background only
			// when one is set.
			if (style != null)
			{
				if (style.Background != null)
				{
					combo.BackColor = style.Background.Color1;
				}
				combo.ForeColor = style.TextColor;
			}
			// The drop-down width comes from the loaded state, not from the combo's own width.
			combo.DropDownWidth = state.PreferredWidth;
			m.Cancel = false;
		}

		public static void SaveSelectedItem(GridEditEventArgs m, string fieldName, int id, GridCell valueCell)
		{	
			// As in PopulateGridCombo, the edit stays cancelled unless the update commits and the
			// cells are refreshed.
			m.Cancel = true;
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			else
			{
				if (m == null || m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
				{
					return;
				}
				if (m.GridPanel == null || m.EditControl == null)
				{
					return;
				}
				// fieldName is formatted into the SQL text itself, so only letters, digits and
				// underscores are accepted, and an empty name is rejected.
				if (string.IsNullOrEmpty(fieldName) || !Regex.IsMatch(fieldName, "^[A-Za-z0-9_]+$"))
				{
					return;
				}
				// Only positive row ids go on, so zero or a negative id writes nothing.
				if (id <= 0)
				{
					return;
				}
				if (valueCell == null)
				{
					return;
				}
				var combo = m.EditControl as GridComboBoxExEditControl;
				if (combo == null)
				{
					return;
				}
				var selectedItem = combo.SelectedItem as ComboItem;
				if (selectedItem == null)
				{
					return;
				}
				int selectedValue = -1;
				try {
					// The item's Value must unbox as an int. A null or any other type throws, and
					// the edit stays cancelled.
					selectedValue = (int)selectedItem.Value;
				} catch {
					// Something goes wrong while getting combobox value
					m.Cancel = true;
					return;
				}
				var transaction = new POTransaction(ConnectionHolder.cn);
				try
				{
					MySqlParameter extraParameter = null;
					string sql = BrokerSelectionForm.FormatText<object, string>(DataFeedForm.LookupText(8L, 3, 851690100), fieldName, 486, 389);
					// Both branches append text to the statement, and only the else branch adds an
					// extra Int32 parameter.
					if (FormLegend.UseAlternateSql('Ƿ', 492))
					{
						sql = DataFeedForm2.ConcatToString<string, string>(sql, OptionsPanel.LookupText(15L, 224319317, null, 1), 'Q', 51);
					}
					else
					{
						sql = DataFeedForm2.ConcatToString<string, string>(sql, SymbolComboHelper.DecryptString(1814567236, 0, 0L, '1'), 'ϵ', 919);
						MySqlParameter codeParameter = new MySqlParameter(StringLookup.GetText(961373805, null, 4, 3L), MySqlDbType.Int32);
						codeParameter.Value = DataGridForm.ComputeCode('\u0018', 117);
						extraParameter = codeParameter;
					}
					var command = new MySqlCommand(sql, ConnectionHolder.cn);
					try
					{
						if (extraParameter != null)
						{
							command.Parameters.Add(extraParameter);
						}
						MySqlParameter valueParameter = new MySqlParameter(StringDecoder.Decode('â', id, 1455502744, 7), MySqlDbType.Int32);
						valueParameter.Value = selectedValue;
						command.Parameters.Add(valueParameter);
						MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 14L, 'g'), MySqlDbType.Int32);
						idParameter.Value = id;
						command.Parameters.Add(idParameter);
						command.ExecuteNonQuery();
					}
					finally
					{
						if (command != null)
						{
							command.Dispose();
						}
					}
					// The commit runs only after ExecuteNonQuery has returned without throwing.
					transaction.Commit();
				}
				catch (Exception ex)
				{
					// On any failure the transaction is rolled back and the error logged, and the
					// grid cells keep their old values.
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
					m.Cancel = true;
					return;
				}
				finally
				{
					if (transaction != null)
					{
						((IDisposable)transaction).Dispose();
					}
				}
				
				// The hidden value cell gets the numeric id, and the edited cell shows the item's
				// text.
				valueCell.Value = selectedValue;
				m.GridCell.Value = selectedItem.Text;
				m.Cancel = false;
				// AutoSizeMode is set to None and then back to its saved value, so the column ends
				// with its original mode.
				var autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
				m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
				m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
				if (m.GridCell.SuperGrid != null)
				{
					m.GridCell.SuperGrid.Update();
				}
			}
		}
	}
}
