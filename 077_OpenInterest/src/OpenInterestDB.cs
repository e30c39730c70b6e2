/*
 * Stores and reads option-chain snapshots for one underlying symbol in a per-symbol SQLite file.
 * Each instance operation builds the file path from the symbol, opens its own connection and calls
 * CreateDbStructure, which creates tables, renames old columns, purges old snapshots and updates
 * daily tables, before it reads or writes. Each day's snapshot goes into its own table named with
 * DAILY_TABLE_PREFIX and a yyyyMMdd date, registered in the index table under that date.
 * GetExpiries, GetRawData and ClearData all act on the index row with the greatest date. The file
 * also keeps one acquisition time and price row and a table of daily underlying price bars.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;

using DataFeed;
using calneVo;
using zalneBex;

namespace OpenInterest {
    /// <summary>
    /// Instance methods act on the symbol given at construction, and static overloads take the
    /// symbol explicitly, so subclasses and outside code can share the same file layout. Most
    /// failures are logged or ignored instead of thrown, so callers get empty results, default
    /// values, null or false.
    /// </summary>
    public abstract class OpenInterestDB {
        /// <summary>
        /// Prefix for daily snapshot tables. CreateDbStructure treats every table whose name starts
        /// with this prefix plus an underscore as a daily table.
        /// </summary>
        public const string DAILY_TABLE_PREFIX = "options";

        /// <summary>
        /// Maps each acquisition date, as yyyyMMdd text and the primary key, to the daily table
        /// holding that day's snapshot.
        /// </summary>
        public const string INDEX_TABLE_NAME = "daily_data_index";

        /// <summary>
        /// May be null, and then every instance operation returns early with an empty or default
        /// result.
        /// </summary>
        protected readonly SymbolSelection m_underlyingSymbol;

        public OpenInterestDB(SymbolSelection underlyingSymbol) {
            m_underlyingSymbol = underlyingSymbol;
        }

        /// <summary>
        /// Returns the trading class and expiry pairs of the newest snapshot that have not yet
        /// expired, sorted by the element type's own ordering. It returns an empty list when the
        /// symbol, file or index entry is missing or the connection does not open.
        /// </summary>
        public List<OptionChainTradingClassExpirySelection> GetExpiries() {
            // Taken before any database work, so every row in the query is compared against the
            // same instant.
            DateTime today= DateTime.UtcNow;
            var expiries = new List<OptionChainTradingClassExpirySelection>();
            if (m_underlyingSymbol == null) 
                return expiries;

            string dbName= GetDbFileName();
            if (string.IsNullOrEmpty(dbName)) 
                return expiries;

            // Runs on a separate short-lived connection before the main one opens. It only ensures
            // the index table exists, so on a brand-new file it returns empty and the method exits
            // early.
            string dataTable= GetLatestDataTableName(m_underlyingSymbol);
            if (string.IsNullOrEmpty(dataTable)) 
                return expiries;

            using (var connection = new SQLiteConnection($"Data Source={dbName};Version=3;")) {
                connection.Open();
                if (connection.State!=ConnectionState.Open) 
                    return expiries;

                // Runs on every call so tables and migrations are in place before querying. This
                // also means the three-year purge can drop tables during a read.
                CreateDbStructure(connection);

                // The table name comes from the index table, so it is quoted instead of bound,
                // because SQLite parameters cannot stand in for identifiers.
                using (var cmd= new SQLiteCommand("SELECT DISTINCT tradingClass, expiry FROM "+ QuoteIdentifier(dataTable)+ " ORDER BY expiry, tradingClass;",connection)) {
                    using (var reader= cmd.ExecuteReader()) {
                        // SQL DISTINCT already removes repeated pairs. The set only adds dedup by
                        // the selection type's own equality, in case two rows map to equal
                        // selections.
                        var set = new HashSet<OptionChainTradingClassExpirySelection>();
                        while (reader.Read()) {
                            string tradingClass= reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                            // Expiry is stored as an integer timestamp and converted back with the
                            // shared extension method.
                            DateTime expiry= ((ulong)reader.GetInt64(1)).GetDateTimeFromUnixTimestamp();

                            // Compared with the current UTC time, not just the date, so an expiry
                            // stored at the start of today is dropped as soon as the day has
                            // begun.
                            if (expiry<today) 
                                continue;

                            OptionChainTradingClassExpirySelection expi = new OptionChainTradingClassExpirySelection(tradingClass,expiry,true);
                            set.Add(expi);
                        }
                        reader.Close();

                        // The set has no defined order, so the list is sorted afterwards using the
                        // element type's comparison, not the SQL ORDER BY.
                        expiries.AddRange(set);
                        expiries.Sort();
                    }
                }

                connection.Close();
            }

            return expiries;
        }

        /// <summary>
        /// Replaces the stored acquisition time and last price with one new row. The time is stored
        /// as Unix milliseconds through the extension method. Errors are rolled back and logged,
        /// not rethrown.
        /// </summary>
        public void SetGeneralInformation(DateTime acquisitionDateTime,double acquisitionLast) {
            if (m_underlyingSymbol == null) 
                return;

            string dbName= GetDbFileName();
            if (string.IsNullOrEmpty(dbName)) 
                return;

            using (var connection = new SQLiteConnection($"Data Source={dbName};Version=3;")) {
                connection.Open();
                if (connection.State!=ConnectionState.Open) 
                    return;

                CreateDbStructure(connection);

                // The delete and insert share one transaction, so a failed insert leaves the
                // previous row in place instead of an empty table.
                var transaction= connection.BeginTransaction();
                try{
                    // Emptying the table first keeps it to at most one row, whatever timestamp is
                    // being written.
                    using (var cmd= new SQLiteCommand("DELETE FROM acquisition_parameters;",connection)) {
                        cmd.ExecuteNonQuery();
                    }

                    // Positional VALUES assume the table's column order is time, then price, as
                    // created in CreateDbStructure.
                    using (var cmd= new SQLiteCommand("INSERT OR REPLACE INTO acquisition_parameters VALUES (@dt, @price);",connection)) {
                        cmd.Parameters.Add(new SQLiteParameter("@dt",DbType.Int64) { Value = acquisitionDateTime.GetUnixTimestampMillis() });
                        cmd.Parameters.Add(new SQLiteParameter("@price",DbType.Double) { Value = acquisitionLast });
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex) {
                    // Undoes the delete as well, so the old row survives any failure.
                    transaction.Rollback();
                    Logger.Iceberg.Error(ex);
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Reads the newest acquisition row. Both outputs keep DateTime.MinValue and 0 when there
        /// is no row, either column is NULL, or the file cannot be opened.
        /// </summary>
        public void GetGeneralInformation(out DateTime acquisitionDateTime,out double acquisitionLast) {
            // Assigned first because out parameters must be set on every early return.
            acquisitionDateTime= DateTime.MinValue;
            acquisitionLast= 0;

            if (m_underlyingSymbol == null) 
                return;

            string dbName= GetDbFileName();
            if (string.IsNullOrEmpty(dbName)) 
                return;

            using (var connection = new SQLiteConnection($"Data Source={dbName};Version=3;")) {
                connection.Open();
                if (connection.State!=ConnectionState.Open) 
                    return;

                CreateDbStructure(connection);

                // SELECT * relies on the column order of the acquisition table: time at index 0,
                // price at index 1.
                using (var cmd= new SQLiteCommand("SELECT * FROM acquisition_parameters ORDER BY acquisition_time DESC LIMIT 1;",connection)) {
                    using (var reader= cmd.ExecuteReader()) {
                        if (reader.Read()) {
                            if (!reader.IsDBNull(0)&&!reader.IsDBNull(1)) {
                                // Converted to local time on read, while SetGeneralInformation
                                // passes the caller's DateTime straight to the timestamp
                                // extension.
                                acquisitionDateTime= ((ulong)reader.GetInt64(0)).GetDateTimeFromUnixTimestamp().ToLocalTime();
                                acquisitionLast= reader.GetDouble(1);
                            }
                        }
                        reader.Close();
                    }
                }

                connection.Close();
            }
        }

        /// <summary>
        /// Deletes only the newest snapshot: its daily table, its index row and the acquisition
        /// parameters. Older daily tables and the underlying price table are kept.
        /// </summary>
        public void ClearData() {
            if (m_underlyingSymbol == null) 
                return;

            string dbName= GetDbFileName();
            if (string.IsNullOrEmpty(dbName)) 
                return;

            using (var connection = new SQLiteConnection($"Data Source={dbName};Version=3;")) {
                connection.Open();
                if (connection.State!=ConnectionState.Open) 
                    return;

                CreateDbStructure(connection);

                var transaction = connection.BeginTransaction();
                try {
                    string tableName = string.Empty;
                    string indexDate = string.Empty;

                    // Picks the newest snapshot by comparing yyyyMMdd text. With fixed width and
                    // the year first, text order matches date order.
                    using (var cmd= new SQLiteCommand("SELECT acquisition_date, table_name FROM daily_data_index ORDER BY acquisition_date DESC LIMIT 1;",connection)) {
                        using (var reader= cmd.ExecuteReader()) {
                            if (reader.Read()) {
                                indexDate= reader.GetString(0);
                                tableName= reader.GetString(1);
                            }
                        }
                    }

                    // With no index row, nothing is deleted, but the empty transaction is still
                    // committed.
                    if (!string.IsNullOrEmpty(tableName)) {
                        using (var cmd= new SQLiteCommand("DROP TABLE IF EXISTS "+ QuoteIdentifier(tableName)+ ";",connection)) {
                            cmd.ExecuteNonQuery();
                        }

                        using (var cmd= new SQLiteCommand("DELETE FROM daily_data_index WHERE acquisition_date = @acquisitionDate;",connection)) {
                            cmd.Parameters.AddWithValue("@acquisitionDate",indexDate);
                            cmd.ExecuteNonQuery();
                        }

                        // Acquisition parameters are cleared only when a snapshot was actually
                        // removed.
                        using (var cmd= new SQLiteCommand("DELETE FROM acquisition_parameters;",connection)) {
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Dropping the table and deleting its index row happen together or not at all,
                    // so the index never points at a dropped table after a successful commit.
                    transaction.Commit();
                }
                catch (Exception ex) {
                    transaction.Rollback();
                    Logger.Iceberg.Error(ex);
                }

                connection.Close();
            }
        }

        /// <summary>
        /// One option row as returned by GetRawData. OpenInterest, Gamma and GammaPercent are
        /// virtual, so subclasses can override how these values are stored or computed.
        /// </summary>
        public class RawData {
            public string TradingClass { 
                get;
                set;
            } 
            public DateTime Expiry { 
                get;
                set;
            } 
            public double Strike { 
                get;
                set;
            }   
            public OptionSeries Series { 
                get;
                set;
            }
            public double Multiplier {
                get;
                set;
            }
            public virtual double OpenInterest{ 
                get;
                set;
            }
            public virtual double Gamma{ 
                get;
                set;
            }
            public virtual double GammaPercent{ 
                get;
                set;
            }
        }

        /// <summary>
        /// Instance shortcut that passes the constructor's symbol to the static overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<RawData> GetRawData() {
            return GetRawData(m_underlyingSymbol);
        }

        /// <summary>
        /// Reads every option row of the newest snapshot, ordered by trading class, expiry, strike
        /// and series. It skips expired rows, rows whose series is not a call or put, and rows with
        /// zero or negative open interest. It returns an empty list on any missing input, file or
        /// table.
        /// </summary>
        public static List<RawData> GetRawData(SymbolSelection underlyingSymbol) {
            List<RawData> output= new List<RawData>();
            if (underlyingSymbol == null) 
                return output;

            string dbName= GetDbFileName(underlyingSymbol);
            if (string.IsNullOrEmpty(dbName)) 
                return output;

            string dataTable= GetLatestDataTableName(underlyingSymbol);
            if (string.IsNullOrEmpty(dataTable)) 
                return output;

            // Taken after the table lookup and before the query, so every row is tested against
            // one instant, as in GetExpiries.
            DateTime today= DateTime.UtcNow;

            using (SQLiteConnection connection = new SQLiteConnection($"Data Source={dbName};Version=3;")) {
                connection.Open();
                if (connection.State!=ConnectionState.Open) 
                    return output;

                CreateDbStructure(connection);
                
                using (var cmd= new SQLiteCommand("SELECT tradingClass, expiry, strike, series, openInterest, multiplier, gamma, gammaPercent FROM "+ QuoteIdentifier(dataTable)+ " ORDER BY tradingClass, expiry, strike, series;",connection)) {
                    using (var reader= cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            string tradingClass= reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                            DateTime expiry= ((ulong)reader.GetInt64(1)).GetDateTimeFromUnixTimestamp();

                            if (expiry<today) {
                                continue;
                            }

                            double strike= reader.GetDouble(2);
                            // Any NULL or unrecognized series value becomes NONE, and the next
                            // check drops that row.
                            OptionSeries series= ReadOptionSeries(reader,3);

                            if (series==OptionSeries.NONE) 
                                continue;

                            double oi= reader.GetDouble(4);
                            // The double.Epsilon check drops zero and negative open interest, so
                            // only positive values reach the output.
                            if (oi<double.Epsilon) 
                                continue;
                            double multiplier= reader.GetDouble(5);
                            double gamma= reader.GetDouble(6);
                            double gammaPercent= reader.GetDouble(7);

                            RawData data = new RawData()
                            {
                                TradingClass = tradingClass,
                                Expiry = expiry,
                                Strike = strike,
                                Series = series,
                                OpenInterest = oi,
                                Multiplier = multiplier,
                                Gamma = gamma,
                                GammaPercent = gammaPercent
                            };
                            output.Add(data);
                        }

                        reader.Close();
                    }
                }

                connection.Close();
            }

            return output;
        }
        
        /// <summary>
        /// Template for one daily table, with {0} replaced by the table name. The primary key
        /// allows one row per trading class, expiry, strike and series. CreateDbStructure also uses
        /// this template to rebuild daily tables that lack a primary key.
        /// </summary>
        private const string CREATE_DAILY_OPTIONS_TABLE_SQL=
        @"CREATE TABLE IF NOT EXISTS {0} (
	        tradingClass TEXT,
            expiry INTEGER,
	        strike REAL,
	        series INTEGER,
            multiplier REAL,
	        bid REAL,
	        ask REAL,
	        last REAL,
	        acquisitionDateTime INTEGER,
	        underlyingNetPrice REAL,
	        openInterest REAL,
	        impliedVolatility REAL,
	        delta REAL,
	        theta REAL,
	        vega REAL,
	        rho REAL,
	        gamma REAL,
	        vanna REAL,
	        charm REAL,
	        speed REAL,
	        zomma REAL,
	        color REAL,
	        veta REAL,
	        vomma REAL,
	        ultima REAL,
            deltaPercent REAL,
            thetaPercent REAL,
            vegaPercent REAL,
            rhoPercent REAL,
            gammaPercent REAL,
            baseVolatility REAL,
            volume REAL DEFAULT 0,
            PRIMARY KEY (tradingClass, expiry, strike, series)
        );";

        /// <summary>
        /// Creates, or reuses, the daily table for the given date and records it in the index
        /// table, returning its name through tableName. It returns false and a null name if the
        /// connection is not open or any statement fails. The caller must already have run
        /// CreateDbStructure on this connection, because the index table must exist.
        /// </summary>
        public static bool CreateDailyOptionsTable(SQLiteConnection db,DateTime date,out string tableName) {
            tableName = null;
            try {
                if ((db == null)||(db.State != ConnectionState.Open)) 
                    return false;

                // Names the table from the date, so several calls on the same calendar day share
                // one table, and CREATE TABLE IF NOT EXISTS keeps that table's data.
                string dateStr = date.ToString("yyyyMMdd");
                string dailyTableName = DAILY_TABLE_PREFIX + "_" + dateStr;

                using (var cmd= new SQLiteCommand(string.Format(CREATE_DAILY_OPTIONS_TABLE_SQL,dailyTableName),db)) {
                    cmd.ExecuteNonQuery();
                }

                // Index and table names here are built from the prefix and the formatted date, and
                // are inserted without QuoteIdentifier.
                Action<string> createIndex = (columnName) => {
                    using (var indexCmd= new SQLiteCommand($"CREATE INDEX IF NOT EXISTS idx_{dailyTableName}_{columnName} ON {dailyTableName} ({columnName});",db)) {
                        indexCmd.ExecuteNonQuery();
                    }
                };

                createIndex("tradingClass");
                createIndex("expiry");
                createIndex("strike");
                createIndex("series");

                // INSERT OR REPLACE on the date primary key keeps one index row per day, so repeat
                // calls on a day do not add duplicates.
                using (var cmdIndex = new SQLiteCommand($"INSERT OR REPLACE INTO {INDEX_TABLE_NAME} (acquisition_date, table_name) VALUES (@acquisitionDate, @tableName);",db)) {
                    cmdIndex.Parameters.AddWithValue("@acquisitionDate",dateStr);
                    cmdIndex.Parameters.AddWithValue("@tableName",dailyTableName);
                    cmdIndex.ExecuteNonQuery();
                }
                
                tableName = dailyTableName;
                return true;
            }
            catch (Exception ex) {
                Logger.Iceberg.Error(ex);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected string GetDbFileName() {
            return GetDbFileName(m_underlyingSymbol);
        }

        /// <summary>
        /// Builds the database path from the symbol's Identifier, passed through
        /// RemoveInvalidFilePathCharacters, with a .sqlite extension in the Surfaces folder under
        /// the application data folder. It returns empty for a null symbol.
        /// </summary>
        public static string GetDbFileName(SymbolSelection underlyingSymbol) {
            if (underlyingSymbol == null) 
                return string.Empty;

            // The folder is created if missing as a side effect of getting the name, so the
            // connection can create the file there.
            string folder = Path.Combine(UserFolders.AppData, "Surfaces");
            Directory.CreateDirectory(folder);

            string dbName = underlyingSymbol.Identifier.RemoveInvalidFilePathCharacters() + ".sqlite";
            return Path.Combine(folder,dbName);
        }

        public static void CreateDbStructure(SQLiteConnection db) {
            if ((db == null) || (db.State != ConnectionState.Open)) 
                return;

            // Set before the transaction starts, because SQLite cannot change the journal mode
            // inside a transaction. WAL mode with synchronous 1, which is NORMAL, is the usual
            // pairing.
            using (var pragmaCmd = new SQLiteCommand("PRAGMA journal_mode = WAL;",db)) {
                pragmaCmd.ExecuteNonQuery();
            }
            using (var pragmaCmd = new SQLiteCommand("PRAGMA synchronous = 1;",db)) {
                pragmaCmd.ExecuteNonQuery();
            }

            // Rolling back on failure keeps a half-done migration or purge from being stored. The
            // error is only logged, so callers go on with the file's previous layout.
            using (SQLiteTransaction transaction = db.BeginTransaction()) {
                try{
                    using (var cmd = new SQLiteCommand($"CREATE TABLE IF NOT EXISTS {INDEX_TABLE_NAME} (acquisition_date TEXT PRIMARY KEY, table_name TEXT);",db)) {
                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd= new SQLiteCommand("CREATE TABLE IF NOT EXISTS acquisition_parameters (acquisition_time INTEGER NOT NULL, acquisition_price REAL NOT NULL, PRIMARY KEY (acquisition_time));",db)) {
                        cmd.ExecuteNonQuery();
                    }

                    // Migration: Rename columns if they exist (dt -> acquisition_time, price -> acquisition_price)
                    bool hasDt= false;
                    // Column names are in field 1 of the SQLite table_info result.
                    bool hasPrice= false;
                    using (var checkCmd= new SQLiteCommand("PRAGMA table_info(acquisition_parameters);",db)) {
                        using (var reader= checkCmd.ExecuteReader()) {
                            while (reader.Read()) {
                                if (!reader.IsDBNull(1)) {
                                    string colName= reader.GetString(1);
                                    if (colName=="dt") hasDt = true;
                                    if (colName=="price") hasPrice = true;
                                }
                            }
                            reader.Close();
                        }
                    }

                    // A rename runs only when the old name is present, so calling this on every
                    // open is harmless once the rename is done.
                    if (hasDt) {
                        using (var renameCmd = new SQLiteCommand("ALTER TABLE acquisition_parameters RENAME COLUMN dt TO acquisition_time;",db)) {
                            renameCmd.ExecuteNonQuery();
                        }
                    }
                    if (hasPrice) {
                        using (var renameCmd = new SQLiteCommand("ALTER TABLE acquisition_parameters RENAME COLUMN price TO acquisition_price;",db)) {
                            renameCmd.ExecuteNonQuery();
                        }
                    }

                    // Daily price bars keyed by the integer date that SaveHistoricalData writes.
                    using (var cmd= new SQLiteCommand("CREATE TABLE IF NOT EXISTS underlying_prices (date INTEGER NOT NULL PRIMARY KEY, open REAL NOT NULL, high REAL NOT NULL, low REAL NOT NULL, close REAL NOT NULL, volume REAL NOT NULL);",db)) {
                        cmd.ExecuteNonQuery();
                    }

                    // Delete data older than 3 years
                    DateTime threeYearsAgo = DateTime.UtcNow.AddYears(-3);
                    // The cutoff uses the same yyyyMMdd text as the index keys, so the less-than
                    // test in SQL gives date order.
                    string thresholdDateStr = threeYearsAgo.ToString("yyyyMMdd");

                    // Names are collected first and the tables dropped after the reader closes, so
                    // the index table is not changed while it is being read.
                    var dbTablesToDelete = new List<string>();
                    using (var oldTablesCmd = new SQLiteCommand($"SELECT acquisition_date, table_name FROM {INDEX_TABLE_NAME} WHERE acquisition_date < @threeYearsAgo;",db)) {
                        oldTablesCmd.Parameters.AddWithValue("@threeYearsAgo", thresholdDateStr);
                    
                        using (var reader = oldTablesCmd.ExecuteReader()) {
                            while (reader.Read()) {
                                dbTablesToDelete.Add(reader.GetString(1));
                            }
                        }
                    }

                    // Each dropped table's index row is removed by table name, so the index never
                    // lists a missing table after the commit.
                    foreach (string tbl in dbTablesToDelete) {
                        using (var dropCmd = new SQLiteCommand($"DROP TABLE IF EXISTS {QuoteIdentifier(tbl)};", db)) {
                            dropCmd.ExecuteNonQuery();
                        }
                        using (var delIndexCmd = new SQLiteCommand($"DELETE FROM {INDEX_TABLE_NAME} WHERE table_name = @tableName;", db)) {
                            delIndexCmd.Parameters.AddWithValue("@tableName", tbl);
                            delIndexCmd.ExecuteNonQuery();
                        }
                    }

                    // Schema update loops through daily tables
                    var tableNames = new List<string>();
                    // Daily tables are found by name prefix in sqlite_master, not from the index
                    // table, so tables without an index entry are updated too.
                    using (var cmdTables = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table';", db)) {
                        using (var reader = cmdTables.ExecuteReader()) {
                            while (reader.Read()) {
                                string tableName = reader.IsDBNull(0) ? null : reader.GetString(0);
                                if (!string.IsNullOrEmpty(tableName) && tableName.StartsWith(DAILY_TABLE_PREFIX + "_")) {
                                    tableNames.Add(tableName);
                                }
                            }
                            reader.Close();
                        }
                    }

                    foreach (var table in tableNames) {
                        // Check columns
                        var columns = new List<string>();
                        // The columns list collects only primary-key columns, using field 5 of
                        // table_info, which is above zero for key columns. An empty list means the
                        // table has no primary key.
                        bool hasVolume = false;

                        string sql= $"PRAGMA table_info({QuoteIdentifier(table)});";
                        using (var infoCmd = new SQLiteCommand(sql, db)) {
                            using (var reader= infoCmd.ExecuteReader()) {
                                while (reader.Read()) {
                                    if (!reader.IsDBNull(1)) {
                                        string columnName = reader.GetString(1);
                                        if (columnName == "volume") hasVolume = true;
                                        // A NULL key field counts as 0, meaning not part of the
                                        // key.
                                        if ((reader.IsDBNull(5)?0:reader.GetInt32(5)) > 0) columns.Add(columnName);
                                    }
                                }
                                reader.Close();
                            }
                        }

                        // Add missing columns
                        if (!hasVolume) {
                            // Added before any rebuild, so the copied data already has the volume
                            // column that the template includes.
                            sql = $"ALTER TABLE {QuoteIdentifier(table)} ADD COLUMN volume REAL DEFAULT 0;";
                            using (var alterCmd = new SQLiteCommand(sql, db)) {
                                alterCmd.ExecuteNonQuery();
                            }
                        }

                        // Migrate columns to new schema
                        if (columns.Count < 1) {
                            // A table without a primary key is rebuilt from the template: it is
                            // copied to a temp table, dropped, recreated with the key, and the
                            // rows are copied back.
                            sql= $"CREATE TABLE IF NOT EXISTS {QuoteIdentifier("temp_" + table)} AS SELECT * FROM {QuoteIdentifier(table)};";
                            using (var migCmd = new SQLiteCommand(sql, db)) {
                                migCmd.ExecuteNonQuery();
                            }

                            sql = $"DROP TABLE {QuoteIdentifier(table)};";
                            using (var dropCmd = new SQLiteCommand(sql, db)) {
                                dropCmd.ExecuteNonQuery();
                            }

                            // The table name is quoted here, while CreateDailyOptionsTable passes
                            // it unquoted. Both give the same identifier for names without special
                            // characters.
                            using (var recCmd= new SQLiteCommand(string.Format(CREATE_DAILY_OPTIONS_TABLE_SQL,QuoteIdentifier(table)),db)) {
                                recCmd.ExecuteNonQuery();
                            }

                            // SELECT * copies by column position, so the old table must have the
                            // template's columns in the template's order. Rows that clash on the
                            // new primary key make the insert fail, and the whole transaction is
                            // rolled back.
                            sql= $"INSERT INTO {QuoteIdentifier(table)} SELECT * FROM {QuoteIdentifier("temp_" + table)};";
                            using (var insCmd = new SQLiteCommand(sql, db)) {
                                insCmd.ExecuteNonQuery();
                            }

                            sql= $"DROP TABLE {QuoteIdentifier("temp_" + table)};";
                            using (var dropCmd = new SQLiteCommand(sql, db)) {
                                dropCmd.ExecuteNonQuery();
                            }
                        }

                        // Indices 
                        Action<string> createIndex = (columnName) => {
                            // Index names are quoted, so names containing special characters still
                            // form valid statements. IF NOT EXISTS lets this run on every open.
                            sql = $"CREATE INDEX IF NOT EXISTS {QuoteIdentifier("idx_" + table + "_" + columnName)} ON {QuoteIdentifier(table)} ({columnName});";
                            using (var indexCmd= new SQLiteCommand(sql,db)) {
                                indexCmd.ExecuteNonQuery();
                            }
                        };

                        createIndex("tradingClass");
                        createIndex("expiry");
                        createIndex("strike");
                        createIndex("series");
                    }
                    
                    // A single commit covers the migration, purge and schema updates for all daily
                    // tables.
                    transaction.Commit();
                }
                catch (Exception ex) {
                    transaction.Rollback();
                    Logger.Iceberg.Error(ex);
                }
            }
        }

        /// <summary>
        /// Returns an open connection with the structure prepared, or null if the symbol or path is
        /// missing or the connection does not open. The caller owns the returned connection and
        /// must dispose it.
        /// </summary>
        public static SQLiteConnection OpenDb(SymbolSelection underlyingSymbol) {
            if (underlyingSymbol == null) 
                return null;

            string dbName= GetDbFileName(underlyingSymbol);
            if (string.IsNullOrEmpty(dbName)) 
                return null;
            
            // Not wrapped in using, because ownership passes to the caller. It is disposed here
            // only when it fails to open.
            SQLiteConnection db=new SQLiteConnection($"Data Source={dbName};Version=3;");
            db.Open();
            if (db.State != ConnectionState.Open) {
                db.Dispose();
                return null;
            }

            CreateDbStructure(db);
            return db;
        }

        /// <summary>
        /// Maps a stored integer to CALL or PUT by comparing with the enum values. A null reader,
        /// an index out of range, a NULL field or any other value gives NONE.
        /// </summary>
        protected static OptionSeries ReadOptionSeries(SQLiteDataReader reader, int fieldIndex) {
            if (reader == null) 
                return OptionSeries.NONE;

            if (fieldIndex < 0 || fieldIndex >= reader.FieldCount) 
                return OptionSeries.NONE;

            if (reader.IsDBNull(fieldIndex)) 
                return OptionSeries.NONE;

            // GetInt32 assumes the column holds an integer, and a non-numeric value would throw
            // here.
            switch (reader.GetInt32(fieldIndex)) {
                case (int)OptionSeries.CALL: return OptionSeries.CALL;
                case (int)OptionSeries.PUT: return OptionSeries.PUT;
            }

            return OptionSeries.NONE;
        }

        /// <summary>
        /// Returns the table name of the index row with the greatest acquisition date, or empty if
        /// there is none. It builds the same path as GetDbFileName itself and uses its own
        /// connection.
        /// </summary>
        protected static string GetLatestDataTableName(SymbolSelection underlyingSymbol) {
            if (underlyingSymbol == null) 
                return string.Empty;
                
            string folder = Path.Combine(UserFolders.AppData, "Surfaces");
            Directory.CreateDirectory(folder);

            string dbName= underlyingSymbol.Identifier.RemoveInvalidFilePathCharacters() + ".sqlite";
            string dbPath = Path.Combine(folder,dbName);

            // Only the index table is created here, not the full structure, so this lookup does
            // not run the migrations or purges.
            using (var connection = new SQLiteConnection($"Data Source={dbPath};Version=3;")) {
                connection.Open();
                if (connection.State != ConnectionState.Open) 
                    return string.Empty;

                // Ensures the query below cannot fail on a new file, since the index table exists
                // before the SELECT.
                using (var createCmd = new SQLiteCommand($"CREATE TABLE IF NOT EXISTS {INDEX_TABLE_NAME} (acquisition_date TEXT PRIMARY KEY, table_name TEXT);", connection)) {
                    createCmd.ExecuteNonQuery();
                }

                string dataTable = string.Empty;

                // Newest-first order by date text, matching the choice ClearData makes.
                using (var cmd = new SQLiteCommand($"SELECT table_name FROM {INDEX_TABLE_NAME} ORDER BY acquisition_date DESC LIMIT 1;", connection)) {
                    object result = cmd.ExecuteScalar();
                    // ExecuteScalar returns null when there are no rows. A NULL table_name comes
                    // back as DBNull, whose ToString gives an empty string, which callers treat as
                    // no table.
                    if (result != null) {
                        dataTable = result.ToString();
                    }
                }

                connection.Close();
                return dataTable;
            }
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quotes inside it, so a"b becomes "a""b". A
        /// null name becomes "", the empty quoted identifier.
        /// </summary>
        private static string QuoteIdentifier(string name) {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Writes daily bars into underlying_prices, first deleting stored bars in the series' date
        /// range. It returns null for a closed connection or an empty series, true on success and
        /// false after logging an error. It opens no transaction itself, so a failure partway can
        /// leave the range deleted and only partly refilled unless the caller wraps it in one.
        /// </summary>
        public static bool? SaveHistoricalData(SQLiteConnection db, BarSerie dailySeries) {
            if ((db == null) || (db.State != ConnectionState.Open)) 
                return null;
            if (dailySeries == null) 
                return null;

            // The dates are used only to find the range to delete. The rows themselves come from
            // GetItem.
            List<DateTime> dates= dailySeries.GetDateAsList(int.MaxValue);
            if (dates==null || dates.Count<1) 
                return null;

            // Sorting puts the earliest date first and the latest last, so the range ends can be
            // read from the list ends.
            dates.Sort();
            DateTime minDate = dates[0];
            DateTime maxDate= dates[dates.Count-1];

            try{
                // The delete range uses the dates as given. Inserted rows use the midnight of each
                // bar's date, so a bar stamped later on the first day shifts the lower bound past
                // that day's midnight row.
                using (var cmd= new SQLiteCommand("DELETE FROM underlying_prices WHERE date BETWEEN @minDate AND @maxDate;",db)) {
                    cmd.Parameters.AddWithValue("@minDate",minDate.GetUnixTimestampMillis());
                    cmd.Parameters.AddWithValue("@maxDate",maxDate.GetUnixTimestampMillis());
                    cmd.ExecuteNonQuery();
                }

                string insertSql = "INSERT OR REPLACE INTO underlying_prices (date, open, high, low, close, volume) VALUES (@date, @open, @high, @low, @close, @volume);";
                int n = dailySeries.Count;

                // One prepared command with parameters reused for each row. Only their values
                // change each time through the loop.
                using (var insertCmd = new SQLiteCommand(insertSql,db)) {
                    var param_date = new SQLiteParameter("@date", DbType.Int64);
                    var param_open = new SQLiteParameter("@open", DbType.Double);
                    var param_high = new SQLiteParameter("@high", DbType.Double);
                    var param_low = new SQLiteParameter("@low", DbType.Double);
                    var param_close = new SQLiteParameter("@close", DbType.Double);
                    var param_volume = new SQLiteParameter("@volume", DbType.Double);

                    insertCmd.Parameters.Add(param_date);
                    insertCmd.Parameters.Add(param_open);
                    insertCmd.Parameters.Add(param_high); 
                    insertCmd.Parameters.Add(param_low);
                    insertCmd.Parameters.Add(param_close);
                    insertCmd.Parameters.Add(param_volume);

                    for (int i = 0; i < n; ++i) {
                        var item = dailySeries.GetItem(i);
                        if (item == null) 
                            continue;

                        // Truncated to the calendar date, so two bars on the same day share a key,
                        // and with INSERT OR REPLACE the later one in series order wins.
                        param_date.Value = item.Date.Date.GetUnixTimestampMillis();
                        param_open.Value = item.Open;
                        param_high.Value = item.High;
                        param_low.Value = item.Low;
                        param_close.Value = item.Close;
                        param_volume.Value = item.Volume;

                        insertCmd.ExecuteNonQuery();
                    }
                }

                // True means every non-null item was written. Null items are skipped silently.
                return true;
            }
            catch (Exception ex) {
                Logger.Iceberg.Error(ex);
                return false;
            }
        }
    }
}
