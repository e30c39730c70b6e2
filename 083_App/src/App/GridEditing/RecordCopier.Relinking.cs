/*
 * Copies tick-size rows onto new exchange ids, using a map from each source exchange id to its
 * target id. Each method reads a whole source table into memory first. It then issues one REPLACE
 * for every row whose exchange id maps to a positive target. RelinkSecurities reads from and
 * writes to tick_sizes, while RelinkDetails reads tick_size_def2 and writes tick_size_def. Both do
 * all their reads and writes on AppSettings.ConnectionPrimary.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data.Common;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        /// <summary>
        /// Re-creates each tick_sizes row under its mapped exchange id, keeping the code, price
        /// range and tick price of the source row.
        /// </summary>
        private static void RelinkSecurities(Dictionary<int, int> m)
        {
            // With no map there is nothing to relink, so no query is run.
            if (m == null) return;
            List<ContractRecord> res = new List<ContractRecord>();
            // All rows are buffered before any write, because the same connection must be free of
            // its open reader before the REPLACE commands can run on it.
            using (DbCommand command = new MySqlCommand("Select exchange_id, tick_size_code, Start_Price, End_Price, tick_price FROM tick_sizes", AppSettings.ConnectionPrimary))
            {
                using (MySqlDataReader reader = (MySqlDataReader)command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var item = new ContractRecord
                        {
                            ExchangeId = reader.GetInt32(0),
                            Code = reader.GetString(1),
                            StartPrice = reader.GetString(2),
                            EndPrice = reader.GetString(3),
                            TickPrice = reader.GetInt32(4),
                        };
                        res.Add(item);
                    }
                    reader.Close();
                }
            }
            foreach (var item in res)
            {
                // An unmapped exchange id becomes -1, so it is skipped just like one mapped to
                // zero or less; with m = {5: 12}, a row of exchange 5 is written under 12, while
                // rows of exchange 7 are left alone.
                if (!m.TryGetValue(item.ExchangeId, out int eh)) eh = -1;
                if (eh <= 0) continue;
                // REPLACE overwrites a row that clashes on a unique key instead of failing, so
                // running this again does not stop on duplicates.
                using (MySqlCommand cmd = new MySqlCommand("replace into tick_sizes (exchange_id, id, tick_size_code, Start_Price, End_Price, tick_price, region) Values (?exid, ?id, ?code, ?sp, ?ep, ?tp, ?r)", AppSettings.ConnectionPrimary))
                {
                    cmd.Parameters.Add(new MySqlParameter("?exid", MySqlDbType.Int32) { Value = eh });
                    // The id is not copied from the source row; it comes from ComputeChecksum with
                    // fixed arguments.
                    cmd.Parameters.Add(new MySqlParameter("?id", MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(726, 758) });
                    cmd.Parameters.Add(new MySqlParameter("?code", MySqlDbType.String) { Value = item.Code });
                    cmd.Parameters.Add(new MySqlParameter("?sp", MySqlDbType.String) { Value = item.StartPrice });
                    cmd.Parameters.Add(new MySqlParameter("?ep", MySqlDbType.String) { Value = item.EndPrice });
                    cmd.Parameters.Add(new MySqlParameter("?tp", MySqlDbType.Int32) { Value = item.TickPrice });
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Same read-then-replace flow as RelinkSecurities, but each row carries a region instead
        /// of a tick-size code.
        /// </summary>
        private static void RelinkDetails(Dictionary<int, int> m)
        {
            if (m == null) return;
            List<DetailRecord> res = new List<DetailRecord>();
            // The source is tick_size_def2, while the writes below go to tick_size_def.
            using (DbCommand command = new MySqlCommand("Select exchange_id, region, Start_Price, End_Price, tick_price FROM tick_size_def2", AppSettings.ConnectionPrimary))
            {
                using (MySqlDataReader reader = (MySqlDataReader)command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var item = new DetailRecord
                        {
                            ExchangeId = reader.GetInt32(0),
                            Region = reader.GetString(1),
                            StartPrice = reader.GetString(2),
                            EndPrice = reader.GetString(3),
                            TickPrice = reader.GetInt32(4),
                        };
                        res.Add(item);
                    }
                    reader.Close();
                }
            }
            foreach (var item in res)
            {
                // The skip rule is the same as above: missing or non-positive targets are ignored.
                if (!m.TryGetValue(item.ExchangeId, out int eh)) eh = -1;
                if (eh <= 0) continue;
                using (MySqlCommand cmd = new MySqlCommand("Replace Into tick_size_def (id, exchange_id, region, Start_Price, End_Price, tick_price) Values (?id, ?exid, ?code, ?sp, ?ep, ?tp)", AppSettings.ConnectionPrimary))
                {
                    cmd.Parameters.Add(new MySqlParameter("?id", MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(282, 314) });
                    cmd.Parameters.Add(new MySqlParameter("?exid", MySqlDbType.Int32) { Value = eh });
                    // The region value is bound through the parameter named ?code, which fills the
                    // region column.
                    cmd.Parameters.Add(new MySqlParameter("?code", MySqlDbType.String) { Value = item.Region });
                    cmd.Parameters.Add(new MySqlParameter("?sp", MySqlDbType.String) { Value = item.StartPrice });
                    cmd.Parameters.Add(new MySqlParameter("?ep", MySqlDbType.String) { Value = item.EndPrice });
                    cmd.Parameters.Add(new MySqlParameter("?tp", MySqlDbType.Int32) { Value = item.TickPrice });
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
