/*
 * Stores and reads daily implied volatility values for each symbol in its own SQLite file, under a
 * Volatilities folder that the static constructor creates once. Each public method maps the symbol
 * to a file path, then opens a connection through OpenDatabase, which switches the file to WAL
 * journaling and makes sure the SignalsF table exists. The methods then read or write the Time and
 * DV columns. Reads reduce timestamps to UTC calendar dates, and writes put all inserts into one
 * transaction. A null symbol or an empty identifier gives no path, so the readers return empty
 * defaults and the writer returns false.
 */
#region

using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;
using beeNetwork;
using static DataFeed.Resources.DataFeed;

#endregion

namespace DataFeed
{
    public static class ImpliedVolatilityStorage
    {
        private static readonly string s_storageDirectory;
        /// <summary>
        /// Matches identifiers with a run of digits followed by a slash, and captures everything
        /// after that slash as the file stem.
        /// </summary>
        private static readonly Regex s_tradableAssetFile;

        /// <summary>
        /// Runs once before any member is used, so every path built later points into a folder that
        /// already exists.
        /// </summary>
        static ImpliedVolatilityStorage()
        {
            s_tradableAssetFile = new Regex(@"^.*?(\d+)/(.*)$");
            s_storageDirectory = Path.Combine(Folders.Get("UserDayRecord"), @"Volatilities");
            // Directory.CreateDirectory does nothing when the folder already exists, so repeated
            // runs are harmless.
            _ = Directory.CreateDirectory(s_storageDirectory);
        }

        /// <summary>
        /// Returns an empty string rather than null when no file name can be built; OpenDatabase
        /// relies on this to return a null connection.
        /// </summary>
        public static string GetDatabaseFilePath(SymbolSelection symbol)
        {
            var fileName = GetDatabaseFileName(symbol);

            switch (string.IsNullOrEmpty(fileName))
            {
                case true:
                    return string.Empty;

                default:
                    return Path.Combine(s_storageDirectory, fileName);
            }
        }

        private static string GetDatabaseFileName(SymbolSelection symbol)
        {
            if (symbol == null)
            {
                return string.Empty;
            }

            var identifier = symbol.Identifier;

            switch (string.IsNullOrEmpty(identifier))
            {
                case true:
                    return string.Empty;

                default:
                    // For "ABC12/XYZ" the pattern matches, Replace keeps only group 2, and the
                    // file name becomes "XYZ.db". An identifier with no digits-then-slash is kept
                    // whole and only gains ".db".
                    return s_tradableAssetFile.Replace(identifier, "$2") + ".db";
            }
        }

        /// <summary>
        /// Reads the newest stored row and returns its UTC calendar date. It returns
        /// DateTime.MinValue when there is no connection, and passes MinValue through the same
        /// conversion when the table is empty.
        /// </summary>
        public static DateTime GetLastIVDateTime(SymbolSelection underlyingSymbol)
        {
            using (var cnn = OpenDatabase(underlyingSymbol))
            {
                if (cnn == null || cnn.State != System.Data.ConnectionState.Open)
                {
                    return DateTime.MinValue;
                }

                var lastIVDateTime = DateTime.MinValue;

                using (var command = new SQLiteCommand("SELECT Time FROM SignalsF ORDER BY TIME DESC LIMIT 1",
                           cnn))
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // The column is read as a signed long and cast to ulong for
                        // Time.GetDateTimeFrom.
                        lastIVDateTime = Time.GetDateTimeFrom((ulong)reader.GetFieldValue<long>(0));
                    }

                    reader.Close();
                }

                cnn.Close();

