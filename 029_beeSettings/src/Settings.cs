/*
 * Keeps application settings as string key/value pairs in a process-wide in-memory cache backed by
 * a SQLite database. Creating the single instance opens the database once to run the table setup
 * statements and fill the cache, then closes it. Setters update the cache at once and queue the
 * change in a pending map, restarting a one-shot ten-second timer. When the timer fires, or on
 * Flush or Dispose, the pending entries are written in one transaction over a freshly opened
 * connection. Typed getters read the cached text and parse it, falling back to the caller's
 * default.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using zalneBex;

// ReSharper disable once CheckNamespace
namespace beeSettings
{
    public partial class Settings : IDisposable
    {
        /// <summary>
        /// Cache shared by all code through static storage; every read is served from here, so it
        /// must be filled before lookups can succeed.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Changes not yet written to the database; a later set of the same key replaces the queued
        /// value, so only the latest one is written.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> _pending = new ConcurrentDictionary<string, string>();
        private static Settings _instance = null;
        /// <summary>
        /// Created disabled with infinite due time and period; each setter arms it for one shot, so
        /// it fires only after ten quiet seconds.
        /// </summary>
        private Timer _flushTimer;

        /// <summary>
        /// Created lazily on first access; the constructor's database work runs at that moment.
        /// </summary>
        internal static Settings Instance
        {
            get
            {
                if (_instance is null)
                    _instance = new Settings();
                return _instance;
            }
        }


        /// <summary>
        /// Disposing writes any pending changes and empties the cache; the next Instance access
        /// builds a new object and reloads from the database.
        /// </summary>
        public static void Terminate()
        {
            if (_instance is null)
                return;
            _instance.Dispose(); _instance = null;
        }


        private Iceberg.Strategy.Montecarlo.Ⴃ _disposeState = new Iceberg.Strategy.Montecarlo.Ⴃ();


        /// <summary>
        /// The connection is opened only for its side effects in OpenConnection (table setup and
        /// cache load) and closed straight away; Flush opens its own.
        /// </summary>
        private Settings()
        {
            SQLiteConnection connection = null;
            try { connection = OpenConnection(); }
            finally
            {
                try { CloseConnection(ref connection); }
                catch (Exception e) { Iceberg.Chain.Error<Exception, Logger>(brameDor.Window.GetMain(976, 924), e, 11, 54); }
            }
            _flushTimer = new Timer(OnFlushTimer, null, -1, -1);
        }

        /// <summary>
        /// Returns early once _disposeState has been marked, so repeated Dispose calls do not flush
        /// or clear twice.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposeState.Ⴗ)
                return;
            if (disposing)
            {
                // The timer is stopped before the final flush so its callback cannot start another
                // flush during teardown.
                _flushTimer?.Dispose();
                _flushTimer = null;
                // Writes whatever the setters queued before the cache is cleared, so recent
                // changes reach the database.
                Flush();
                _values.Clear();
            }
            _disposeState.Ⴗ = true;
        }

        public void Dispose() => Dispose(true);


        /// <summary>
        /// Returns an open connection with tables set up and the cache loaded, or null if opening
        /// or setup throws, since CloseConnection nulls the variable through ref.
        /// </summary>
        private static SQLiteConnection OpenConnection()
        {
            SQLiteConnection connection = null;
            try
            {
                string path = Fendetix.Ⴄ<string, string>(brameDor.ManualOrders.GetAppData(606, 590), Watchlist.Ⴀ(0, null, 2, 742880301), 'ͼ', 'ͺ');
                connection = new SQLiteConnection(string.Format(Watchlist.Ⴀ(7, null, 8, 742880275), path));
                if (connection is null)
                    return null;
                connection.Open();
                // A connection that did not reach the Open state is disposed and reported as null
                // instead of being returned half-open.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Dispose();
                    return null;
                }
                // Setup must run before loading so the read query finds its table on a new
                // database.
                CreateTables(connection);
                LoadValues(connection);
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
                CloseConnection(ref connection);
            }
            return connection;
        }

        /// <summary>
        /// Takes the variable by ref so callers see null afterwards, which also lets a second close
        /// become a no-op.
        /// </summary>
        private static void CloseConnection(ref SQLiteConnection connection)
        {
            try
            {
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Open)
                        connection.Close();
                    connection.Dispose();
                    connection = null;
                }
            }
            catch (Exception e) { Logger.Main.Error(e); }
        }

        /// <summary>
        /// Runs two commands on their own, then a group of statements inside one transaction so the
        /// group either all applies or is rolled back together.
        /// </summary>
        private static void CreateTables(SQLiteConnection connection)
        {
            if (connection is null || connection.State != ConnectionState.Open)
                return;
            using (var cmd = new SQLiteCommand(Watchlist.Ⴗ(2, 1675985495, 4, 7L), connection))
                cmd.ExecuteNonQuery();
            using (var cmd = new SQLiteCommand(Watchlist.Ⴗ(7, 1675985457, 5, 3L), connection))
                cmd.ExecuteNonQuery();

            var statements = new List<string>
            {
                Watchlist.Ⴗ(6, 1675985436, 3, 9L),
                Watchlist.Ⴀ(2, null, 14, 742880355),
                Watchlist.Ⴗ(4, 1675988225, 27, 7L),
                Watchlist.Ⴀ(3, null, 15, 742880391)
            };
            // The last statement is assembled through several successive Fendetix.Ⴄ calls before
            // joining the transactional group.
            string query = Watchlist.Ⴀ(4, null, 7, 742880542);
            query = Fendetix.Ⴄ<string, string>(query, Watchlist.Ⴗ(0, 1675988365, 21, 6L), 'Ȩ', 'ȯ');
            query = Fendetix.Ⴄ<string, string>(query, Watchlist.Ⴗ(5, 1675988081, 31, 14L), 'ŧ', 'Š');
            query = Fendetix.Ⴄ<string, string>(query, Watchlist.Ⴗ(8, 1675988041, 8, 6L), 'ɷ', 'ɰ');
            query = Fendetix.Ⴄ<string, string>(query, Watchlist.Ⴗ(6, 1675988002, 25, 9L), 'ˬ', '˫');
            query = Fendetix.Ⴄ<string, string>(query, Watchlist.Ⴗ(1, 1675987975, 30, 11L), 'ː', '˗');
            query = Fendetix.Ⴄ<string, string>(query, Watchlist.Ⴗ(1, 1675988189, 0, 9L), '̏', '̈');
            query = Fendetix.Ⴄ<string, string>(query, Watchlist.Ⴗ(1, 1675988096, 14, 12L), 'ʰ', 'ʷ');
            statements.Add(query);

            using (var transaction = connection.BeginTransaction())
            {
                try
                {
                    foreach (string sql in statements)
                        using (var cmd = new SQLiteCommand(sql, connection))
                            cmd.ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    // A failure rolls back the whole group and is logged, not thrown, so
                    // construction still continues with whatever tables exist.
                    transaction.Rollback();
                    Logger.Main.Error(e);
                }
            }
        }

        /// <summary>
        /// Fills the cache from the first two columns of each row read as strings; it skips the
        /// query when the cache already holds entries, so it loads at most once while the cache is
        /// non-empty.
        /// </summary>
        private static void LoadValues(SQLiteConnection connection)
        {
            if (connection is null || connection.State != ConnectionState.Open)
                return;
            try
            {
                if (_values != null && _values.Count > 0)
                    return;
                _values.Clear();
                using (var cmd = new SQLiteCommand(Watchlist.Ⴀ(4, null, 10, 742880616), connection))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string key = reader.GetString(0);
                        string value = reader.GetString(1);
                        // If a key appears in more than one row, the last row read wins.
                        _values.AddOrUpdate(key, value, (k, v) => value);
                    }
                    reader.Close();
                }
            }
            catch (Exception e) { Logger.Main.Error(e); }
        }


        /// <summary>
        /// Disarms the timer first so a setter call during the write starts a fresh ten-second wait
        /// for the next flush.
        /// </summary>
        private void OnFlushTimer(object state) { { this._flushTimer?.Change(-1, -1); } Flush(); }

        public void Flush()
        {
            Dictionary<string, string> pending = null;

            // Copy and clear happen under the same lock the setters use, so a value queued between
            // the two steps cannot be dropped unseen.
            lock (_pending)
            {
                if (_pending.Count > 0) pending = new Dictionary<string, string>(_pending);
                _pending.Clear();
            }

            // Nothing queued means no connection is opened at all.
            if (pending is null || pending.Count < 1)
                return;

            SQLiteConnection connection = null;
            try
            {
                // OpenConnection also runs table setup and, if the cache is empty, reloads it
                // before the writes.
                connection = OpenConnection();
                if (connection is null || connection.State != ConnectionState.Open)
                    return;
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        using (var cmd = new SQLiteCommand(Watchlist.Ⴀ(3, null, 5, 742880577), connection))
                        {
                            foreach (var item in pending)
                            {
                                if (string.IsNullOrEmpty(item.Key))
                                    continue;
                                // Refreshes the cache too, since Dispose and Terminate may have
                                // cleared it since the value was set.
                                _values.AddOrUpdate(item.Key, item.Value, (k, v) => item.Value);
                                // The same command is reused per entry, so parameters from the
                                // previous row must be removed before adding the new pair.
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(new SQLiteParameter(Watchlist.Ⴀ(0, null, 9, 742880754), DbType.String) { Value = item.Key });
                                cmd.Parameters.Add(new SQLiteParameter(Watchlist.Ⴀ(3, null, 12, 742880745), DbType.String) { Value = item.Value });
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // All entries commit together; on an exception none of this batch is kept
                        // and the error is logged.
                        transaction.Commit();
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();
                        Logger.Main.Error(e);
                    }
                }
            }
            finally
            {
                try { CloseConnection(ref connection); }
                catch (Exception e) { Logger.Main.Error(e); }
            }
        }


        /// <summary>
        /// Empty or null keys are ignored. The cache changes immediately, so GetString sees the new
        /// value before it is persisted.
        /// </summary>
        internal void SetString(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            _values.AddOrUpdate(key, value, (k, v) => value);
            // Locked against Flush's copy-and-clear, not for the dictionary itself, which is
            // already thread-safe per call.
            lock (_pending)
                _pending.AddOrUpdate(key, value, (k, v) => value);
            // Restarts the one-shot countdown; five sets one second apart produce a single write
            // ten seconds after the last.
            _flushTimer?.Change(10000, -1);
        }

        internal void SetBool(string key, bool value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            // Stores the flag as text that GetBool reads back by integer parsing.
            string text = value ? Watchlist.Ⴀ(6, null, 3, 742880739) : Watchlist.Ⴀ(2, null, 15, 742880739);
            _values.AddOrUpdate(key, text, (k, v) => text);
            lock (_pending)
                _pending.AddOrUpdate(key, text, (k, v) => text);
            _flushTimer?.Change(10000, -1);
        }

        internal void SetInt(string key, int value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            string text = value.ToString();
            _values.AddOrUpdate(key, text, (k, v) => text);
            lock (_pending)
                _pending.AddOrUpdate(key, text, (k, v) => text);
            _flushTimer?.Change(10000, -1);
        }

        internal void SetDouble(string key, double value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            // Formats with the provider returned by Watchlist.GetInvariantCulture rather than the
            // thread's current culture.
            string text = value.ToString((IFormatProvider)Watchlist.GetInvariantCulture(279, 366));
            _values.AddOrUpdate(key, text, (k, v) => text);
            lock (_pending)
                _pending.AddOrUpdate(key, text, (k, v) => text);
            _flushTimer?.Change(10000, -1);
        }


        /// <summary>
        /// An empty key returns defaultValue without touching the cache.
        /// </summary>
        internal string GetString(string key, string defaultValue = "")
        {
            if (string.IsNullOrEmpty(key))
                return defaultValue;
            // An empty cache triggers a reload by opening and closing a connection, since
            // OpenConnection loads values as a side effect.
            if (_values is null || _values.Count < 1)
            {
                SQLiteConnection connection = null;
                try { connection = OpenConnection(); }
                finally
                {
                    try { CloseConnection(ref connection); }
                    catch (Exception e) { Iceberg.Chain.Error<Exception, Logger>(brameDor.Window.GetMain(134, 202), e, 259, 318); }
                }
            }
            string value;
            return _values.TryGetValue(key, out value) ? value : defaultValue;
        }


        internal bool GetBool(string key, bool defaultValue = false)
        {
            // The default passed down is text chosen by defaultValue, so a missing key parses to
            // the same answer the caller asked for.
            string text = GetString(key, defaultValue ? Watchlist.Ⴀ(1, null, 1, 742880740) : Watchlist.Ⴀ(5, null, 1, 742880740));
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            int value;
            // Any integer other than zero is true: "5" gives true, "0" gives false, and unparsable
            // text like "yes" gives defaultValue.
            return int.TryParse(text, out value) ? value != 0 : defaultValue;
        }

        internal int GetInt(string key, int defaultValue = 0)
        {
            string text = GetString(key, defaultValue.ToString());
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            int value;
            // "42" yields 42, while "4.2" or "abc" fail int.TryParse and yield defaultValue.
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        internal double GetDouble(string key, double defaultValue = .0)
        {
            string text = GetString(key, defaultValue.ToString());
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            double value = Iceberg.Search.Ⴄ<object>(text, 396, 431);
            // A NaN result from the conversion above is treated as unreadable and replaced by
            // defaultValue.
            return double.IsNaN(value) ? defaultValue : value;
        }
    }
}
