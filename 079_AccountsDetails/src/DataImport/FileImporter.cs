/*
 * Opens a SQLite database file in the given application directory and builds its schema in one
 * transaction. The constructor notes whether the file existed before opening the connection. It
 * then runs InitializeDatabase, and calls BeginProcessing with the same directory only when the
 * file is new. InitializeDatabase runs one statement on its own, then the init script, indexes,
 * tables, views, triggers and maintenance steps in that order, so a failure in any of those steps
 * rolls all of them back. Dispose releases the connection at most once, using the Disposed flag in
 * the per-instance settings object.
 */
using OblaRel.Properties;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.SQLite;
using System.IO;
using calneVo;
using zalneBex;

namespace DataImport
{
    internal sealed partial class FileImporter : IDisposable
    {
        private static readonly char[] Delimiters;
        private static readonly char[] TrimChars;

        /// <summary>
        /// The one connection that every schema command uses. ReleaseConnection sets it to null
        /// after disposing it, so code that reads it after Dispose sees null rather than a disposed
        /// object.
        /// </summary>
        private SQLiteConnection connection;
        private readonly ThreadSafeBool busy;
        /// <summary>
        /// Starts empty for each importer; ConcurrentDictionary lets several threads read and add
        /// entries without an outside lock.
        /// </summary>
        private readonly ConcurrentDictionary<string, double> priceCache;
        /// <summary>
        /// Created for each importer; its Disposed flag makes ReleaseConnection do its cleanup at
        /// most once.
        /// </summary>
        private Resources.ResourceSettings settings;

        public FileImporter(string app)
        {
            settings = new Resources.ResourceSettings();
            busy = new ThreadSafeBool(false);
            priceCache = new ConcurrentDictionary<string, double>();
            // The database path is the app directory joined with a fixed file name, so each
            // application directory gets its own database file.
            var text = Path.Combine(app, AccountTabsControl.DecodeString(6, app, 1774447256, 5));
            // Checked before Open because opening a SQLite connection can create the file. If this
            // were checked afterwards, a newly created file would look like an existing one and
            // BeginProcessing would be skipped.
            var flag = !File.Exists(text);
            // The path is inserted into a fixed connection string format.
            var text2 = string.Format(OblaRel.frmMIFID2.DecodeString(30, 3, 375724361), text);
            connection = new SQLiteConnection(text2);
            connection.Open();
            // Schema setup runs only if Open left the connection open; otherwise the constructor
            // returns without using the database.
            if (connection.State == ConnectionState.Open)
            {
                InitializeDatabase();
                // Only a file that did not exist before is filled by BeginProcessing. For example,
                // on the first run there is no file, flag is true and processing starts; on the
                // next run the file exists, flag is false, and its contents are reused.
                if (flag)
                {
                    BeginProcessing(app);
                }
            }
        }

        /// <summary>
        /// When always is true and the connection exists, this closes it if open, disposes it and
        /// clears the field. When always is false, it only marks the importer disposed and leaves
        /// the connection as it is. In both cases later calls do nothing, because settings.Disposed
        /// is checked first.
        /// </summary>
        protected void ReleaseConnection(bool always)
        {
            if (!settings.Disposed)
            {
                if (always && connection != null)
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                    // Dispose runs even when the state was not Open, so a connection that is
                    // already closed or broken is still released.
                    connection.Dispose();
                    connection = null;
                }
                settings.Disposed = true;
            }
        }

        /// <summary>
        /// Calling Dispose more than once does no harm: later calls find settings.Disposed already
        /// true and return.
        /// </summary>
        public void Dispose() => ReleaseConnection(always: true);

