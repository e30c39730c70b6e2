/*
 * Buffers incoming trade records per symbol in memory and persists them to a per-symbol SQLite
 * database file, sharing one store per key among all panels that open it. Open creates or reuses a
 * store in the static Stores map and connects its database on first use; Release undoes one Open
 * and disposes the store when no users remain. Enqueue only queues trades; FlushQueue writes them
 * and prunes old rows, driven by a shared 30-second timer, by each repeat Open, and by closing.
 * CloseDatabase and FlushQueue are synchronized on the store instance, so a flush never overlaps a
 * close.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace ChartRendering
{
    /// <summary>
    /// One instance per store key, reference-counted through state.RetryCount and owned by the
    /// static Stores map.
    /// </summary>
    internal sealed class SqliteStore : IDisposable
    {
        /// <summary>
        /// Maps each store key to its shared store, so panels with the same symbol selection write
        /// to the same database.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SqliteStore> Stores = new ConcurrentDictionary<string, SqliteStore>();

        /// <summary>
        /// Single timer for all stores; it exists while Stores holds at least one entry and is
        /// disposed when the map empties.
        /// </summary>
        private static Timer flushTimer;

        /// <summary>
        /// Thread-safe buffer filled by Enqueue and drained only by FlushQueue.
        /// </summary>
        private readonly ConcurrentQueue<TradeRecord> pendingTrades;

        /// <summary>
        /// Holds the connection, the key as Path, the open count as RetryCount, and IsOpen, which
        /// Dispose sets and which makes the timer skip this store.
        /// </summary>
        private ChartItemHelper.DatabaseState state;

        /// <summary>
        /// Timer callback: pauses the timer, flushes every store on a separate thread, then rearms
        /// the timer, so a slow flush never overlaps the next tick.
        /// </summary>
        private static void OnFlushTimer(object timerState)
        {
            Timer pausedTimer = flushTimer;
            if (pausedTimer != null)
            {
                try
                {
                    // Change(-1, -1) stops further ticks; ObjectDisposedException is ignored
                    // because Release may dispose the timer at the same moment.
                    pausedTimer.Change(-1, -1);
                }
                catch (ObjectDisposedException)
                {
                }
            }
            new Thread(() =>
            {
                try
                {
                    // Iterates over a copy of Stores so concurrent Open and Release calls cannot
                    // invalidate the enumeration.
                    foreach (KeyValuePair<string, SqliteStore> current in new Dictionary<string, SqliteStore>(Stores))
                    {
                        if (current.Value == null)
                        {
                            continue;
                        }
                        // Skips stores whose IsOpen flag Dispose has set.
                        if (current.Value.state.IsOpen)
                        {
                            continue;
                        }
                        current.Value.FlushQueue();
                    }
                }
                finally
                {
                    Timer timer = flushTimer;
                    if (timer != null)
                    {
                        try
                        {
                            // Rearmed in finally so one failing flush does not stop all later
                            // ticks; 30 * 1000 ms is the same 30-second due time and period used
                            // at creation.
                            timer.Change(30 * 1000, 30 * 1000);
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                }
            })
            {
                // Lowest priority and background, so flushing yields to the UI and does not keep
                // the process alive.
                Priority = ThreadPriority.Lowest,
                IsBackground = true,
                Name = HeatmapParameters.DecodeString(3, 220965639, typeof(ChartResources), null)
            }.Start();
        }

        /// <summary>
        /// Returns the shared store for the panel's symbol selection, or null when the panel or its
        /// selection is missing.
        /// </summary>
        public static SqliteStore Open(ChartPanelRenderer panel)
        {
            SymbolSelection symbolSelection = panel?.Selection()?.SymbolSelection;
            if (symbolSelection == null)
            {
                return null;
            }

            // The first store started creates the timer; with Stores empty no timer is running.
            if (Stores.Count == 0)
            {
                //タイマ処理設定
                flushTimer = new Timer(new TimerCallback(OnFlushTimer), null, 30 * 1000, 30 * 1000); //別スレッドで30秒後に開始し、30秒ごとに処理する。
            }

            string key = OnOrderPriceChangedEventArgs.GetStoreKey(symbolSelection, 265, 'Ĳ');
            // For a new key the fresh store starts with RetryCount 1; for an existing key the
            // update delegate counts one more user and flushes its queue before returning the
            // existing store.
            SqliteStore store = Stores.AddOrUpdate(key, new SqliteStore(key), (name, existing) =>
            {
                if (existing == null)
                {
                    return new SqliteStore(key);
                }
                existing.state.RetryCount++;
                existing.FlushQueue();
                return existing;
            });

            // Connects only on the first Open: the first call gives 1 and connects, while a second
            // Open on the same key gives 2 and reuses the existing connection.
            if (store.state.RetryCount == 1)
            {
                store.ConnectDatabase();
            }

            return store;
        }

        /// <summary>
        /// Undoes one Open; for example, two Opens then two Releases go 2, 1, 0, and only the last
        /// one removes and disposes the store.
        /// </summary>
        public static void Release(SqliteStore store)
        {
            if (store == null)
            {
                return;
            }
            store.state.RetryCount--;

            // Removal uses state.Path, which the constructor sets to the key used in Stores.
            if (store.state.RetryCount < 1)
            {
                SqliteStore removed;
                if (Stores.TryRemove(store.state.Path, out removed))
                {
                    store.Dispose();
                }
                else
                {
                    removed = null;
                }
                if (removed != null)
                {
                    removed.Dispose();
                }
            }

            // Once the last store is removed the timer is disposed and cleared, so a later Open
            // creates a new one.
            if (Stores.Count == 0)
            {
                //タイマ処理停止
                if (flushTimer != null)
                {
                    flushTimer.Dispose();
                }
                flushTimer = null;
            }
        }

        /// <summary>
        /// RetryCount starts at 1 because the store is created on behalf of the Open that is adding
        /// it.
        /// </summary>
        private SqliteStore(string key)
        {
            state = new ChartItemHelper.DatabaseState
            {
                RetryCount = 1,
                Path = string.Empty
            };
            pendingTrades = new ConcurrentQueue<TradeRecord>();
            state.Path = key;
        }

        /// <summary>
        /// Closing flushes pending trades first, then marks the store so the timer ignores it.
        /// </summary>
        public void Dispose()
        {
            CloseDatabase();
            state.IsOpen = true;
        }

        /// <summary>
        /// Null trades are dropped; queued trades reach the database on the next flush (timer,
        /// repeat Open or close).
        /// </summary>
        public void Enqueue(TradeRecord trade)
        {
            if (trade == null)
            {
                return;
            }

            pendingTrades.Enqueue(trade);
        }

        /// <summary>
        /// Reads all rows returned by the query into trade records; returns null when the
        /// connection is missing or not open, or on any error, but an empty list when there are no
        /// rows.
        /// </summary>
        public List<TradeRecord> LoadItems()
        {
            if (state.Connection == null)
            {
                return null;
            }
            if (state.Connection.State != ConnectionState.Open)
            {
                return null;
            }

            List<TradeRecord> result;
            try
            {
                var list = new List<TradeRecord>();
                using (var command = new SQLiteCommand(AreaOpacityEnumExtensions.DecodeString(1694473647, null, 4), state.Connection))
                {
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Column 0 holds DateTime ticks and is read back as UTC; columns 1 to
                            // 3 are price, size and the integer direction.
                            list.Add(new TradeRecord
                            {
                                Timestamp = DateTime.SpecifyKind(new DateTime(reader.GetInt64(0)), DateTimeKind.Utc),
                                Price = reader.GetDouble(1),
                                Size = reader.GetDouble(2),
                                Direction = (TimeAndSalesDirection)reader.GetInt32(3)
                            });
                        }
                        reader.Close();
                    }
                }
                result = list;
            }
            catch
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Connects at most once per store; a non-null connection means it is already connected.
        /// </summary>
        private void ConnectDatabase()
        {
            if (state.Connection != null)
            {
                return;
            }

            // The database folder under the application data path is created if missing; the file
            // name is built from the store key so each key gets its own file.
            string path = Path.Combine(PriceLabel.GetAppDataPath(667, 749), SpeedLinesOverlay.DecodeString(2051959453, 0, null));
            Directory.CreateDirectory(path);
            path = Path.Combine(path, string.Concat(OnDrawingDeletingEventArgs.CombineNames<string, string>(state.Path, OnItemMouseEventArgs.DecodeString(1, 10, 174896244), '\u034F', 865), ClusterSummary.DecodeString(null, 3, 14L, 361120039)));

            try
            {
                // The connection string is a format template filled with the database file path.
                string connectionString = string.Format(HeatmapParameters.DecodeString(3, 220965666, typeof(FillStyle), null), path);
                state.Connection = new SQLiteConnection(connectionString);
                if (state.Connection == null)
                {
                    return;
                }

                // The schema is set up only when Open succeeded; otherwise the connection is
                // disposed and cleared so LoadItems and FlushQueue return early.
                state.Connection.Open();
                if (state.Connection.State == ConnectionState.Open)
                {
                    InitializeSchema();
                }
                else
                {
                    state.Connection.Dispose();
                    state.Connection = null;
                }
            }
            catch (Exception)
            {
                // Any failure while connecting closes and clears the connection, leaving the store
                // usable only as an in-memory queue.
                CloseDatabase();
            }
        }

        /// <summary>
        /// Synchronized locks on the instance, the same lock FlushQueue takes, so the nested
        /// FlushQueue call re-enters it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void CloseDatabase()
        {
            try
            {
                // Pending trades are written before the connection is closed.
                FlushQueue();
                if (state.Connection == null)
                {
                    return;
                }
                if (state.Connection.State == ConnectionState.Open)
                {
                    state.Connection.Close();
                }
                state.Connection.Dispose();
                state.Connection = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the schema statements; every error is swallowed, so a failure here leaves the
        /// connection open with whatever schema it already had.
        /// </summary>
        private void InitializeSchema()
        {
            try
            {
                if (state.Connection == null)
                {
                    return;
                }
                if (state.Connection.State != ConnectionState.Open)
                {
                    return;
                }

                // The first statement runs outside any transaction.
                using (var command = new SQLiteCommand(VolumeByPriceOverlay.LookupString(542236669, 1, 13), state.Connection))
                {
                    command.ExecuteNonQuery();
                }

                // The second statement runs in its own transaction and is rolled back if it fails.
                SQLiteTransaction transaction = state.Connection.BeginTransaction();
                try
                {
                    using (var command = new SQLiteCommand(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278367545, 5, 'K'), state.Connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                }

                // The last two statements run without a transaction, and their failure is ignored.
                try
                {
                    using (var command = new SQLiteCommand(VolumeByPriceOverlay.LookupString(542236563, 8, 7), state.Connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    using (var command = new SQLiteCommand(OnItemMouseEventArgs.DecodeString(0, 11, 174896173), state.Connection))
                    {
                        command.ExecuteNonQuery();
                    }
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
        /// Writes all queued trades and deletes old rows in one transaction, so either all of it
        /// commits or it is rolled back together.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void FlushQueue()
        {
            try
            {
                if (state.Connection == null)
                {
                    return;
                }
                if (state.Connection.State != ConnectionState.Open)
                {
                    return;
                }
                // Returns early with nothing queued, so idle timer ticks do not open a
                // transaction.
                if (pendingTrades.IsEmpty)
                {
                    return;
                }

                SQLiteTransaction transaction = state.Connection.BeginTransaction();
                try
                {
                    // One command with four typed parameters is reused for every row; only the
                    // parameter values change per trade.
                    using (var command = new SQLiteCommand(SpeedLinesOverlay.DecodeString(2051959434, 4, null), state.Connection))
                    {
                        var timeParameter = new SQLiteParameter(BrushCache.DecodeString(null, 888768959, 4), DbType.Int64);
                        var priceParameter = new SQLiteParameter(OnOrderQuantityChangeRequestedEventArgs.DecodeString(278367412, 5, '\u009A'), DbType.Double);
                        var sizeParameter = new SQLiteParameter(OnIndicatorPropertiesClickedEventArgs.DecodeString(null, 6, 1862445656), DbType.Double);
                        var directionParameter = new SQLiteParameter(SupportResistanceZonesLengthExtensions.DecodeString(7, null, 1213823922), DbType.Int32);
                        command.Parameters.Add(timeParameter);
                        command.Parameters.Add(priceParameter);
                        command.Parameters.Add(sizeParameter);
                        command.Parameters.Add(directionParameter);

                        TradeRecord trade;
                        while (pendingTrades.TryDequeue(out trade))
                        {
                            if (trade == null)
                            {
                                continue;
                            }
                            // The timestamp passes through ToStorageTime before its ticks are
                            // stored, matching the ticks LoadItems reads back as UTC.
                            DateTime time = OnIndicatorPropertiesClickedEventArgs.ToStorageTime(ref trade.Timestamp, 1005, 944);
                            timeParameter.Value = time.Ticks;
                            priceParameter.Value = trade.Price;
                            sizeParameter.Value = trade.Size;
                            directionParameter.Value = (int)trade.Direction;
                            command.ExecuteNonQuery();
                        }
                    }

                    // Rows older than seven days before the current time are deleted in the same
                    // transaction, keeping each file to a rolling week of trades.
                    DateTime cutoff = OnOpenColoredAreasSettingsArgs.GetCurrentTime('f', ']');
                    cutoff = cutoff.AddDays(-7d);
                    long cutoffTicks = cutoff.Ticks;

                    using (var command = new SQLiteCommand(SupportResistanceZonesLengthExtensions.DecodeString(0, null, 1213823912), state.Connection))
                    {
                        command.Parameters.Add(new SQLiteParameter(BrushCache.DecodeString(null, 888768953, 2), DbType.Int64) { Value = cutoffTicks });
                        command.ExecuteNonQuery();
                    }

                    // Commit covers both the inserts and the deletion; any exception before it
                    // rolls back both.
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                }
            }
            catch
            {
            }
        }
    }
}
