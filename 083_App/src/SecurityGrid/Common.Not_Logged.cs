/*
 * Two SuperGrid edit handlers for a combo column, both requiring ConnectionHolder.Connection2 to
 * be open. PopulateFilterCombo fills a filter panel's combo editor from a font-dependent item
 * cache and copies the header's colours onto it. SaveComboSelection writes the chosen item's
 * integer value to MySQL inside a POTransaction, then copies the id into need_broker and the
 * item's text into the edited cell. Each handler sets Cancel to true first and clears it only
 * after every step succeeds, so any early return or failure leaves the edit cancelled.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using beeUI;
using zalneBex;

using SymbolManagerConnector;
using MySql.Data.MySqlClient;

using SymbolManager2.Editors;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
	internal static partial class ComboCellEditor
	{
		public static void PopulateFilterCombo(GridFilterBeginEditEventArgs m)
		{
			// Cancel starts true so that every early return below rejects the edit; only the last
			// line of the method clears it.
			m.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m == null)
			{
				return;
			}
			if (m.GridColumn == null)
			{
				return;
			}
			if (m.FilterPanel == null)
			{
				return;
			}
			if (m.GridColumn.EditControl == null)
			{
				return;
			}
			GridComboBoxExEditControl gridComboBoxExEditControl = m.GridColumn.EditControl as GridComboBoxExEditControl;
			if (gridComboBoxExEditControl == null)
			{
				return;
			}
			BaseVisualStyle s = m.FilterPanel.Style;
			FilterColumnHeaderVisualStyle headerStyle = s as FilterColumnHeaderVisualStyle;
			Font font = null;
			if (headerStyle != null)
			{
				font = headerStyle.Font;
			}
			// The cache is looked up by the header font, which stays null when the panel style is
			// not a FilterColumnHeaderVisualStyle; the dropdown width later comes from this same
			// entry.
			ComboItemCache cache = GetCachedItems(font);
			if (cache == null || cache.Items == null)
			{
				return;
			}
			// Clearing first keeps items from piling up when the filter editor is opened more than
			// once.
			gridComboBoxExEditControl.Items.Clear();
			gridComboBoxExEditControl.StretchBehavior = StretchBehavior.VerticalOnly;
			foreach (ComboItem current in cache.Items)
			{
				gridComboBoxExEditControl.Items.Add(current);
			}
			if (headerStyle != null)
			{
				if (headerStyle.Background != null)
				{
					gridComboBoxExEditControl.BackColor = headerStyle.Background.Color1;
				}
				gridComboBoxExEditControl.ForeColor = headerStyle.TextColor;
			}
			gridComboBoxExEditControl.DropDownWidth = cache.Width;
			m.Cancel = false;
		}

		/// <summary>
		/// need_counterparty must be positive and need_broker non-null; need_broker receives the
		/// saved id only after the database write commits.
		/// </summary>
		public static void SaveComboSelection(GridEditEventArgs m, string need_connector, int need_counterparty, GridCell need_broker)
		{
			m.Cancel = true;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (m == null)
			{
				return;
			}
			if (m.GridCell == null || m.GridCell.GridRow == null || m.GridCell.GridColumn == null)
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
			if (string.IsNullOrEmpty(need_connector))
			{
				return;
			}
			if (need_counterparty <= 0)
			{
				return;
			}
			if (need_broker == null)
			{
				return;
			}
			GridComboBoxExEditControl gridComboBoxExEditControl = m.EditControl as GridComboBoxExEditControl;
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
				// A Value that is not a boxed int throws here, which cancels the edit before the
				// database is touched.
				num = (int)comboItem.Value;
			}
			catch
			{
				m.Cancel = true;
				return;
			}
			using (POTransaction pOTransaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					DbParameter dbParameter = null;
					// The command text is a fixed prefix followed directly by need_connector;
					// FeatureFlags.ႷႳ then picks one of two suffixes, and only the second branch
					// builds a manager-id parameter.
					string commandText = LegendForm.DecodeStringAlt(9L, 10, 7, 1476787969) + need_connector;
					if (FeatureFlags.ႷႳ(986, 994))
					{
						commandText = commandText + FormSectors.Ⴗ(7, null, typeof(SymbolSelectionForm.ႠႣႳ), 1750124424);
					}
					else
					{
						commandText = commandText + CommissionForm.ႷႨ(29, 'h', 659074164, 4);
						MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625500, 8, need_connector), MySqlDbType.Int32);
						managerParameter.Value = CommissionEditor.GetManagerId(494, 388);
						dbParameter = managerParameter;
					}
					using (MySqlCommand mySqlCommand = new MySqlCommand(commandText, ConnectionHolder.Connection2))
					{
						// dbParameter stays null in the first branch, so this check adds the
						// manager parameter only when that branch built it.
						if (dbParameter is MySqlParameter)
						{
							mySqlCommand.Parameters.Add(dbParameter as MySqlParameter);
						}
						MySqlParameter mySqlParameter = new MySqlParameter(BrokersForm.DecodeLookupString(2, 510000201, null), MySqlDbType.Int32);
						mySqlParameter.Value = num;
						mySqlCommand.Parameters.Add(mySqlParameter);
						MySqlParameter counterpartyParameter = new MySqlParameter(FormSectors.Ⴗ(8, null, typeof(FormIBContractID), 1750130648), MySqlDbType.Int32);
						counterpartyParameter.Value = need_counterparty;
						mySqlCommand.Parameters.Add(counterpartyParameter);
						mySqlCommand.ExecuteNonQuery();
					}
					pOTransaction.Commit();
				}
				catch (Exception ex)
				{
					// On any failure the write is rolled back, the error logged and the edit
					// cancelled, so the grid keeps its old values.
					pOTransaction.Rollback();
					Logger.SymbolManager.Error(ex);
					m.Cancel = true;
					return;
				}
			}
			// These grid updates run only after a successful commit.
			need_broker.Value = num;
			m.GridCell.Value = comboItem.Text;
			m.Cancel = false;
			// Switching AutoSizeMode to None and back makes the column re-measure itself for the
			// new text.
			ColumnAutoSizeMode autoSizeMode = m.GridCell.GridColumn.AutoSizeMode;
			m.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			m.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			if (m.GridCell.SuperGrid != null)
			{
				m.GridCell.SuperGrid.Update();
			}
		}
	}
}
