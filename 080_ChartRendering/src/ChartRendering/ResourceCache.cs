/*
 * Keeps one shared, reference-counted cache per symbol key. Each cache queues market-depth
 * snapshots in memory and writes them to its own SQLite file. Acquire creates or reuses an
 * instance and opens its database on first use. Evict releases it and disposes it when the last
 * holder is gone. A 30-second timer sweeps all live instances on a background thread and flushes
 * their queues, and LoadAll reads the stored rows back into snapshots ordered by time.
 */
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;

namespace ChartRendering {
    internal sealed class ResourceCache : IDisposable {
        /// <summary>
        /// All live caches, keyed by the string returned from Ⴍ for the symbol; Acquire and Evict
        /// share it across threads.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ResourceCache> Instances = new ConcurrentDictionary<string, ResourceCache>();
        /// <summary>
        /// The timer exists only while Instances holds an entry. Acquire creates it and Evict
        /// disposes it and sets it to null.
        /// </summary>
        private static System.Threading.Timer cleanupTimer;
        private readonly string key;
        private IImbalanceParametersExtensions.CacheState state;
        private readonly object flushLock = new object();

        /// <summary>
        /// Returns null when the loader or its symbol selection is null. The caller must later pass
        /// the result to Evict so the count can reach zero.
        /// </summary>
        public static ResourceCache Acquire(ChartDataLoader a) {
            SymbolSelection symbol = a?.GetTextColor()?.SymbolSelection;
            if (symbol == null) {
                return null;
            }

            // The check runs before the entry is added, so only the first cache after an empty
            // dictionary starts the timer. It fires first after 30 seconds and then every 30
            // seconds.
            if (Instances.Count == 0) {
                cleanupTimer = new System.Threading.Timer(new TimerCallback(OnCleanupTimer), (object) null, 30000, 30000);
            }

            string cacheKey = PriceStyleParametersSerialization.Ⴍ<SymbolSelection>(a.GetTextColor().SymbolSelection, 629, 'ɽ');
            // A new key stores a fresh instance whose count starts at 1. An existing key
            // increments Ⴃ and flushes its pending queue, then returns that same instance.
            ResourceCache cache = Instances.AddOrUpdate(cacheKey, new ResourceCache(cacheKey), (name, existing) => {
                if (existing == null) {
                    return new ResourceCache(cacheKey);
                }
                existing.state.Ⴃ++;
                existing.Flush();
                return existing;
            });

            // Only a freshly constructed instance reads back 1 here. For example, a second Acquire
            // for the same symbol sees 2 and skips Open, because the connection is already set up.
            if (cache.state.Ⴃ == 1) {
                cache.Open();
            }
            return cache;
        }

        /// <summary>
        /// Each call decrements Ⴃ once. After two Acquire calls the count is 2, so the first Evict
        /// returns at 1 and the second reaches 0, removing and disposing the instance.
        /// </summary>
        public static void Evict(ResourceCache a) {
            if (a == null) {
                return;
            }
            a.state.Ⴃ--;
            if (a.state.Ⴃ >= 1) {
                return;
            }
            ResourceCache removed;
            if (Instances.TryRemove(a.key, out removed)) {
                a.Dispose();
            } else {
                removed = null;
            }
            if (removed != null) {
                removed.Dispose();
            }
            // Once the last cache is gone, the timer is disposed and cleared, so the next Acquire
            // on an empty dictionary creates a new one.
            if (Instances.Count != 0) {
                return;
            }
            System.Threading.Timer timer = cleanupTimer;
            if (timer == null) {
                return;
            }
            timer.Dispose();
            cleanupTimer = (System.Threading.Timer) null;
        }

        /// <summary>
        /// The queue is created here and never replaced, so Flush and CreateDepthItem can use Ⴀ
        /// without a null check.
        /// </summary>
        private ResourceCache(string a) {
            this.state = new IImbalanceParametersExtensions.CacheState();
            this.state.Ⴃ = 1;
            this.key = string.Empty;
            this.state.Ⴀ = new ConcurrentQueue<BarSeriesBuilder>();
            this.key = a;
        }

