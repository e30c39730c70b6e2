/*
 * Saves the futures contracts held in m_futuresList to the local SQLite file Obbeno2.db3, in a
 * folder given by PriceQuote.ResolveFilterText. m_futuresList maps a local code to a map from
 * dates to tuples whose first item is the symbol. The method makes sure the tables exist, then
 * inserts all rows in one transaction.
 */
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using zalneBex;
using System.Net.WebSockets;
using SymbolManagerConnector2;
using System.IO.Compression;
using MySql.Data.MySqlClient;
using OrderFeed;

namespace Obbeno
{
    public partial class Obbeno : IDataFeed
    {
        /// <summary>
        /// Writes every dated, unexpired contract in m_futuresList into the Obbeno_Futures table of
        /// the local SQLite cache, all inside one transaction.
        /// </summary>
        private void SaveFuturesListToDB(MySqlConnection db)
        {
            // Returns before opening any file, so nothing is created for a null or empty list.
            if ((m_futuresList == null) || (m_futuresList.Count < 1))
                return;

            var dbName = Path.Combine(PriceQuote.ResolveFilterText('ü', 168), $"Obbeno2.db3");

            using (var conn = new SQLiteConnection("Data Source=" + dbName + ";Version=3;"))
            {
                conn.Open();

                // Both resource create statements run outside the transaction, so they stay in
                // place even if the insert later rolls back.
                using (var cmd = new SQLiteCommand(Properties.Resources.SQLCreateTableSecurityList, conn)) 
                    cmd.ExecuteNonQuery();

                using (var cmd = new SQLiteCommand(Resources.Errors.SQLCreateTableSecurityList, conn)) 
                    cmd.ExecuteNonQuery();

                // bbLocalCode alone is the key, so with ON CONFLICT DO NOTHING only the first
                // contract inserted for a local code is stored and later dates for that code are
                // skipped.
                using (var cmd = new SQLiteCommand($"CREATE TABLE IF NOT EXISTS Obbeno_Futures (bbLocalCode INTEGER NOT NULL, bbSymbol TEXT  NOT NULL, LastTradeDateOrContractMonth int NOT NULL, PRIMARY KEY (\"bbLocalCode\"))"
                    , conn))
                    cmd.ExecuteNonQuery();

                using (var sqlTransaction = conn.BeginTransaction())
                {
                    try
                    {
                        // The cutoff is read once, so every contract is compared with the same
                        // instant.
                        var expirationDate = DateTime.Now;

                        using (var cmd = new SQLiteCommand("PRAGMA journal_mode=WAL", conn)) cmd.ExecuteNonQuery();

                        using (var cmd = new SQLiteCommand($"INSERT INTO Obbeno_Futures (bbLocalCode, bbSymbol, LastTradeDateOrContractMonth) VALUES(@localCode, @symbol, @date) ON CONFLICT DO NOTHING;", conn))
                        {
                            foreach (var e1 in m_futuresList)
                            {
                                var x = e1.Key;
                                if (string.IsNullOrEmpty(x))
                                    continue;

                                var dictFutures = e1.Value;
                                if ((dictFutures == null) || (dictFutures.Count < 1))
                                    continue;

                                foreach (var e2 in dictFutures)
                                {
                                    if (string.IsNullOrEmpty(e2.Value.Item1))
                                        continue;
                                    // The comparison includes the time of day, so a contract dated
                                    // today at midnight is already earlier than Now and is
                                    // skipped.
                                    if (e2.Key < expirationDate)
                                        continue;
                                    if (e2.Key == DateTime.MaxValue)
                                        continue;

                                    // The one command is reused for every row, so the previous
                                    // row's parameters must be cleared first.
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.Add(new SQLiteParameter("localCode", DbType.String) { Value = x });
                                    // Only the date part is stored, so any time of day on the key
                                    // is dropped.
                                    cmd.Parameters.Add(new SQLiteParameter("date", DbType.Date) { Value = e2.Key.Date });
                                    cmd.Parameters.Add(new SQLiteParameter("symbol", DbType.String) { Value = e2.Value.Item1 });

                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                        // Commits only after every row is written, so rows appear all at once or
                        // not at all.
                        sqlTransaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolls back the partial inserts and logs the error without rethrowing, so
                        // the caller gets no sign that the save failed.
                        sqlTransaction.Rollback();
                        Logger.DFIWBank.Error(ex);
                    }
                }

                conn.Close();
            }
        }

    }

}
