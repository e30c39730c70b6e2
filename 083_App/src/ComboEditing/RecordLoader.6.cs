/*
 * Rewrites foreign-key columns in two MySQL temporary tables using a map from old ids to new ids.
 * Each method reads its whole table into memory through the shared ConnectionHolder connection,
 * closes the reader, and then issues one UPDATE per row whose key is in the map. The methods share
 * no state apart from that connection and can run in either order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using SymbolManager2.Forms;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
    internal static partial class RecordLoader
    {

        /// <summary>
        /// Sets IDMDBTargetGuadagno from the map, using column 2 (Day) as the old id and column 6
        /// (Version) as the row id. For example, with m = {5 → 42}, a row with Day 5 and Version 17
        /// runs UPDATE … SET IDMDBTargetGuadagno=42 WHERE id=17.
        /// </summary>
        private static void SyncRecordCodes(Dictionary<Int32,Int32> m)
        {
            // A null map returns before any database access. An empty map still reads the table
            // but updates nothing.
            if (m==null) return;
            var temp = new List<CodeRecord>();
            // SELECT * is read by column position 0–6, so the table's column order must match the
            // fields filled below.
            using (DbCommand c = new MySqlCommand("SELECT * FROM MDBGuadagnoMassimo_Temp", ConnectionHolder.Connection))
            {
                using (IDataReader r = (c as MySqlCommand).Reader())
                {
                    while (r.Read())
                    {
                        object rec = new CodeRecord()
                        {
                            Year = ((MySqlDataReader) r).SGetInt32(0),
                            Month = ((MySqlDataReader) r).SGetInt32(1),
                            Day = ((MySqlDataReader) r).SGetInt32(2),
                            Ticker = ((MySqlDataReader) r).SGetString(3),
                            Name = ((MySqlDataReader) r).SGetString(4),
                            Note = ((MySqlDataReader) r).SGetString(5),
                            Version = ((MySqlDataReader) r).SGetInt32(6),
                        };
                        temp.Add(rec as CodeRecord);
                    }
                    // Every row is buffered before any UPDATE runs, because the connection cannot
                    // execute another command while this reader is open.
                    r.Close();
                }
            }
            foreach (CodeRecord t in temp)
            {
                Int32 nuovoid;
                // An unmapped Day becomes -1 so that the check below skips it.
                if (!m.TryGetValue(t.Day, out nuovoid))
                {
                    nuovoid = -1;
                }

                // Zero or negative new ids are treated as "no mapping" and leave the row
                // unchanged.
                if (nuovoid <= 0) continue;
                using (DbCommand c = new MySqlCommand(
                    "UPDATE MDBGuadagnoMassimo_Temp SET IDMDBTargetGuadagno=@m WHERE id=@i", ConnectionHolder.Connection))
                {
                    c.Parameters.Add(new MySqlParameter("u", MySqlDbType.Int32) {Value = BrokerEditForm.ComputeKey(553, 618)});
                    c.Parameters.Add(new MySqlParameter("m", MySqlDbType.Int32) {Value = nuovoid});
                    c.Parameters.Add(new MySqlParameter("t", MySqlDbType.String) {Value = t.Ticker});
                    c.Parameters.Add(new MySqlParameter("n", MySqlDbType.String) {Value = t.Name});
                    c.Parameters.Add(new MySqlParameter("o", MySqlDbType.String) {Value = t.Note});
                    c.Parameters.Add(new MySqlParameter("i", MySqlDbType.Int32) {Value = t.Version});
                    c.ExecuteNonQuery();
                }
            }
        }



        /// <summary>
        /// Sets ParentOBOrdineBroker_id in the same way: column 2 (Tick) is looked up in the map,
        /// and column 6 (Precision) selects the row by Id.
        /// </summary>
        private static void SyncRecordKeys(Dictionary<Int32, Int32> m)
        {
            // A null map returns before the table is read.
            if (m == null) return;
            var temp = new List<CodeRecordDetail>();
            using (MySqlCommand cmd = new MySqlCommand("SELECT * FROM OBOrdineBrokerTMP", ConnectionHolder.Connection))
            {
                using (IDataReader r = cmd.Reader())
                {
                    while (r.Read())
                    {
                        CodeRecordDetail rec = new CodeRecordDetail()
                        {
                            Kind = ((MySqlDataReader)r).SGetInt32(0),
                            Lot = ((MySqlDataReader)r).SGetInt32(1),
                            Tick = ((MySqlDataReader)r).SGetInt32(2),
                            Label = ((MySqlDataReader)r).SGetString(3),
                            Venue = ((MySqlDataReader)r).SGetString(4),
                            Currency = ((MySqlDataReader)r).SGetString(5),
                            Precision = ((MySqlDataReader)r).SGetInt32(6),
                        };
                        temp.Add(rec);
                    }
                    // The reader is closed before the update loop, so each UPDATE can use the same
                    // connection.
                    r.Close();
                }
            }

            foreach (CodeRecordDetail t in temp)
            {
                Int32 nuovoid;
                // Unmapped keys are skipped here directly. Mapped values of zero or less are
                // skipped on the next line.
                if (!m.TryGetValue(t.Tick, out nuovoid))
                {
                    continue;
                }
                if (nuovoid <= 0) continue;
                using (DbCommand c = new MySqlCommand("UPDATE OBOrdineBrokerTMP SET ParentOBOrdineBroker_id=@m WHERE Id=@i",
                    ConnectionHolder.Connection))
                {
                    c.Parameters.Add(new MySqlParameter("u", MySqlDbType.Int32) {Value = BrokerEditForm.ComputeKey(465, 402)});
                    c.Parameters.Add(new MySqlParameter("m", MySqlDbType.Int32) {Value = nuovoid});
                    c.Parameters.Add(new MySqlParameter("l", MySqlDbType.String) {Value = t.Label});
                    c.Parameters.Add(new MySqlParameter("v", MySqlDbType.String) {Value = t.Venue});
                    c.Parameters.Add(new MySqlParameter("c", MySqlDbType.String) {Value = t.Currency});
                    c.Parameters.Add(new MySqlParameter("i", MySqlDbType.Int32) {Value = t.Precision});
                    // Each row is written in its own command with no transaction. If one update
                    // fails, the earlier updates remain.
                    c.ExecuteNonQuery();
                }
            }
        }

    }
}