        private void InitializeDatabase()
        {
            // This statement runs before the transaction begins, so the rollback below does not
            // undo it. An exception from it is not caught by the handler below.
            var obj = new SQLiteCommand(Resources.DecodeString(null, '\u0086', 1, 211913500), connection);
            try
            {
                obj.ExecuteNonQuery();
            }
            finally
            {
                obj.Dispose();
            }
            // Every helper below runs its commands on this connection, and SQLite keeps one
            // transaction per connection. So all of them commit or roll back together, even though
            // no command sets its Transaction property.
            var transaction = connection.BeginTransaction();
            try
            {
                // The steps run in this fixed order. A statement that depends on an object created
                // by a later step would fail, and the whole setup would be rolled back.
                ExecuteInitScript();
                CreateIndexes();
                CreateTables();
                CreateViews();
                CreateTriggers();
                ExecuteMaintenance();
                transaction.Commit();
            }
            catch (Exception ex0)
            {
                // Rollback undoes every step of this run that had already succeeded, so the file
                // does not keep a half-built schema from it.
                transaction.Rollback();
                Logger.DFZenvirel.Error(ex0);
                // Without its schema the database is not used: the connection is closed, so
                // BeginProcessing and the lookups find it not open and do nothing.
                connection.Close();
            }
        }

        private void CreateTables()
        {
            // The command text is one string joined from fourteen fragments; a single
            // ExecuteNonQuery runs every statement the text contains.
            var obj = new SQLiteCommand(string.Concat(new[]
            {
                OblaRel.frmMIFID2.DecodeString(3, 6, 375724459),
                OrderEntryPanel.DecodeString(679495225, 0, typeof(SymbolSelectionForm.CategoryFilterContext)),
                Resources.DecodeString(null, 'í', 8, 211913514),
                OrderEntryPanel.DecodeString(679495192, 6, typeof(MarketOrderForm)),
                Resources.DecodeString(null, '\u0082', 5, 211912900),
                OrderEntryPanel.DecodeString(679495407, 7, typeof(SymbolCache.FuturesRecord)),
                Resources.DecodeString(null, ']', 1, 211912929),
                OrderEntryPanel.DecodeString(679495372, 5, typeof(OblaRel.OblaRel.SymbolFieldKey)),
                Resources.DecodeString(null, '¹', 7, 211912850),
                OrderEntryPanel.DecodeString(679495325, 6, typeof(OblaRel.OblaRel.SymbolValueKey)),
                Resources.DecodeString(null, 'ü', 4, 211912769),
                OrderEntryPanel.DecodeString(679495017, 0, typeof(OblaRel.OblaRel.SymbolDescriptionKey)),
                Resources.DecodeString(null, 'o', 7, 211912814),
                OrderEntryPanel.DecodeString(679494970, 2, typeof(SettingsHelper.MultiSelectSetter))
            }), connection);
            // The try/finally disposes the command even when execution throws. The exception still
            // reaches InitializeDatabase, which rolls back and logs it.
            try
            {
                obj.ExecuteNonQuery();
            }
            finally
            {
                obj.Dispose();
            }
            // This second statement runs only if the first one succeeded, because an exception
            // above skips it.
            var obj2 = new SQLiteCommand(Resources.DecodeString(null, '\u008E', 5, 211912745), connection);
            try
            {
                obj2.ExecuteNonQuery();
            }
            finally
            {
                obj2.Dispose();
            }
        }

        private void CreateViews()
        {
            // The view text is joined from fourteen fragments and run as one command.
            // InitializeDatabase calls this after CreateTables and before CreateTriggers.
            var obj = new SQLiteCommand(string.Concat(new[]
            {
                OrderEntryPanel.DecodeString(679494971, 4, typeof(SymbolGridControl)),
                Resources.DecodeString(null, 'M', 4, 211913510),
                OrderEntryPanel.DecodeString(679495229, 4, typeof(OcoOrderGroup)),
                AccountTabsControl.DecodeString(17, null, 1774445945, 8),
                OblaRel.frmMIFID2.DecodeString(10, 8, 375724441),
                AccountTabsControl.DecodeString(15, null, 1774445906, 7),
                OblaRel.frmMIFID2.DecodeString(12, 2, 375724485),
                AccountTabsControl.DecodeString(15, null, 1774445867, 8),
                OblaRel.frmMIFID2.DecodeString(18, 7, 375724585),
                AccountTabsControl.DecodeString(19, null, 1774445832, 0),
                OblaRel.frmMIFID2.DecodeString(20, 2, 375724641),
                AccountTabsControl.DecodeString(21, null, 1774446022, 1),
                Resources.DecodeString(null, 'É', 0, 211912809),
                OrderEntryPanel.DecodeString(679494968, 0, typeof(OblaRel.OblaRel))
            }), connection);
            try
            {
                obj.ExecuteNonQuery();
            }
            finally
            {
                obj.Dispose();
            }
        }

