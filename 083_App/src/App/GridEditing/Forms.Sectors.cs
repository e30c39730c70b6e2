/*
 * Copies rows of the ISIN table into VOLFEED_instrument_internationalcode_category_issuer, keeping
 * only rows whose id maps to a positive code in the given dictionary. SyncMappedRecords first
 * reads every ISIN row into memory. It then runs one parameterized insert per kept row on the same
 * primary connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using beeSettings;
using beeSettings.Expert;

namespace App.GridEditing
{
    internal static partial class RecordCopier
    {
        private static void SyncMappedRecords(Dictionary<int, int> m)
        {
            // A null map returns before any query runs.
            if (m == null)
            {
                return;
            }
            // Rows are buffered so that the reader is closed before the inserts start, because a
            // connection allows only one open reader at a time.
            var records = new List<MappedRecord>();
            using (var command = new MySqlCommand("SELECT `id`, `Code`,`Description` FROM `ISIN` order by code;", AppSettings.ConnectionPrimary))
            using (var reader = command.ExecuteReader())
            {
	            while (reader.Read())
                {
                   // Issuer is read from the Code column as an integer, and Category is read from
                   // Description.
                   var record = new MappedRecord() { Id = reader.GetInt32(0), Category = reader.GetString(2), Issuer = reader.GetInt32(1) };
                   records.Add(record);
                }
                reader.Close();
            }
            foreach (MappedRecord record in records)
            {
                int mappedCode;
                // A missing id is given -1, so it is skipped the same way as zero or negative
                // values; for example, an entry mapping 5 to 0 inserts nothing.
                if (!m.TryGetValue(record.Id, out mappedCode))
                {
                    mappedCode = -1;
                }
                if (mappedCode <= 0)
                {
                    continue;
                }
                // Each insert runs on its own, outside any transaction, so a failure partway
                // through leaves the earlier rows inserted.
                using (var insert = new MySqlCommand("INSERT INTO `VOLFEED_instrument_internationalcode_category_issuer` VALUES (@Instrument,@InternationalCode,@Category,@Issuer);", AppSettings.ConnectionPrimary))
                {
                    insert.Parameters.Add(new MySqlParameter("@Instrument", MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(532, 564) });
                    insert.Parameters.Add(new MySqlParameter("@InternationalCode", MySqlDbType.Int32) { Value = mappedCode });
                    insert.Parameters.Add(new MySqlParameter("@Category", MySqlDbType.String) { Value = record.Category });
                    insert.Parameters.Add(new MySqlParameter("@Issuer", MySqlDbType.Int32) { Value = record.Issuer });

                    insert.ExecuteNonQuery();
                }
            }
            return;
        }
    }
}
