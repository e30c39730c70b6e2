/*
 * Pulls contract rows from a remote MySQL table into the local SQLite contracts cache, fetching
 * only rows stamped at or after the newest time stamp the cache already holds. The method returns
 * at once unless the shared static m_contractsDatabase connection is open. It then reads the local
 * high-water stamp, deletes remote rows with one stamp and counts the matching remote rows to size
 * the progress bar. It copies those rows over in pages of 5000, each page in its own SQLite
 * transaction. Messages go to the optional progress form, and exceptions inside the method are
 * logged rather than thrown.
 */
using System;
namespace IB
{
    public partial class IBDataFeed : DataFeed.IDataFeed, IBApi.EWrapper
    {
        /// <summary>
        /// progress may be null, and each call on it is guarded. Nothing is returned, so the caller
        /// sees the outcome only through the progress form and the log.
        /// </summary>
        private static void INT_DownloadAndMergeContractsCache(beeUI.frmProgress progress)
        {
            // The cache connection is shared static state. Without it open there is nothing to
            // merge into, so the method does nothing.
            if (m_contractsDatabase == null || m_contractsDatabase.State != System.Data.ConnectionState.Open)
            {
                return;
            }
            try
            {
                // MinValue marks that no usable stamp has been found yet. It is replaced by a
                // fixed start further down.
                System.DateTime lastTimeStamp = System.DateTime.MinValue;
                using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("SELECT max([TIME_STAMP]) FROM [CONTRACTS];", m_contractsDatabase))
                {
                    using (System.Data.SQLite.SQLiteDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // max() yields one row. A NULL there, as on an empty table, or an
                            // empty string ends the read with lastTimeStamp still MinValue.
                            string v = (!r.IsDBNull(0)) ? r.GetString(0) : string.Empty;
                            if (string.IsNullOrEmpty(v))
                            {
                                break;
                            }
                            // The stamp is stored as text, so it is parsed with a fixed pattern
                            // and the invariant culture, which keeps the result independent of the
                            // machine's locale.
                            if (System.DateTime.TryParseExact(v, "yyyyMMdd hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out lastTimeStamp))
                            {
                                continue;
                            }
                            // A stamp that fails to parse is treated like a missing one.
                            lastTimeStamp = System.DateTime.MinValue;
                            break;
                        }
                        r.Close();
                    }
                }
                // With no usable stamp, a fixed start date in the code is used instead, so the
                // select pulls every remote row stamped since then.
                if (lastTimeStamp == System.DateTime.MinValue || lastTimeStamp == System.DateTime.MaxValue)
                {
                    lastTimeStamp = new System.DateTime(2010, 1, 1);
                }
                using (System.Data.SQLite.SQLiteCommand cmd2 = new System.Data.SQLite.SQLiteCommand("SELECT [SYMBOL] FROM [CACHING_SYMBOLS];", m_contractsDatabase))
                {
                    cmd2.Parameters.Add(new System.Data.SQLite.SQLiteParameter("PARAM1", System.Data.DbType.String)
                    {
                        Value = System.DateTime.Now.ToString("yyyyMMdd hh:mm:ss")
                    });
                    cmd2.ExecuteNonQuery();
                }
                // The remote connection string comes from application settings. The using block
                // disposes the connection even on the early return below.
                using (MySql.Data.MySqlClient.MySqlConnection remote_connection = new MySql.Data.MySqlClient.MySqlConnection(Settings.Default.SymbolManagerDBConnectionString))
                {
                    remote_connection.Open();
                    if (remote_connection.State != System.Data.ConnectionState.Open)
                    {
                        return;
                    }
                    try
                    {
                        if (progress != null)
                        {
                            progress.NotifyMessage(Properties.Resources.ctlIBAccounts_INT_DownloadAndMergeContractsCache_Downloadingcha);
                        }
                        // Date drops the time part, so a call made at 14:30 gives midnight three
                        // days earlier.
                        System.DateTime delete_before = System.DateTime.Now.AddDays(-3.0).Date;
                        try
                        {
                            using (MySql.Data.MySqlClient.MySqlCommand delete_cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM IB_CONTRACTS WHERE `TIME_STAMP` = @PARAM1;", remote_connection))
                            {
                                delete_cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("PARAM1", MySql.Data.MySqlClient.MySqlDbType.DateTime)
                                {
                                    Value = delete_before
                                });
                                delete_cmd.ExecuteNonQuery();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A failed delete is only logged, and the download still goes ahead.
                            zalneBex.Logger.DFIB.Error(ex);
                        }
                        if (progress != null)
                        {
                            progress.NotifyMessage(Properties.Resources.ctlIBAccounts_INT_DownloadAndMergeContractsCache_Clearingup);
                        }
                        int results_count = 0;
                        // Counts the same rows the paged select reads so that the progress bar has
                        // its maximum. A NULL count leaves 0.
                        using (MySql.Data.MySqlClient.MySqlCommand count_cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(*) FROM IB_CONTRACTS WHERE `TIME_STAMP` >= @PARAM1;", remote_connection))
                        {
                            count_cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("PARAM1", MySql.Data.MySqlClient.MySqlDbType.DateTime)
                            {
                                Value = lastTimeStamp
                            });
                            using (MySql.Data.MySqlClient.MySqlDataReader r2 = count_cmd.ExecuteReader())
                            {
                                while (r2.Read())
                                {
                                    results_count = (!r2.IsDBNull(0)) ? r2.GetInt32(0) : 0;
                                }
                                r2.Close();
                            }
                        }
                        if (progress != null)
                        {
                            progress.NotifyProgress(0, results_count);
                            progress.NotifyMessage(Properties.Resources.ctlIBAccounts_INT_DownloadAndMergeContractsCache_Clearingup);
                        }
                        long total_count = 0L;
                        // This is the OFFSET for the next page. It grows by 5000 only after a full
                        // page.
                        int limit_start = 0;
                        while (true)
                        {
                            // These are reset for each page. need_to_rollback ends the loop after
                            // a failed page, c counts rows written, and rows_read counts every row
                            // fetched, skipped ones included.
                            bool need_to_rollback = false;
                            int c = 0;
                            int rows_read = 0;
                            // The ORDER BY gives LIMIT and OFFSET a defined order to step through,
                            // and the same stamp filter as the count keeps the progress figures
                            // comparable.
                            using (MySql.Data.MySqlClient.MySqlCommand select_cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT `symbol`,`db`,`first_available`,`last_available` FROM IB_CONTRACTS WHERE `TIME_STAMP` >= @PARAM1 ORDER BY symbol DESC LIMIT @PARAM2 OFFSET @PARAM3", remote_connection))
                            {
                                select_cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("PARAM1", MySql.Data.MySqlClient.MySqlDbType.DateTime)
                                {
                                    Value = lastTimeStamp
                                });
                                select_cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("PARAM2", MySql.Data.MySqlClient.MySqlDbType.Int32)
                                {
                                    Value = 5000
                                });
                                select_cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("PARAM3", MySql.Data.MySqlClient.MySqlDbType.Int32)
                                {
                                    Value = limit_start
                                });
                                using (MySql.Data.MySqlClient.MySqlDataReader r3 = select_cmd.ExecuteReader())
                                {
                                    // Each page gets its own transaction, so a failure rolls back
                                    // only that page. Pages already committed stay in the cache.
                                    using (System.Data.SQLite.SQLiteTransaction t = m_contractsDatabase.BeginTransaction())
                                    {
                                        try
                                        {
                                            using (System.Data.SQLite.SQLiteCommand insert_cmd = new System.Data.SQLite.SQLiteCommand("INSERT OR REPLACE INTO [CONTRACTS] ([SYMBOL],[DB],[FIRST_AVAILABLE],[LAST_AVAILABLE]) VALUES (@PARAM1,@PARAM2,@PARAM3,@PARAM4);", m_contractsDatabase))
                                            {
                                                // The four parameters are built once per page, and
                                                // only their values change from row to row.
                                                System.Data.SQLite.SQLiteParameter p1 = new System.Data.SQLite.SQLiteParameter("PARAM1", System.Data.DbType.String);
                                                System.Data.SQLite.SQLiteParameter p2 = new System.Data.SQLite.SQLiteParameter("PARAM2", System.Data.DbType.Int32);
                                                System.Data.SQLite.SQLiteParameter p3 = new System.Data.SQLite.SQLiteParameter("PARAM3", System.Data.DbType.String);
                                                System.Data.SQLite.SQLiteParameter p4 = new System.Data.SQLite.SQLiteParameter("PARAM4", System.Data.DbType.DateTime);
                                                insert_cmd.Parameters.Add(p1);
                                                insert_cmd.Parameters.Add(p2);
                                                insert_cmd.Parameters.Add(p3);
                                                insert_cmd.Parameters.Add(p4);
                                                while (r3.Read())
                                                {
                                                    rows_read++;
                                                    string symbol = (!r3.IsDBNull(0)) ? r3.GetString(0) : string.Empty;
                                                    int db = (r3.IsDBNull(1) ? (-1) : r3.GetInt32(1));
                                                    // Rows with no symbol or with db below 1 are
                                                    // skipped. They raise rows_read but not c, so paging
                                                    // still moves on. For example, a page of 5000 rows
                                                    // with 3 skipped writes 4997 rows and still counts
                                                    // as full.
                                                    if (string.IsNullOrEmpty(symbol) || db < 1)
                                                    {
                                                        continue;
                                                    }
                                                    p1.Value = symbol;
                                                    p2.Value = db;
                                                    // Reset to NULL on every row so a date from the
                                                    // previous row is never carried over. A NULL,
                                                    // MinValue or MaxValue date is stored as NULL.
                                                    p3.Value = System.DBNull.Value;
                                                    if (!r3.IsDBNull(2))
                                                    {
                                                        System.DateTime first_available = r3.GetDateTime(2);
                                                        if (first_available != System.DateTime.MinValue && first_available != System.DateTime.MaxValue)
                                                        {
                                                            p3.Value = first_available;
                                                        }
                                                    }
                                                    p4.Value = System.DBNull.Value;
                                                    if (!r3.IsDBNull(3))
                                                    {
                                                        System.DateTime last_available = r3.GetDateTime(3);
                                                        if (last_available != System.DateTime.MinValue && last_available != System.DateTime.MaxValue)
                                                        {
                                                            p4.Value = last_available;
                                                        }
                                                    }
                                                    // Under INSERT OR REPLACE, a row that clashes with
                                                    // an existing unique key replaces the old row
                                                    // instead of failing.
                                                    insert_cmd.ExecuteNonQuery();
                                                    c++;
                                                }
                                            }
                                            // The remote reader is closed before the commit. An
                                            // exception anywhere in the page goes to the catch
                                            // below.
                                            r3.Close();
                                            t.Commit();
                                        }
                                        catch (System.Exception ex2)
                                        {
                                            // After the rollback, the flag ends the paging loop,
                                            // and total_count is not raised for the failed page.
                                            t.Rollback();
                                            need_to_rollback = true;
                                            zalneBex.Logger.DFIB.Error(ex2);
                                        }
                                    }
                                }
                            }
                            if (need_to_rollback)
                            {
                                break;
                            }
                            // total_count sums the rows written across all pages and feeds both
                            // the progress bar and the final log line.
                            total_count += c;
                            if (progress != null)
                            {
                                progress.NotifyProgress((int)total_count, results_count);
                            }
                            // A page is taken as full when 5000 rows were read from it. Only
                            // then is OFFSET moved on by 5000, so the second page reads rows 5000
                            // to 9999. Any smaller count ends the loop.
                            if (rows_read >= 5000)
                            {
                                limit_start += 5000;
                                continue;
                            }
                            break;
                        }
                        // This is reached after any break from the loop, including one caused by a
                        // failed page.
                        zalneBex.Logger.DFIB.DebugFormat("Merging done successfully! Inserted new {0} contracts.", new object[1] { total_count });
                    }
                    catch (System.Exception ex3)
                    {
                        // Remote errors raised after the connection opened are logged here, and
                        // the connection is still closed below.
                        zalneBex.Logger.DFIB.Error(ex3);
                    }
                    remote_connection.Close();
                }
            }
            catch (System.Exception ex4)
            {
                // Catches failures from the local reads and from opening the remote connection.
                zalneBex.Logger.DFIB.Error(ex4);
            }
        }
    }
}
