/*
 * Copies rows of the secownperiod table onto new security ids. All rows are read into
 * InstrumentRecord objects first. Each record's Type value is then looked up in the supplied map,
 * and rows without a positive mapped id are skipped. For each remaining row, a conditional INSERT
 * adds a new row under the mapped id, but only when no row with that id and period already exists.
 * Reading and inserting both use ConnectionHolder.Connection2.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>
        /// The map takes a record's Type value to the id written into the second insert parameter.
        /// A null map returns before any query runs.
        /// </summary>
        private static void LoadRecords(Dictionary<int, int> m)
        {
            if (m == null) return;
            List<InstrumentRecord> list = new List<InstrumentRecord>();
            using (MySqlCommand cmd = new MySqlCommand("SELECT IDSEC, PERIOD, LASTUPDATE, NEWEST, NAVITNUM, ISCLOSE, END_LASTUPDATE, START_LASTUPDATE FROM secownperiod", ConnectionHolder.Connection2))
            {
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        InstrumentRecord record = new InstrumentRecord
                        {
                            Id = reader.GetInt32(0),
                            Code = reader.GetInt32(1),
                            Type = reader.GetInt32(2),
                            Title = reader.GetString(3),
                            Weight = reader.GetDouble(6),
                            Level = reader.GetInt32(8),
                            Price2 = reader.GetDouble(9),
                            Multiplier = reader.GetInt32(11),
                            IsActive = (reader.GetInt32(12) != 0)
                        };
                        // Columns 4, 5, 7 and 10 are checked for DBNull. The other columns are
                        // read with no null check.
                        if (!reader.IsDBNull(4))
                        {
                            record.Description = reader.GetString(4);
                        }
                        if (!reader.IsDBNull(5))
                        {
                            record.Source = reader.GetString(5);
                        }
                        if (!reader.IsDBNull(7))
                        {
                            record.Status = reader.GetString(7);
                        }
                        if (!reader.IsDBNull(10))
                        {
                            // When column 10 is null, Quantity2 stays null, and the insert later
                            // sends DBNull for it.
                            record.Quantity2 = new int?(reader.GetInt32(10));
                        }
                        list.Add(record);
                    }
                    // Every row is buffered before any insert runs, because a MySqlConnection
                    // allows only one open data reader at a time. Inserting on Connection2 while
                    // this reader was still open would throw.
                    reader.Close();
                }
            }
            foreach (InstrumentRecord row in list)
            {
                int id;
                // A missing key gives -1, so it is treated the same as a mapped value of zero or
                // less. For example, with m = {5: 12}, a row with Type 5 is inserted under id 12.
                // A row with Type 7 is skipped, and so is Type 5 when m = {5: 0}.
                if (!m.TryGetValue(row.Type, out id))
                {
                    id = -1;
                }
                if (id <= 0)
                {
                    continue;
                }
                // Keeps Quantity2 nullable in the database: the value is DBNull unless a number
                // was read.
                object value = DBNull.Value;
                if (row.Quantity2.HasValue)
                {
                    value = row.Quantity2.Value;
                }
                // The NOT EXISTS guard makes the copy repeatable. If a row with the same IDSEC and
                // PERIOD already exists, the SELECT yields no row and nothing is inserted, so
                // running twice adds no duplicates.
                using (MySqlCommand cmd2 = new MySqlCommand("INSERT INTO SECOWNPERIOD (PERIOD, IDSEC, LASTUPDATE, NEWEST, OLDEST, NAVITNUM, ISCLOSE, END_LASTUPDATE, START_LASTUPDATE) SELECT @PERIOD, @IDSEC, @LASTUPDATE, @NEWEST, @OLDEST, @NAVITNUM, @ISCLOSE,@ELAST,@SLAST  FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM SECOWNPERIOD WHERE IDSEC = @IDSEC AND PERIOD = @PERIOD) LIMIT 1;", ConnectionHolder.Connection2))
                {
                    // This parameter's value comes from CommissionEditor.GetManagerId(302, 324)
                    // and is computed anew for each row.
                    cmd2.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32)
                    {
                        Value = CommissionEditor.GetManagerId(302, 324)
                    });
                    // The mapped id found above, always greater than zero at this point.
                    cmd2.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(6, 6, typeof(CommissionForm), 1009689088), MySqlDbType.Int32)
                    {
                        Value = id
                    });
                    cmd2.Parameters.Add(new MySqlParameter(LegendForm.DecodeStringAlt(0L, 22, 2, 1476781019), MySqlDbType.String)
                    {
                        Value = row.Title
                    });
                    cmd2.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(14, 0, typeof(ConnectionSettingsPanel), 1009689070), MySqlDbType.String)
                    {
                        Value = row.Description
                    });
                    cmd2.Parameters.Add(new MySqlParameter(LegendForm.DecodeStringAlt(1L, 13, 7, 1476780612), MySqlDbType.String)
                    {
                        Value = row.Source
                    });
                    cmd2.Parameters.Add(new MySqlParameter(PurchaseOrderPanel.ReadTableString(10, 2, typeof(SymbolManagerForm), 1009689080), MySqlDbType.Double)
                    {
                        Value = row.Weight
                    });
                    cmd2.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(0, '\u009A', 659076676, 8), MySqlDbType.String)
                    {
                        Value = row.Status
                    });
                    cmd2.Parameters.Add(new MySqlParameter(CommissionForm.DecodeText(12, '¹', 659077026, 2), MySqlDbType.Int32)
                    {
                        Value = row.Level
                    });
                    cmd2.Parameters.Add(new MySqlParameter(BrokersForm.DecodeLookupString(2, 509996537, null), MySqlDbType.Double)
                    {
                        Value = row.Price2
                    });
                    cmd2.Parameters.Add(new MySqlParameter(LegendForm.DecodeStringAlt(13L, 10, 8, 1476786068), MySqlDbType.Int32)
                    {
                        Value = value
                    });
                    cmd2.Parameters.Add(new MySqlParameter(FormSectors.DecodeText(8, null, typeof(ReaderColumnTypeC), 1750129456), MySqlDbType.Int32)
                    {
                        Value = row.Multiplier
                    });
                    cmd2.Parameters.Add(new MySqlParameter(LegendForm.DecodeString(174626762, 5, null), MySqlDbType.Int32)
                    {
                        Value = (row.IsActive ? 1 : 0)
                    });
                    // Runs once per kept row. It affects zero rows when the guard finds an
                    // existing pair.
                    cmd2.ExecuteNonQuery();
                }
            }
        }
    }
}
