/*
 * Caches price bars for chart selections in a SQLite database stored in a folder named after the
 * constructor argument plus a decoded suffix. Each chart selection gets its own table, named by
 * GetTableName, and shared tables keep one entry per saved selection. The constructor opens the
 * connection, runs a setup command, creates the shared tables and then calls LoadSymbols to drop
 * outdated entries and their tables. LoadBars is the main path: it writes the incoming bars
 * through SaveBars and, if they fall short of the requested count, reads older bars through
 * GetBars and QueryBars, merges and trims them. Most instance methods return early or return null,
 * false or an empty set when the connection is null or not open, and each write runs in its own
 * transaction that is rolled back and logged on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using zalneBex;
using DataFeed;

namespace SymbolGrid
{
    /// <summary>
    /// Owns one SQLiteConnection from construction until Dispose; callers must dispose it to close
    /// the database file.
    /// </summary>
    sealed class SqliteBarStore : IDisposable
    {
        /// <summary>
        /// The constructor argument with the decoded suffix appended; it names the database folder
        /// and appears in the log entry for each outdated symbol removed by LoadSymbols.
        /// </summary>
        private readonly string functionName;
        /// <summary>
        /// Stays null when the constructor gets a null name, and is set back to null by Dispose,
        /// which is why every method that touches the database checks both this field and its State
        /// first.
        /// </summary>
        private SQLiteConnection conn;
        /// <summary>
        /// Shared by GetSymbolKey and GetChartKey, which replace each match in a raw key with a
        /// decoded replacement before the key becomes part of a table name.
        /// </summary>
        private static readonly Regex regex = new Regex(BookSettingsPanel.DecodeText(5, 1855321597, null));

        /// <summary>
        /// With a null name the constructor returns before opening anything, so the instance keeps
        /// no connection and each later call does nothing or returns null, false or an empty set.
        /// </summary>
        public SqliteBarStore(string _functionName = "TWS")
        {
            // Null stays null here so the emptiness check below can stop construction; any other
            // name gets the suffix appended.
            _functionName = _functionName != null ? string.Concat(_functionName, StringDecoder.DecryptString('^', 399805344, null, 0)) : null;
            if (string.IsNullOrEmpty(_functionName))
                return;

            functionName = _functionName;

            var folder = Path.Combine(CommandHelper.GetBaseFolder(339, 383), _functionName);
            // The folder must exist before SQLite can create the database file in it;
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(folder);

            // The file name template receives the suffixed name as a decoder argument and the
            // string "3" as its only format argument.
            var database = Path.Combine(folder, string.Format(IB.Resources.IB.GetSql(5, 1373079547, null, _functionName), 3.ToString()));

            conn = new SQLiteConnection(string.Format(StringDecoder.DecryptString('î', 399805210, null, 2), database));
            conn.Open();

            // If Open leaves the connection in any other state, setup stops here, and conn stays
            // non-null but closed, so the State checks elsewhere make later calls return early.
            if (conn.State != ConnectionState.Open)
                return;

            // Runs a single setup command on the fresh connection before any table is created; its
            // text is decoded with the suffixed name as input.
            using (SQLiteCommand command = new SQLiteCommand(SerializationHelper.DecryptString(_functionName, 4, 83100852), conn))
            {
                command.ExecuteNonQuery();
            }

            // CreateTables must run before LoadSymbols, because LoadSymbols reads the shared
            // tables and would fail on a new, empty database.
            CreateTables();
            LoadSymbols();
        }

        /// <summary>
        /// Closes the connection only when it is open, then disposes it and clears the field, so a
        /// second Dispose finds null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (conn != null)
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Takes the freshly received bars by reference and may replace the list with a longer
        /// merged one. A null selection, a null SymbolSelection, or a null or empty list leaves
        /// everything untouched.
        /// </summary>
        public void LoadBars(ChartSelection selection, ref List<Bar> bars)
        {
            if (selection == null)
                return;

            if (selection.SymbolSelection == null)
                return;

            if (bars == null)
                return;

            if (bars.Count < 1)
                return;

            // Saving comes first, so the incoming bars are stored even when no stored history is
            // read; SaveBars also sorts the list in place.
            SaveBars(selection, ref bars);

            // Enough bars arrived to fill the chart, so the caller's list is kept as is and stored
            // history is not read.
            if (bars.Count >= selection.BarsCount)
                return;

            var startingDateTime = DateTime.MinValue;
            if (bars.Count > 0)
            {
                // After the sort in SaveBars the first bar is the earliest, so its date is the
                // lower bound for the stored bars read below.
                startingDateTime = bars[0].Date;
            }

            // A null or empty result leaves the caller with the incoming bars only, so a missing
            // or reset table degrades to no history.
            var stored = GetBars(selection, startingDateTime);
            if (stored == null)
                return;

            if (stored.Count <= 0)
                return;

            stored.AddRange(bars);
            // Stored and incoming bars are combined into one list and reordered with Bar's own
            // comparison.
            stored.Sort();

            if (stored.Count > selection.BarsCount)
            {
                // Keeps the last BarsCount entries in sort order: with 550 merged bars and
                // BarsCount 500, Skip(50) drops the first 50 and Take(500) keeps the rest.
                bars = stored.Skip(Math.Max(0, stored.Count - selection.BarsCount)).Take(selection.BarsCount).ToList();
                return;
            }

            bars = stored;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<Bar> GetBars(ChartSelection selection, DateTime startingDateTime)
        {
            if (selection == null)
                return null;

            if (selection.SymbolSelection == null)
                return null;

            if (selection.BarsCount < 1)
                return null;

            var tableName = GetTableName(selection);

            return QueryBars(tableName, startingDateTime, null);
        }

        /// <summary>
        /// The first argument is used as a table name and is formatted straight into the SQL text,
        /// so it must be a name built by GetTableName. Returns null when the connection is
        /// unusable, the name is empty, or the table was cleared as described below; read errors
        /// are not caught here and reach the caller.
        /// </summary>
        public List<Bar> QueryBars(string symbolSelectionKey, DateTime startingDateTime, int? maxBars = null)
        {
            if (conn == null)
            {
                return null;
            }

            if (conn.State != ConnectionState.Open)
            {
                return null;
            }

            if (string.IsNullOrEmpty(symbolSelectionKey))
            {
                return null;
            }

            // Makes sure the table exists so the queries below do not fail on a selection that was
            // never saved.
            CreateBarTable(symbolSelectionKey);

            // The first query yields at most one value, read from column 0 as a tick count; a
            // missing row, a NULL or a non-positive value leaves timestamp at DateTime.MinValue.
            var query = string.Format(ContractReaders.DecodeString(5, 1114227661, 21, null), symbolSelectionKey);
            var timestamp = DateTime.MinValue;

            using (SQLiteCommand queryCommand = new SQLiteCommand(query, conn))
            using (var reader = queryCommand.ExecuteReader())
            {
                if (reader.Read())
                {
                    long time = 0L;
                    if (!reader.IsDBNull(0))
                    {
                        time = reader.GetInt64(0);
                    }

                    if (time > 0)
                    {
                        timestamp = new DateTime(time);
                    }
                }

                reader.Close();
            }

            // When the stored tick value is earlier than the requested start, a command formatted
            // with the table name runs in its own transaction and the method returns null. With
            // startingDateTime equal to DateTime.MinValue this branch is never taken, because
            // MinValue is not less than itself.
            if (timestamp < startingDateTime)
            {
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        query = string.Format(StringDecoder.DecryptString('Ü', 399806189, null, 6), symbolSelectionKey);

                        using (SQLiteCommand command = new SQLiteCommand(query, conn))
                        {
                            command.ExecuteNonQuery();
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        StringDecoder.GetLogger(92, 119).Error(ex);
                    }
                }

                return null;
            }

            var bars = new List<Bar>();

            // A positive maxBars selects the second template, which also gets the limit as text;
            // null, zero or a negative limit selects the unlimited template.
            if (maxBars.HasValue && maxBars.Value > 0)
            {
                query = string.Format(SerializationHelper.DecryptString(symbolSelectionKey, 2, 83099798), symbolSelectionKey, maxBars.Value.ToString());
            }
            else
            {
                query = string.Format(IB.Resources.IB.GetSql(3, 1373079315, null, symbolSelectionKey), symbolSelectionKey);
            }

            using (SQLiteCommand queryCommand = new SQLiteCommand(query, conn))
            using (var reader = queryCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Columns are read by position: tick count, open, high, low, close, volume and
                    // open interest, the same order in which SaveBars writes its parameters.
                    var time = reader.GetInt64(0);
                    // Rows with a zero or negative tick count cannot make a useful DateTime and
                    // are skipped.
                    if (time < 1L)
                    {
                        continue;
                    }

                    var date = new DateTime(time);
                    // Drops bars earlier than the requested start unless the start is
                    // DateTime.MinValue, which means no lower bound.
                    if (startingDateTime != DateTime.MinValue && date < startingDateTime)
                    {
                        continue;
                    }

                    var open = reader.GetDouble(1);
                    var high = reader.GetDouble(2);
                    var low = reader.GetDouble(3);
                    var close = reader.GetDouble(4);
                    var volume = reader.GetDouble(5);
                    var openInterest = reader.GetInt64(6);

                    bars.Add(new Bar(date, open, high, low, close, volume, openInterest));
                }

                reader.Close();
            }

            return bars;
        }

        /// <summary>
        /// Registers the selection's table through SaveSymbols without writing any bars; failures,
        /// including ones in building the name, are logged and not rethrown.
        /// </summary>
        public void SaveChartSelection(ChartSelection selection)
        {
            try
            {
                var tableName = GetTableName(selection);
                SaveSymbols(tableName);
            }
            catch (Exception ex)
            {
                StringDecoder.GetLogger(158, 181).Error(ex);
            }
        }

        /// <summary>
        /// Runs in two stages. The first, in one transaction, drops tables and entries older than a
        /// month. The second runs a command, then a transaction that adjusts entries over a size
        /// threshold, then a closing command. Each stage logs its own errors, so a failure in the
        /// first stage does not stop the second.
        /// </summary>
        public void LoadSymbols()
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    // One UtcNow value is read for the whole scan, so every row is compared with
                    // the same cutoff.
                    var now = DateTime.UtcNow;
                    var query = ContractReaders.DecodeText(6, 2021839861, 5);
                    // A HashSet, so a name returned by several rows is dropped only once.
                    var outdated = new HashSet<string>();

                    using (SQLiteCommand queryCommand = new SQLiteCommand(query, conn))
                    using (var reader = queryCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows with NULL in any of the first three columns are skipped, as are
                            // rows with an empty name or a non-positive column 1.
                            if (reader.IsDBNull(0) || reader.IsDBNull(1) || reader.IsDBNull(2))
                            {
                                continue;
                            }

                            var symbol = reader.GetString(0);
                            if (string.IsNullOrEmpty(symbol))
                            {
                                continue;
                            }

                            if (reader.GetInt64(1) <= 0L)
                            {
                                continue;
                            }

                            var updated = new DateTime(reader.GetInt64(2));
                            var monthAgo = now.AddMonths(-1);
                            // The cutoff is one calendar month before now: a row whose column 2
                            // tick value is 40 days old is outdated, while one 10 days old is kept
                            // unless its column 3 value is set and older than the cutoff. The
                            // ticks are compared as stored, with no time zone conversion.
                            if (updated < monthAgo)
                            {
                                outdated.Add(symbol);
                                continue;
                            }

                            if (reader.IsDBNull(3))
                            {
                                continue;
                            }

                            if (new DateTime(reader.GetInt64(3)) < monthAgo)
                            {
                                outdated.Add(symbol);
                            }
                        }

                        reader.Close();
                    }

                    // Each outdated name gets a command with the name formatted into its text,
                    // then a second command with the name as a parameter, then an info log entry
                    // that includes functionName.
                    foreach (var symbol in outdated)
                    {
                        if (string.IsNullOrEmpty(symbol))
                        {
                            continue;
                        }

                        using (SQLiteCommand tableCommand = new SQLiteCommand(string.Format(BookSettingsPanel.DecodeText(1, 1855321359, null), symbol), conn))
                        {
                            tableCommand.ExecuteNonQuery();
                        }

                        using (SQLiteCommand symbolCommand = new SQLiteCommand(IB.ctlBookSettings.DecodeText(5, 1355201398, null, 13L), conn))
                        {
                            symbolCommand.Parameters.Add(new SQLiteParameter(BookSettingsPanel.DecodeText(1, 1855321387, null), DbType.String)
                            {
                                Value = symbol
                            });
                            symbolCommand.ExecuteNonQuery();
                        }

                        IB.SerializationSupport.LogInfo(StringDecoder.GetLogger(5, 46), BookSettingsPanel.DecodeText(2, 1855321397, null), functionName, symbol, 684, 734);
                    }

                    // All removals commit together; an exception on any name rolls back the whole
                    // batch and is logged.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    StringDecoder.GetLogger(527, 548).Error(ex);
                }
            }

            try
            {
                // Runs one command before the size pass, outside any transaction, but inside the
                // outer try so a failure skips the rest of this stage.
                using (SQLiteCommand command = new SQLiteCommand(SerializationHelper.DecryptString(null, 1, 83099749), conn))
                {
                    command.ExecuteNonQuery();
                }

                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // The threshold 262144 is formatted into the query and used again below;
                        // each row must give a name in column 0 and an integer in column 1.
                        var query = string.Format(IB.SerializationSupport.DecodeText(9L, 3, 2143621308, null), 262144);
                        var predicates = new Dictionary<string, int>();

                        using (var columnCommand = new SQLiteCommand(query, conn))
                        using (var columns = columnCommand.ExecuteReader())
                        {
                            while (columns.Read())
                            {
                                if (columns.IsDBNull(0) || columns.IsDBNull(1))
                                {
                                    continue;
                                }

                                var data = columns.GetString(0);
                                // Only names that start with a decoded prefix and whose column 1
                                // value exceeds 262144 are collected.
                                if (!data.StartsWith(IB.ctlBookSettings.DecodeText(6, 1355201280, null, 6L)))
                                {
                                    continue;
                                }

                                var size = columns.GetInt32(1);
                                if (string.IsNullOrEmpty(data))
                                {
                                    continue;
                                }

                                if (size <= 262144)
                                {
                                    continue;
                                }

                                // Dictionary.Add throws on a name already present, which rolls
                                // back this transaction through the catch below.
                                predicates.Add(data, size);
                            }

                            columns.Close();
                        }

                        foreach (var p in predicates)
                        {
                            var name = p.Key;
                            // The excess is the amount above the threshold: a value of 300000
                            // gives 300000 - 262144 = 37856, and that number is formatted into the
                            // update command with the name.
                            var excess = p.Value - 262144;

                            if (excess <= 0)
                            {
                                continue;
                            }

                            if (string.IsNullOrEmpty(name))
                            {
                                continue;
                            }

                            using (SQLiteCommand updateCommand = new SQLiteCommand(string.Format(IB.ctlBookSettings.DecodeText(1, 1355201288, null, 9L), name, excess), conn))
                            {
                                updateCommand.ExecuteNonQuery();
                            }
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        Logger.DFIB.Error(ex);
                    }
                }

                // The closing command runs after the size transaction, whether it committed or
                // rolled back.
                using (SQLiteCommand command = new SQLiteCommand(ContractReaders.DecodeText(6, 2021839377, 5), conn))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Returns the names stored under one symbol with the shared prefix removed; a null
        /// selection or an unusable connection gives an empty set, never null.
        /// </summary>
        public HashSet<string> GetSymbolNames(SymbolSelection selection)
        {
            var set = new HashSet<string>();

            if (selection == null)
            {
                return set;
            }

            if (conn == null)
            {
                return set;
            }

            if (conn.State != ConnectionState.Open)
            {
                return set;
            }

            // The prefix is built from the same key that GetTableName puts first, so only names
            // for this symbol match.
            var prefix = string.Format(IB.Resources.IB.GetSql(2, 1373079349, null, null), GetSymbolKey(selection));

            using (var queryCommand = new SQLiteCommand(IB.ctlBookSettings.DecodeText(4, 1355201274, null, 10L), conn))
            using (var reader = queryCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    if (reader.IsDBNull(0))
                    {
                        continue;
                    }

                    var symbol = reader.GetString(0);
                    if (!symbol.StartsWith(prefix))
                    {
                        continue;
                    }

                    // Removes the prefix and one more character: with a six-character prefix, the
                    // result starts at index 7 of the stored name.
                    symbol = symbol.Substring(prefix.Length + 1);

                    set.Add(symbol);
                }

                reader.Close();
            }

            return set;
        }

        /// <summary>
        /// Builds the symbol part of a table name from the selection's id after regex replacement;
        /// a null selection or an empty id gives an empty string.
        /// </summary>
        public static string GetSymbolKey(SymbolSelection selection)
        {
            if (selection == null)
                return string.Empty;

            var key = (string)SymbolGridWindow.GetSelectionId(selection, 372, 'Č');

            if (string.IsNullOrEmpty(key))
                return string.Empty;

            return regex.Replace(key, IB.SerializationSupport.DecodeText(10L, 2, 2143622552, null));
        }

        /// <summary>
        /// Builds the periodicity part of a table name from Periodicity and Interval, passed
        /// through the same regex replacement as the symbol key; a null selection gives an empty
        /// string.
        /// </summary>
        public static string GetChartKey(ChartSelection selection)
        {
            if (selection == null)
            {
                return string.Empty;
            }

            var key = (string)IB.frmLoginNotice.FormatPeriodicity(selection.Periodicity, selection.Interval, 'ʓ', 'ʶ');

            key = regex.Replace(key, IB.SerializationSupport.DecodeText(7L, 3, 2143622553, null));

            return key;
        }

        /// <summary>
        /// Writes two commands in one transaction: one with the table name formatted into its text
        /// and one with the name as a parameter. Errors roll back both and are logged, so the
        /// caller gets no signal of failure.
        /// </summary>
        public void SaveSymbols(string tableName)
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            if (string.IsNullOrEmpty(tableName))
                return;

            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand tableCommand = new SQLiteCommand(string.Format(BookSettingsPanel.DecodeText(4, 1855321354, tableName), tableName), conn))
                    {
                        tableCommand.ExecuteNonQuery();
                    }

                    using (SQLiteCommand symbolCommand = new SQLiteCommand(BookSettingsPanel.DecodeText(6, 1855321455, tableName), conn))
                    {
                        symbolCommand.Parameters.Add(new SQLiteParameter(BookSettingsPanel.DecodeText(3, 1855321385, tableName), DbType.String)
                        {
                            Value = tableName
                        });
                        symbolCommand.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.DFIB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Writes a single value for one timestamp into the named column of the named table. The
        /// date is stored as ticks. It returns false, with nothing written, for an unusable
        /// connection, an empty table or column name, a null value, or a date equal to
        /// DateTime.MinValue or MaxValue. It also returns false when the command throws, after the
        /// transaction is rolled back.
        /// </summary>
        public bool TryInsertRecord(string tableName, DateTime dateTime, string column, object value, DbType dbType)
        {
            if (conn == null)
                return false;

            if (conn.State != ConnectionState.Open)
                return false;

            if (string.IsNullOrEmpty(tableName))
                return false;

            if (dateTime == DateTime.MinValue)
                return false;

            if (dateTime == DateTime.MaxValue)
                return false;

            if (string.IsNullOrEmpty(column))
                return false;

            if (value == null)
                return false;

            bool result = true;

            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    // Table and column names are formatted into the SQL text, and only the date
                    // and the value are passed as parameters.
                    using (SQLiteCommand command = new SQLiteCommand(string.Format(IB.SerializationSupport.DecodeText(7L, 1, 2143621156, null), tableName, column), conn))
                    {
                        var dateParameter = new SQLiteParameter(ContractReaders.DecodeString(5, 1114227488, 27, null), DbType.Int64)
                        {
                            Value = dateTime.Ticks
                        };

                        // The value parameter takes the caller's DbType, so value must be
                        // something that type can bind.
                        var valueParameter = new SQLiteParameter(IB.ctlBookSettings.DecodeText(0, 1355201201, column, 13L), dbType)
                        {
                            Value = value
                        };

                        command.Parameters.Add(dateParameter);
                        command.Parameters.Add(valueParameter);
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    result = false;
                    transaction.Rollback();
                    Logger.DFIB.Error(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs one command per date in a single transaction, so either all dates are processed or,
        /// after an exception, none are. A null or empty list does nothing.
        /// </summary>
        public void RemoveBars(string tableName, IList<DateTime> dates)
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            if (string.IsNullOrEmpty(tableName))
                return;

            if (dates == null)
                return;

            if (dates.Count < 1)
                return;

            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand command = new SQLiteCommand(string.Format(ContractReaders.DecodeText(13, 2021839385, 7), tableName), conn))
                    {
                        // One parameter object is created and added once, and only its Value
                        // changes on each pass through the loop.
                        var parameter = new SQLiteParameter(ContractReaders.DecodeString(4, 1114227489, 1, null), DbType.Int64);
                        command.Parameters.Add(parameter);

                        foreach (var date in dates)
                        {
                            // DateTime.MinValue and MaxValue are skipped because they do not name
                            // a real bar.
                            if (date == DateTime.MinValue)
                                continue;

                            if (date == DateTime.MaxValue)
                                continue;

                            parameter.Value = date.Ticks;
                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.DFIB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Builds one statement from several decoded fragments, runs it, then runs a second
        /// command, both in one transaction. Failures are logged and swallowed, so later queries on
        /// the missing tables fail on their own.
        /// </summary>
        private void CreateTables()
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    var query = CommandHelper.DecodeText(1, 731008003, null)
                        + IB.SerializationSupport.DecodeText(0L, 5, 2143621194, null)
                        + IB.SerializationSupport.DecodeText(13L, 7, 2143621240, null)
                        + IB.SerializationSupport.DecodeText(0L, 4, 2143622046, null)
                        + IB.SerializationSupport.DecodeText(7L, 0, 2143622072, null)
                        + IB.SerializationSupport.DecodeText(12L, 2, 2143622102, null);

                    using (SQLiteCommand tableCommand = new SQLiteCommand(query, conn))
                    {
                        tableCommand.ExecuteNonQuery();
                    }

                    using (SQLiteCommand indexCommand = new SQLiteCommand(IB.Resources.IB.GetSql(3, 1373079356, null, null), conn))
                    {
                        indexCommand.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.DFIB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Combines symbol key, chart key and a flag number, so the same symbol and periodicity
        /// with different data feed settings get separate tables. A missing SymbolSelection gives
        /// an empty string, which makes SaveBars and the other callers stop.
        /// </summary>
        private string GetTableName(ChartSelection selection)
        {
            SymbolSelection symbolSelection = selection != null ? selection.SymbolSelection : null;

            if (symbolSelection == null)
                return string.Empty;

            var symbolKey = GetSymbolKey(selection.SymbolSelection);
            var chartKey = GetChartKey(selection);
            // Each setting adds its own power of two, so the eight combinations map to 0 through
            // 7; trading hours plus don't request data gives 1 + 4 = 5.
            int flags = 0;

            if (selection.DatafeedTradingHours)
                flags++;

            if (selection.DatafeedKeepUpToDate)
                flags += 2;

            if (selection.DontRequestData)
                flags += 4;

            return string.Format(SymbolGridWindow.DecodeString(1812926852, 1, 10), symbolKey, chartKey, flags.ToString());
        }

        /// <summary>
        /// Called before each read and save of a bar table, so the table exists before it is used.
        /// The table name is spliced between decoded fragments, and errors are logged rather than
        /// thrown, so a failure shows up later in the query that uses the table.
        /// </summary>
        private void CreateBarTable(string tableName)
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            if (string.IsNullOrEmpty(tableName))
                return;

            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    var query = ContractReaders.DecodeString(2, 1114227501, 28, null)
                        + tableName
                        + SymbolGridWindow.DecodeString(1812926867, 6, 8)
                        + SymbolGridWindow.DecodeString(1812926926, 1, 2)
                        + SymbolGridWindow.DecodeString(1812926929, 7, 0)
                        + SymbolGridWindow.DecodeString(1812926975, 2, 2)
                        + SymbolGridWindow.DecodeString(1812926723, 6, 13)
                        + SymbolGridWindow.DecodeString(1812926753, 2, 8)
                        + SymbolGridWindow.DecodeString(1812926793, 1, 8);

                    using (SQLiteCommand command = new SQLiteCommand(query, conn))
                    {
                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.DFIB.Error(ex);
                }
            }
        }

        /// <summary>
        /// Stores the list as the current contents of the selection's table and updates the
        /// selection's shared entry, all in one transaction. Any exception rolls back the range
        /// command, every insert and the entry write, and is logged.
        /// </summary>
        private void SaveBars(ChartSelection selection, ref List<Bar> bars)
        {
            if (conn == null)
                return;

            if (conn.State != ConnectionState.Open)
                return;

            if (bars == null)
                return;

            if (bars.Count < 1)
                return;

            if (selection == null)
                return;

            if (selection.SymbolSelection == null)
                return;

            var tableName = GetTableName(selection);
            if (string.IsNullOrEmpty(tableName))
                return;

            CreateBarTable(tableName);

            using (SQLiteTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    // Sorting in place changes the caller's list too, which LoadBars relies on
                    // when it reads bars[0] as the earliest date.
                    bars.Sort();

                    var first = bars[0].Date;
                    var last = bars[bars.Count - 1].Date;

                    // The range command takes the last date's ticks as its first parameter and the
                    // first date's ticks as its second, so it covers exactly the span of the
                    // incoming bars.
                    using (SQLiteCommand rangeCommand = new SQLiteCommand(string.Format(IB.Resources.IB.GetSql(4, 1373079696, null, null), tableName), conn))
                    {
                        rangeCommand.Parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(6, 731005934, null), DbType.Int64)
                        {
                            Value = last.Ticks
                        });
                        rangeCommand.Parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(2, 731005909, null), DbType.Int64)
                        {
                            Value = first.Ticks
                        });
                        rangeCommand.ExecuteNonQuery();
                    }

                    using (SQLiteCommand insertCommand = new SQLiteCommand(string.Format(IB.SerializationSupport.DecodeText(8L, 2, 2143622125, null), tableName), conn))
                    {
                        // One command serves every bar; its parameters are cleared and rebuilt on
                        // each iteration, in the order tick count, open, high, low, close, volume
                        // and open interest.
                        insertCommand.Prepare();

                        for (int i = 0; i < bars.Count; i++)
                        {
                            var bar = bars[i];
                            var parameters = insertCommand.Parameters;

                            parameters.Clear();

                            parameters.Add(new SQLiteParameter(ContractReaders.DecodeString(6, 1114227491, 15, null), DbType.Int64)
                            {
                                Value = bar.Date.Ticks
                            });
                            parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(5, 731005895, null), DbType.Double)
                            {
                                Value = bar.Open
                            });
                            parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(2, 731005896, null), DbType.Double)
                            {
                                Value = bar.High
                            });
                            parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(2, 731005872, null), DbType.Double)
                            {
                                Value = bar.Low
                            });
                            parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(0, 731005877, null), DbType.Double)
                            {
                                Value = bar.Close
                            });
                            parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(3, 731005857, null), DbType.Double)
                            {
                                Value = bar.Volume
                            });
                            parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(5, 731005869, null), DbType.Int64)
                            {
                                Value = bar.OpenInterest
                            });

                            insertCommand.ExecuteNonQuery();
                        }
                    }

                    // The entry carries the table name, the periodicity, the current UTC ticks,
                    // the expiry and the symbol name; these are the ticks LoadSymbols later
                    // compares with its one-month cutoff.
                    using (SQLiteCommand symbolCommand = new SQLiteCommand(BookSettingsPanel.DecodeText(7, 1855321511, null), conn))
                    {
                        symbolCommand.Parameters.Add(new SQLiteParameter(BookSettingsPanel.DecodeText(6, 1855321388, null), DbType.String)
                        {
                            Value = tableName
                        });
                        symbolCommand.Parameters.Add(new SQLiteParameter(ContractReaders.DecodeText(6, 2021839418, 5), DbType.Int64)
                        {
                            Value = selection.GetPeriodicity()
                        });
                        symbolCommand.Parameters.Add(new SQLiteParameter(ContractReaders.DecodeString(1, 1114227492, 24, null), DbType.Int64)
                        {
                            Value = DateTime.UtcNow.Ticks
                        });

                        // An expiry equal to DateTime.MinValue or MaxValue counts as no expiry and
                        // is written as NULL instead of ticks.
                        object expiry = DBNull.Value;
                        if (selection.SymbolSelection.Expiry != DateTime.MinValue && selection.SymbolSelection.Expiry != DateTime.MaxValue)
                        {
                            expiry = selection.SymbolSelection.Expiry.Ticks;
                        }

                        symbolCommand.Parameters.Add(new SQLiteParameter(CommandHelper.DecodeText(5, 731007207, null), DbType.Int64)
                        {
                            Value = expiry
                        });
                        symbolCommand.Parameters.Add(new SQLiteParameter(IB.ctlBookSettings.DecodeText(1, 1355201209, null, 4L), DbType.String)
                        {
                            Value = selection.SymbolSelection.Name
                        });

                        symbolCommand.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.DFIB.Error(ex);
                }
            }
        }
    }
}