        private void CreateTriggers()
        {
            // The first trigger command is joined from six fragments. The two commands after it
            // run separately, each only if the one before it succeeded.
            var obj = new SQLiteCommand(string.Concat(new[]
            {
                AccountTabsControl.DecodeString(17, null, 1774445963, 8),
                Resources.DecodeString(null, 'f', 6, 211913200),
                Resources.DecodeString(null, '\n', 5, 211913511),
                OrderEntryPanel.DecodeString(679495217, 8, typeof(FileImporter.OptionCalcRow)),
                OrderEntryPanel.DecodeString(679494922, 3, typeof(SymbolCache)),
                OrderEntryPanel.DecodeString(679494975, 7, typeof(SymbolCache.OptionRecord))
            }), connection);
            try
            {
                obj.ExecuteNonQuery();
            }
            finally
            {
                obj.Dispose();
            }
            // Runs on its own command object, disposed in its own finally block, so a failure here
            // leaves the first trigger command already disposed.
            var obj2 = new SQLiteCommand(OrderEntryPanel.DecodeString(679495105, 5, typeof(StrategyOrderEditor)), connection);
            try
            {
                obj2.ExecuteNonQuery();
            }
            finally
            {
                obj2.Dispose();
            }
            var obj3 = new SQLiteCommand(AccountTabsControl.DecodeString(13, null, 1774445677, 7), connection);
            try
            {
                obj3.ExecuteNonQuery();
            }
            finally
            {
                obj3.Dispose();
            }
        }

