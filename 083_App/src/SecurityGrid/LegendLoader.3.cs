/*
 * Two import methods, each running a command on ConnectionHolder.Connection2 and reading every row
 * into a list of records. For each record they look up a target id in the caller's mapping and run
 * a parameterised command for that record. The command binds the record's three text fields and
 * one integer field, together with the target id and a manager id. ImportRecords keys the mapping
 * by SectorRecord.Order and ImportRecordsBatch keys it by LegendRecord.Count; otherwise the two
 * follow the same steps. Records whose key has no positive mapped id are not written.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        private static void ImportRecords(Dictionary<int, int> mapping)
        {
            // A null mapping ends the import before any command runs, so nothing is read or
            // written.
            if (mapping == null)
            {
                return;
            }

            // Rows are buffered so the reader can be closed before any write runs. MySql.Data
            // allows only one open data reader per connection, so running the per-record commands
            // inside the read loop would fail.
            List<SectorRecord> records = new List<SectorRecord>();
            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(6L, 20, 2, 1476784170), ConnectionHolder.Connection2))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    SectorRecord record = new SectorRecord();
                    // Column positions are fixed: ordinals 0, 1, 2 and 6 must hold integers and
                    // ordinals 3 to 5 strings, or the typed getters throw.
                    record.Key = reader.GetInt32(0);
                    record.Group = reader.GetInt32(1);
                    record.Order = reader.GetInt32(2);
                    record.Label = reader.GetString(3);
                    record.Tooltip = reader.GetString(4);
                    record.Value = reader.GetString(5);
                    record.Flags = reader.GetInt32(6);
                    records.Add(record);
                }
                // Closing the reader here ends it before the per-record commands below reuse
                // Connection2.
                reader.Close();
            }

            foreach (SectorRecord record in records)
            {
                int targetId;
                // Order is the key into the caller's mapping. A missing key falls back to -1, so
                // it goes through the same skip as an unusable id.
                if (!mapping.TryGetValue(record.Order, out targetId))
                {
                    targetId = -1;
                }
                // Zero and negative ids are skipped as well as missing ones. For example, with
                // mapping {3: 17, 5: 0}, a record with Order 3 is written with target 17. Order 5
                // maps to 0 and Order 4 gets -1, so both of those are skipped.
                if (targetId <= 0)
                {
                    continue;
                }

                // A new command is built and executed for every kept record, with six typed
                // parameters whose names come from the decode helpers.
                using (MySqlCommand insert = new MySqlCommand(PurchaseOrderPanel.ReadTableString(5, 0, typeof(CommissionEditor), 1009691422), ConnectionHolder.Connection2))
                {
                    MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
                    // The manager id comes from CommissionEditor.GetManagerId for each record, not
                    // from the row that was read.
                    managerParameter.Value = CommissionEditor.GetManagerId(706, 680);
                    insert.Parameters.Add(managerParameter);

                    MySqlParameter targetParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(14, 6, typeof(OptionChainForm.CaptionType), 1009689088), MySqlDbType.Int32);
                    targetParameter.Value = targetId;
                    insert.Parameters.Add(targetParameter);

                    MySqlParameter labelParameter = new MySqlParameter(FormSectors.DecodeString(5, null, typeof(IntTable), 1750128497), MySqlDbType.String);
                    labelParameter.Value = record.Label;
                    insert.Parameters.Add(labelParameter);

                    MySqlParameter tooltipParameter = new MySqlParameter(CommissionForm.DecodeString(16, '!', 659075705, 8), MySqlDbType.String);
                    tooltipParameter.Value = record.Tooltip;
                    insert.Parameters.Add(tooltipParameter);

                    MySqlParameter valueParameter = new MySqlParameter(LegendForm.DecodeStringAlt(15L, 0, 4, 1476781623), MySqlDbType.String);
                    valueParameter.Value = record.Value;
                    insert.Parameters.Add(valueParameter);

                    MySqlParameter flagsParameter = new MySqlParameter(CommissionForm.DecodeString(27, 'Â', 659077024, 0), MySqlDbType.Int32);
                    flagsParameter.Value = record.Flags;
                    insert.Parameters.Add(flagsParameter);

                    insert.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same read-then-write flow as ImportRecords, but the mapping is keyed by
        /// LegendRecord.Count and the written fields are Alias, FullName, Notes and Version.
        /// </summary>
        private static void ImportRecordsBatch(Dictionary<int, int> mapping)
        {
            if (mapping == null)
            {
                return;
            }

            List<LegendRecord> records = new List<LegendRecord>();
            // All rows are read and the reader is closed before any write, for the same
            // one-reader-per-connection reason as in ImportRecords.
            using (MySqlCommand command = new MySqlCommand(CommissionForm.DecodeString(26, 'Ò', 659072587, 4), ConnectionHolder.Connection2))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    LegendRecord record = new LegendRecord();
                    record.Number = reader.GetInt32(0);
                    record.Rank = reader.GetInt32(1);
                    record.Count = reader.GetInt32(2);
                    record.Alias = reader.GetString(3);
                    record.FullName = reader.GetString(4);
                    record.Notes = reader.GetString(5);
                    record.Version = reader.GetInt32(6);
                    records.Add(record);
                }
                reader.Close();
            }

            foreach (LegendRecord record in records)
            {
                int targetId;
                // Count is the key here. With mapping {2: 40}, a record with Count 2 is written
                // against target 40 and a record with any other Count is skipped.
                if (!mapping.TryGetValue(record.Count, out targetId))
                {
                    targetId = -1;
                }
                if (targetId <= 0)
                {
                    continue;
                }

                using (MySqlCommand insert = new MySqlCommand(BrokersForm.DecodeLookupString(2, 509993398, null), ConnectionHolder.Connection2))
                {
                    // The manager parameter takes its name from the same decode call as in
                    // ImportRecords.
                    MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
                    managerParameter.Value = CommissionEditor.GetManagerId(708, 686);
                    insert.Parameters.Add(managerParameter);

                    MySqlParameter targetParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(5, 7, typeof(BrokerGridForm.ScheduleEntry), 1009689089), MySqlDbType.Int32);
                    targetParameter.Value = targetId;
                    insert.Parameters.Add(targetParameter);

                    MySqlParameter aliasParameter = new MySqlParameter(CommissionForm.DecodeString(12, '¥', 659076167, 1), MySqlDbType.String);
                    aliasParameter.Value = record.Alias;
                    insert.Parameters.Add(aliasParameter);

                    MySqlParameter fullNameParameter = new MySqlParameter(LegendForm.DecodeString(174626204, 5, null), MySqlDbType.String);
                    fullNameParameter.Value = record.FullName;
                    insert.Parameters.Add(fullNameParameter);

                    MySqlParameter notesParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(9, 8, typeof(LegendForm.InteropHeader), 1009689988), MySqlDbType.String);
                    notesParameter.Value = record.Notes;
                    insert.Parameters.Add(notesParameter);

                    MySqlParameter versionParameter = new MySqlParameter(CommissionForm.DecodeString(29, '\u0095', 659077029, 5), MySqlDbType.Int32);
                    versionParameter.Value = record.Version;
                    insert.Parameters.Add(versionParameter);

                    // Each record's command is executed separately as a non-query, and its result
                    // is not checked.
                    insert.ExecuteNonQuery();
                }
            }
        }
    }
}
