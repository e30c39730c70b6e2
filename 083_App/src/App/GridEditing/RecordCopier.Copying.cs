/*
 * Copies a set of item rows to a new owner. The rows tied to one id are read into memory, and each
 * is inserted again with a target id. The new keys are collected into a map from each source row's
 * Id to the id the database generated for its copy. All reading finishes before any write starts,
 * and every command runs on the same primary connection.
 */
using System.Collections.Generic;

namespace App.GridEditing
{
	internal static partial class RecordCopier
	{
		private static Dictionary<int, int> CopyRecords(int m, int @as)
		{
			Dictionary<int, int> dictionary = new Dictionary<int, int>();
			// Rows are buffered here so the reader can be closed before the insert commands run on
			// the same connection. A MySQL connection allows no other command while a reader is
			// open on it.
			List<ItemRecord> list = new List<ItemRecord>();
			using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(BrokerCostsWizardForm.DecodeString(1329798722, '\b', 0), AppSettings.ConnectionPrimary))
			{
				SymbolManager2.Resources.Forms.Common.GetCommandParameters(mySqlCommand, 285, 309).Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681217, 12, 30, 7), MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = m;
				using (MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = BrokerAssignmentForm.ExecuteReaderSafely(mySqlCommand, 'ā', 379))
				{
					while (mySqlDataReader.Read())
					{
						// Columns 0 and 3 to 7 are read by position and columns 1 and 2 are
						// skipped, so the query's column order must match these indexes.
						object item = new ItemRecord
						{
							Id = SymbolManager2.Resources.Forms.Common.ReadInt(mySqlDataReader, 0, 292, 316),
							Code = DataGridForm.GetDoubleValue(mySqlDataReader, 3, 'ş', 290),
							Category = DataGridForm.GetDoubleValue(mySqlDataReader, 4, 'Ϛ', 935),
							Quantity = SymbolManager2.Resources.Forms.Common.ReadInt(mySqlDataReader, 5, 164, 188),
							Label2 = SymbolManager2.Resources.Forms.Common.ReadInt(mySqlDataReader, 6, 276, 268),
							Status = SymbolManager2.Resources.Forms.Common.ReadInt(mySqlDataReader, 7, 926, 902)
						};
						list.Add(item as ItemRecord);
					}
					mySqlDataReader.Close();
				}
			}
			using (List<ItemRecord>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					object current = enumerator.Current;
					using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand2 = new MySql.Data.MySqlClient.MySqlCommand(ComboBoxHelpers.GetCachedString('ý', 1, 1185773429, null), AppSettings.ConnectionPrimary))
					{
						// This parameter's value comes from ComputeChecksum rather than from the
						// record being copied.
						SymbolManager2.Resources.Forms.Common.GetCommandParameters(mySqlCommand2, 590, 614).Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219360, 'f', 5), MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = ComboBoxHelpers.ComputeChecksum(679, 647);
						SymbolManager2.Resources.Forms.Common.GetCommandParameters(mySqlCommand2, 851, 891).Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682084, 3, 10, 1), MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = @as;
						SymbolManager2.Resources.Forms.Common.GetCommandParameters(mySqlCommand2, 434, 410).Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217628, 'ú', 8), MySql.Data.MySqlClient.MySqlDbType.Double)).Value = (current as ItemRecord).Code;
						SymbolManager2.Resources.Forms.Common.GetCommandParameters(mySqlCommand2, 719, 743).Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217606, 'Ë', 1), MySql.Data.MySqlClient.MySqlDbType.Double)).Value = (current as ItemRecord).Category;
						SymbolManager2.Resources.Forms.Common.GetCommandParameters(mySqlCommand2, 795, 819).Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217612, '®', 7), MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = (current as ItemRecord).Quantity;
						SymbolManager2.Resources.Forms.Common.GetCommandParameters(mySqlCommand2, 770, 810).Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217652, '"', 8), MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = (current as ItemRecord).Label2;
						mySqlCommand2.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235217644, '9', 3), MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = (current as ItemRecord).Status;
						mySqlCommand2.ExecuteNonQuery();
						// LastInsertedId is read right after this command's insert. Dictionary.Add
						// throws if two source rows share an Id, and that row's copy has already
						// been written by then.
						dictionary.Add((current as ItemRecord).Id, (int)mySqlCommand2.LastInsertedId);
					}
					// Runs once per record, after its copy is inserted, with the source row's Id.
					// No transaction is opened in this method, so if a later step throws, rows
					// already written remain.
					using (MySql.Data.MySqlClient.MySqlCommand mySqlCommand3 = new MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(5, 5, null, 62026996), AppSettings.ConnectionPrimary))
					{
						mySqlCommand3.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.DecodeString(1, 0L, 1083098741), MySql.Data.MySqlClient.MySqlDbType.Int32)).Value = (current as ItemRecord).Id;
						mySqlCommand3.ExecuteNonQuery();
					}
				}
			}
			return dictionary;
		}
	}
}