        /// <summary>
        /// Builds the longest statement of the schema from joined fragments, then runs three single
        /// statements. InitializeDatabase calls this right after the init script and before
        /// CreateTables.
        /// </summary>
        private void CreateIndexes()
        {
            var obj = new SQLiteCommand(string.Concat(new[]
            {
                Resources.DecodeString(null, 'ù', 6, 211913128),
                Resources.DecodeString(null, 'º', 6, 211913508),
                OrderEntryPanel.DecodeString(679495231, 6, typeof(SettingsHelper.MultiSelectSetter)),
                OrderEntryPanel.DecodeString(679495195, 5, typeof(OblaRel.OblaRel.SymbolRootKey)),
                AccountTabsControl.DecodeString(0, null, 1774445573, 2),
                OblaRel.frmMIFID2.DecodeString(28, 2, 375724709),
                AccountTabsControl.DecodeString(26, null, 1774445793, 4),
                OblaRel.frmMIFID2.DecodeString(24, 2, 375724693),
                AccountTabsControl.DecodeString(17, null, 1774445754, 6),
                OblaRel.frmMIFID2.DecodeString(11, 5, 375724742),
                AccountTabsControl.DecodeString(13, null, 1774446455, 5),
                OblaRel.frmMIFID2.DecodeString(6, 8, 375724833),
                AccountTabsControl.DecodeString(27, null, 1774446427, 3),
                OblaRel.frmMIFID2.DecodeString(30, 0, 375724824),
                AccountTabsControl.DecodeString(6, null, 1774446395, 6),
                OblaRel.frmMIFID2.DecodeString(0, 0, 375724868),
                AccountTabsControl.DecodeString(25, null, 1774446336, 7),
                OblaRel.frmMIFID2.DecodeString(3, 0, 375724969),
                AccountTabsControl.DecodeString(9, null, 1774446546, 0),
                OblaRel.frmMIFID2.DecodeString(19, 6, 375724952),
                AccountTabsControl.DecodeString(0, null, 1774446513, 8),
                OblaRel.frmMIFID2.DecodeString(17, 0, 375724995),
                AccountTabsControl.DecodeString(2, null, 1774446476, 6),
                OblaRel.frmMIFID2.DecodeString(18, 4, 375723058),
                AccountTabsControl.DecodeString(1, null, 1774446162, 5),
                OblaRel.frmMIFID2.DecodeString(1, 1, 375723032),
                AccountTabsControl.DecodeString(15, null, 1774446118, 6),
                OblaRel.frmMIFID2.DecodeString(7, 6, 375723085),
                AccountTabsControl.DecodeString(16, null, 1774446322, 0),
                OblaRel.frmMIFID2.DecodeString(29, 2, 375723199),
                AccountTabsControl.DecodeString(21, null, 1774446302, 2),
                OblaRel.frmMIFID2.DecodeString(3, 8, 375723239),
                AccountTabsControl.DecodeString(7, null, 1774446260, 8),
                OblaRel.frmMIFID2.DecodeString(23, 0, 375723212),
                AccountTabsControl.DecodeString(3, null, 1774446222, 7),
                OblaRel.frmMIFID2.DecodeString(12, 6, 375723315),
                AccountTabsControl.DecodeString(31, null, 1774444906, 7),
                OblaRel.frmMIFID2.DecodeString(19, 3, 375723294),
                AccountTabsControl.DecodeString(10, null, 1774444872, 3),
                OblaRel.frmMIFID2.DecodeString(10, 3, 375723391),
                AccountTabsControl.DecodeString(17, null, 1774444822, 3),
                OblaRel.frmMIFID2.DecodeString(22, 3, 375723435),
                AccountTabsControl.DecodeString(31, null, 1774445051, 0),
                OblaRel.frmMIFID2.DecodeString(11, 2, 375723493),
                OrderEntryPanel.DecodeString(679495323, 0, typeof(SymbolGridControl.EventBindings)),
                OblaRel.frmMIFID2.DecodeString(16, 0, 375723473),
                AccountTabsControl.DecodeString(24, null, 1774445005, 8),
                OblaRel.frmMIFID2.DecodeString(7, 2, 375723577),
                AccountTabsControl.DecodeString(31, null, 1774444953, 0),
                OblaRel.frmMIFID2.DecodeString(16, 5, 375723627),
                AccountTabsControl.DecodeString(25, null, 1774444645, 0),
                OblaRel.frmMIFID2.DecodeString(15, 6, 375723603),
                AccountTabsControl.DecodeString(24, null, 1774444607, 3),
                Resources.DecodeString(null, 'µ', 1, 211912808),
                OrderEntryPanel.DecodeString(679494968, 0, typeof(AccountTabsControl))
            }), connection);
            try
            {
                // All the joined index fragments run in this one call; if any statement in them
                // fails, the rest of this method is skipped.
                obj.ExecuteNonQuery();
            }
            finally
            {
                obj.Dispose();
            }
            // The three commands below each run only if every earlier command in this method
            // succeeded.
            var obj2 = new SQLiteCommand(OblaRel.frmMIFID2.DecodeString(23, 8, 375723654), connection);
            try
            {
                obj2.ExecuteNonQuery();
            }
            finally
            {
                obj2.Dispose();
            }
            var obj3 = new SQLiteCommand(OrderEntryPanel.DecodeString(679494763, 0, typeof(TickRecord)), connection);
            try
            {
                obj3.ExecuteNonQuery();
            }
            finally
            {
                obj3.Dispose();
            }
            // The last index statement; a failure here also reaches the rollback in
            // InitializeDatabase, which undoes the indexes created above.
            var obj4 = new SQLiteCommand(AccountTabsControl.DecodeString(23, null, 1774444791, 5), connection);
            try
            {
                obj4.ExecuteNonQuery();
            }
            finally
            {
                obj4.Dispose();
            }
        }
    }
}
