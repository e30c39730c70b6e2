/*
 * Saves the form's record to the MySQL database over ConnectionHolder.Connection2 and closes the
 * form with an OK result once the work commits. Save, a UI event handler, has two branches: when
 * isBusy is set it only stores a broker choice for the current market, otherwise it checks the
 * name and either updates or inserts the record, then saves the selected markets, all inside one
 * transaction. InsertRecord runs inside that transaction and writes the new row's Id back into
 * currentRecord, which Save restores if the transaction fails. Any failure rolls back, logs the
 * exception and shows an error dialog, leaving the form open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using calneVo;
using beeUI;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
	internal sealed partial class OptionChainForm2 : DevComponents.DotNetBar.Metro.MetroForm
	{
		private void Save(object sender, EventArgs e)
		{
			// Nothing is saved without a market: a MarketId of zero or below ends the handler
			// silently, as does a missing or closed connection.
			if (currentRecord.MarketId < 1)
				return;
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return;

			// In this branch no record fields are written, only the broker selected in
			// brokerComboBox2.
			if (isBusy)
			{
				int brokerId = SymbolComboHelper.GetSelectedValue(brokerComboBox2);
				if (brokerId < 1)
					return;
				// When the selected broker equals pendingCount nothing is written and the form
				// just closes with OK; otherwise both commands below must commit before it closes.
				if (brokerId != pendingCount)
				{
					bool updated = false;
					using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
					{
						try
						{
							using (MySqlCommand command = new MySqlCommand(StringLookup.GetText(961372678, null, 3, 0L), ConnectionHolder.Connection2))
							{
								command.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373799, null, 7, 8L), MySqlDbType.Int32) { Value = currentRecord.MarketId });
								command.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373800, null, 1, 9L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('\u0018', 117) });
								command.ExecuteNonQuery();
							}
							using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(0L, 224313790, null, 8), ConnectionHolder.Connection2))
							{
								command.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373796, null, 4, 0L), MySqlDbType.Int32) { Value = currentRecord.MarketId });
								command.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373807, null, 6, 1L), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
								command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 1, 13L, '\u001A'), MySqlDbType.Int32) { Value = brokerId });
								command.ExecuteNonQuery();
							}
							transaction.Commit();
							updated = true;
						}
						catch (Exception ex)
						{
							// After a rollback updated stays false, so the early return below
							// keeps the form open for another attempt.
							transaction.Rollback();
							zalneBex.Logger.SymbolManager.Error(ex);
							beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorText(), ex.ExtendedMessage(-1)), true, null);
						}
					}
					if (!updated)
						return;
				}
				DialogResult = DialogResult.OK;
				Close();
				return;
			}

			// An empty name stops the save and moves focus back to the name box so the user can
			// fill it in.
			if (string.IsNullOrEmpty(nameTextBox.Text))
			{
				nameTextBox.Focus();
				return;
			}

			// Empty text boxes are passed on as null instead of as empty strings.
			object secondaryCode = null;
			object primaryCode = null;
			object notes = null;
			if (!string.IsNullOrEmpty(codeTextBox2.Text))
				secondaryCode = codeTextBox2.Text;
			if (!string.IsNullOrEmpty(codeTextBox.Text))
				primaryCode = codeTextBox.Text;
			if (!string.IsNullOrEmpty(notesTextBox.Text))
				notes = notesTextBox.Text;

			int originalId = currentRecord.Id;
			bool saved = false;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
			{
				try
				{
					// An Id of 1 or more means the row already exists, so only its broker cost is
					// updated. Otherwise the row is inserted, and its new Id is registered in the
					// broker grid after the commit.
					if (currentRecord.Id >= 1)
					{
						SaveBrokerCost(secondaryCode, primaryCode, notes);
					}
					else
					{
						InsertRecord(secondaryCode, primaryCode, notes);
					}
					SaveSelectedMarkets();
					transaction.Commit();
					saved = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					// InsertRecord may already have set a new Id before the failure; restoring it
					// keeps the record marked as new, so a retry inserts again rather than
					// updating a row that was rolled back.
					currentRecord.Id = originalId;
					zalneBex.Logger.SymbolManager.Error(ex);
					beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorCaption(), string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorText(), ex.ExtendedMessage(-1)), true, null);
				}
			}
			if (!saved)
				return;

			// Only records that were new before this save are added to the broker grid, using the
			// Id that InsertRecord assigned.
			if (originalId < 1)
				BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.IbBroker, currentRecord.MarketId, currentRecord.Id);
			// Runs only after a successful commit, so it sees the saved state.
			ExportCurrentMarket();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Inserts the form's values as a new row. It issues no commit of its own and depends on
		/// the transaction Save has open on Connection2.
		/// </summary>
		private void InsertRecord(object secondaryCode, object primaryCode, object notes)
		{
			double price = priceInput.Value;
			double amount = amountInput.Value;
			// A price or amount that fails IsValidValue is stored as 1 instead of the entered
			// value.
			if (!FormBrokerCosts.IsValidValue(price, 80, 82))
				price = 1d;
			if (!FormBrokerCosts.IsValidValue(amount, 32, 34))
				amount = 1d;

			using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(21, 1071696906, 0), ConnectionHolder.Connection2))
			{
				command.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373805, null, 4, 14L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('˯', 642) });
				command.Parameters.Add(new MySqlParameter(StringLookup.GetText(961373794, null, 2, 14L), MySqlDbType.Int32) { Value = currentRecord.MarketId });
				command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(9L, 1, 851693949), MySqlDbType.String) { Value = nameTextBox.Text });
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(27, 1071696579, 8), MySqlDbType.String) { Value = secondaryCode });
				command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(3L, 4, 851694404), MySqlDbType.String) { Value = primaryCode });
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(30, 1071696599, 8), MySqlDbType.Double) { Value = price });
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564014, 7, 3L, 'Ç'), MySqlDbType.String) { Value = notes });
				command.Parameters.Add(new MySqlParameter(StringDecoder.Decode('\u0084', 2, 1455498875, 2), MySqlDbType.Double) { Value = amount });
				// This parameter takes the selected value of brokerComboBox2, while the next one
				// takes the index position of brokerComboBox.
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 4, 7L, 'K'), MySqlDbType.Int32) { Value = SymbolComboHelper.GetSelectedValue(brokerComboBox2) });
				command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(14L, 224313387, null, 0), MySqlDbType.Int32) { Value = brokerComboBox.SelectedIndex });
				// The checkbox state is stored as 1 when checked and 0 when not.
				command.Parameters.Add(new MySqlParameter(StringLookup.GetText(961372845, null, 3, 11L), MySqlDbType.Int32) { Value = activeCheckBox.Checked ? 1 : 0 });
				command.ExecuteNonQuery();
				// The generated key is cast to int and written back, so Save can register it in
				// the broker grid after the commit.
				currentRecord.Id = (int)command.LastInsertedId;
			}
		}
	}
}
