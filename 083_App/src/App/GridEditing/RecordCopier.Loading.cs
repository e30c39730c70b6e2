/*
 * Copies commission rows from one query's results into new rows, redirecting each row to a new
 * owner id taken from a caller-supplied map. LoadRecords first reads every row into memory as
 * CommissionRecord objects and closes the reader, and only then runs one parameterised insert per
 * record. Both phases use the same AppSettings.ConnectionPrimary connection. Rows whose id has no
 * positive entry in the map are not copied.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        /// <summary>
        /// idMap maps a source record's Id to the id that the copied row should be attached to; it
        /// is only read here, never changed.
        /// </summary>
        private static void LoadRecords(Dictionary<int, int> idMap)
        {
            // A null map means there is nothing to redirect, so no query is run at all.
            if (idMap == null)
            {
                return;
            }
            // Rows are buffered here instead of inserted while reading, because a MySQL connection
            // allows only one open data reader at a time and the inserts reuse the same
            // connection.
            List<CommissionRecord> records = new List<CommissionRecord>();
            using (MySqlCommand command = new MySqlCommand(DataManagerExt.ResolveText(7, 4, null, 62026968), AppSettings.ConnectionPrimary))
            {
                using (DbDataReader reader = BrokerAssignmentForm.ExecuteReaderSafely<MySqlCommand>(command, 'ɱ', 523))
                {
                    while (SymbolManager2.Resources.NewSecurities.Common.ReadNextRow<DbDataReader>(reader, 20, 4))
                    {
                        // Columns 2, 3, 6, 8, 9, 11 and 12 are read without a null check, so the
                        // query must return non-null values there; Enabled treats any non-zero
                        // integer as true.
                        CommissionRecord record = new CommissionRecord
                        {
                            Id = Common.ReadInt<DbDataReader>(reader, 2, 141, 149),
                            Title = Common.ReadString<DbDataReader>(reader, 3, 362, 361),
                            Amount = DataGridForm.GetDoubleValue<DbDataReader>(reader, 6, 'ˬ', 657),
                            Code = Common.ReadInt<DbDataReader>(reader, 8, 967, 991),
                            Factor = DataGridForm.GetDoubleValue<DbDataReader>(reader, 9, 'k', 22),
                            Number = Common.ReadInt<DbDataReader>(reader, 11, 915, 907),
                            Enabled = Common.ReadInt<DbDataReader>(reader, 12, 874, 882) != 0
                        };
                        // Columns 4, 5, 7 and 10 may be NULL; when they are, the matching property
                        // keeps its default, which is null for these strings and for the nullable
                        // LinkedId.
                        if (!BrokerTransactionDialog.IsColumnNull<DbDataReader>(reader, 4, 492, 510))
                        {
                            record.Label2 = Common.ReadString<DbDataReader>(reader, 4, 695, 692);
                        }
                        if (!BrokerTransactionDialog.IsColumnNull<DbDataReader>(reader, 5, 196, 214))
                        {
                            record.Note = Common.ReadString<DbDataReader>(reader, 5, 47, 44);
                        }
                        if (!BrokerTransactionDialog.IsColumnNull<DbDataReader>(reader, 7, 824, 810))
                        {
                            record.Remark = Common.ReadString<DbDataReader>(reader, 7, 685, 686);
                        }
                        if (!BrokerTransactionDialog.IsColumnNull<DbDataReader>(reader, 10, 677, 695))
                        {
                            record.LinkedId = new int?(Common.ReadInt<DbDataReader>(reader, 10, 1000, 1008));
                        }
                        records.Add(record);
                    }
                    // The reader is closed before the insert loop starts, so the shared connection
                    // is free to run the inserts.
                    DataFeedForm.CloseReader<DbDataReader>(reader, 893, 866);
                }
            }
            foreach (CommissionRecord record in records)
            {
                int targetId;
                // A missing key becomes -1 so that it falls into the same skip as a mapped value
                // of zero or below; for example, with a map of {5→12}, record 5 is copied under
                // 12, while record 6 is skipped.
                if (!idMap.TryGetValue(record.Id, out targetId))
                {
                    targetId = -1;
                }
                if (targetId <= 0)
                {
                    continue;
                }
                // A record without LinkedId is written as DBNull.Value so that the column is
                // stored as SQL NULL instead of being left out.
                object linkedValue = DBNull.Value;
                if (record.LinkedId.HasValue)
                {
                    linkedValue = record.LinkedId.Value;
                }
                // A new command is built and disposed for each record, and its parameters are
                // added again each time.
                using (MySqlCommand insertCommand = new MySqlCommand(MainForm2.DecodeString(null, 19, 1025421634, 4), AppSettings.ConnectionPrimary))
                {
                    MySqlParameterCollection parameters = Common.GetCommandParameters<MySqlCommand>(insertCommand, 129, 169);
                    MySqlParameter parameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, '¥', 2), MySqlDbType.Int32);
                    // The first parameter's value comes from the ComputeChecksum call and not from
                    // the record, so it is the same expression for every copied row.
                    ItemGridForm.SetParameterValue<DbParameter, object>(parameter, ComboBoxHelpers.ComputeChecksum(450, 482), 680, 731);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(parameters, parameter, 'ŧ', 281);

                    parameters = Common.GetCommandParameters<MySqlCommand>(insertCommand, 686, 646);
                    parameter = new MySqlParameter(DataFeedForm.DecodeString(5, 1L, 1083098792), MySqlDbType.Int32);
                    // The mapped target id replaces the source record's own Id; record.Id itself
                    // is never written.
                    ItemGridForm.SetParameterValue<DbParameter, object>(parameter, targetId, 649, 762);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(parameters, parameter, 'ƥ', 475);

                    parameters = Common.GetCommandParameters<MySqlCommand>(insertCommand, 186, 146);
                    parameter = new MySqlParameter(DataManagerExt.ResolveText(7, 5, null, 62028836), MySqlDbType.String);
                    ItemGridForm.SetParameterValue<DbParameter, object>(parameter, record.Title, 595, 544);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(parameters, parameter, 'ȑ', 623);

                    parameters = Common.GetCommandParameters<MySqlCommand>(insertCommand, 1020, 980);
                    parameter = new MySqlParameter(DataManagerExt.ResolveText(0, 12, null, 62028813), MySqlDbType.String);
                    // Label2 and Note are passed unchanged, so a NULL read earlier reaches the
                    // insert as a null value.
                    ItemGridForm.SetParameterValue<DbParameter, object>(parameter, record.Label2, 609, 530);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(parameters, parameter, '͖', 808);

                    parameters = Common.GetCommandParameters<MySqlCommand>(insertCommand, 10, 34);
                    parameter = new MySqlParameter(CtlSecurityDetailsVirtual.DecodeString(2069683404, 29, 12, 7), MySqlDbType.String);
                    ItemGridForm.SetParameterValue<DbParameter, object>(parameter, record.Note, 47, 92);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(parameters, parameter, '\u038B', 1013);

                    parameters = Common.GetCommandParameters<MySqlCommand>(insertCommand, 505, 465);
                    parameter = new MySqlParameter(DataFeedForm.DecodeString(1, 15L, 1083098292), MySqlDbType.Double);
                    ItemGridForm.SetParameterValue<DbParameter, object>(parameter, record.Amount, 4, 119);
                    DataGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(parameters, parameter, 'Ά', 1016);

                    // The remaining parameters are added straight to insertCommand.Parameters by
                    // setting Value, instead of going through the helper calls used above.
                    insertCommand.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796850, 'w', 4), MySqlDbType.String) { Value = record.Remark });
                    insertCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 3, 1025423545, 8), MySqlDbType.Int32) { Value = record.Code });
                    insertCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 6L, 1083097788), MySqlDbType.Double) { Value = record.Factor });
                    insertCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 6L, 1083100938), MySqlDbType.Int32) { Value = linkedValue });
                    insertCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 4, 1025424184, 1), MySqlDbType.Int32) { Value = record.Number });
                    // Enabled is written back as 1 or 0, so a stored value of, say, 3 is read as
                    // true and copied as 1.
                    insertCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 8L, 1083097686), MySqlDbType.Int32) { Value = record.Enabled ? 1 : 0 });
                    // Each insert runs on its own, so rows copied before a failing insert remain
                    // in the table.
                    insertCommand.ExecuteNonQuery();
                }
            }
        }
    }
}
