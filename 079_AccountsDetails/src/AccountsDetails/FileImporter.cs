/*
 * Opens or creates a SQLite database file beside a given path and builds its schema. The
 * constructor notes whether the file existed, opens the connection and calls CreateTables.
 * CreateTables runs one command on its own, then ExecuteUpdate, CreateLookupTables, CreateIndexes,
 * CreateViews, SeedDefaults and RunSchemaCommands inside a single transaction, which commits only
 * if every step succeeds. Background work starts only for a newly created file. Dispose closes the
 * connection once and marks the shared value cache as loaded, which makes any later Dispose return
 * at once.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SQLite;
using calneVo;
using zalneBex;

namespace AccountsDetails
{
	internal sealed partial class FileImporter : IDisposable
    {
        #region MEMBERS
        private static readonly char[] separators;
        private static readonly char[] TildeSeparator;
        private SQLiteConnection connection;
        /// <summary>
        /// Set to false in the constructor.
        /// </summary>
        private readonly ThreadSafeBool closedFlag;
        /// <summary>
        /// Holds a string-to-double dictionary, empty at construction. Its IsLoaded flag doubles as
        /// the marker that Release has already run.
        /// </summary>
        private StrategyParametersForm.ValueCache dataCache;
        #endregion


        #region CONSTRUCTORS
        public FileImporter(string path)
        {
            // The cache and its dictionary are created before the connection is opened, so they
            // exist even when the constructor returns early on a connection that did not open.
            dataCache = new StrategyParametersForm.ValueCache();
            closedFlag = new ThreadSafeBool(false);
            dataCache.Values = new ConcurrentDictionary<string, double>();
            // The suffix is appended by plain concatenation, so any directory separator must
            // already be in path or in the appended text.
            var dbPath = path + NamedEntry.DecodeString(1292041707, null, 6, 9);
            // Checked before Open, because opening a SQLite connection creates the file when it is
            // missing, and afterwards the file would always exist.
            var firstCreation = !System.IO.File.Exists(dbPath);

            // The database path is placed into a format string to build the connection string.
            var filePath = string.Format(AccountTabsControl.LookupString(null, 5, 1658868800, null), dbPath);

            connection = new SQLiteConnection(filePath);
            connection.Open();
            // If the connection is not open, no schema is built and no background work starts, but
            // the object still exists and can be disposed.
            if (connection.State != ConnectionState.Open)
                return;

            // CreateTables does not throw on a schema failure; it logs, rolls back and closes the
            // connection, so construction still completes.
            CreateTables();
            // Background work starts only after CreateTables has returned, so it runs against
            // tables that have already been built. If the transaction in CreateTables was rolled
            // back, the connection is closed there, so no background work is queued on it.
            if(firstCreation)
                StartBackgroundWork(path);
        }

        #endregion

        /// <summary>
        /// Only Release(true) does any work; a call with false returns at once. Because
        /// dataCache.IsLoaded is set at the end, a second Dispose also returns at the first check.
        /// </summary>
        protected void Release(bool disposing)
        {
            if (!disposing || dataCache.IsLoaded)
                return;

            //Dispose unmanaged resources
            if (connection != null && connection.State == ConnectionState.Open)
            {
                // Closed only when it is currently open; a connection already closed by a failed
                // CreateTables skips this step but still goes through the rest of the release.
                connection.Close();
            }
            // Runs on the connection after it has been closed, and before the field is cleared, so
            // the call still receives the connection object.
            FeedHelpers.InitializeDatabase<SQLiteConnection>(connection, 371, 363);
            // Clearing the field means that after Release no member of this class can reach the
            // connection.
            connection = null;
            // Set last, so the early-return guard only trips once the whole release has run.
            dataCache.IsLoaded = true;

        }

        public void Dispose()
        {
            Release(true);
        }


        #region CREATE METHODS
        private void CreateTables()
        {
            // Runs before the transaction is opened, so the later rollback does not undo this
            // command.
            using (SQLiteCommand command = new SQLiteCommand(BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.ModifyOrderContinuation), 1185401178, 28), connection))
            {
                command.ExecuteNonQuery();
            }

            using (var tran = connection.BeginTransaction())
            {
                // The order of steps is fixed: all run on the one connection while the transaction
                // is open, and the first exception in any of them skips the remaining steps and
                // the commit.
                try
                {
                    ExecuteUpdate();
                    CreateLookupTables();
                    CreateIndexes();
                    CreateViews();
                    SeedDefaults();
                    RunSchemaCommands();
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // Rolling back undoes every step inside the try, including rows written by
                    // SeedDefaults, so the file is left with only what ran before the transaction.
                    tran.Rollback();
                    Logger.DFZenvirel.Error(ex);
                    // Without its schema the database is not used: on the closed connection
                    // StartBackgroundWork queues nothing and the lookups return no value.
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Builds one command text from several pieces joined with no separators between them, runs
        /// it, then runs a second single command. Any exception goes up to the catch in
        /// CreateTables.
        /// </summary>
        private void CreateIndexes()
        {
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(string.Concat(
				NamedEntry.DecodeString(1292041673, null, 8, 3),
				ComponentHelpers.ResolveCachedString(1714041962, 3, null),
				BrokerOrderForm.DecodeString(8, typeof(BalanceGridControl), 1185401129, 13),
				ComponentHelpers.ResolveCachedString(1714041930, 4, null),
				BrokerOrderForm.DecodeString(1, typeof(OblaRel.OblaRel.OrderContext), 1185401119, 9),
				ComponentHelpers.ResolveCachedString(1714042813, 5, null),
				BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.SingleInstrumentSubscription), 1185401343, 19),
				ComponentHelpers.ResolveCachedString(1714042777, 0, null),
				BrokerOrderForm.DecodeString(6, typeof(BalanceGridControl), 1185401300, 10),
				ComponentHelpers.ResolveCachedString(1714042824, 3, null),
				BrokerOrderForm.DecodeString(5, typeof(SymbolCache.FuturesListAppender), 1185401223, 12),
				ComponentHelpers.ResolveCachedString(1714042684, 5, null),
				BrokerOrderForm.DecodeString(3, typeof(OblaRel.frmMIFID2), 1185400933, 17),
				ComponentHelpers.ResolveCachedString(1714042733, 5, null)), connection))
            {
                // The whole joined text is sent in a single ExecuteNonQuery call.
                cmdSQLite.ExecuteNonQuery();
            }

            using (SQLiteCommand cmdSql = new SQLiteCommand(BrokerOrderForm.DecodeString(3, typeof(FixedPriceProvider), 1185400872, 10), connection))
            {
                cmdSql.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds one command text from several joined pieces and runs it once. It is called after
        /// CreateLookupTables and CreateIndexes within the same transaction.
        /// </summary>
        private void CreateViews()
        {
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(string.Concat(
				ComponentHelpers.ResolveCachedString(1714042727, 8, null),
				BrokerOrderForm.DecodeString(3, typeof(OblaRel.OblaRel.OpenPositionsClosure), 1185401122, 9),
				ComponentHelpers.ResolveCachedString(1714041961, 0, null),
				AccountTabsControl.LookupString(null, 8, 1658868816, null),
				NamedEntry.DecodeString(1292041517, null, 0, 8),
				AccountTabsControl.LookupString(null, 3, 1658868743, null),
				NamedEntry.DecodeString(1292041491, null, 4, 15),
				AccountTabsControl.LookupString(null, 1, 1658868783, null),
				NamedEntry.DecodeString(1292041599, null, 1, 5),
				AccountTabsControl.LookupString(null, 7, 1658868950, null),
				NamedEntry.DecodeString(1292041914, null, 1, 13),
				AccountTabsControl.LookupString(null, 0, 1658868874, null),
				BrokerOrderForm.DecodeString(5, typeof(SymbolCache.FuturesListAppender), 1185400931, 12),
				ComponentHelpers.ResolveCachedString(1714042733, 5, null)), connection))
            {
                cmdSQLite.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs one joined command and then two single commands, in that order. Because it runs
        /// inside the transaction, its writes are kept only if RunSchemaCommands and the commit
        /// also succeed.
        /// </summary>
        private void SeedDefaults()
        {
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(string.Concat(
				AccountTabsControl.LookupString(null, 6, 1658869576, null),
				BrokerOrderForm.DecodeString(0, typeof(ColumnMap), 1185401077, 16),
				BrokerOrderForm.DecodeString(6, typeof(QueryBuilder), 1185401127, 21),
				ComponentHelpers.ResolveCachedString(1714041964, 5, null),
				ComponentHelpers.ResolveCachedString(1714042718, 7, null),
				ComponentHelpers.ResolveCachedString(1714042729, 1, null)), connection))
            {
                cmdSQLite.ExecuteNonQuery();
            }

            using (SQLiteCommand cmdSql = new SQLiteCommand(ComponentHelpers.ResolveCachedString(1714042524, 8, null), connection))
            {
                cmdSql.ExecuteNonQuery();
            }

            using (SQLiteCommand cmdSql = new SQLiteCommand(AccountTabsControl.LookupString(null, 3, 1658869620, null), connection))
            {
                cmdSql.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs one long joined command, then three single commands, one after another. It is the
        /// first step after ExecuteUpdate, ahead of the index and view steps.
        /// </summary>
        private void CreateLookupTables()
        {
            using (SQLiteCommand cmdSQLite = new SQLiteCommand(string.Concat(
				BrokerOrderForm.DecodeString(3, typeof(AccountTabsControl.Marker), 1185401006, 16),
				BrokerOrderForm.DecodeString(2, typeof(OblaRel.OblaRel.SymbolSelectionClosure), 1185401123, 3),
				ComponentHelpers.ResolveCachedString(1714041964, 5, null),
				ComponentHelpers.ResolveCachedString(1714041928, 6, null),
				AccountTabsControl.LookupString(null, 8, 1658869698, null),
				NamedEntry.DecodeString(1292041983, null, 8, 10),
				AccountTabsControl.LookupString(null, 6, 1658869746, null),
				NamedEntry.DecodeString(1292041765, null, 2, 3),
				AccountTabsControl.LookupString(null, 4, 1658869673, null),
				NamedEntry.DecodeString(1292041754, null, 1, 10),
				AccountTabsControl.LookupString(null, 4, 1658869339, null),
				NamedEntry.DecodeString(1292041795, null, 6, 3),
				AccountTabsControl.LookupString(null, 8, 1658869257, null),
				NamedEntry.DecodeString(1292042166, null, 2, 11),
				AccountTabsControl.LookupString(null, 4, 1658869288, null),
				NamedEntry.DecodeString(1292042138, null, 2, 9),
				AccountTabsControl.LookupString(null, 2, 1658869448, null),
				NamedEntry.DecodeString(1292042181, null, 0, 13),
				AccountTabsControl.LookupString(null, 6, 1658869497, null),
				NamedEntry.DecodeString(1292042027, null, 5, 12),
				AccountTabsControl.LookupString(null, 1, 1658869409, null),
				NamedEntry.DecodeString(1292042013, null, 6, 0),
				AccountTabsControl.LookupString(null, 6, 1658868049, null),
				NamedEntry.DecodeString(1292042051, null, 5, 9),
				AccountTabsControl.LookupString(null, 4, 1658868094, null),
				NamedEntry.DecodeString(1292038321, null, 4, 4),
				AccountTabsControl.LookupString(null, 6, 1658868015, null),
				NamedEntry.DecodeString(1292038373, null, 6, 12),
				AccountTabsControl.LookupString(null, 3, 1658868188, null),
				NamedEntry.DecodeString(1292038355, null, 2, 4),
				AccountTabsControl.LookupString(null, 4, 1658868105, null),
				NamedEntry.DecodeString(1292038203, null, 4, 8),
				AccountTabsControl.LookupString(null, 8, 1658868133, null),
				NamedEntry.DecodeString(1292038242, null, 2, 7),
				AccountTabsControl.LookupString(null, 6, 1658867798, null),
				NamedEntry.DecodeString(1292038218, null, 3, 0),
				AccountTabsControl.LookupString(null, 4, 1658867832, null),
				NamedEntry.DecodeString(1292038585, null, 8, 15),
				AccountTabsControl.LookupString(null, 8, 1658867742, null),
				NamedEntry.DecodeString(1292038551, null, 7, 8),
				AccountTabsControl.LookupString(null, 7, 1658867907, null),
				NamedEntry.DecodeString(1292038597, null, 1, 4),
				AccountTabsControl.LookupString(null, 8, 1658867950, null),
				NamedEntry.DecodeString(1292038451, null, 4, 7),
				ComponentHelpers.ResolveCachedString(1714042826, 1, null),
				NamedEntry.DecodeString(1292038506, null, 7, 9),
				AccountTabsControl.LookupString(null, 1, 1658867861, null),
				NamedEntry.DecodeString(1292038491, null, 8, 3),
				AccountTabsControl.LookupString(null, 8, 1658868552, null),
				NamedEntry.DecodeString(1292038847, null, 1, 9),
				AccountTabsControl.LookupString(null, 8, 1658868604, null),
				NamedEntry.DecodeString(1292038888, null, 1, 0),
				AccountTabsControl.LookupString(null, 2, 1658868527, null),
				BrokerOrderForm.DecodeString(7, typeof(OblaRel.OblaRel.MinTickCalculator), 1185400929, 10),
				ComponentHelpers.ResolveCachedString(1714042735, 7, null)), connection))
            {
                // The joined text is run as one statement batch. A failure here stops the step
                // before the three single commands below.
                cmdSQLite.ExecuteNonQuery();
            }

            using (SQLiteCommand cmdSql = new SQLiteCommand(NamedEntry.DecodeString(1292038877, null, 3, 4), connection))
            {
                cmdSql.ExecuteNonQuery();
            }

            using (SQLiteCommand cmdSql = new SQLiteCommand(ComponentHelpers.ResolveCachedString(1714042424, 3, null), connection))
            {
                cmdSql.ExecuteNonQuery();
            }

            using (SQLiteCommand cmdSql = new SQLiteCommand(AccountTabsControl.LookupString(null, 3, 1658868700, null), connection))
            {
                cmdSql.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
