/*
 * Copies rows from one query into a series of per-row commands, remapping one integer column of
 * each row through a caller-supplied dictionary. Each method first reads every row of its select
 * command on ConnectionHolder.Connection2 into a list and disposes that command. Only then does it
 * issue one non-query per row on the same connection, because an open reader blocks other commands
 * on a MySQL connection. Rows whose key is absent from the dictionary, or maps to zero or a
 * negative id, are skipped. Every per-row command also carries a manager id taken from
 * CommissionEditor.GetManagerId.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Text;

using SymbolManager2.Global;
using SymbolManager2.Global.Objects;

using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;

using MySql.Data.MySqlClient;
using DevComponents.DotNetBar;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>
        /// Reads all records, then, for each record whose Count maps to a positive id in m, runs
        /// one command with the manager id, the mapped id and the record's Alias, FullName, Notes
        /// and Version.
        /// </summary>
        static void SyncMappedRecords(Dictionary<int, int> m)
        {
            if (m == null) // riscontrata eccezione per m null
                return;

            // The records are buffered so the reader is closed before the per-record commands
            // reuse Connection2.
            var records = new List<DerivedRecord>();
            // The command is held as ICloneable and cast back to MySqlCommand at each use; the
            // finally block disposes it even if reading throws.
            ICloneable command = new MySqlCommand(BrokersForm.DecodeLookupString(7, 510000614, null), ConnectionHolder.Connection2);
            try
            {
                using (var reader = SymbolManager2.CtlSecurityDetailsVirtual.ExecuteReader(
                        (MySqlCommand)(DbCommand)command,
                        231, '\u0086'))
                {
                    while (reader.Read())
                    {
                        var record = new DerivedRecord()
                        {
                            Number = reader.GetNInt32(0),
                            Rank = reader.GetNInt32(1),
                            Count = reader.GetNInt32(2),
                            Alias = reader.GetString(3),
                            Version = reader.GetNInt32(6)
                        };
                        // Columns 4 and 5 may be NULL; in that case FullName and Notes keep
                        // whatever default DerivedRecord gives them, and that value becomes the
                        // parameter later.
                        if (!((MySqlDataReader)reader).IsDBNull(4))
                            record.FullName = reader.GetString(4);

                        if (!((MySqlDataReader)reader).IsDBNull(5))
                            record.Notes = reader.GetString(5);

                        records.Add(record);
                    }
                    reader.Close();
                }
            }
            finally
            {
                if (command is MySqlCommand)
                    ((MySqlCommand)command).Dispose();
            }
            // Example: with m = {5: 12}, a record with Count 5 gets mappedId 12 and is written; a
            // record with Count 7 is absent from m, so mappedId becomes -1 and it is skipped, as
            // is any key mapped to 0.
            foreach (var record in records)
            {
                if (!m.TryGetValue(record.Count, out var mappedId))
                    mappedId = -1;
                if (mappedId <= 0)
                    continue;

                // Each record gets a fresh command, so parameters never accumulate across
                // iterations; the finally block below disposes it.
                command = new MySqlCommand(BrokersForm.DecodeLookupString(5, 510000397, null), ConnectionHolder.Connection2);
                try
                {
                    {
                        MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
                        managerParameter.Value = CommissionEditor.GetManagerId(219, 177);
                        ((MySqlCommand)command).Parameters.Add(managerParameter);

                        MySqlParameter mappedParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(12, 4, typeof(ConnectionSettingsPanel), 1009689090), MySqlDbType.Int32);
                        mappedParameter.Value = mappedId;
                        ((MySqlCommand)command).Parameters.Add(mappedParameter);

                        MySqlParameter aliasParameter = new MySqlParameter(CommissionForm.DecodeText(12, 'ö', 659076162, 4), MySqlDbType.String);
                        aliasParameter.Value = record.Alias;
                        ((MySqlCommand)command).Parameters.Add(aliasParameter);

                        MySqlParameter fullNameParameter = new MySqlParameter(LegendForm.DecodeString(174626193, 8, null), MySqlDbType.String);
                        fullNameParameter.Value = record.FullName;
                        ((MySqlCommand)command).Parameters.Add(fullNameParameter);

                        MySqlParameter notesParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(12, 0, typeof(BrokerGridPanel.KindFilter), 1009689996), MySqlDbType.String);
                        notesParameter.Value = record.Notes;
                        ((MySqlCommand)command).Parameters.Add(notesParameter);

                        // Version is passed through exactly as read from column 6.
                        MySqlParameter versionParameter = new MySqlParameter(CommissionForm.DecodeText(6, '\u0015', 659077024, 0), MySqlDbType.Int32);
                        versionParameter.Value = record.Version;
                        ((MySqlCommand)command).Parameters.Add(versionParameter);

                    }
                    ((DbCommand)(MySqlCommand)command).ExecuteNonQuery();
                }
                finally
                {
                    if (command is MySqlCommand)
                        ((MySqlCommand)command).Dispose();
                }
            }
        }
        /// <summary>
        /// Follows the same read-then-write pattern as SyncMappedRecords, over ItemRow rows keyed
        /// by Tax; each matched row's Remark and Sum go into the per-row command with the manager
        /// id and the mapped id.
        /// </summary>
        static void SyncMappedEntries(Dictionary<int, int> m)
        {
            if (m == null) // riscontrata eccezione per m null
                return;

            // Rows are buffered so the reader can be closed before the update loop opens new
            // commands on the same connection.
            var rows = new List<ItemRow>();
            ICloneable command = new MySqlCommand(LegendForm.DecodeStringAlt(0L,
                16,
                8,
                1476786057), ConnectionHolder.Connection2);
            try
            {
                using (var reader = SymbolManager2.CtlSecurityDetailsVirtual.ExecuteReader(
                    (MySqlCommand)(DbCommand)command,
                    269, 'Ŭ'))
                {
                    while (reader.Read())
                    {
                        var row = new ItemRow()
                        {
                            Total = reader.GetNInt32(0),
                            Subtotal = reader.GetNInt32(1),
                            Tax = reader.GetNInt32(2),
                            Remark = reader.GetString(3),
                            Sum = reader.GetNInt32(4)
                        };
                        rows.Add(row);
                    }
                    // The reader is closed explicitly inside the using block; the command itself
                    // is disposed in the finally block even when Read throws.
                    reader.Close();
                }
            }
            finally
            {
                if (command is MySqlCommand)
                    ((MySqlCommand)command).Dispose();
            }
            foreach (var row in rows)
            {
                // Here the dictionary key is Tax (column 2); a missing key yields -1, which the
                // next test treats like a non-positive mapping.
                if (!m.TryGetValue(row.Tax, out var mappedId))
                    mappedId = -1;
                if (mappedId <= 0)
                    continue;

                // A new command is created per row with only the four parameters below, so nothing
                // carries over from the previous row.
                command = new MySqlCommand(LegendForm.DecodeStringAlt(4L,
                     4,
                     2,
                     1476780092), ConnectionHolder.Connection2);
                try
                {
                    {
                        MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625488, 4, null), MySqlDbType.Int32);
                        managerParameter.Value = CommissionEditor.GetManagerId(1016, 914);
                        ((MySqlCommand)command).Parameters.Add(managerParameter);

                        MySqlParameter mappedParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(13, 3, typeof(OptionChainForm.CaptionType), 1009689093), MySqlDbType.Int32);
                        mappedParameter.Value = mappedId;
                        ((MySqlCommand)command).Parameters.Add(mappedParameter);

                        // Remark is bound as MediumText, not String, and holds the column 3 text
                        // read for this row.
                        MySqlParameter remarkParameter = new MySqlParameter(LegendForm.DecodeString(174626071, 4, null), MySqlDbType.MediumText);
                        remarkParameter.Value = row.Remark;
                        ((MySqlCommand)command).Parameters.Add(remarkParameter);

                        MySqlParameter sumParameter = new MySqlParameter(CommissionForm.DecodeText(16, '\u009A', 659077028, 4), MySqlDbType.Int32);
                        sumParameter.Value = row.Sum;
                        ((MySqlCommand)command).Parameters.Add(sumParameter);

                    }
                    ((DbCommand)(MySqlCommand)command).ExecuteNonQuery();

                }
                finally
                {
                    // The per-row command is disposed even if ExecuteNonQuery throws, which ends
                    // the loop with that exception.
                    if (command is MySqlCommand)
                        ((MySqlCommand)command).Dispose();
                }
            }
        }
    }
}
