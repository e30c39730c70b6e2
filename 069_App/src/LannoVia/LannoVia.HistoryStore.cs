/*
 * Stores and loads price bars in an SQLite history database: each symbol's bars live in a table
 * named with a leading underscore, keyed by the bar date as DateTime ticks. Saving deletes the
 * stored rows whose timestamps fall between the earliest and latest incoming dates, inserts the
 * new bars and stamps the table's entry in metaTable with the save time, all in one transaction.
 * Reading returns the newest bars first, up to a limit. Saving and index creation run under
 * m_historyLocker, and every method works against the shared historyDB connection, except index
 * creation, which takes its connection as an argument.
 */
using calneVo;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace LannoVia
{
    //------------------------------------------------------------------------------------
    /// <summary>
    /// Partial class <c>LannoVia</c> implements beeDataFeed model specific functionality.
    /// </summary>
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Saves historical data to the database; the bar timestamp is used as a key in the historical database.
        /// Rows that fall into the date range of the incoming data are deleted before the data is inserted.
        /// </summary>
        /// <param name="tableName">Table name to store data in.</param>
        /// <param name="bars">Bars to store.</param>
        /// <returns>No data returned</returns>
        internal static void SaveDataToHistoryTable(string tableName, List<Bar> bars)
        {
            // Each guard returns silently without logging: a missing or closed connection, an
            // empty table name or a null or empty bar list leaves the database untouched.
            if (historyDB == null)
            {
                return;
            }
            if (historyDB.State != ConnectionState.Open)
            {
                return;
            }
            if (string.IsNullOrEmpty(tableName))
            {
                return;
            }
            if (bars == null)
            {
                return;
            }
            if (bars.Count < 1)
            {
                return;
            }
            //
            lock (m_historyLocker)
            {
                // CreateHistoryTable runs inside the lock but before the transaction begins, so
                // its work is not undone by the rollback below.
                CreateHistoryTable(tableName);
                //
                using (SQLiteTransaction t = historyDB.BeginTransaction())
                {
                    // All three statements share one transaction, so a failure in any of them
                    // rolls back the delete too and the previously stored rows survive; the
                    // exception is logged and not rethrown.
                    try
                    {
                        // Retrieve dates present in incoming data.
                        bars.Sort();
                        // Taking the first and last elements as the date range is correct only if
                        // Bar's sort order is by Date. For example, incoming bars at 10:00, 10:02
                        // and 10:05 delete every stored row from 10:00 to 10:05 inclusive,
                        // including a stored 10:03 bar that is not in the new data; rows outside
                        // that range are kept.
                        DateTime minDT = bars[0].Date;
                        DateTime maxDT = bars[bars.Count - 1].Date;
                        // Get rid of overlapping dates in database, the newer data will be inserted.
                        using (SQLiteCommand command = new
                        SQLiteCommand($"DELETE FROM [_{tableName.Replace("]", "]]")}] WHERE Timestamp >= (?) and Timestamp <= (?);", historyDB))
                        {
                            // The table name is written as [_name] with each ] doubled, so it
                            // stays inside the bracketed identifier. The two unnamed parameters
                            // bind in order to the two ? placeholders as ticks, the same encoding
                            // the insert uses for the key.
                            command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Int64) { Value = minDT.Ticks });
                            command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Int64) { Value = maxDT.Ticks });
                            command.ExecuteNonQuery();
                        }
                        //
                        using (SQLiteCommand command = new
                        SQLiteCommand($"INSERT INTO [_{tableName.Replace("]", "]]")}] VALUES((?),(?),(?),(?),(?),(?),(?));", historyDB))
                        {
                            // The prepared statement is reused for every row. Its parameters are
                            // cleared and re-added for each bar, and VALUES has no column list, so
                            // the seven values must follow the table's column order.
                            command.Prepare();
                            //
                            for (int i = 0; i < bars.Count; i++)
                            {
                                Bar bar = bars[i];
                                // Null entries are skipped here, but the date range above was
                                // already taken from the sorted list.
                                if (bar == null)
                                {
                                    continue;
                                }
                                //
                                command.Parameters.Clear();
                                command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Int64) { Value = bar.Date.Ticks });
                                command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Double) { Value = bar.Open });
                                command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Double) { Value = bar.High });
                                command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Double) { Value = bar.Low });
                                command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Double) { Value = bar.Close });
                                command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Int64) { Value = bar.Volume });
                                command.Parameters.Add(new SQLiteParameter("", System.Data.DbType.Int64) { Value = bar.TickCount });
                                command.ExecuteNonQuery();
                            }
                        }
                        //
                        using (SQLiteCommand command = new
                        SQLiteCommand("INSERT OR REPLACE INTO metaTable (Name, Date) VALUES(@Name, @Date);", historyDB))
                        {
                            // INSERT OR REPLACE replaces an existing row when the new one
                            // conflicts with a key on metaTable. Date records the local time of
                            // the save, not a bar time.
                            command.Parameters.Add(new SQLiteParameter("@Name", System.Data.DbType.String) { Value = tableName });
                            command.Parameters.Add(new SQLiteParameter("@Date", System.Data.DbType.Int64) { Value = DateTime.Now.Ticks });
                            command.ExecuteNonQuery();
                        }
                        //
                        t.Commit();
                    }
                    catch (Exception e)
                    {
                        // The rollback also restores the rows removed by the range delete.
                        t.Rollback();
                        zalneBex.Logger.DFIWBank.Error(e);
                    }
                }
            }
        }
        /// <summary>
        /// Reads historical data from database.
        /// Also creates a table of not exists.
        /// </summary>
        /// <param name="tableName">Table name to read data from.</param>
        /// <returns>List of historical data records.</returns>
        internal static List<Bar> ReadDataFromHistoryTable(string tableName, int maxBars)
        {
            // Each guard returns null rather than an empty list. An existing table with no rows
            // yields an empty list, so callers can tell the two cases apart.
            if (historyDB == null)
            {
                return null;
            }
            if (historyDB.State != ConnectionState.Open)
            {
                return null;
            }
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }
            if (maxBars < 1)
            {
                return null;
            }
            //
            CreateHistoryTable(tableName);
            //
            List<Bar> bars = new List<Bar>();
            // DESC with LIMIT keeps the newest bars and returns them newest first. For example,
            // with five stored bars t1 to t5 and maxBars 3, the result is t5, t4, t3.
            using (SQLiteCommand command = new SQLiteCommand($"SELECT * FROM [_{tableName.Replace("]", "]]")}] ORDER BY Timestamp DESC LIMIT {maxBars};", historyDB))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (true)
                    {
                        // No more rows.
                        if (!reader.Read())
                        {
                            break;
                        }
                        // Columns are read by position in the same order the insert writes them:
                        // timestamp, open, high, low, close, volume, tick count.
                        long Timestamp = reader.GetInt64(0);
                        double Open = reader.GetDouble(1);
                        double High = reader.GetDouble(2);
                        double Low = reader.GetDouble(3);
                        double Close = reader.GetDouble(4);
                        long Volume = reader.GetInt64(5);
                        long TickCount = reader.GetInt64(6);
                        // Skip rows without a valid timestamp.
                        if (Timestamp < 1)
                        {
                            continue;
                        }
                        // new DateTime(ticks) throws for values beyond DateTime.MaxValue. That
                        // exception is not caught here and reaches the caller.
                        Bar bar = new Bar(new DateTime(Timestamp), Open, High, Low, Close, Volume, TickCount);
                        if (bar != null)
                        {
                            bars.Add(bar);
                        }
                    }
                    // The reader is closed explicitly before its using block disposes it.
                    reader.Close();
                }
            }
            return bars;
        }
        /// <summary>
        /// Creates the indices of the meta table in the historical SQLite database.
        /// </summary>
        /// <param name="db">Database to create the indices in.</param>
        /// <returns>No data returned</returns>
        internal static void CreateHistoryIndexTable(SQLiteConnection db)
        {
            // The indices are built on the connection that is passed in, not on historyDB, so this
            // can run while a connection is being set up.
            if (db == null)
            {
                return;
            }
            if (db.State != ConnectionState.Open)
            {
                return;
            }
            // The method takes the same lock as saving, so index creation cannot interleave with a
            // save transaction.
            lock (m_historyLocker)
            {
                using (SQLiteTransaction t = db.BeginTransaction())
                {
                    try
                    {
                        // CREATE INDEX has no IF NOT EXISTS. If either index already exists the
                        // statement throws, the transaction rolls back, and both indices are
                        // created together or not at all.
                        using (SQLiteCommand cmd = new SQLiteCommand("CREATE INDEX [metaTable.DateIDX] ON metaTable([Date]);", db))
                        {
                            cmd.ExecuteNonQuery();
                        }
                        //
                        using (SQLiteCommand cmd = new SQLiteCommand("CREATE INDEX [metaTable.NameIDX] ON metaTable([Name]);", db))
                        {
                            cmd.ExecuteNonQuery();
                        }
                        //
                        t.Commit();
                    }
                    catch (Exception e)
                    {
                        // The failure is logged and swallowed, so callers cannot tell whether the
                        // indices were created.
                        t.Rollback();
                        zalneBex.Logger.DFIWBank.Error(e);
                    }
                }
            }
        }
    }
    //------------------------------------------------------------------------------------
}
