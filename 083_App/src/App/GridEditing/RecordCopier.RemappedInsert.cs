/*
 * Copies commission rows by reading every row of a query on the primary connection into
 * CommissionRecordBase objects, then inserting a copy of each row whose id maps to a positive new
 * id in the given dictionary. All rows are read and the reader closed before any insert runs,
 * because a MySqlConnection cannot run another command while a reader is open on it.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        /// <summary>
        /// m maps an existing record id to the id its copy should receive; a null map returns
        /// before any query runs.
        /// </summary>
        private static void InsertRemappedRecords(Dictionary<int, int> m)
        {
            if (m == null)
            {
                return;
            }

            // Rows are buffered here so the reader can be closed before the inserts start.
            var records = new List<CommissionRecordBase>();

            using (var command = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329798404, 'ï', 6), AppSettings.ConnectionPrimary))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Columns 2, 3, 6 and 8 are read without a null check, so a NULL in any of
                    // them throws and stops the copy.
                    var record = new CommissionRecordBase
                    {
                        Id = reader.GetInt32(2),
                        Title = reader.GetString(3),
                        Amount = reader.GetDouble(6),
                        Code = reader.GetInt32(8)
                    };

                    // Columns 4, 5 and 7 may be NULL; then the property keeps its default value.
                    if (!reader.IsDBNull(4))
                    {
                        record.Label2 = reader.GetString(4);
                    }

                    if (!reader.IsDBNull(5))
                    {
                        record.Note = reader.GetString(5);
                    }

                    if (!reader.IsDBNull(7))
                    {
                        record.Remark = reader.GetString(7);
                    }

                    records.Add(record);
                }

                reader.Close();
            }

            foreach (var record in records)
            {
                int newId;
                // An unmapped id becomes -1 so it is skipped by the same test as a non-positive
                // mapping: with m = {5: 12, 6: 0}, id 5 is copied as 12, while ids 6 and 7 are
                // skipped.
                if (!m.TryGetValue(record.Id, out newId))
                {
                    newId = -1;
                }

                if (newId <= 0)
                {
                    continue;
                }

                // Each copy is a separate command with no transaction, so a failure partway leaves
                // the earlier copies inserted.
                using (var command = new MySqlCommand(MainForm2.DecodeString(null, 25, 1025425388, 2), AppSettings.ConnectionPrimary))
                {
                    // This value comes from fixed arguments, so it is the same for every inserted
                    // row.
                    command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219362, 'X', 7), MySqlDbType.Int32)
                    {
                        Value = ComboBoxHelpers.ComputeChecksum(749, 717)
                    });
                    // The mapped id replaces the original id in the copy.
                    command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 8L, 1083098795), MySqlDbType.Int32)
                    {
                        Value = newId
                    });
                    command.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(6, 2, null, 62028837), MySqlDbType.String)
                    {
                        Value = record.Title
                    });
                    command.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(7, 15, null, 62028810), MySqlDbType.String)
                    {
                        Value = record.Label2
                    });
                    command.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683405, 24, 24, 6), MySqlDbType.String)
                    {
                        Value = record.Note
                    });
                    command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 3L, 1083098294), MySqlDbType.Double)
                    {
                        Value = record.Amount
                    });
                    command.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796862, ':', 8), MySqlDbType.String)
                    {
                        Value = record.Remark
                    });
                    command.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 30, 1025423538, 3), MySqlDbType.Int32)
                    {
                        Value = record.Code
                    });

                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
