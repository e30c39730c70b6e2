/*
 * Loads a contract's stored settings into the editor and saves them back over the shared
 * connection in ConnectionHolder.Connection2. RefreshRecords fills the combos and list from the
 * database and sets _recordId, the exchange id that was loaded. OnSaveClicked then works in one of
 * two modes. In full mode it inserts or updates the contract and its selected ids in one
 * transaction. In selection-only mode it writes only the chosen exchange, and only when that id
 * differs from _recordId.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using calneVo;
using zalneBex;
using beeUI;
using SymbolManagerConnector;

namespace App.Forms
{
	internal sealed partial class ContractEditorForm2 : MetroForm
	{
		private void RefreshRecords()
		{
			// With no saved contract or no open connection, nothing is loaded and _recordId keeps
			// its previous value.
			if (contractState.ContractId < 1 || ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			// The reset to -1 lets the second query tell whether this first lookup found a row.
			_recordId = -1;
			using (MySqlCommand mySqlCommand = new MySqlCommand(ParameterFactory.GetString(961372560, null, 8, 1L), ConnectionHolder.Connection2))
			{
				mySqlCommand.Parameters.Add(new MySqlParameter(ParameterFactory.GetString(961373793, null, 1, 4L), MySqlDbType.Int32)
				{
					Value = contractState.SymbolId
				});
				mySqlCommand.Parameters.Add(new MySqlParameter(ParameterFactory.GetString(961373803, null, 2, 8L), MySqlDbType.Int32)
				{
					Value = DataGridForm.ComputeCode('Ĥ', 329)
				});
				using (MySqlDataReader reader = mySqlCommand.ExecuteReader())
				{
					if (reader.Read())
					{
						_recordId = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			// The events flag stays off while the controls are set from the row, and comes back on
			// before the item list is reloaded.
			contractState.EventsEnabled = false;
			string selectedItems = string.Empty;
			using (MySqlCommand mySqlCommand = new MySqlCommand(DataFeedForm.LookupText(8L, 8, 851695458), ConnectionHolder.Connection2))
			{
				mySqlCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 14L, 'b'), MySqlDbType.Int32)
				{
					Value = contractState.ContractId
				});
				using (MySqlDataReader reader = mySqlCommand.ExecuteReader())
				{
					if (reader.Read())
					{
						SelectItemByValue(reader.GetString(0));
						SelectFuturesItem(reader.GetString(1));
						selectedItems = reader.GetString(2);
						// If the first lookup found nothing, the contract row's fourth column
						// supplies the id. For example, a first lookup that returns 12 wins over a
						// fourth column of 7.
						if (_recordId < 0)
						{
							_recordId = reader.GetInt32(3);
						}
						SymbolComboHelper.SelectItemByValue(contractState.ExchangeCombo, _recordId);
					}
					reader.Close();
				}
			}
			contractState.EventsEnabled = true;
			// The list is rebuilt from the two values just selected, and only then are the stored
			// items from column 2 selected in it.
			LoadItemsFromDatabase(GetSelectedValue(), GetFuturesValue());
			SelectListViewItems(selectedItems);
		}

		private void OnSaveClicked(object sender, EventArgs e)
		{
			// Saving needs a symbol but not an existing contract, because a ContractId below 1
			// leads to an insert.
			if (contractState.SymbolId < 1 || ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			if (!contractState.SelectionOnly)
			{
				if (string.IsNullOrEmpty(BuildItemSummary()))
				{
					contractState.ItemsList.Focus();
					return;
				}
				bool saved = false;
				// Captured before the save, since the check after the commit needs to know whether
				// this save created the contract.
				int originalContractId = contractState.ContractId;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
				{
					try
					{
						if (contractState.ContractId >= 1)
						{
							UpdateRecord();
						}
						else
						{
							InsertRecord();
						}
						// The selected ids are written in the same transaction, so a failure here
						// also undoes the insert or update.
						SaveSelectedIds();
						transaction.Commit();
						saved = true;
					}
					catch (Exception ex)
					{
						// On any exception the changes are rolled back, logged and reported, saved
						// stays false and the form stays open.
						transaction.Rollback();
						Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), ex.ExtendedMessage()), true);
					}
				}
				if (!saved)
				{
					return;
				}
				// A new contract gets its grid entry only after the commit.
				if (originalContractId < 1)
				{
					BrokerGridPanel.AddFutureEntry(BrokerGridPanel.BrokersColumns.IwBroker, contractState.SymbolId, contractState.ContractId);
				}
				OnReloadClicked();
				DialogResult = DialogResult.OK;
				Close();
				return;
			}
			// Selection-only mode: only the exchange chosen in the combo is stored.
			int selectedId = SymbolComboHelper.GetSelectedValue(contractState.ExchangeCombo);
			// A value below 1 means no usable selection, so the form stays open without writing
			// anything.
			if (selectedId < 1)
			{
				return;
			}
			// When the choice matches what RefreshRecords loaded, nothing is written and the form
			// simply closes with OK.
			if (selectedId != _recordId)
			{
				bool updated = false;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
				{
					try
					{
						using (MySqlCommand mySqlCommand = new MySqlCommand(DataFeedForm2.DecodeText(30, 1071694283, 7), ConnectionHolder.Connection2))
						{
							mySqlCommand.Parameters.Add(new MySqlParameter(ParameterFactory.GetString(961373794, null, 2, 15L), MySqlDbType.Int32)
							{
								Value = contractState.SymbolId
							});
							mySqlCommand.Parameters.Add(new MySqlParameter(ParameterFactory.GetString(961373803, null, 2, 12L), MySqlDbType.Int32)
							{
								Value = DataGridForm.ComputeCode('ϑ', 956)
							});
							mySqlCommand.ExecuteNonQuery();
						}
						// This second statement runs in the same transaction as the first, adding
						// the manager id and the chosen exchange id.
						using (MySqlCommand mySqlCommand = new MySqlCommand(SymbolComboHelper.DecryptString(1814563058, 3, 8L, 'Þ'), ConnectionHolder.Connection2))
						{
							mySqlCommand.Parameters.Add(new MySqlParameter(ParameterFactory.GetString(961373798, null, 6, 3L), MySqlDbType.Int32)
							{
								Value = contractState.SymbolId
							});
							mySqlCommand.Parameters.Add(new MySqlParameter(ParameterFactory.GetString(961373793, null, 8, 14L), MySqlDbType.Int32)
							{
								Value = UserInfo.SymbolManagerID
							});
							mySqlCommand.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 5, 13L, '\u009B'), MySqlDbType.Int32)
							{
								Value = selectedId
							});
							mySqlCommand.ExecuteNonQuery();
						}
						transaction.Commit();
						updated = true;
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), ex.ExtendedMessage()), true);
					}
				}
				// After a rollback the dialog stays open, so the user can retry.
				if (!updated)
				{
					return;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
