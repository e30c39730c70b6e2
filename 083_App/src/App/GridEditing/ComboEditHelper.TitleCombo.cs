/*
 * Commits a grid cell's combo-box choice to the database and builds two shared caches of combo
 * items, each with a measured drop-down width. CommitComboEdit checks the connection, the edit
 * event and its cell, row, column, panel and editor, then reads the chosen item's integer value.
 * It runs a parameterised statement inside a transaction and, only after the commit, copies the id
 * and text into the record and the cell. LoadComboCache fills marketData or categoryData, chosen
 * by fixedOnly, and returns the stored cache on later calls until ResetCaches clears both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using SymbolManager2.Editors;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
	internal static partial class ComboEditHelper
	{
		public static void CommitComboEdit(GridEditEventArgs e, string columnName, int recordId, RecordCopier.SecurityRecord record)
		{
			DataFeedWizardForm2.SetCancel<CancelEventArgs>(e, true, 1021, 'Ϊ');
			if (AppSettings.ConnectionPrimary == null)
				return;
			if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 879, 880) != ConnectionState.Open)
				return;

			if (e == null)
				return;
			if (GetGridCell<GridEditEventArgs>(e, 500, 393) == null)
				return;
			if (OptionSettingsForm.GetGridRow<GridCell>(GetGridCell<GridEditEventArgs>(e, 65, 60), 'ǆ', 484) == null)
				return;
			if (FormDividends.GetCellColumn<GridCell>(GetGridCell<GridEditEventArgs>(e, 884, 777), 'Χ', 959) == null)
				return;
			if (UiHelpers.GetGridPanel<GridEditEventArgs>(e, '˚', 763) == null)
				return;
			if (SymbolGridForm.GetEditControl<GridEditEventArgs>(e, 19, 'C') == null)
				return;
			if (OptionChainForm2.IsEmptyText<string>(columnName, 359, 'ġ'))
				return;
			// Only positive record ids are written; zero or a negative id ends the method before
			// any database work.
			if (recordId <= 0)
				return;
			if (record == null)
				return;

			GridComboBoxExEditControl comboControl = SymbolGridForm.GetEditControl<GridEditEventArgs>(e, 1023, 'ί') as GridComboBoxExEditControl;

			// The pattern test is also false for null, so an editor of another type or no editor
			// both end the edit here.
			if (!(comboControl is GridComboBoxExEditControl))
			{
				return;
			}
			var selectedItem = SplashForm.GetSelectedItem<ComboBox>(comboControl, 394, 478) as beeUI.ComboItem;
			if (selectedItem == null)
			{
				return;
			}

			// Unboxing Value to int throws when the item holds null or a non-int value, such as a
			// boxed long. The catch ends the edit without touching the database.
			var selectedId = -1;
			try
			{
				selectedId = (int)selectedItem.Value;
			}
			catch
			{
				DataFeedWizardForm2.SetCancel<CancelEventArgs>(e, true, 275, 'ń');
				return;
			}

			// The transaction is opened on the primary connection before the command exists, and
			// Commit is reached only after ExecuteNonQuery returns without throwing.
			object transaction = new POTransaction(AppSettings.ConnectionPrimary);
			try
			{
				DbParameter extraParameter = null;
				string sql = ConvertHelpers.FormatText<string, object>(BrokerCostsWizardForm.DecodeString(1329791263, '§', 3), columnName, 995, 903);
				// When IsAccessAllowed is false, a second text piece is appended and an extra
				// Int32 filter parameter is bound, so the command carries three parameters instead
				// of two.
				if (BrokerAssignmentForm.IsAccessAllowed(30, 31))
				{
					sql = BrokerCostsWizardForm.JoinText<string, string>(sql, ComboBoxHelpers.GetCachedString('\u0081', 7, 1185772354, columnName), 'Ò', 191);
				}
				else
				{
					sql = BrokerCostsWizardForm.JoinText<string, string>(sql, FormWizardCommissioni.DecodeString(235223101, '±', 1), 'ζ', 987);
					MySqlParameter filterParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, 'û', 6), MySqlDbType.Int32);
					ItemGridForm.SetParameterValue<DbParameter, object>(filterParameter, ComboBoxHelpers.ComputeChecksum(785, 817), 913, 994);
					extraParameter = filterParameter;
				}
				MySqlCommand command = new MySqlCommand(sql, AppSettings.ConnectionPrimary);
				try
				{
					if (extraParameter is MySqlParameter)
						DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(Common.GetCommandParameters<MySqlCommand>(command, 509, 469), extraParameter as MySqlParameter, 'Ε', 1003);
					// The selected item's id and the record id are always bound as Int32
					// parameters, whichever branch built the SQL.
					MySqlParameter selectedParameter = new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(6, 7, null, 62025774), MySqlDbType.Int32);
					ItemGridForm.SetParameterValue<DbParameter, object>(selectedParameter, selectedId, 596, 551);
					DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(Common.GetCommandParameters<MySqlCommand>(command, 521, 545), selectedParameter, '˛', 677);
					Common.GetCommandParameters<MySqlCommand>(command, 318, 278).Add(new MySqlParameter(DataFeedForm.DecodeString(4, 9L, 1083098736), MySqlDbType.Int32)
					{
						Value = recordId
					});
					command.ExecuteNonQuery();
				}
				finally
				{
					if (command is MySqlCommand)
						command.Dispose();
				}
				(transaction as POTransaction).Commit();
			}
			catch (Exception ex)
			{
				((POTransaction)transaction).Rollback();
				// After the rollback and logging, e.Cancel is set to true, and the record and cell
				// keep their old values because the updates below are skipped.
				zalneBex.Logger.SymbolManager.Error(ex);
				e.Cancel = true;
				return;
			}
			finally
			{
				if ((POTransaction)transaction != null)
					(transaction as POTransaction).Dispose();
			}
			// The in-memory record and the cell text change only after a successful commit, so
			// they stay in step with the database.
			record.Id = selectedId;
			record.Title = selectedItem.Text;
			e.GridCell.Value = selectedItem.Text;
			e.GridCell.InvalidateRender();
			e.Cancel = false;
			// AutoSizeMode is set to None and then back to its saved value, so the column passes
			// through a change even though its final mode is the same.
			var autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
			e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			if (e.GridCell.SuperGrid != null)
				e.GridCell.SuperGrid.Update();
		}
		/// <summary>
		/// Returns null when loading fails. The failure is not stored, so the next call tries the
		/// query again.
		/// </summary>
		private static ComboCache LoadComboCache(Font font, bool fixedOnly)
		{
			if (fixedOnly)
			{
				if (marketData != null)
					return marketData;
			}
			else if (categoryData != null)
				return categoryData;

			var cache = new ComboCache();
			try
			{
				object parameter = null;
				string sql = null;

				if (BrokerAssignmentForm.IsAccessAllowed(116, 117))
				{
					sql = MainForm2.DecodeString(null, 2, 1025422864, 1);
				}
				else
				{
					sql = BrokerCostsWizardForm.DecodeString(1329791170, '\u0087', 2);
					MySqlParameter filterParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '0', 4), MySqlDbType.Int32);
					ItemGridForm.SetParameterValue<DbParameter, object>(filterParameter, ComboBoxHelpers.ComputeChecksum(659, 691), 702, 717);
					parameter = filterParameter;
				}

				int width = 0;
				StringBuilder allText = new StringBuilder();

				// The parameter array is empty when access is allowed, because that branch builds
				// no filter parameter.
				MySqlParameter[] parameters = parameter is MySqlParameter ? new MySqlParameter[1] { parameter as MySqlParameter } : Array.Empty<MySqlParameter>();
				// The reader is opened from a connection string requested with READ_ONLY
				// permissions, not on AppSettings.ConnectionPrimary.
				MySqlDataReader reader = DataGridForm.ExecuteReader<string, string>(BrokerSelectionForm.GetConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.READ_ONLY, 903, 911), sql, parameters, 982, 991);
				try
				{
					while (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<DbDataReader>(reader, 10, 26))
					{
						// Column 0 holds the item id and column 1 its text. With fixedOnly, rows
						// whose id is not in FixedCategoriesList are skipped and add nothing to
						// the measured text.
						int categoryId = Common.ReadInt<DbDataReader>(reader, 0, 652, 660);
						if (fixedOnly && !Enumerable.Contains<AppSettings.FixedCategories>(AppSettings.FixedCategoriesList, (AppSettings.FixedCategories)categoryId))
							continue;
						string text = Common.ReadString<DbDataReader>(reader, 1, 837, 838);
						FormDividends.AppendText<StringBuilder, string>(allText, text, 893, 811);
						beeUI.ComboItem item = new beeUI.ComboItem(text, categoryId);
						cache.Items.Add(item);
					}
					DataFeedForm.CloseReader<DbDataReader>(reader, 510, 481);
				}
				finally
				{
					if (reader is MySqlDataReader)
						reader.Dispose();
				}

				if (font != null)
				{
					// The text is measured within a 2000 by 2000 bound, and NoPrefix makes '&'
					// count as a literal character.
					Size measured = FormTicks.MeasureText<Font, string>(SymbolManager2.Editors.FormIBContractID.GetText<object>(allText, 650, 719), font, new Size(2000, 2000), TextFormatFlags.NoPrefix, '̘', 850);
					width = FuturesForm.GetWidth(ref measured, 771, 'ͽ');
				}
				else
				{
					// The fallback font is disposed as soon as the width has been read.
					using (Font fallbackFont = new Font(ComboBoxHelpers.GetCachedString('¬', 6, 1185774679, null), 9f, FontStyle.Regular))
					{
						Size measured = FormTicks.MeasureText<Font, string>(SymbolManager2.Editors.FormIBContractID.GetText<object>(allText, 336, 277), fallbackFont, new Size(2000, 2000), TextFormatFlags.NoPrefix, 'À', 138);
						width = measured.Width;
					}
				}
				// With no rows the width is 0, so it becomes 100. With a 17-pixel scroll bar it
				// then ends at 100 + 17 + 8 = 125.
				if (width < 1)
					width = 100;
				width += SystemInformation.VerticalScrollBarWidth + 8;

				cache.Position = width;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.SymbolManager.Error(ex);
				return null;
			}
			if (fixedOnly)
				marketData = cache;
			else
				categoryData = cache;
			return cache;
		}
		/// <summary>
		/// After the reset, the next LoadComboCache call for each mode queries the database again.
		/// </summary>
		public static void ResetCaches()
		{
			marketData = null;
			categoryData = null;
		}
	}
}
