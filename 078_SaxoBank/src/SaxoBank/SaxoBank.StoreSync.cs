/*
 * Keeps the local SQLite symbol table in shape and builds text keys from symbol and chart
 * selections. SynchronizeStore runs in two phases on the shared ConnectionHolder connection. First
 * it deletes symbols returned by the stored timespan query inside one transaction. Then, inside a
 * raw begin/commit pair, it counts rows per exchange and inserts generated rows for every exchange
 * over 262144. Each phase logs and swallows its own errors, so a failure in the first phase does
 * not stop the second.
 */
using beeUI;
using DataFeed;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using System.Linq;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
    /// <summary>
    /// Saxo Bank API
    /// </summary>
    public partial class SaxoBank : DataFeed.IDataFeed
    {
 #region "Database Configuration & Caching"
        /// <summary>
        /// removes outdated symbols from our database and trims exchanges that exceed the symbol limit
        /// </summary>
        private void SynchronizeStore()
        {
            // Both phases need an open connection, so the method quietly does nothing when there
            // is none.
            if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != System.Data.ConnectionState.Open) return;

            var tran = ConnectionHolder.Connection.BeginTransaction();
            try
            {
                // The cutoff is one month before now, passed to the query as DateTime ticks.
                var interval = DateTime.Now.AddMonths(-1);
                long timespan = interval.Ticks;
                string query = UpdatedDbwithtimespan;
                // The set removes duplicate symbols from the reader, so each delete statement runs
                // once per distinct value.
                var hs = new HashSet<string>();
                var cmd = new System.Data.SQLite.SQLiteCommand(query, ConnectionHolder.Connection);
                try
                {
                    cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("tm", System.Data.DbType.String) { Value = timespan });
                    var reader = cmd.ExecuteReader();
                    try
                    {
                        while (reader.Read())
                        {
                            // Null and empty first columns are skipped so that no delete targets
                            // an empty ExchangeSymbol.
                            if (reader.IsDBNull(0)) continue;
                            var symbol = reader.GetString(0);
                            if (string.IsNullOrEmpty(symbol)) continue;
                            hs.Add(symbol);
                        }
                        reader.Close();
                    }
                    finally
                    {
                        reader?.Dispose();
                    }
                }
                finally
                {
                    cmd?.Dispose();
                }

                // Each delete is parameterized with @id and matches on ExchangeSymbol, not Symbol.
                foreach (string id in hs)
                {
                    if (string.IsNullOrEmpty(id)) continue;
                    var cmd1 = new System.Data.SQLite.SQLiteCommand("delete from symboles where ExchangeSymbol = @id", ConnectionHolder.Connection);
                    try
                    {
                        cmd1.Parameters.AddWithValue("@id", id);
                        cmd1.ExecuteNonQuery();
                    }
                    finally
                    {
                        if (cmd1 != null)
                            cmd1.Dispose();
                    }
                }
                // Commit happens only after every delete has run. An exception in the read or any
                // delete goes to the rollback and log below instead.
                tran.Commit();
            }
            catch (System.Exception ex)
            {
                tran.Rollback();
                zalneBex.Logger.DFSaxo.Error(ex);
            }
            finally
            {
                if (tran != null)
                    ((System.IDisposable)tran).Dispose();
            }

            // This second block has its own catch, so a failure here is logged without touching
            // the outcome of the delete phase.
            try
            {
                // A raw begin statement runs before the ADO transaction. The matching raw commit
                // runs after the limit work whether that work committed or rolled back.
                System.Data.SQLite.SQLiteCommand transaction = new System.Data.SQLite.SQLiteCommand("begin transaction", ConnectionHolder.Connection);
                try
                {
                    transaction.ExecuteNonQuery();
                }
                finally
                {
                    transaction?.Dispose();
                }

                var limitTransaction = ConnectionHolder.Connection.BeginTransaction();
                try
                {
                    try
                    {
                        var exchangeslimit = new Dictionary<string, int>();
                        // Grouping by Exchange gives one row per exchange with its symbol count.
                        var exchangeCount = new System.Data.SQLite.SQLiteCommand("SELECT Exchange, count(Exchange) FROM Symboles GROUP BY Exchange", ConnectionHolder.Connection);
                        try
                        {
                            var ExchangeReader = exchangeCount.ExecuteReader();
                            try
                            {
                                while (ExchangeReader.Read())
                                {
                                    if (ExchangeReader.IsDBNull(0)) continue;
                                    if (ExchangeReader.IsDBNull(1)) continue;
                                    var exchange = ExchangeReader.GetString(0);
                                    var symbolCount = ExchangeReader.GetInt32(1);
                                    if (string.IsNullOrEmpty(exchange)) continue;
                                    // Only exchanges above 262144 rows are collected. A count of
                                    // exactly 262144 is skipped.
                                    if (symbolCount <= 262144) continue;
                                    exchangeslimit.Add(exchange, symbolCount);
                                }
                                ExchangeReader.Close();
                            }
                            finally
                            {
                                ExchangeReader?.Dispose();
                            }
                        }
                        finally
                        {
                            exchangeCount?.Dispose();
                        }

                        foreach (var exchange in exchangeslimit)
                        {
                            if (string.IsNullOrEmpty(exchange.Key)) continue;
                            // The excess over the threshold is the number of rows to insert. For
                            // example, a count of 262150 gives a limit of 6.
                            var limit = exchange.Value - 262144;
                            if (limit <= 0) continue;
                            // The limit is formatted into the SQL text because it sits in a LIMIT
                            // clause, while the exchange is bound as @exchange. The recursive cnt
                            // CTE yields x = 1..limit. Joining it with the single newest rowid row
                            // of that exchange produces limit rows, each named from Exchange and
                            // that rowid, with fixed tick size, multiplier, country, asset and
                            // currency values.
                            var cmd = new System.Data.SQLite.SQLiteCommand(
                                string.Format(
                                    "INSERT INTO Symboles (Exchange,ExchangeIdentifier, Symbol,ExchangeSymbol,ExchangeDesc,TickSize,CurrencyMultiplier,Country,Asset,Currency)"
                                    + " SELECT @exchange as Exchange,0 as exchangeidentifier, Exchange || \'_\' || rowid as Symbol,Exchange || \'_\' || rowid as ExchangeSymbol,Exchange || \'_\' || rowid as ExchangeDesc,1 as TickSize,1 as CurrencyMultiplier,'none' as Country,'crypt' as Asset,'USD' as Currency"
                                    + " FROM (SELECT rowid FROM symboles WHERE Exchange=@exchange order by rowid DESC LIMIT 1)"
                                    + " JOIN (WITH RECURSIVE cnt(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM cnt LIMIT {0})"
                                    + " SELECT x FROM cnt"
                                    + " )", limit), ConnectionHolder.Connection);
                            try
                            {
                                cmd.Parameters.AddWithValue("@exchange", exchange.Key);
                                cmd.ExecuteNonQuery();
                            }
                            finally
                            {
                                if (cmd != null)
                                    cmd.Dispose();
                            }
                        }
                        // Commit follows the inserts for all collected exchanges. Any failure
                        // rolls back the whole batch.
                        limitTransaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        limitTransaction.Rollback();
                        zalneBex.Logger.DFSaxo.Error(ex);
                    }
                }
                finally
                {
                    limitTransaction?.Dispose();
                }

                System.Data.SQLite.SQLiteCommand transaction2 = new System.Data.SQLite.SQLiteCommand("commit", ConnectionHolder.Connection);
                try
                {
                    // This closes the raw transaction opened before the limit transaction.
                    transaction2.ExecuteNonQuery();
                }
                finally
                {
                    transaction2?.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
            }
        }
 #endregion "Database Configuration & Caching"

 #region "Helper Methods"
        private static string FormatSymbolSelection(SymbolSelection symbol)
        {
            // A null selection or empty LocalSymbol yields an empty key rather than an
            // exception.
            if (symbol == null) return string.Empty;
            // A non-empty LocalSymbol is returned with every parsePattern match removed.
            if (!string.IsNullOrEmpty(symbol.LocalSymbol))
                return parsePattern.Replace(symbol.LocalSymbol, "");
            else
                return string.Empty;
        }

        private static string FormatChartSelection(DataFeed.ChartSelection crypto)
        {
            if (crypto == null) return string.Empty;
            // The key is the periodicity text followed by the interval text, for example
            // periodicity text P and interval 5 give "P5". The same pattern stripping as for
            // symbols is then applied to it.
            var interval = crypto.Periodicity.ToString() + crypto.Interval;
            interval = parsePattern.Replace(interval, "");
            return interval;
        }
        #endregion "Helper Methods"
    }
}