                return lastIVDateTime
                    .ToUniversalTime()
                    .Date;
            }
        }

        /// <summary>
        /// Returns UTC dates mapped to DV values in ascending time order. The dictionary is empty
        /// when the database cannot be opened or holds no rows.
        /// </summary>
        public static System.Collections.Generic.IDictionary<DateTime, double> GetIVHistory(SymbolSelection underlyingSymbol)
        {
            var impliedVolatilities = new System.Collections.Generic.Dictionary<DateTime, double>();

            using (var cnn = OpenDatabase(underlyingSymbol))
            {
                if (cnn == null || cnn.State != System.Data.ConnectionState.Open)
                {
                    return impliedVolatilities;
                }

                using (var command = new SQLiteCommand("SELECT Time, DV FROM SignalsF ORDER BY Time",
                           cnn))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var time = Time.GetDateTimeFrom((ulong)reader.GetFieldValue<long>(0))
                            .ToUniversalTime()
                            .Date;
                        var iv = reader.GetFieldValue<double>(1);

                        // Several rows can fall on the same UTC date. Because rows arrive in
                        // ascending Time order, the earliest row for each date is kept and later
                        // ones are skipped.
                        if (!impliedVolatilities.ContainsKey(time))
                        {
                            impliedVolatilities.Add(time, iv);
                        }
                    }

                    reader.Close();
                }

                cnn.Close();
            }

            return impliedVolatilities;
        }

        /// <summary>
        /// Returns false for null or empty input, for a connection that is not open, or when any
        /// insert fails. A failure undoes the whole batch.
        /// </summary>
        public static bool SaveIVHistory(
            SymbolSelection underlyingSymbol,
            System.Collections.Generic.IDictionary<DateTime, double> ivs)
        {
            if (ivs == null || ivs.Count < 1)
            {
                return false;
            }

            bool commitSucceeded;

            using (var cnn = OpenDatabase(underlyingSymbol))
            {
                if (cnn == null || cnn.State != System.Data.ConnectionState.Open)
                {
                    return false;
                }

                commitSucceeded = true;

                // One transaction makes the batch all-or-nothing. Time is the primary key, so
                // inserting a timestamp that already exists throws, and the catch below rolls back
                // every row from this call.
                var transaction = cnn.BeginTransaction();

                try
                {
                    CreateTable(cnn);

                    using (var cmd = new SQLiteCommand(
                               "insert into SignalsF (Time, DV) values (@T, @D);",
                               cnn))
                    {
                        var pTime = new SQLiteParameter("@T", System.Data.DbType.UInt64);
                        var pDV = new SQLiteParameter("@D", System.Data.DbType.Double);

                        cmd.Parameters.Add(pTime);
                        cmd.Parameters.Add(pDV);

                        using (var enumerator = ivs.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                var current = enumerator.Current;

                                // Each key is converted with Time.GetTicksFor and stored in the
                                // INTEGER primary key column.
                                pTime.Value = Time.GetTicksFor(current.Key);
                                pDV.Value = current.Value;

                                _ = cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception exception)
                {
                    // The exception is logged and not rethrown, so callers learn of the failure
                    // only through the false return value.
                    zalneBex.Logger.DFIB.Error(exception);
                    transaction.Rollback();
                    commitSucceeded = false;
                }

                cnn.Close();
            }

            return commitSucceeded;
        }

        /// <summary>
        /// Does nothing for a null or closed connection. IF NOT EXISTS makes repeated calls
        /// harmless, which lets both OpenDatabase and SaveIVHistory call it.
        /// </summary>
        private static void CreateTable(SQLiteConnection cnn)
        {
            switch (cnn)
            {
                case null:
                    return;

                default:
                    switch (cnn.State == System.Data.ConnectionState.Open)
                    {
                        case false:
                            return;

                        default:
                            using (var cmd = new SQLiteCommand(
                                       @"CREATE TABLE IF NOT EXISTS 'SignalsF' ( `Time` INTEGER NOT NULL, `DV` REAL, PRIMARY KEY(`Time`) );",
                                       cnn))
                            {
                                _ = cmd.ExecuteNonQuery();
                            }

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns null when the symbol gives no path or the connection does not open. Otherwise
        /// the caller owns the open connection and must dispose it.
        /// </summary>
        private static SQLiteConnection OpenDatabase(SymbolSelection symbol)
        {
            var str = GetDatabaseFilePath(symbol);

            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            var cnn = new SQLiteConnection($"Data Source={str};Version=3");
            cnn.Open();

            if (cnn.State != System.Data.ConnectionState.Open)
            {
                return null;
            }

            // WAL journaling is set on every open, before the table check, so it applies to each
            // connection this class uses.
            using (var command = new SQLiteCommand("PRAGMA journal_mode=WAL;", cnn))
            {
                _ = command.ExecuteNonQuery();
            }

            CreateTable(cnn);

            return cnn;
        }
    }
}
