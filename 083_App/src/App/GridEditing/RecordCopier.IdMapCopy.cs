/*
 * Copies every row returned for sourceId into new rows tied to targetId, and returns a map from
 * each old row id to the id the database gave its copy. All rows are first read into memory. Then
 * each one is inserted with its own fields plus targetId, and a second command runs with the old
 * row's id. Both commands share AppSettings.ConnectionPrimary, and nothing here opens it, so the
 * caller must pass it in already open.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
	internal static partial class RecordCopier
	{
		/// <summary>
		/// Returns an empty map when no rows match sourceId. If a source id appears twice,
		/// Dictionary.Add throws partway through, after the earlier copies are already written.
		/// </summary>
		private static Dictionary<int, int> CopyRecordsWithIdMap(int sourceId, int targetId)
		{
			Dictionary<int, int> result = new Dictionary<int, int>();
			// The rows are buffered here because the connection cannot run the insert commands
			// while the reader on it is still open.
			List<OrderSnapshot> list = new List<OrderSnapshot>();
			using (MySqlCommand command = new MySqlCommand(ComboBoxHelpers.GetCachedString('Ù', 3, 1185772594, null), AppSettings.ConnectionPrimary))
			{
				MySqlParameterCollection parameters = command.Parameters;
				MySqlParameter value = new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681218, 29, 9, 4), MySqlDbType.Int32);
				value.Value = sourceId;
				parameters.Add(value);
				using (MySqlDataReader mySqlDataReader = command.ExecuteReader())
				{
					while (mySqlDataReader.Read())
					{
						// Reader columns 1 and 2 are not read. Column 0 is the source row id, and
						// it becomes the map key.
						list.Add(new OrderSnapshot
						{
							Id = mySqlDataReader.GetInt32(0),
							LinkId = mySqlDataReader.GetInt32(3),
							Price = mySqlDataReader.GetDouble(4),
							Weight = mySqlDataReader.GetDouble(5),
							TypeId = mySqlDataReader.GetInt32(6),
							StatusId = mySqlDataReader.GetInt32(7),
							SectorId = mySqlDataReader.GetInt32(8),
							IndustryId = mySqlDataReader.GetInt32(9),
							GroupId = mySqlDataReader.GetInt32(10)
						});
					}
					// Closing the reader here frees the shared connection before the per-row
					// commands below run on it.
					mySqlDataReader.Close();
				}
			}
			foreach (OrderSnapshot record in list)
			{
				using (MySqlCommand insertCommand = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329798662, '¥', 4), AppSettings.ConnectionPrimary))
				{
					MySqlParameterCollection parameters = insertCommand.Parameters;
					// This parameter gets the result of a ComputeChecksum call rather than a field
					// of the record.
					parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219364, '§', 1), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(548, 516) });
					parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682084, 21, 26, 1), MySqlDbType.Int32) { Value = targetId });
					parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681755, 13, 21, 8), MySqlDbType.Int32) { Value = record.LinkId });
					parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217616, ',', 4), MySqlDbType.Double) { Value = record.Price });
					parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217604, 'l', 3), MySqlDbType.Double) { Value = record.Weight });
					parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681738, 18, 11, 8), MySqlDbType.Int32) { Value = record.TypeId });
					parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681784, 19, 27, 3), MySqlDbType.Int32) { Value = record.StatusId });
					parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217613, '3', 6), MySqlDbType.Int32) { Value = record.SectorId });
					parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217658, 'Î', 6), MySqlDbType.Int32) { Value = record.IndustryId });
					parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217644, '3', 3), MySqlDbType.Int32) { Value = record.GroupId });
					insertCommand.ExecuteNonQuery();
					// LastInsertedId is a long narrowed to int. For example, a source row 17 whose
					// copy receives id 42 adds the entry 17→42.
					result.Add(record.Id, (int)insertCommand.LastInsertedId);
				}
				// This runs once per record, straight after that record's insert, with the old id
				// as its only parameter.
				using (MySqlCommand copyCommand = new MySqlCommand(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217426, 'Ë', 0), AppSettings.ConnectionPrimary))
				{
					MySqlParameter value = new MySqlParameter(DataFeedForm.DecodeString(1, 10L, 1083098741), MySqlDbType.Int32);
					value.Value = record.Id;
					copyCommand.Parameters.Add(value);
					copyCommand.ExecuteNonQuery();
				}
			}
			return result;
		}
	}
}
