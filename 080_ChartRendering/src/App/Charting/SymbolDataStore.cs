/*
 * Keeps one store per chart symbol, shared by every chart that acquires it, and saves market depth
 * snapshots for that symbol to a local SQLite file. Acquire and Release count holders per symbol:
 * the first holder opens the database and the last one removes and disposes the store. AddDepth
 * turns a MarketDepth into a snapshot and queues it. A shared 30-second timer and Uninitialize
 * write the queue out through SaveData. LoadDepths reads the saved rows back as snapshots in time
 * order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using StockChartDX.Resources;

namespace App.Charting
{
    internal sealed class SymbolDataStore : IDisposable
    {
        #region	Fields
        /// <summary>
        /// All live stores, keyed by the symbol's DefaultName; Acquire adds to it, Release removes
        /// from it, and FlushAll walks a copy of it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SymbolDataStore>	_collection;
        /// <summary>
        /// One timer shared by all stores; it is created when the collection is empty and disposed
        /// once Release leaves the collection empty.
        /// </summary>
        private static Timer												_timer;

        /// <summary>
        /// Open only between a successful Initialize and Uninitialize; every database method
        /// returns early when it is null or not open.
        /// </summary>
        private SQLiteConnection	_connection;

        private bool				_isDisposed;

        /// <summary>
        /// Snapshots from AddDepth that are waiting to be written; SaveData drains it.
        /// </summary>
        private readonly ConcurrentQueue<PanelHost>	_queue;

        /// <summary>
        /// The code field counts current holders of this store, and the label field holds the
        /// symbol name, which is also the dictionary key and the base of the database file name.
        /// </summary>
        private LineSeries.ValueTag								_parameters;
        #endregion

        #region	Construction/Destruction
        static SymbolDataStore()
        {
            _collection = new ConcurrentDictionary<string, SymbolDataStore>();
        }

        private SymbolDataStore(string symbolString)
        {
            // A new store starts with one holder, so Acquire can see that it was just added.
            _parameters.code	= 1;
            _parameters.label	= symbolString;
            _queue						= new ConcurrentQueue<PanelHost>();
        }

        /// <summary>
        /// Uninitialize flushes and closes the connection before the flag is set; FlushAll skips
        /// stores with the flag set.
        /// </summary>
        public void Dispose()
        {
            Uninitialize();
            _isDisposed = true;
        }
        #endregion

        #region	Methods
        /// <summary>
        /// Returns null, without touching the counts, when the handler, its chart selection or the
        /// symbol selection is missing.
        /// </summary>
        public static SymbolDataStore Acquire(CandleCursorHandler handler)
        {
            SymbolDataStore symbolDataStore;
            string symbolString;

            if (handler?.ChartSelection()?.SymbolSelection == null)
                return null;

            // The first store to be added also starts the flush timer, with both the first delay
            // and the period set to 30000 ms.
            if (_collection.Count == 0)
                _timer = new Timer(OnTimerElapsed, null, 30000, 30000);

            symbolString = handler.ChartSelection().SymbolSelection.DefaultName;

            // A new key stores a fresh instance whose count is 1. An existing key keeps its
            // instance, raises its count and flushes its queue. Example: a second chart on the
            // same symbol moves the count from 1 to 2 and gets the same store.
            symbolDataStore = _collection.AddOrUpdate(symbolString, new SymbolDataStore(symbolString), (key, existing) =>
            {
                if (existing == null)
                    return new SymbolDataStore(symbolString);

                existing._parameters.code++;
                existing.SaveData();

                return existing;
            });

            // A count of 1 means this call added the store, so only the first holder opens the
            // database.
            if (symbolDataStore._parameters.code == 1)
                symbolDataStore.Initialize();

            return symbolDataStore;
        }

        /// <summary>
        /// Each call must pair with one Acquire that returned this store; null is ignored.
        /// </summary>
        public static void Release(SymbolDataStore symbolDataStore)
        {
            SymbolDataStore removed;

            if (symbolDataStore == null)
                return;

            symbolDataStore._parameters.code--;

            // Once no holder is left, the store leaves the dictionary by its label and is
            // disposed, which flushes it and closes its database.
            if (symbolDataStore._parameters.code < 1)
            {
                if (_collection.TryRemove(symbolDataStore._parameters.label, out removed))
                {
                    symbolDataStore.Dispose();

                    if (removed != null)
                        removed.Dispose();
                }
            }

            // The shared timer is stopped only when no store of any symbol remains.
            if (_collection.Count > 0)
                return;

            _timer?.Dispose();
            _timer = null;
        }

        /// <summary>
        /// Returns null, and queues nothing, when the depth is null, its level count is below 1 or
        /// either order side is null.
        /// </summary>
        public PanelHost AddDepth(MarketDepth depth)
        {
            PanelHost snapshot;
            int index;
            MarketDepthItem bidOrder;
            MarketDepthItem askOrder;

            if (depth == null)
                return null;

            if (OnMouseMoveEventArgs.GetLevelCount(depth, 876, 891) < 1)
                return null;

            if (depth.BidOrders == null)
                return null;

            if (depth.AskOrders == null)
                return null;

            // Bid orders go into the GetEditorPanels array and ask orders into the GetPanels
            // array, at the same position as their level index.
            snapshot = new PanelHost();
            snapshot.ResizePanels(OnMouseMoveEventArgs.GetLevelCount(depth, 75, 92));
            snapshot.DisposePanels();

            for (index = 0; index < OnMouseMoveEventArgs.GetLevelCount(depth, 360, 383); index++)
            {
                // An index missing from one side is loaded from null, so a side with fewer levels
                // still fills every slot of the snapshot.
                if (!depth.BidOrders.TryGetValue(index, out bidOrder))
                    bidOrder = null;

                if (!depth.AskOrders.TryGetValue(index, out askOrder))
                    askOrder = null;

                snapshot.GetEditorPanels()[index].LoadFrom(bidOrder);
                snapshot.GetPanels()[index].LoadFrom(askOrder);
            }

            // The snapshot is returned and also queued, so the timer or a later flush writes it to
            // the database.
            _queue.Enqueue(snapshot);

            return snapshot;
        }

        /// <summary>
        /// Returns null when the database is not open or when any read fails; otherwise it returns
        /// one snapshot per stored timestamp.
        /// </summary>
        public List<PanelHost> LoadDepths()
        {
            SortedDictionary<DateTime, PanelHost> sortedDictionary;
            DateTime dateTime;
            PanelHost snapshot;
            MarketDepthLevel level;
            int count;
            int type;
            int orderIndex;
            object obj;

            if (_connection == null)
                return null;

            if (_connection.State != ConnectionState.Open)
                return null;

            try
            {
                sortedDictionary = new SortedDictionary<DateTime, PanelHost>();

                using (var dbTempCommand = new SQLiteCommand(RaffRegressionDrawing.DecodeString(7, 9, 1142944202, 1), _connection))
                {
                    using (var dbDataReader = dbTempCommand.ExecuteReader())
                    {
                        // Each row is one level: column 0 holds UTC ticks, 1 the side, 2 the level
                        // index, 3 the level count, and 4 to 6 hold price, size and offers.
                        while (dbDataReader.Read())
                        {
                            dateTime = DateTime.SpecifyKind(new DateTime(dbDataReader.GetInt64(0)), DateTimeKind.Utc);
                            count = dbDataReader.GetInt32(3);

                            // Rows that share a timestamp build the same snapshot, which is sized
                            // from the count of the first row seen. Example: a bid row and an ask
                            // row at index 0 with equal ticks end up as levels [0] of one
                            // snapshot.
                            if (sortedDictionary.ContainsKey(dateTime))
                                snapshot = sortedDictionary[dateTime];
                            else
                            {
                                snapshot = new PanelHost();
                                snapshot.ResizePanels(count);
                                sortedDictionary.Add(dateTime, snapshot);
                            }

                            if (snapshot == null)
                                continue;

                            snapshot.Timestamp = dateTime;
                            type = dbDataReader.GetInt32(1);
                            orderIndex = dbDataReader.GetInt32(2);

                            // A row whose index falls outside the snapshot's size is skipped, so a
                            // count that disagrees between rows cannot write outside the arrays.
                            if (orderIndex < 0 || orderIndex >= snapshot.Count())
                                continue;

                            // Side 0 is the bid array and any other value is the ask array, the
                            // same encoding SaveData writes.
                            if (type == 0)
                                level = snapshot.GetEditorPanels()[orderIndex];
                            else
                                level = snapshot.GetPanels()[orderIndex];

                            if (level == null)
                                continue;

                            level.Price = dbDataReader.GetDouble(4);
                            level.Size = dbDataReader.GetDouble(5);
                            level.Offers = dbDataReader.GetInt32(6);
                        }

                        dbDataReader.Close();
                    }
                }

                var snapshotList = new List<PanelHost>();

                // The dictionary is keyed by DateTime, so this walk puts the list in oldest-first
                // order.
                using (var enumerator = sortedDictionary.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<DateTime, PanelHost> current = enumerator.Current;

                        if (current.Value != null)
                        {
                            snapshotList.Add(current.Value);
                        }
                    }
                }

                obj = snapshotList;
            }
            catch
            {
                obj = null;
            }

            return obj as List<PanelHost>;
        }
        #endregion

        #region	Utility Methods
        /// <summary>
        /// Runs once per store; it returns early if a connection already exists.
        /// </summary>
        private void Initialize()
        {
            string path;
            string connectionString;

            if (_connection != null)
                return;

            // The folder is created under the application data directory if it is missing; the
            // file name is built from the sanitized symbol label, so each symbol gets its own
            // database.
            path = Path.Combine(PanelHost.GetAppDataFolder(59, ':'), SeriesInfo.Decrypt(10L, 636145038, 8));
            Directory.CreateDirectory(path);
            path = Path.Combine(path, LocalizedStrings.ConcatText(ShapeStyle.SanitizeName(_parameters.label, SeriesStatistics.ReadString(null, 1993656032, 7), 269, 369), IntrabarsVolumeParameters.Decrypt(1846969201, 0L, null, 7), 289, 344));

            try
            {
                connectionString = string.Format(Images.Decrypt(typeof(PanelHost), 1, 1336555707, 'ª'), path);
                _connection = new SQLiteConnection(connectionString);

                if (_connection != null)
                {
                    _connection.Open();

                    // A connection that fails to open is dropped, so the other methods see null
                    // and do nothing.
                    if (_connection.State != ConnectionState.Open)
                    {
                        _connection.Dispose();
                        _connection = null;
                    }
                    else
                        CreateTables();
                }
            }
            catch (Exception)
            {
                // Any failure while opening or creating tables goes through Uninitialize, which
                // leaves the connection null.
                Uninitialize();
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so it cannot run at the same time as SaveData on
        /// the same store.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Uninitialize()
        {
            try
            {
                // The queue is written first, while the connection is still open, so queued
                // snapshots are saved before the connection is closed.
                SaveData();

                if (_connection == null)
                    return;

                if (_connection.State != ConnectionState.Open)
                {
                    _connection.Dispose();
                    _connection = null;
                    return;
                }

                // Two commands run before closing; their errors are ignored, and the finally block
                // still closes and clears the connection.
                try
                {
                    using (var dbCommand = new SQLiteCommand(StringDecoder.DecodeString(309606432, 4, null, 12), _connection))
                    {
                        dbCommand.ExecuteNonQuery();
                    }

                    using (var dbCommand1 = new SQLiteCommand(SeriesInfo.Decrypt(5L, 636145055, 4), _connection))
                    {
                        dbCommand1.ExecuteNonQuery();
                    }
                }
                catch
                {
                }
                finally
                {
                    _connection.Close();
                    _connection.Dispose();
                    _connection = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs one command, then a second inside a transaction that is rolled back if it fails,
        /// then two more commands whose errors are ignored.
        /// </summary>
        private void CreateTables()
        {
            SQLiteTransactionBase sqlTransaction;

            try
            {
                if (_connection == null)
                    return;

                if (_connection.State != ConnectionState.Open)
                    return;

                using (var dbCommand = new SQLiteCommand(StringDecoder.DecodeString(309606604, 5, null, 4), _connection))
                {
                    dbCommand.ExecuteNonQuery();
                }

                sqlTransaction = _connection.BeginTransaction();

                try
                {
                    using (var dbCommand1 = new SQLiteCommand(SeriesInfo.Decrypt(12L, 636145008, 3), _connection))
                    {
                        dbCommand1.ExecuteNonQuery();
                    }

                    sqlTransaction.Commit();
                }
                catch
                {
                    sqlTransaction.Rollback();
                }

                try
                {
                    using (var dbCommand2 = new SQLiteCommand(StringDecoder.DecodeString(309606444, 8, null, 7), _connection))
                    {
                        dbCommand2.ExecuteNonQuery();
                    }

                    using (var dbCommand3 = new SQLiteCommand(SeriesInfo.Decrypt(14L, 636145043, 8), _connection))
                    {
                        dbCommand3.ExecuteNonQuery();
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
        /// Called by the timer thread, by Acquire for an existing store and by Uninitialize; the
        /// instance lock keeps these calls from overlapping on one store.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SaveData()
        {
            long timestamp;
            SQLiteTransactionBase sqlTransaction;
            SQLiteParameter dbTimeParameter;
            SQLiteParameter dbTypeParameter;
            SQLiteParameter dbOrderIndexParameter;
            SQLiteParameter dbCountParameter;
            SQLiteParameter dbPriceParameter;
            SQLiteParameter dbSizeParameter;
            SQLiteParameter dbOffersParameter;
            PanelHost snapshot;
            MarketDepthLevel[] levels;
            MarketDepthLevel level;
            int i;

            try
            {
                if (_connection == null)
                    return;

                if (_connection.State != ConnectionState.Open)
                    return;

                if (_queue.IsEmpty)
                    return;

                sqlTransaction = _connection.BeginTransaction();

                try
                {
                    // One prepared command is used for every row, with its seven parameters
                    // reassigned before each execution.
                    using (var dbCommand = new SQLiteCommand(FootprintDrawingStyleExtensions.Decrypt(14L, 6, 1347869712), _connection))
                    {
                        dbTimeParameter		= new SQLiteParameter(PriceAggregator.ResolveEncodedString(1481493949, null, 2), DbType.Int64);
                        dbTypeParameter		= new SQLiteParameter(SeriesInfo.Decrypt(5L, 636144787, 1), DbType.Int32);
                        dbOrderIndexParameter	= new SQLiteParameter(RealTimeVolumeRenderer.LookupText('ó', 1309737547, null, 6), DbType.Int32);
                        dbCountParameter		= new SQLiteParameter(FootprintDrawingStyleExtensions.Decrypt(8L, 7, 1347869936), DbType.Int32);
                        dbPriceParameter		= new SQLiteParameter(SupportResistanceZonesLengthExtensions.Decrypt(18, 1, null, 871199689), DbType.Double);
                        dbSizeParameter		= new SQLiteParameter(IntrabarsVolumeParameters.Decrypt(1846969211, 8L, null, 2), DbType.Double);
                        dbOffersParameter		= new SQLiteParameter(PriceAggregator.ResolveEncodedString(1481493945, null, 8), DbType.Int32);

                        dbCommand.Parameters.Add(dbTimeParameter);
                        dbCommand.Parameters.Add(dbTypeParameter);
                        dbCommand.Parameters.Add(dbOrderIndexParameter);
                        dbCommand.Parameters.Add(dbCountParameter);
                        dbCommand.Parameters.Add(dbPriceParameter);
                        dbCommand.Parameters.Add(dbSizeParameter);
                        dbCommand.Parameters.Add(dbOffersParameter);

                        // Each snapshot writes one row per non-null level on each side. Example:
                        // three bid and three ask levels give six executions that share one
                        // timestamp and one count.
                        while (_queue.TryDequeue(out snapshot))
                        {
                            if (snapshot == null)
                                continue;

                            // The timestamp is normalized and stored as ticks, which LoadDepths
                            // turns back into a UTC DateTime.
                            dbTimeParameter.Value	= KagiSeriesRenderer.NormalizeTime(ref snapshot.Timestamp, 325, 'Ĭ').Ticks;
                            dbCountParameter.Value	= snapshot.Count();
                            dbTypeParameter.Value	= 0;
                            levels					= snapshot.GetEditorPanels();

                            for (i = 0; i < levels.Length; i++)
                            {
                                level = levels[i];

                                if (level == null)
                                    continue;

                                dbOrderIndexParameter.Value	= level.Index;
                                dbPriceParameter.Value		= level.Price;
                                dbSizeParameter.Value			= level.Size;
                                dbOffersParameter.Value		= level.Offers;

                                dbCommand.ExecuteNonQuery();
                            }

                            dbTypeParameter.Value = 1;

                            levels = snapshot.GetPanels();

                            for (i = 0; i < levels.Length; i++)
                            {
                                level = levels[i];

                                if (level == null)
                                    continue;

                                dbOrderIndexParameter.Value	= level.Index;
                                dbPriceParameter.Value		= level.Price;
                                dbSizeParameter.Value			= level.Size;
                                dbOffersParameter.Value		= level.Offers;

                                dbCommand.ExecuteNonQuery();
                            }
                        }
                    }

                    // The cutoff is two days before the current UTC time. It is passed to a second
                    // command in the same transaction, so it commits or rolls back together with
                    // the inserts.
                    timestamp = DateTime.UtcNow.AddDays(-2d).Ticks;

                    using (var dbCommand1 = new SQLiteCommand(Images.Decrypt(typeof(OnMouseMoveEventArgs), 0, 1336555884, 'd'), _connection))
                    {
                        dbCommand1.Parameters.Add(new SQLiteParameter(PriceAggregator.ResolveEncodedString(1481493948, null, 3), DbType.Int64)
                        {
                            Value = timestamp
                        });
                        dbCommand1.ExecuteNonQuery();
                    }

                    sqlTransaction.Commit();
                }
                catch
                {
                    // On rollback, snapshots already taken from the queue are not put back.
                    sqlTransaction.Rollback();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region	Attached Methods
        /// <summary>
        /// Stops the timer before starting the flush, so flushes cannot overlap; FlushAll restarts
        /// it when it finishes.
        /// </summary>
        private static void OnTimerElapsed(object state)
        {
            Thread thread;

            try
            {
                _timer?.Change(Timeout.Infinite, Timeout.Infinite);
            }
            catch (ObjectDisposedException)
            {
            }

            // The flush runs on a low-priority background thread, so it cannot keep the process
            // alive.
            thread				= new Thread(FlushAll);
            thread.Priority		= ThreadPriority.Lowest;
            thread.IsBackground	= true;
            thread.Name			= FootprintDrawingStyleExtensions.Decrypt(8L, 1, 1347869821);
            thread.Start();
        }

        private static void FlushAll()
        {
            try
            {
                // Iterates over a copy, so Acquire and Release can change the dictionary during
                // the flush.
                foreach (var item in new Dictionary<string, SymbolDataStore>(_collection))
                {
                    if (item.Value == null)
                        continue;

                    if (item.Value._isDisposed)
                        continue;

                    item.Value.SaveData();
                }
            }
            finally
            {
                // The timer restarts in finally, so one failed flush does not stop later ones;
                // a timer that Release has already disposed is ignored.
                try
                {
                    _timer?.Change(30000, 30000);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
        #endregion
    }
}
