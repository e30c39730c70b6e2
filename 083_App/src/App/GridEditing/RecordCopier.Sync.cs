/*
 * Reads rows that carry an owner id into memory and then, for each row whose owner id maps to a
 * positive id in the caller's dictionary, runs one parameterised non-query carrying that row's
 * fields and the mapped id. Both methods follow the same two phases: a full read, with the reader
 * and its command disposed, and only then the writes. All commands use
 * AppSettings.ConnectionPrimary, and a MySQL connection cannot run another command while a reader
 * is still open on it. The dictionary is only read and never changed.
 */
using System;
using System.Collections.Generic;

namespace App.GridEditing
{
	internal static partial class RecordCopier
	{
		/// <summary>
		/// Works on rows holding an owner id, a name, two optional text fields and a position. Each
		/// row is sent with six parameters: a fixed Int32, the mapped owner id, Name, Value,
		/// Description and Position.
		/// </summary>
		private static void SyncRecords(Dictionary<int, int> m)
		{
			// With no map nothing can be matched, so the method returns before the query runs.
			if (m == null)
			{
				return;
			}
			// The rows are buffered here so the reader can be closed before any write runs on the
			// same connection.
			List<RecordCopier.ListingDetails> list2 = new List<RecordCopier.ListingDetails>();
			MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(MainForm2.DecodeString(null, 25, 1025422283, 0), AppSettings.ConnectionPrimary);
			try
			{
				MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = BrokerAssignmentForm.ExecuteReaderSafely<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand, '͠', 794);
				try
				{
					while (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 422, 438))
					{
						RecordCopier.ListingDetails listingDetails = new RecordCopier.ListingDetails
						{
							OwnerId = SymbolManager2.Resources.Forms.Common.ReadInt<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 2, 162, 186),
							Name = SymbolManager2.Resources.Forms.Common.ReadString<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 3, 1023, 1020),
							Position = SymbolManager2.Resources.Forms.Common.ReadInt<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 6, 948, 940)
						};
						// Columns 4 and 5 are checked for null before they are read, so a null
						// leaves Value or Description unset instead of reading a null column as a
						// string.
						if (!BrokerTransactionDialog.IsColumnNull<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 4, 179, 161))
						{
							listingDetails.Value = SymbolManager2.Resources.Forms.Common.ReadString<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 4, 672, 675);
						}
						if (!BrokerTransactionDialog.IsColumnNull<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 5, 105, 123))
						{
							listingDetails.Description = SymbolManager2.Resources.Forms.Common.ReadString<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 5, 562, 561);
						}
						list2.Add(listingDetails);
					}
					// The reader must be closed before the loop below runs its commands on the
					// shared connection.
					DataFeedForm.CloseReader<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 895, 864);
				}
				finally
				{
					if (mySqlDataReader != null)
					{
						mySqlDataReader.Dispose();
					}
				}
			}
			finally
			{
				if (mySqlCommand != null)
				{
					mySqlCommand.Dispose();
				}
			}
			// Rows that share an owner id are each written with the same mapped id. An empty
			// result means no write runs.
			foreach (RecordCopier.ListingDetails listingDetails2 in list2)
			{
				int num;
				// An owner id missing from the map becomes -1. For example, with m = {7→12}, a row
				// with OwnerId 7 gets num 12, and a row with OwnerId 9 gets -1.
				if (!m.TryGetValue(listingDetails2.OwnerId, out num))
				{
					num = -1;
				}
				// Only positive mapped ids cause a write, so a missing owner (-1) is skipped. An
				// owner mapped to 0 or a negative id is skipped as well.
				if (num > 0)
				{
					// Each row gets its own command, disposed by the using block, and no
					// transaction is shown. If one row's write throws, the rows written before it
					// stay written and the exception leaves the method.
					using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand2 = new MySql.Data.MySqlClient.MySqlCommand(BrokerCostsWizardForm.DecodeString(1329798366, 'Z', 8), AppSettings.ConnectionPrimary))
					{
						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand2, 470, 510);
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219364, 'Õ', 1), MySql.Data.MySqlClient.MySqlDbType.Int32);
						// The value of this first parameter comes from ComputeChecksum with
						// constant arguments, so it is the same for every row in this loop.
						ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(mySqlParameter, ComboBoxHelpers.ComputeChecksum(637, 605), 81, 34);
						DataGridForm.AddParameter<MySql.Data.MySqlClient.MySqlParameterCollection, MySql.Data.MySqlClient.MySqlParameter>(mySqlParameterCollection, mySqlParameter, '˷', 649);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection2 = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand2, 465, 505);
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter2 = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.DecodeString(1, 13L, 1083098796), MySql.Data.MySqlClient.MySqlDbType.Int32);
						// Carries the mapped owner id, which is always positive here because of
						// the check above.
						ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(mySqlParameter2, num, 39, 84);
						DataGridForm.AddParameter<MySql.Data.MySqlClient.MySqlParameterCollection, MySql.Data.MySqlClient.MySqlParameter>(mySqlParameterCollection2, mySqlParameter2, '\u038D', 1011);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection3 = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand2, 874, 834);
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter3 = new MySql.Data.MySqlClient.MySqlParameter(MainForm2.DecodeString(null, 6, 1025424848, 6), MySql.Data.MySqlClient.MySqlDbType.String);
						ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(mySqlParameter3, listingDetails2.Name, 643, 752);
						DataGridForm.AddParameter<MySql.Data.MySqlClient.MySqlParameterCollection, MySql.Data.MySqlClient.MySqlParameter>(mySqlParameterCollection3, mySqlParameter3, 'Ϫ', 916);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection4 = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand2, 868, 844);
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter4 = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682613, 16, 6, 0), MySql.Data.MySqlClient.MySqlDbType.String);
						// Holds whatever Value the row got, which stays unset when column 4 was
						// null. Description below behaves the same way for column 5.
						mySqlParameter4.Value = listingDetails2.Value;
						mySqlParameterCollection4.Add(mySqlParameter4);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection5 = mySqlCommand2.Parameters;
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter5 = new MySql.Data.MySqlClient.MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796346, 'Ó', 5), MySql.Data.MySqlClient.MySqlDbType.String);
						mySqlParameter5.Value = listingDetails2.Description;
						mySqlParameterCollection5.Add(mySqlParameter5);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection6 = mySqlCommand2.Parameters;
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter6 = new MySql.Data.MySqlClient.MySqlParameter(MainForm2.DecodeString(null, 29, 1025423538, 3), MySql.Data.MySqlClient.MySqlDbType.Int32);
						mySqlParameter6.Value = listingDetails2.Position;
						mySqlParameterCollection6.Add(mySqlParameter6);

						// Runs once per row that passed the check. No result is read.
						mySqlCommand2.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Same two-phase pattern as SyncRecords, for rows holding an owner id, content text and a
		/// position, sent with four parameters: a fixed Int32, the mapped owner id, Content and
		/// Position.
		/// </summary>
		private static void SyncSummaries(Dictionary<int, int> m)
		{
			// A null map ends the method before the query runs.
			if (m == null)
			{
				return;
			}
			// The rows are buffered so the reader is closed before the writes share the
			// connection.
			List<RecordCopier.RecordSummary> list2 = new List<RecordCopier.RecordSummary>();
			MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(BrokerCostsWizardForm.DecodeString(1329791986, 'L', 2), AppSettings.ConnectionPrimary);
			try
			{
				MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = BrokerAssignmentForm.ExecuteReaderSafely<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand, '¢', 216);
				try
				{
					while (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 239, 255))
					{
						RecordCopier.RecordSummary recordSummary = new RecordCopier.RecordSummary
						{
							OwnerId = SymbolManager2.Resources.Forms.Common.ReadInt<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 2, 835, 859),
							Content = SymbolManager2.Resources.Forms.Common.ReadString<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 3, 335, 332),
							Position = SymbolManager2.Resources.Forms.Common.ReadInt<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 4, 537, 513)
						};
						list2.Add(recordSummary);
					}
					// Closing here, before the write loop, keeps the primary connection free for
					// the commands below.
					DataFeedForm.CloseReader<MySql.Data.MySqlClient.MySqlDataReader>(mySqlDataReader, 541, 514);
				}
				finally
				{
					if (mySqlDataReader != null)
					{
						mySqlDataReader.Dispose();
					}
				}
			}
			finally
			{
				if (mySqlCommand != null)
				{
					mySqlCommand.Dispose();
				}
			}
			foreach (RecordCopier.RecordSummary recordSummary2 in list2)
			{
				int num;
				// An unmapped owner id becomes -1. For example, with m = {3→8}, OwnerId 3 is
				// written with 8 and OwnerId 4 is skipped.
				if (!m.TryGetValue(recordSummary2.OwnerId, out num))
				{
					num = -1;
				}
				// Zero, negative and missing mappings are all skipped, and only positive ids lead
				// to a write.
				if (num > 0)
				{
					// One disposable command is built per matching row, with no shared
					// transaction, so the writes done before a failure remain.
					using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand2 = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235220054, '\u009F', 6), AppSettings.ConnectionPrimary))
					{
						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand2, 165, 141);
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219363, '\u0094', 6), MySql.Data.MySqlClient.MySqlDbType.Int32);
						// This ComputeChecksum call uses arguments different from the one in
						// SyncRecords. The value is constant for every row of this loop.
						ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(mySqlParameter, ComboBoxHelpers.ComputeChecksum(214, 246), 690, 705);
						DataGridForm.AddParameter<MySql.Data.MySqlClient.MySqlParameterCollection, MySql.Data.MySqlClient.MySqlParameter>(mySqlParameterCollection, mySqlParameter, '̾', 832);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection2 = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand2, 657, 697);
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter2 = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.DecodeString(6, 8L, 1083098795), MySql.Data.MySqlClient.MySqlDbType.Int32);
						ItemGridForm.SetParameterValue<System.Data.Common.DbParameter, object>(mySqlParameter2, num, 213, 166);
						DataGridForm.AddParameter<MySql.Data.MySqlClient.MySqlParameterCollection, MySql.Data.MySqlClient.MySqlParameter>(mySqlParameterCollection2, mySqlParameter2, 'Ɗ', 500);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection3 = SymbolManager2.Resources.Forms.Common.GetCommandParameters<MySql.Data.MySqlClient.MySqlCommand>(mySqlCommand2, 86, 126);
						// Content is bound as MediumText, not String as the text fields in
						// SyncRecords are.
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter3 = new MySql.Data.MySqlClient.MySqlParameter(BrokerCostsWizardForm.DecodeString(1329798141, '\u0089', 8), MySql.Data.MySqlClient.MySqlDbType.MediumText);
						mySqlParameter3.Value = recordSummary2.Content;
						mySqlParameterCollection3.Add(mySqlParameter3);

						MySql.Data.MySqlClient.MySqlParameterCollection mySqlParameterCollection4 = mySqlCommand2.Parameters;
						MySql.Data.MySqlClient.MySqlParameter mySqlParameter4 = new MySql.Data.MySqlClient.MySqlParameter(MainForm2.DecodeString(null, 22, 1025423536, 1), MySql.Data.MySqlClient.MySqlDbType.Int32);
						mySqlParameter4.Value = recordSummary2.Position;
						mySqlParameterCollection4.Add(mySqlParameter4);

						// Executes the write for this row. Rows with duplicate owner ids each run
						// their own write with the same mapped id.
						mySqlCommand2.ExecuteNonQuery();
					}
				}
			}
		}
	}
}
