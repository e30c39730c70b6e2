/*
 * Writes the editor's contract state to MySQL through ConnectionHolder.Connection2, using SQL text
 * and parameter names fetched from lookup helpers. InsertRecord and UpdateRecord bind the same
 * form-derived values: the selected value, the futures value, the item summary and the contract
 * combo's selected value. InsertRecord also binds contractState.ContractId and stores the
 * generated row id in contractState.RecordId. UpdateRecord keys its command on that RecordId, so
 * the insert must run first. SaveSelectedIds runs a separate command once for each id in the set
 * loaded for the current contract.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace App.Forms
{
	internal sealed partial class ContractEditorForm2 : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Runs the command once, then copies the generated row id into contractState.RecordId.
		/// That field is the only link UpdateRecord has to the row.
		/// </summary>
		private void InsertRecord()
		{
			using (MySqlCommand mysqlCommand = new MySqlCommand(DataFeedForm2.DecodeText(27, 1071694229, 2), ConnectionHolder.Connection2))
			{
				MySqlParameterCollection mysqlParameterCollection = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter = new MySqlParameter(StringLookup.GetString(961373800, null, 1, 1L), MySqlDbType.Int32);
				// This value does not come from form state, so it is the same on every insert.
				mysqlParameter.Value = DataGridForm.ComputeCode('ʗ', 762);
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection, mysqlParameter, 494, 458);
				MySqlParameterCollection mysqlParameterCollection2 = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter2 = new MySqlParameter(StringLookup.GetString(961373797, null, 5, 3L), MySqlDbType.Int32);
				mysqlParameter2.Value = this.contractState.ContractId;
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection2, mysqlParameter2, 657, 693);
				MySqlParameterCollection mysqlParameterCollection3 = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter3 = new MySqlParameter(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224316829, null, 1), MySqlDbType.String);
				mysqlParameter3.Value = this.GetSelectedValue();
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection3, mysqlParameter3, 12, 40);
				MySqlParameterCollection mysqlParameterCollection4 = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter4 = new MySqlParameter(SymbolComboHelper.DecryptString(1814563064, 1, 9L, '\u0082'), MySqlDbType.String);
				mysqlParameter4.Value = this.GetFuturesValue();
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection4, mysqlParameter4, 669, 697);
				// From here the parameters go straight into Parameters.Add instead of through
				// FuturesSymbolForm.AddParameter. Both routes end up in the same command's
				// parameter collection.
				MySqlParameter mysqlParameter5 = new MySqlParameter(DataFeedForm.LookupText(14L, 7, 851695580), MySqlDbType.MediumText);
				mysqlParameter5.Value = this.BuildItemSummary();
				mysqlCommand.Parameters.Add(mysqlParameter5);
				MySqlParameter mysqlParameter6 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 6, 1L, '×'), MySqlDbType.Int32);
				// The combo's selected value is bound as Int32, so the helper's result must
				// convert to an integer when the command executes.
				mysqlParameter6.Value = SymbolComboHelper.GetSelectedValue(this.contractState.ContractCombo);
				mysqlCommand.Parameters.Add(mysqlParameter6);
				mysqlCommand.ExecuteNonQuery();
				// LastInsertedId is a long and is cast to int here. It is read straight after
				// ExecuteNonQuery, so it reflects this command's insert.
				int recordId = (int)mysqlCommand.LastInsertedId;
				this.contractState.RecordId = recordId;
			}
		}

		/// <summary>
		/// Rewrites the row identified by contractState.RecordId with the current selected value,
		/// futures value, item summary and combo value. ContractId is not bound here. If
		/// InsertRecord has not set RecordId, the command targets whatever id that field holds.
		/// </summary>
		private void UpdateRecord()
		{
			using (MySqlCommand mysqlCommand = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224316512, null, 6), ConnectionHolder.Connection2))
			{
				MySqlParameterCollection mysqlParameterCollection = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 11L, '6'), MySqlDbType.Int32);
				mysqlParameter.Value = this.contractState.RecordId;
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection, mysqlParameter, 677, 641);
				MySqlParameterCollection mysqlParameterCollection2 = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter2 = new MySqlParameter(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224316820, null, 8), MySqlDbType.String);
				mysqlParameter2.Value = this.GetSelectedValue();
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection2, mysqlParameter2, 686, 650);
				MySqlParameterCollection mysqlParameterCollection3 = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter3 = new MySqlParameter(SymbolComboHelper.DecryptString(1814563069, 4, 3L, 'ß'), MySqlDbType.String);
				mysqlParameter3.Value = this.GetFuturesValue();
				FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection3, mysqlParameter3, 733, 761);
				MySqlParameterCollection mysqlParameterCollection4 = mysqlCommand.Parameters;
				MySqlParameter mysqlParameter4 = new MySqlParameter(DataFeedForm.LookupText(0L, 5, 851695582), MySqlDbType.MediumText);
				mysqlParameter4.Value = this.BuildItemSummary();
				mysqlParameterCollection4.Add(mysqlParameter4);
				MySqlParameter mysqlParameter5 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 6, 2L, '@'), MySqlDbType.Int32);
				mysqlParameter5.Value = SymbolComboHelper.GetSelectedValue(this.contractState.ContractCombo);
				mysqlCommand.Parameters.Add(mysqlParameter5);
				// The affected-row count is discarded, so an update that matches no row goes
				// unnoticed.
				mysqlCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Loads the id set for the current contract and runs one command per id. Three parameters
		/// are bound once and a fourth carries the id. For example, the set {4, 9} gives two
		/// executions, with the id parameter set to 4 and then to 9, in the set's enumeration
		/// order.
		/// </summary>
		private void SaveSelectedIds()
		{
			object obj = ColumnGridPanel.LoadIdSet(this.contractState.ContractId);
			// When the result is null, not a HashSet<int>, or empty, no command is created and
			// nothing is written.
			if ((obj is HashSet<int>) && (obj as HashSet<int>).Count >= 1)
			{
				using (MySqlCommand mysqlCommand = new MySqlCommand(StringLookup.GetString(961373825, null, 6, 6L), ConnectionHolder.Connection2))
				{
					// Created first but added to the collection last. Its Value is only assigned
					// inside the loop, just before each execution.
					MySqlParameter idParameter = new MySqlParameter(DataFeedForm.LookupText(11L, 8, 851693973), MySqlDbType.Int32);
					MySqlParameterCollection mysqlParameterCollection = mysqlCommand.Parameters;
					MySqlParameter mysqlParameter = new MySqlParameter(DataFeedForm2.DecodeText(14, 1071696299, 6), MySqlDbType.String);
					mysqlParameter.Value = DataFeedForm.LookupText(12L, 7, 851693661);
					FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection, mysqlParameter, 799, 827);
					MySqlParameterCollection mysqlParameterCollection2 = mysqlCommand.Parameters;
					MySqlParameter mysqlParameter2 = new MySqlParameter(SymbolComboHelper.DecryptString(1814564167, 5, 12L, 'Ö'), MySqlDbType.String);
					mysqlParameter2.Value = StringDecoder.Decode('³', 4, 1455497951, 7);
					FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection2, mysqlParameter2, 47, 11);
					MySqlParameterCollection mysqlParameterCollection3 = mysqlCommand.Parameters;
					MySqlParameter mysqlParameter3 = new MySqlParameter(DataFeedForm2.DecodeText(19, 1071696294, 5), MySqlDbType.DateTime);
					// The date is computed once, before the loop, so every row written in this
					// call gets the same timestamp.
					mysqlParameter3.Value = SymbolManager2.Resources.Forms.Common.GetDateValue(498, 'ǰ');
					FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(mysqlParameterCollection3, mysqlParameter3, 244, 208);
					mysqlCommand.Parameters.Add(idParameter);

					// HashSet enumeration order is not specified, so the order in which ids are
					// written is not fixed.
					foreach (int num in (HashSet<int>)obj)
					{
						idParameter.Value = num;
						mysqlCommand.ExecuteNonQuery();
					}
				}
			}
		}
	}
}
