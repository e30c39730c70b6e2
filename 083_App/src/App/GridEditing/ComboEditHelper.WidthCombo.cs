/*
 * Saves a value picked from a grid combo box to the database and to an in-memory record. It also
 * builds the combo's item list with a display width and caches that list for later calls.
 * CommitComboEdit3 reads the selected item's integer value and runs one parameterized command
 * inside a transaction on the primary connection. Only after commit does it copy the value and
 * item text into the record and the grid cell. LoadComboData reads value and name rows into a
 * ComboCache, measures the collected names to size the list, and stores the result in the shared
 * cachedData field, which ClearCache resets.
 */
using System;

namespace App.GridEditing
{
	internal static partial class ComboEditHelper
	{
		public static void CommitComboEdit3(DevComponents.DotNetBar.SuperGrid.GridEditEventArgs e, string text, int id, RecordCopier.SecurityRecord record)
		{
			DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl editControl;
			beeUI.ComboItem selectedItem;
			DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode autoSizeMode;
			MySql.Data.MySqlClient.MySqlParameter userParameter;
			object query;
			int selectedValue;
			SymbolManagerConnector.POTransaction transaction;
			MySql.Data.MySqlClient.MySqlCommand command;
			// The edit is marked cancelled before any check, so each early return below leaves it
			// refused; only the success path at the end sets Cancel back to false.
			DataFeedWizardForm2.SetCancel<System.ComponentModel.CancelEventArgs>(e, true, 222, '\u0089');
			// Nothing is written unless the primary connection exists and reports Open.
			if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState<System.Data.Common.DbConnection>(AppSettings.ConnectionPrimary, 55, 40) != System.Data.ConnectionState.Open)
			{
				return;
			}
			// The grid cell, row, column, panel and edit control used later must all be present,
			// text must be non-empty, id positive and record non-null; any failure returns with
			// the edit still cancelled.
			if (e == null || GetGridCell<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(e, 405, 488) == null || OptionSettingsForm.GetGridRow<DevComponents.DotNetBar.SuperGrid.GridCell>(GetGridCell<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(e, 321, 316), '\u0013', 49) == null || SymbolManager2.Resources.Forms.FormDividends.GetCellColumn<DevComponents.DotNetBar.SuperGrid.GridCell>(GetGridCell<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(e, 477, 416), 'T', 76) == null || UiHelpers.GetGridPanel<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(e, 'Ϋ', 906) == null || SymbolGridForm.GetEditControl<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(e, 294, 'Ŷ') == null || OptionChainForm2.IsEmptyText<string>(text, 379, 'Ľ') || id <= 0 || record == null)
			{
				return;
			}
			editControl = SymbolGridForm.GetEditControl<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(e, 523, 'ɛ') as DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl;
			if (editControl == null)
			{
				return;
			}
			selectedItem = SplashForm.GetSelectedItem<System.Windows.Forms.ComboBox>(editControl, 881, 805) as beeUI.ComboItem;
			if (selectedItem == null)
			{
				return;
			}
			// The item's Value is cast to int; a null or non-int value throws, and the catch
			// cancels the edit without touching the database.
			selectedValue = -1;
			try
			{
				selectedValue = (int)selectedItem.Value;
			}
			catch
			{
				DataFeedWizardForm2.SetCancel<System.ComponentModel.CancelEventArgs>(e, true, 240, '§');
				return;
			}
			// All database work runs in this transaction; on any exception it is rolled back, the
			// error is logged and the edit cancelled, so the record and cell change only after a
			// successful commit.
			transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary);
			try
			{
				userParameter = null;
				// The command text comes from a stored template formatted with text, then gets one
				// of two suffixes depending on the access check; only the second branch creates
				// the user parameter.
				query = ConvertHelpers.FormatText<string, object>(DataFeedForm.DecodeString(4, 3L, 1083102279), text, 506, 414);
				if (BrokerAssignmentForm.IsAccessAllowed(623, 622))
				{
					query = BrokerCostsWizardForm.JoinText<string, string>(query as string, ComboBoxHelpers.GetCachedString('ï', 0, 1185772357, null), '˾', 659);
				}
				else
				{
					query = BrokerCostsWizardForm.JoinText<string, string>(query as string, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235223099, 'Þ', 7), 'ʰ', 733);
					userParameter = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219362, '\u001D', 7), MySql.Data.MySqlClient.MySqlDbType.Int32);
					// This parameter's value comes from ComputeChecksum, not from the edit.
					ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(userParameter, ComboBoxHelpers.ComputeChecksum(892, 860), 785, 866);
				}
				command = null;
				try
				{
					command = new MySql.Data.MySqlClient.MySqlCommand(query as string, AppSettings.ConnectionPrimary);
					// The user parameter is added only in the branch that created it.
					if (userParameter != null)
					{
						DataGridForm.AddParameter<MySql.Data.MySqlClient.MySqlParameterCollection, MySql.Data.MySqlClient.MySqlParameter>(SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(command, 123, 83), userParameter, 'Ǝ', 496);
					}
					MySql.Data.MySqlClient.MySqlParameterCollection valueParameters = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(command, 745, 705);
					// Two Int32 parameters follow: one whose name is resolved using id and which
					// carries the selected value, and one holding id itself.
					MySql.Data.MySqlClient.MySqlParameter valueParameter = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(6, id, null, 62025774), MySql.Data.MySqlClient.MySqlDbType.Int32);
					ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(valueParameter, selectedValue, 142, 253);
					DataGridForm.AddParameter<MySql.Data.MySqlClient.MySqlParameterCollection, MySql.Data.MySqlClient.MySqlParameter>(valueParameters, valueParameter, '\u0306', 888);
					MySql.Data.MySqlClient.MySqlParameterCollection idParameters = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(command, 315, 275);
					MySql.Data.MySqlClient.MySqlParameter idParameter = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.DecodeString(3, 1L, 1083098743), MySql.Data.MySqlClient.MySqlDbType.Int32);
					idParameter.Value = id;
					idParameters.Add(idParameter);
					command.ExecuteNonQuery();
				}
				finally
				{
					if (command != null)
					{
						command.Dispose();
					}
				}
				// Commit runs only after the command has executed and been disposed; an exception
				// from either goes to the rollback below.
				transaction.Commit();
			}
			catch (Exception ex)
			{
				transaction.Rollback();
				zalneBex.Logger.SymbolManager.Error(ex);
				e.Cancel = true;
				return;
			}
			finally
			{
				if (transaction != null)
				{
					transaction.Dispose();
				}
			}
			// Reached only after commit: the record takes the integer as Width and the item text
			// as Description, and the cell shows the text.
			record.Width = selectedValue;
			record.Description = selectedItem.Text;
			e.GridCell.Value = selectedItem.Text;
			e.GridCell.InvalidateRender();
			e.Cancel = false;
			// AutoSizeMode is switched to None and then restored to its saved value, so the mode
			// ends unchanged after the cell value changes; the grid is then updated if attached.
			autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
			e.GridCell.GridColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
			e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
			if (e.GridCell.SuperGrid != null)
			{
				e.GridCell.SuperGrid.Update();
			}
		}

		/// <summary>
		/// Returns the shared cache when it is already built; otherwise it queries rows, fills a
		/// new ComboCache and stores the measured width in Position. On any exception it logs and
		/// returns null without setting cachedData, so the next call tries again.
		/// </summary>
		private static ComboCache LoadComboData(System.Drawing.Font font)
		{
			object query;
			MySql.Data.MySqlClient.MySqlParameter userParameter;
			int width;
			System.Text.StringBuilder names;
			System.Data.Common.DbDataReader reader;
			if (cachedData != null)
			{
				return cachedData;
			}
			ComboCache cache = new ComboCache();
			try
			{
				userParameter = null;
				// The same access check as in CommitComboEdit3 chooses the query; only the second
				// query takes the Int32 user parameter, and an empty array is passed otherwise.
				if (BrokerAssignmentForm.IsAccessAllowed(450, 451))
				{
					query = MainForm2.DecodeString(null, 23, 1025423248, 0);
				}
				else
				{
					query = BrokerCostsWizardForm.DecodeString(1329791064, 'G', 5);
					userParameter = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219360, '~', 5), MySql.Data.MySqlClient.MySqlDbType.Int32);
					ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(userParameter, ComboBoxHelpers.ComputeChecksum(724, 756), 767, 652);
				}
				width = 0;
				names = new System.Text.StringBuilder();
				MySql.Data.MySqlClient.MySqlParameter[] parameters = userParameter == null ? Array.Empty<MySql.Data.MySqlClient.MySqlParameter>() : new MySql.Data.MySqlClient.MySqlParameter[1] {
					userParameter
				};
				reader = DataGridForm.ExecuteReader<string, string>(BrokerSelectionForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 493, 485), (string)query, parameters, 581, 588);
				try
				{
					while (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<System.Data.Common.DbDataReader>(reader, 774, 790))
					{
						// Column 0 becomes the item's integer value and column 1 its display name;
						// each name is also appended to names for measuring.
						int value = SymbolManager2.Resources.Forms.Common.ReadInt<System.Data.Common.DbDataReader>(reader, 0, 343, 335);
						string name = SymbolManager2.Resources.Forms.Common.ReadString<System.Data.Common.DbDataReader>(reader, 1, 675, 672);
						cache.Items.Add(new beeUI.ComboItem(name, value));
						SymbolManager2.Resources.Forms.FormDividends.AppendText<System.Text.StringBuilder, string>(names, name, 452, 402);
					}
					DataFeedForm.CloseReader<System.Data.Common.DbDataReader>(reader, 885, 874);
				}
				finally
				{
					if (reader != null)
					{
						reader.Dispose();
					}
				}
				// With a font given, the helper measures the names within a 2000 by 2000 bound;
				// otherwise a temporary 9-point font named by a cached string is created, used for
				// measuring, and disposed.
				if (font != null)
				{
					System.Drawing.Size textSize = SymbolManager2.Resources.Forms.FormTicks.MeasureText<System.Drawing.Font, string>(SymbolManager2.Editors.FormIBContractID.GetText<object>(names, 634, 575), font, new System.Drawing.Size(2000, 2000), System.Windows.Forms.TextFormatFlags.TextBoxControl, 'L', 6);
					width = FuturesForm.GetWidth(ref textSize, 331, 'ĵ');
				}
				else
				{
					System.Drawing.Font defaultFont = new System.Drawing.Font(ComboBoxHelpers.GetCachedString('}', 3, 1185774674, null), 9f, System.Drawing.FontStyle.Regular);
					try
					{
						System.Drawing.Size textSize = System.Windows.Forms.TextRenderer.MeasureText(SymbolManager2.Editors.FormIBContractID.GetText<object>(names, 938, 1007), defaultFont, new System.Drawing.Size(2000, 2000), System.Windows.Forms.TextFormatFlags.TextBoxControl);
						width = textSize.Width;
					}
					finally
					{
						if (defaultFont != null)
						{
							defaultFont.Dispose();
						}
					}
				}
				// A zero measurement, for example when no rows came back, falls back to 100
				// pixels; then the scrollbar width plus 8 is added. A 140-pixel measurement with a
				// 17-pixel scrollbar gives 140 + 17 + 8 = 165.
				if (width < 1)
				{
					width = 100;
				}
				width += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;
				cache.Position = width;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.SymbolManager.Error(ex);
				return null;
			}
			// The cache is stored only when loading succeeded.
			cachedData = cache;
			return cache;
		}

		public static void ClearCache()
		{
			// Dropping the cache makes the next LoadComboData call query and measure again.
			cachedData = null;
		}
	}
}