        private static void OnCleanupTimer(object a) {
            try
            {
                // Passing -1 for both arguments stops the timer, so a slow sweep cannot overlap
                // the next callback. The exception is caught because Evict may dispose the timer
                // at the same moment.
                cleanupTimer?.Change(-1, -1);
            }
            catch (ObjectDisposedException)
            {
            }

            // The sweep runs on its own thread marked Lowest priority and background, so it does
            // not hold the timer callback or keep the process alive.
            System.Threading.Thread thread = new System.Threading.Thread(() => {
                try {
                    // The loop enumerates a copy, so caches added or removed during the sweep do
                    // not change the set being flushed. Entries with Ⴗ set, which Dispose sets,
                    // are skipped.
                    foreach (var keyValuePair in new Dictionary<string, ResourceCache>(Instances)) {
                        if (keyValuePair.Value == null)
                            continue;

                        if (keyValuePair.Value.state.Ⴗ)
                            continue;

                        keyValuePair.Value.Flush();
                    }
                } finally {
                    try
                    {
                        // The timer restarts in the finally block, so a failing flush does not
                        // stop later sweeps. A timer already cleared or disposed by Evict is
                        // tolerated.
                        cleanupTimer?.Change(30000, 30000);
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            });

            thread.Priority = System.Threading.ThreadPriority.Lowest;
            thread.IsBackground = true;
            thread.Name = AreaSeriesRenderer.DecodeText(null, typeof(StockChartControl.ႨႳႣ), 8, 1562233267);
            thread.Start();
        }

        /// <summary>
        /// Does nothing if a connection already exists. Otherwise it builds the database path as a
        /// subfolder of the resolved data folder plus a file named from the key and two suffixes.
        /// </summary>
        private void Open() {
            if (this.state.Ⴈ != null) {
                return;
            }
            string path = Path.Combine(SeriesState.ResolveDataFolder(336, 'ű'), CandlesPainter.DecodeString(13, null, 1539749348, 4));
            // CreateDirectory does nothing when the folder already exists, so repeated opens are
            // harmless.
            Directory.CreateDirectory(path);
            path = Path.Combine(path, this.key + TpoProfile.ResolveString(775985763, typeof(OnDrawingDeletingEventArgs), 4, null) + ResourceStrings.DecodeString(null, 3, 1794149756));
            try {
                string connectionString = string.Format(AreaSeriesRenderer.DecodeText(null, typeof(DepthLevelState), 3, 1562233118), path);
                this.state.Ⴈ = new SQLiteConnection(connectionString);
                this.state.Ⴈ.Open();
                // A connection that did not reach the Open state is discarded. All later methods
                // then see null and return early.
                if (this.state.Ⴈ.State != ConnectionState.Open) {
                    this.state.Ⴈ.Dispose();
                    this.state.Ⴈ = (SQLiteConnection) null;
                    return;
                }
                this.EnsureSchema();
            }
            catch (Exception) {
                // Any failure, including one thrown from EnsureSchema, goes through Close, which
                // leaves Ⴈ null.
                this.Close();
            }
        }

        private void Close() {
            // Flush takes the same lock again. Monitor locks are reentrant, so this thread does
            // not block itself.
            lock (this.flushLock)
            try {
                // Queued snapshots are written before the connection closes, so nothing is lost on
                // Dispose.
                this.Flush();
                if (this.state.Ⴈ == null) {
                    return;
                }
                if (this.state.Ⴈ.State == ConnectionState.Open) {
                    try {
                        // The two commands run before closing, and their failures are ignored so
                        // the connection is still closed and disposed.
                        using (SQLiteCommand sqLiteCommand = new SQLiteCommand(FootprintRenderer2.LookupString(1060763245, 6, 10L, '\u009C'), this.state.Ⴈ)) {
                            sqLiteCommand.ExecuteNonQuery();
                        }

                        using (SQLiteCommand sqLiteCommand = new SQLiteCommand(CandlesPainter.DecodeString(1, null, 1539749332, 0), this.state.Ⴈ)) {
                            sqLiteCommand.ExecuteNonQuery();
                        }
                    }
                    catch {
                    }

                    this.state.Ⴈ.Close();
                }

                this.state.Ⴈ.Dispose();
                this.state.Ⴈ = (SQLiteConnection) null;
            }
            catch {
            }
        }

        /// <summary>
        /// Runs only on an open connection. Only the first command can throw out of this method,
        /// and Open's catch then closes the cache.
        /// </summary>
        private void EnsureSchema() {
            if (this.state.Ⴈ == null) {
                return;
            }
            if (this.state.Ⴈ.State != ConnectionState.Open) {
                return;
            }

            using (SQLiteCommand sqLiteCommand = new SQLiteCommand(FootprintRenderer2.LookupString(1060763144, 4, 0L, 'Î'), this.state.Ⴈ)) {
                sqLiteCommand.ExecuteNonQuery();
            }

            // The second command runs in its own transaction and is rolled back on failure. The
            // last two commands are best effort, and their errors are swallowed.
            SQLiteTransaction transaction = this.state.Ⴈ.BeginTransaction();
            try {
                using (SQLiteCommand sqLiteCommand = new SQLiteCommand(ElementState.ResolveString(1699189321, 18, 0, '+'), this.state.Ⴈ)) {
                    sqLiteCommand.ExecuteNonQuery();
                }
                transaction.Commit();
            } catch {
                transaction.Rollback();
            }

            try {
                using (SQLiteCommand sqLiteCommand = new SQLiteCommand(FootprintRenderer2.LookupString(1060763246, 5, 14L, '¤'), this.state.Ⴈ)) {
                    sqLiteCommand.ExecuteNonQuery();
                }

                using (SQLiteCommand sqLiteCommand = new SQLiteCommand(CandlesPainter.DecodeString(6, null, 1539749329, 5), this.state.Ⴈ)) {
                    sqLiteCommand.ExecuteNonQuery();
                }
            } catch {
            }
        }

        /// <summary>
        /// The lock keeps the sweep thread, Acquire and Close from writing the same queue at once.
        /// Returns early with no connection, a closed connection or an empty queue.
        /// </summary>
        private void Flush() {
            lock (this.flushLock) {
            if (this.state.Ⴈ == null) {
                return;
            }
            if (this.state.Ⴈ.State != ConnectionState.Open) {
                return;
            }
            if (this.state.Ⴀ.IsEmpty) {
                return;
            }

            // All inserts and the following cleanup command are committed together, so any
            // exception rolls back the whole batch. Items already dequeued at that point are not
            // put back.
            SQLiteTransaction transaction = this.state.Ⴈ.BeginTransaction();
            try {
                using (SQLiteCommand insertCommand = new SQLiteCommand(OnIndicatorPropertiesClickedEventArgs.Ⴐ(8, 15, 0, 397789352), this.state.Ⴈ)) {
                    // The seven parameters are created once and reused. Each insert only rewrites
                    // their values.
                    SQLiteParameter timeParameter = new SQLiteParameter(VolumeOverlayParameters.Ⴗ(7, 1113829699, null), DbType.Int64);
                    SQLiteParameter sideParameter = new SQLiteParameter(TpoProfile.ResolveString(775985775, typeof(SeriesState), 4, null), DbType.Int32);
                    SQLiteParameter positionParameter = new SQLiteParameter(ChartDataLoader.LevelBucket.Decode(16902086, 8L, null, 0), DbType.Int32);
                    SQLiteParameter countParameter = new SQLiteParameter(ElementState.ResolveString(1699189091, 20, 5, 'c'), DbType.Int32);
                    SQLiteParameter priceParameter = new SQLiteParameter(CandlesPainter.DecodeString(7, null, 1539749339, 4), DbType.Double);
                    SQLiteParameter volumeParameter = new SQLiteParameter(OnOrderPriceChangedEventArgs.Ⴗ(19, null, 2, 2037042894), DbType.Double);
                    SQLiteParameter ordersParameter = new SQLiteParameter(VolumeOverlayParameters.Ⴗ(0, 1113829698, null), DbType.Int32);

                    insertCommand.Parameters.Add(timeParameter);
                    insertCommand.Parameters.Add(sideParameter);
                    insertCommand.Parameters.Add(positionParameter);
                    insertCommand.Parameters.Add(countParameter);
                    insertCommand.Parameters.Add(priceParameter);
                    insertCommand.Parameters.Add(volumeParameter);
                    insertCommand.Parameters.Add(ordersParameter);

                    BarSeriesBuilder item;
                    while (this.state.Ⴀ.TryDequeue(out item)) {
                        if (item == null) {
                            continue;
                        }

                        // Time and count are the same for every row of one snapshot. LoadAll
                        // relies on this to regroup rows by time and size the snapshot by count.
                        timeParameter.Value = (object) item.CreatedAt.ToUniversalTime().Ticks;
                        countParameter.Value = (object) item.ReadBarCount();
                        // Side 0 marks rows from GetBufferedBars and side 1 rows from GetBars. A
                        // snapshot of depth 3 therefore yields up to 6 rows, with null levels
                        // skipped.
                        sideParameter.Value = (object) 0;
                        foreach (DepthLevelState level in item.GetBufferedBars()) {
                            if (level == null) {
                                continue;
                            }
                            positionParameter.Value = (object) level.Position;
                            priceParameter.Value = (object) level.Price;
                            volumeParameter.Value = (object) level.Volume;
                            ordersParameter.Value = (object) level.OrderCount;
                            insertCommand.ExecuteNonQuery();
                        }

                        sideParameter.Value = (object) 1;
                        foreach (DepthLevelState level in item.GetBars()) {
                            if (level == null) {
                                continue;
                            }
                            positionParameter.Value = (object) level.Position;
                            priceParameter.Value = (object) level.Price;
                            volumeParameter.Value = (object) level.Volume;
                            ordersParameter.Value = (object) level.OrderCount;
                            insertCommand.ExecuteNonQuery();
                        }
                    }
                }

                using (SQLiteCommand cleanupCommand = new SQLiteCommand(AreaSeriesRenderer.DecodeText(null, typeof(RenkoParameters.BoxSizeMode), 4, 1562233241), this.state.Ⴈ)) {
                    // The cleanup command runs once per flush inside the same transaction, with
                    // its single parameter fixed at 131072.
                    cleanupCommand.Parameters.Add(new SQLiteParameter(CandlesPainter.DecodeString(11, null, 1539749362, 7), DbType.Int32) { Value = (object) 131072 });
                    cleanupCommand.ExecuteNonQuery();
                }

                transaction.Commit();
            } catch {
                transaction.Rollback();
            }
            }
        }

        /// <summary>
        /// After Close, Ⴗ is set so the timer sweep skips this instance.
        /// </summary>
        public void Dispose() {
            this.Close();
            this.state.Ⴗ = true;
        }

        /// <summary>
        /// Returns null for a null depth, a depth below 1 or a missing bid or ask dictionary. In
        /// those cases nothing is queued.
        /// </summary>
        public BarSeriesBuilder CreateDepthItem(MarketDepth a) {
            if ((object) a == null)
                return null;

            int depth = IFootprintParametersExtensions.Ⴅ<MarketDepth>(a, 574, 'ț');
            if (depth < 1)
                return null;

            if (a.BidOrders == null)
                return null;

            if (a.AskOrders == null)
                return null;

            BarSeriesBuilder builder = new BarSeriesBuilder();
            builder.AllocateBars(depth);
            builder.RefreshBars();

            // Positions run from 0 to depth minus 1. A key missing from either dictionary loads
            // null into that slot. For example, depth 3 with bids only at 0 and 1 gives slot 2
            // LoadFrom(null).
            for (int i = 0; i < depth; i++) {
                MarketDepthItem bidItem;
                if (!a.BidOrders.TryGetValue(i, out bidItem))
                    bidItem = null;

                MarketDepthItem askItem;
                if (!a.AskOrders.TryGetValue(i, out askItem))
                    askItem = null;

                // Bids fill GetBufferedBars and asks fill GetBars. This is the pairing that Flush
                // stores as side 0 and side 1.
                builder.GetBufferedBars()[i].LoadFrom(bidItem);
                builder.GetBars()[i].LoadFrom(askItem);
            }

            // The same reference is queued and returned, so changes made before the next flush are
            // what get written.
            this.state.Ⴀ.Enqueue(builder);
            return builder;
        }

        /// <summary>
        /// Returns null without an open connection or on any exception. If no rows exist it returns
        /// an empty list.
        /// </summary>
        public List<BarSeriesBuilder> LoadAll() {
            if (this.state.Ⴈ == null)
                return null;

            if (this.state.Ⴈ.State != ConnectionState.Open)
                return null;

            List<BarSeriesBuilder> list;
            try {
                // The SortedDictionary groups rows by timestamp, so the list comes out in
                // ascending time order.
                SortedDictionary<DateTime, BarSeriesBuilder> byTime = new SortedDictionary<DateTime, BarSeriesBuilder>();
                using (SQLiteCommand command = new SQLiteCommand(ChartDataLoader.LevelBucket.Decode(16902115, 10L, null, 7), this.state.Ⴈ)) {
                    using (SQLiteDataReader reader = command.ExecuteReader()) {
                        while (reader.Read()) {
                            // Column 0 is read as ticks and marked UTC, matching the universal
                            // ticks Flush writes.
                            DateTime time = DateTime.SpecifyKind(new DateTime(reader.GetInt64(0)), DateTimeKind.Utc);
                            int barCount = reader.GetInt32(3);
                            BarSeriesBuilder builder;
                            if (byTime.ContainsKey(time)) {
                                builder = byTime[time];
                            } else {
                                builder = new BarSeriesBuilder();
                                // The snapshot is sized by the count on the first row seen for its
                                // time. Later rows with a position outside that size are skipped.
                                builder.AllocateBars(barCount);
                                byTime.Add(time, builder);
                            }

                            if (builder == null)
                                continue;

                            builder.CreatedAt = time;
                            int side = reader.GetInt32(1);
                            int index = reader.GetInt32(2);
                            if (index < 0 || index >= builder.ReadBarCount())
                                continue;

                            // Side 0 maps back to GetBufferedBars. Any other value maps to
                            // GetBars.
                            DepthLevelState level = side == 0 ? builder.GetBufferedBars()[index] : builder.GetBars()[index];
                            if (level == null)
                                continue;

                            level.Price = reader.GetDouble(4);
                            level.Volume = reader.GetDouble(5);
                            level.OrderCount = reader.GetInt32(6);
                        }
                    }
                }

                list = new List<BarSeriesBuilder>();
                foreach (var keyValuePair in byTime) {
                    if (keyValuePair.Value == null)
                        continue;

                    list.Add(keyValuePair.Value);
                }
            } catch {
                return null;
            }

            return list;
        }
    }
}
