/*
 * Keeps one reference-counted SQLite store per symbol key for market depth snapshots.
 * ApplyMarketDepth copies each snapshot into a SeriesBuffer and queues it, and Flush later writes
 * the queue in one transaction. Open2 builds the key from the indicator's symbol selection, shares
 * one instance per key through a static dictionary and opens the connection for the first holder;
 * Release counts holders down and closes the store at zero. A static timer, created when Open2
 * finds the dictionary empty, flushes every instance not yet disposed every 30 seconds on a
 * background thread, and is disposed once the dictionary empties. LoadPages reads the stored rows
 * back as buffers in ascending time order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace Charting
{
    /// <summary>
    ///     Per-symbol SQLite store for market depth snapshots
    /// </summary>
    internal sealed class PageCache : IDisposable
    {
        /// <summary>
        /// Shared map from symbol key to instance. Its count decides when Open2 creates the timer
        /// and when Release disposes it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, PageCache> instances = new ConcurrentDictionary<string, PageCache>();
        /// <summary>
        /// One timer serves all instances. It is null whenever no instance is registered.
        /// </summary>
        private static Timer flushTimer;
        private SQLiteConnection connection;
        /// <summary>
        /// Number of Open2 callers holding this instance. It starts at 1 in the constructor, the
        /// AddOrUpdate update path raises it, and Release lowers it.
        /// </summary>
        private int refCount;
        /// <summary>
        /// Set by Dispose so the timer pass skips an instance whose connection is already closed.
        /// </summary>
        private bool isDisposed;
        /// <summary>
        /// Buffers built by ApplyMarketDepth that wait for Flush. A concurrent queue lets callers
        /// enqueue while the timer thread dequeues.
        /// </summary>
        private readonly ConcurrentQueue<SeriesBuffer> pending;
        /// <summary>
        /// Its Text holds the symbol key. OpenConnection builds the database file name from it, and
        /// Release uses it to remove the dictionary entry.
        /// </summary>
        private ChartStateRecord.Annotation annotation;
        private static void OnTimer(object state)
        {
            // The timer is stopped while the worker thread runs, so a slow flush never overlaps
            // the next tick. The finally block restarts it at 30 seconds. A timer that Release
            // has already disposed is ignored.
            try
            {
                flushTimer?.Change(-1, -1);
            }
            catch (ObjectDisposedException)
            {
            }
            new Thread(() =>
            {
                try
                {
                    // Works on a point-in-time copy, so entries that Open2 or Release add or
                    // remove during the pass do not change which instances are visited.
                    Dictionary<string, PageCache> dictionary = new Dictionary<string, PageCache>(instances);
                    foreach (var value in dictionary)
                    {
                        // An instance can be disposed between the copy and this check. Flush also
                        // returns early once the connection is gone.
                        if (value.Value != null && !value.Value.isDisposed)
                        {
                            value.Value.Flush();
                        }
                    }
                }
                finally
                {
                    try
                    {
                        flushTimer?.Change(30000, 30000);
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            })
            {
                // A background thread does not keep the process alive at exit. Lowest priority
                // keeps the disk writes behind chart work.
                Priority = ThreadPriority.Lowest,
                IsBackground = true,
                Name = TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(StockChartControl.BarHolder), 5, 1772198778)
            }.Start();
        }
        /// <summary>
        /// Returns null when the indicator, its GetSecondaryColor result or that result's
        /// SymbolSelection is null. The timer is created before the first entry is added, while the
        /// dictionary is still empty.
        /// </summary>
        public static PageCache Open2(AverageTrueRangeIndicator indicator)
        {
            SymbolSelection selection = indicator?.GetSecondaryColor()?.SymbolSelection;
            if (selection == null)
            {
                return null;
            }

            if (instances.Count == 0)
            {
                flushTimer = new Timer(OnTimer, null, 30000, 30000);
            }

            // The same selection yields the same key, so every indicator on one symbol shares one
            // store.
            string key = DrawingTool.GetSymbolIdentifier(indicator.GetSecondaryColor().SymbolSelection, 151, 196);

            // For a new key, the eagerly built PageCache with refCount 1 is stored. For an
            // existing key, the lambda's second parameter is the stored instance: its count is
            // raised and its queue flushed. A null entry is replaced with a fresh instance.
            var storage = instances.AddOrUpdate(key, new PageCache(key), (string existingKey, PageCache addValue) =>
            {
                if (addValue == null)
                {
                    return new PageCache(key);
                }

                addValue.refCount++;
                addValue.Flush();
                return addValue;
            });

            // Only a holder count of exactly 1 opens the connection. For example, the first Open2
            // gets 1 and opens the file; a second Open2 gets 2 and reuses the open connection.
            if (storage.refCount == 1)
            {
                storage.OpenConnection();
            }

            return storage;
        }
        /// <summary>
        /// A null cache is ignored. When the count drops below 1, Dispose closes the connection,
        /// which first flushes the queue, and the entry is removed under its key. The timer goes
        /// away once no entries remain.
        /// </summary>
        public static void Release(PageCache cache)
        {
            if (cache != null)
            {
                cache.refCount--;
                if (cache.refCount < 1)
                {
                    cache.Dispose();

                    // The removal key is annotation.Text, the same string Open2 used when adding
                    // the entry.
                    if (instances.TryRemove(cache.annotation.Text, out PageCache value))
                    {
                        value?.Dispose();
                    }
                }

                if (instances.Count == 0)
                {
                    flushTimer?.Dispose();
                    flushTimer = null;
                }
            }
        }
        /// <summary>
        /// Opens no connection; Open2 opens it for the first holder.
        /// </summary>
        private PageCache(string key)
        {
            annotation = new ChartStateRecord.Annotation();
            refCount = 1;
            annotation.Text = key;
            pending = new ConcurrentQueue<SeriesBuffer>();
        }
        /// <summary>
        /// CloseConnection writes pending buffers before closing. Setting the flag afterwards lets
        /// a timer pass that is already running still see the instance as live.
        /// </summary>
        public void Dispose()
        {
            CloseConnection();
            isDisposed = true;
        }
        /// <summary>
        /// Returns null for a null depth, a row count below 1, or missing bid or ask dictionaries.
        /// The same buffer object is both queued and returned, so changes the caller makes before
        /// the next Flush are written too.
        /// </summary>
        public SeriesBuffer ApplyMarketDepth(MarketDepth depth)
        {
            if (depth == null)
            {
                return null;
            }

            if (SeriesBuffer.GetRowCount(depth, '\u0233', 560) < 1)
            {
                return null;
            }

            if (depth.BidOrders == null)
            {
                return null;
            }

            if (depth.AskOrders == null)
            {
                return null;
            }

            SeriesBuffer buffer = new SeriesBuffer();
            buffer.Resize(SeriesBuffer.GetRowCount(depth, '\u0324', 807));
            buffer.ResetEntries();
            // Level i of the bids fills GetEntries and level i of the asks fills GetSnapshot. A
            // missing index leaves the out variable null, and that null is passed to UpdateFrom as
            // is.
            for (int i = 0; i < SeriesBuffer.GetRowCount(depth, '\u01E2', 481); i++)
            {
                MarketDepthItem bid = null;
                MarketDepthItem ask = null;
                depth.BidOrders.TryGetValue(i, out bid);
                depth.AskOrders.TryGetValue(i, out ask);
                buffer.GetEntries()[i].UpdateFrom(bid);
                buffer.GetSnapshot()[i].UpdateFrom(ask);
            }

            pending.Enqueue(buffer);
            return buffer;
        }
        /// <summary>
        /// Returns null when the connection is not open or any read fails. Rows are grouped by
        /// their Time column into one buffer per timestamp, and the SortedDictionary orders the
        /// buffers by ascending time. For example, six rows at T2 and six at T1 give two buffers,
        /// with T1 first.
        /// </summary>
        public List<SeriesBuffer> LoadPages()
        {
            try
            {
                if (connection == null || connection.State != System.Data.ConnectionState.Open)
                {
                    return null;
                }

                SortedDictionary<DateTime, SeriesBuffer> sortedDictionary = new SortedDictionary<DateTime, SeriesBuffer>();
                using (DbCommand dbCommand = new SQLiteCommand("SELECT * FROM Depths", connection))
                {
                    using (SQLiteDataReader reader = (SQLiteDataReader)dbCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 0 holds the UTC ticks that Flush wrote, so the kind is
                            // restored as Utc.
                            DateTime key = DateTime.SpecifyKind(new DateTime(reader.GetInt64(0)), DateTimeKind.Utc);
                            // Only the first row seen for a timestamp sizes that buffer, from its
                            // TotalVolumes column.
                            int levelCount = reader.GetInt32(3);
                            SeriesBuffer value;
                            if (!sortedDictionary.ContainsKey(key))
                            {
                                value = new SeriesBuffer();
                                value.Resize(levelCount);
                                sortedDictionary.Add(key, value);
                            }
                            else
                            {
                                value = sortedDictionary[key];
                            }

                            if (value == null)
                            {
                                continue;
                            }

                            value.LastUpdated = key;
                            int volumeType = reader.GetInt32(1);
                            int levelIndex = reader.GetInt32(2);
                            // A stored level outside the buffer is dropped. For example, with a
                            // count of 5, a row with level 7 is skipped.
                            if (levelIndex < 0 || levelIndex >= value.GetCount())
                            {
                                continue;
                            }

                            // VolumeType 0 fills GetEntries, which ApplyMarketDepth fills from
                            // bids. Any other value fills GetSnapshot, the ask side.
                            DepthLevel level = (volumeType == 0) ? value.GetEntries()[levelIndex] : value.GetSnapshot()[levelIndex];
                            if (level == null)
                            {
                                continue;
                            }

                            // Columns 4, 5 and 6 map back to Price, Size and Offers, mirroring the
                            // order in which Flush binds them.
                            level.Price = reader.GetDouble(4);
                            level.Size = reader.GetDouble(5);
                            level.Offers = reader.GetInt32(6);
                        }
                    }
                }

                List<SeriesBuffer> list = new List<SeriesBuffer>();
                foreach (KeyValuePair<DateTime, SeriesBuffer> item in sortedDictionary)
                {
                    if (item.Value != null)
                    {
                        list.Add(item.Value);
                    }
                }

                return list;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Does nothing if a connection object already exists. Otherwise it makes sure the cache
        /// directory exists and opens a file named from the sanitized key. Any failure goes through
        /// CloseConnection, which leaves the field null.
        /// </summary>
        private void OpenConnection()
        {
            if (connection != null)
            {
                return;
            }

            string path = Path.Combine(OpenPositionSettings.GetAppDataPath(208, 253), PriceStyleParameters.LookupString(251988531, 'Ö', 10L, 2));
            Directory.CreateDirectory(path);
            path = Path.Combine(path, PriceStyleParameters.BuildSafeFileName(annotation.Text, PriceStyleParameters.LookupString(251988857, 'ú', 13L, 2), 998, 'ι') + OnChangeTimeframeArgs.GetCachedString(3, null, null, 2146730825));
            try
            {
                string value = string.Format(AverageTrueRangeIndicator.DisplayItemState.LookupString(2, null, 371910340), path);
                connection = new SQLiteConnection(value);
                if (connection == null)
                {
                    return;
                }

                connection.Open();
                // A connection that did not reach Open is discarded, so the null checks in Flush
                // and LoadPages treat the store as unavailable.
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Dispose();
                    connection = null;
                }
                else
                {
                    // The schema is created on every open; the IF NOT EXISTS clauses keep existing
                    // data.
                    CreateTables();
                }
            }
            catch (Exception)
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Synchronized locks on this instance, the same lock Flush takes, so a timer flush and a
        /// close cannot interleave. The lock is reentrant, so the Flush call inside does not block.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void CloseConnection()
        {
            try
            {
                // Writes queued buffers before the connection goes away.
                Flush();
                if (connection != null)
                {
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        try
                        {
                            // Errors from these deletes are swallowed, so the connection still
                            // closes.
                            using (SQLiteCommand deleteVolumesCommand = new SQLiteCommand("DELETE FROM Volumes", connection))
                            {
                                deleteVolumesCommand.ExecuteNonQuery();
                            }

                            using (SQLiteCommand deleteTradesCommand = new SQLiteCommand("DELETE FROM Trades", connection))
                            {
                                deleteTradesCommand.ExecuteNonQuery();
                            }
                        }
                        catch
                        {
                        }

                        connection.Close();
                    }

                    // Disposed whether or not it was open. Nulling it lets OpenConnection create a
                    // new connection later.
                    connection.Dispose();
                    connection = null;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// The primary key allows one row per side and level at each timestamp. A duplicate insert
        /// makes ExecuteNonQuery throw, and Flush then rolls back its whole batch.
        /// </summary>
        private void CreateTables()
        {
            try
            {
                if (connection == null || connection.State != System.Data.ConnectionState.Open)
                {
                    return;
                }

                DbCommand dbCommand = new SQLiteCommand("CREATE TABLE IF NOT EXISTS Depths(Time INTEGER NOT NULL, VolumeType int NOT NULL, Level INTEGER NOT NULL, TotalVolumes INTEGER NOT NULL, Volume REAL NOT NULL, OpenInterest REAL NOT NULL, Sticky CHAR(1) NOT NULL,Constraint [PK_Depths] primary key (Time, VolumeType, Level))", connection);
                try
                {
                    dbCommand.ExecuteNonQuery();
                }
                finally
                {
                    ((IDisposable)dbCommand)?.Dispose();
                }

                using SQLiteTransactionBase transaction = connection.BeginTransaction();
                try
                {
                    using DbCommand indexCommand = new SQLiteCommand("CREATE INDEX IF NOT EXISTS IndexTime ON Depths(Time)", connection);
                    indexCommand.ExecuteNonQuery();
                    // The success path and the failure path both end the index transaction through
                    // FinishTransaction, with different arguments.
                    OnHLineMovedEventArgs.FinishTransaction(transaction, 941, 945);
                }
                catch
                {
                    OnHLineMovedEventArgs.FinishTransaction(transaction, 89, 68);
                }

                // Failures of the maintenance statement or VACUUM are ignored, so the already open
                // connection stays in use.
                try
                {
                    using DbCommand maintenanceCommand = new SQLiteCommand(ChartStateRecord.DecodeString(3, 1046789384, 18), connection);
                    maintenanceCommand.ExecuteNonQuery();
                    using DbCommand vacuumCommand = new SQLiteCommand("VACUUM", connection);
                    vacuumCommand.ExecuteNonQuery();
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns early when the connection is not open or nothing is queued. Otherwise it drains
        /// the queue into one transaction, prunes old rows, and commits; any exception rolls back
        /// the batch.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Flush()
        {
            try
            {
                if (connection == null || connection.State != System.Data.ConnectionState.Open || pending.IsEmpty)
                {
                    return;
                }

                using SQLiteTransactionBase transaction = connection.BeginTransaction();
                try
                {
                    using (SQLiteCommand dbCommand = new SQLiteCommand("INSERT INTO Depths (Time, VolumeType, Level, TotalVolumes, Volume, OpenInterest, Sticky) VALUES (?, ?, ?, ?, ?, ?, ?)", connection))
                    {
                        SQLiteParameter timeParameter = dbCommand.Parameters.Add("@Time", System.Data.DbType.Int64);
                        SQLiteParameter volumeTypeParameter = dbCommand.Parameters.Add("@VolumeType", System.Data.DbType.Int32);
                        SQLiteParameter levelParameter = dbCommand.Parameters.Add("@Level", System.Data.DbType.Int32);
                        SQLiteParameter totalVolumesParameter = dbCommand.Parameters.Add("@TotalVolumes", System.Data.DbType.Int32);
                        SQLiteParameter volumeParameter = dbCommand.Parameters.Add("@Volume", System.Data.DbType.Double);
                        SQLiteParameter openInterestParameter = dbCommand.Parameters.Add("@OpenInterest", System.Data.DbType.Double);
                        SQLiteParameter stickyParameter = dbCommand.Parameters.Add("@Sticky", System.Data.DbType.Int32);
                        // Stops when the queue is empty or a dequeued item is null; that null item
                        // is dropped.
                        while (!pending.IsEmpty && pending.TryDequeue(out var result) && result != null)
                        {
                            // Every row of one buffer shares this UTC tick value, which LoadPages
                            // groups on to rebuild the buffer.
                            timeParameter.Value = result.LastUpdated.ToUniversalTime().Ticks;
                            // Stores the buffer's count so LoadPages can size the rebuilt buffer
                            // before filling levels.
                            totalVolumesParameter.Value = result.GetCount();
                            volumeTypeParameter.Value = 0;
                            DepthLevel[] array = result.GetEntries();
                            int i = 0;
                            for (int length = array.Length; i < length; i++)
                            {
                                DepthLevel level = array[i];
                                if (level == null)
                                {
                                    continue;
                                }

                                // The Level column, not the array position, is what LoadPages
                                // later uses as the index.
                                levelParameter.Value = level.Level;
                                volumeParameter.Value = level.Price;
                                openInterestParameter.Value = level.Size;
                                stickyParameter.Value = level.Offers;
                                dbCommand.ExecuteNonQuery();
                            }

                            volumeTypeParameter.Value = 1;
                            array = result.GetSnapshot();
                            i = 0;
                            for (int length = array.Length; i < length; i++)
                            {
                                DepthLevel level = array[i];
                                if (level == null)
                                {
                                    continue;
                                }

                                levelParameter.Value = level.Level;
                                volumeParameter.Value = level.Price;
                                openInterestParameter.Value = level.Size;
                                stickyParameter.Value = level.Offers;
                                dbCommand.ExecuteNonQuery();
                            }
                        }
                    }

                    // Cutoff is two days before now. Two days are 1,728,000,000,000 ticks, so rows
                    // with Time below UtcNow.Ticks minus that value are deleted.
                    DateTime dateTime = DateTime.UtcNow;
                    dateTime = dateTime.AddDays(-2.0);
                    long ticks = dateTime.Ticks;
                    using DbCommand deleteCommand = new SQLiteCommand("DELETE FROM Depths WHERE Time < ?", connection);
                    try
                    {
                        // The statement has a positional placeholder, so the value binds by order
                        // and the parameter name plays no part.
                        deleteCommand.Parameters.Add(new SQLiteParameter("@OpenTime", System.Data.DbType.Int64)
                        {
                            Value = ticks
                        });
                        deleteCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        ((IDisposable)deleteCommand)?.Dispose();
                    }
                    // One commit covers both the inserts and the pruning.
                    transaction.Commit();
                }
                catch
                {
                    // Undoes the whole batch. The outer catch then swallows the error, so the
                    // timer thread and CloseConnection continue.
                    transaction.Rollback();
                }
            }
            catch
            {
            }
        }
    }
}
