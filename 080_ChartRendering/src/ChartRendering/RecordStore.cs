/*
 * Keeps one shared, reference-counted store per symbol-selection string, buffering trade records
 * in a concurrent queue and writing them to a per-symbol SQLite file. Open creates or reuses the
 * store for a key and connects only a newly created one, while Release decrements the count and
 * disposes the store once it drops below one. A 30-second timer pauses itself and starts a
 * low-priority background thread that flushes every live store under that store's lock, then
 * re-arms itself. Each flush inserts the queued records and deletes rows older than seven days in
 * one transaction, and ReadRecords reads back only what has already been flushed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using calneVo;
using DataFeed;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Collections.Concurrent;

namespace ChartRendering{
    internal sealed class RecordStore : IDisposable{
        #region Fields
        /// <summary>
        /// Period in milliseconds (30 seconds), used both as the timer's first due time and as its
        /// repeat interval.
        /// </summary>
        private const int TimerInterval = 30000;

        /// <summary>
        /// Registry keyed by the selection's string form, so every Open with the same key shares
        /// one store.
        /// </summary>
        private static readonly ConcurrentDictionary<string, RecordStore> _instances = new ConcurrentDictionary<string, RecordStore>();
        /// <summary>
        /// Created by Open when the registry is empty and disposed by Release when it empties
        /// again; the flush loop pauses and re-arms it.
        /// </summary>
        private static Timer _cleanupTimer;

        /// <summary>
        /// Set under the instance lock by Dispose, so the flush loop can skip stores that are
        /// already torn down.
        /// </summary>
        private bool _isDisposed = false;
        /// <summary>
        /// Written by Enqueue from any thread and drained only by SaveData.
        /// </summary>
        private readonly ConcurrentQueue<TradeRecord> _itemQueue;
        /// <summary>
        /// Index is the open count, Name the registry key and file-name base, and Connection the
        /// SQLite connection or null.
        /// </summary>
        private StockChartRenderer.SqlConnectionInfo _connectionInfo;
        #endregion Fields

        #region Public methods
        /// <summary>
        /// Returns null when the loader or its selection is missing. For a new key the store starts
        /// at count 1; for an existing key the count rises and pending records are flushed. For
        /// example, the first Open of a key yields count 1 and connects, and a second Open yields
        /// count 2 and reuses that connection.
        /// </summary>
        public static RecordStore Open(ChartDataLoader loader){
            if (loader == null){
                return null;
            }

            var selection = loader.GetTextColor()?.SymbolSelection;
            if (selection == null){
                return null;
            }

            // The timer is armed only when no store is registered, so one timer serves all stores.
            if (_instances.Count == 0){
                _cleanupTimer = new Timer(OnCleanupTimer, null, TimerInterval, TimerInterval);
            }

            var path = loader.GetTextColor().SymbolSelection.ToString();
            var result = _instances.AddOrUpdate(path,
                new RecordStore(path),
                (p, x) => {
                    // A null registry entry is replaced by a fresh store instead of being reused.
                    if (x == null){
                        return new RecordStore(path);
                    }
                    x._connectionInfo.Index++;
                    // Takes the same lock as Dispose and the flush loop, so this flush never
                    // overlaps theirs.
                    lock (x){
                        x.SaveData();
                    }
                    return x;
                });

            // Only a freshly built store has count 1 here, so existing stores are not reconnected.
            if (result._connectionInfo.Index == 1){
                result.ConnectSQL();
            }

            return result;
        }
        /// <summary>
        /// Ignores null. When the count drops below 1, the store is removed by its Name and
        /// disposed, which flushes its queue and closes its connection. After the last store goes,
        /// the timer is disposed, and the next Open creates a new one.
        /// </summary>
        public static void Release(RecordStore client){
            if (client == null){
                return;
            }

            client._connectionInfo.Index--;
            if (client._connectionInfo.Index < 1){
                RecordStore dummy;
                if (_instances.TryRemove(client._connectionInfo.Name, out dummy)){
                    client.Dispose();
                }
                else{
                    dummy = null;
                }
                if (dummy != null) dummy.Dispose();
            }

            if (_instances.Count == 0){
                _cleanupTimer?.Dispose();
                _cleanupTimer = null;
            }
        }


        // Приватный метод для передачи асиннхронной функции в новый поток
        private static void OnCleanupTimer(object state)
        {
            try
            {
                // Stops further ticks while a flush runs. ObjectDisposedException is ignored
                // because Release may have disposed the timer in the meantime.
                _cleanupTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            }
            catch (ObjectDisposedException)
            {
            }

            // The flush runs on its own lowest-priority background thread, so it does not hold the
            // timer thread and does not keep the process alive.
            var thread = new Thread(RunCleanupLoop);
            thread.Priority = ThreadPriority.Lowest;
            thread.IsBackground = true;
            thread.Name = "FootprintDataCache.Cleanup ";
            thread.Start();
        }

        private static void RunCleanupLoop()
        {
            try
            {
                // Iterates over a copy, so stores added or removed during the loop do not disturb
                // it.
                var snapshot = new Dictionary<string, RecordStore>(_instances);
                foreach (var pair in snapshot)
                {
                    if (pair.Value == null)
                    {
                        continue;
                    }

                    // The disposed check is made inside the lock, so a store whose connection
                    // Dispose has just closed is not flushed.
                    lock (pair.Value)
                    {
                        if (pair.Value._isDisposed)
                        {
                            continue;
                        }

                        pair.Value.SaveData();
                    }
                }
            }
            finally
            {
                try
                {
                    // Runs in finally so the cycle resumes even if a flush threw. If the timer was
                    // disposed meanwhile, the exception is swallowed and the cycle ends.
                    _cleanupTimer?.Change(TimerInterval, TimerInterval);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// Flushes, closes the connection and marks the store disposed, all under the instance lock
        /// that the flush loop also takes.
        /// </summary>
        public void Dispose(){
            lock (this){
                this.Cleanup();
                _isDisposed = true;
            }
        }

        /// <summary>
        /// Null items are dropped, and items reach the database only at the next flush.
        /// </summary>
        public void Enqueue(TradeRecord item){
            if(item == null) return;
            this._itemQueue.Enqueue(item);
        }

        /// <summary>
        /// Returns null when there is no open connection or when any read fails; otherwise it
        /// returns every stored row. Records still in the queue are not included.
        /// </summary>
        public List<TradeRecord> ReadRecords()
        {
            if (this._connectionInfo.Connection == null){
                return null;
            }

            if (this._connectionInfo.Connection.State != ConnectionState.Open){
                return null;
            }

            try{
                List<TradeRecord> items;
                {
                    items = new List<TradeRecord>();
                    using (var cmd = new SQLiteCommand("SELECT BarSinceEpoch, Open, Close, IsBuyerInitiated FROM FootprintData", this._connectionInfo.Connection)){
                        using (var reader = cmd.ExecuteReader()){
                            while (reader.Read()){
                                // Column mapping mirrors SaveData: BarSinceEpoch holds Timestamp
                                // ticks read back as UTC, Open holds Price, Close holds Quantity,
                                // and IsBuyerInitiated holds the direction as an int.
                                var item = new TradeRecord(){
                                    Timestamp = new DateTime(reader.GetInt64(0), DateTimeKind.Utc),
                                    Price = reader.GetDouble(1),
                                    Quantity = reader.GetDouble(2),
                                    Direction = (TimeAndSalesDirection)reader.GetInt32(3),
                                };
                                items.Add(item);
                                
                            }
                        }
                    }
                }

                return items;
            }
            catch{
                return null;
            }
        }
        #endregion Public methods

        #region Private methods
        private RecordStore(string path){
            // The first Open counts as the first reference.
            this._connectionInfo.Index = 1;
            this._connectionInfo.Name = string.Empty;
            this._itemQueue = new ConcurrentQueue<TradeRecord>();
            this._connectionInfo.Name = path;
        }

        /// <summary>
        /// Does nothing if a connection already exists. Otherwise it builds the file path from the
        /// data folder and Name, opens a version 3 SQLite connection and creates the tables. On any
        /// exception Cleanup leaves Connection null, so SaveData and ReadRecords become no-ops.
        /// </summary>
        private void ConnectSQL(){
            if (this._connectionInfo.Connection != null){
                return;
            }

            var folder = Path.Combine(SeriesState.ResolveDataFolder(784, '\u0331'), CandlesPainter.DecodeString(13, null, 1539749313, 4));
            // Has no effect when the folder already exists.
            Directory.CreateDirectory(folder);
            var fileName = Path.Combine(folder, this._connectionInfo.Name + TpoProfile.ResolveString(775985763, typeof(BufferWriter), 4, null) + ResourceStrings.DecodeString(null, 8, 1794149751));

            try{

                var value = string.Format("Data Source={0};Version=3;", fileName);
                this._connectionInfo.Connection = new SQLiteConnection(value);
                if (this._connectionInfo.Connection == null){
                    return;
                }

                this._connectionInfo.Connection.Open();

                // A connection that did not reach Open is discarded, so later calls see null
                // instead of a closed connection.
                if (this._connectionInfo.Connection.State != ConnectionState.Open){
                    this._connectionInfo.Connection.Dispose();
                    this._connectionInfo.Connection = null;
                    return;
                }

                this.CreateTables();
            }
            catch (Exception)
            {
                this.Cleanup();
            }
        }

        /// <summary>
        /// Returns if there is no open connection. The first statement runs without a transaction,
        /// and its exceptions propagate to ConnectSQL's catch. The second runs in a transaction
        /// that is rolled back on failure, and errors from the last two are ignored.
        /// </summary>
        private void CreateTables()
        {
            if (this._connectionInfo.Connection == null)
            {
                return;
            }

            if (this._connectionInfo.Connection.State != ConnectionState.Open)
            {
                return;
            }

            using (var cmd = new SQLiteCommand(FootprintRenderer2.LookupString(1060763140, 8, 6L, '¥'), this._connectionInfo.Connection))
            {
                cmd.ExecuteNonQuery();
            }

            using (var transaction = this._connectionInfo.Connection.BeginTransaction())
            {
                try{
                    using (var cmd = new SQLiteCommand(ElementState.ResolveString(1699189721, 25, 3, '2'), this._connectionInfo.Connection))
                    {
                        cmd.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch{
                    transaction.Rollback();
                }
            }

            try{
                using (var cmd = new SQLiteCommand(FootprintRenderer2.LookupString(1060763243, 0, 0L, ')'), this._connectionInfo.Connection))
                {
                    cmd.ExecuteNonQuery();
                }

                using (var cmd = new SQLiteCommand(CandlesPainter.DecodeString(2, null, 1539749340, 8), this._connectionInfo.Connection))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch{
            }
        }

        /// <summary>
        /// Flushes pending records, then closes, disposes and nulls the connection. Every exception
        /// is swallowed, so Dispose always goes on to set the disposed flag.
        /// </summary>
        private void Cleanup()
        {
            try
            {
                this.SaveData();

                if (this._connectionInfo.Connection == null)
                {
                    return;
                }

                if (this._connectionInfo.Connection.State == ConnectionState.Open)
                {
                    this._connectionInfo.Connection.Close();
                }

                this._connectionInfo.Connection.Dispose();
                this._connectionInfo.Connection = null;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns at once without an open connection or with an empty queue. Otherwise it drains
        /// the queue through one reused insert command and prunes old rows, all in a single
        /// transaction that is rolled back on any error.
        /// </summary>
        private void SaveData()
        {
            if (this._connectionInfo.Connection == null)
            {
                return;
            }

            if (this._connectionInfo.Connection.State != ConnectionState.Open)
            {
                return;
            }

            if (this._itemQueue.IsEmpty)
            {
                return;
            }

            using (var transaction = this._connectionInfo.Connection.BeginTransaction())
            {
                try{

                    using (var cmd = new SQLiteCommand("INSERT INTO FootprintData (BarSinceEpoch, Open, Close, IsBuyerInitiated) VALUES (@BarSinceEpoch, @Open, @Close, @IsBuyerInitiated)", this._connectionInfo.Connection))
                    {
                        // The parameters are created once, and only their values change for each
                        // dequeued record.
                        cmd.Parameters.Add(new SQLiteParameter("@BarSinceEpoch", DbType.Int64));
                        cmd.Parameters.Add(new SQLiteParameter("@Open", DbType.Double));
                        cmd.Parameters.Add(new SQLiteParameter("@Close", DbType.Double));
                        cmd.Parameters.Add(new SQLiteParameter("@IsBuyerInitiated", DbType.Int32));

                        // Drains records enqueued while the loop runs as well, until the queue is
                        // found empty.
                        while (this._itemQueue.TryDequeue(out var item)){
                            if (item == null){
                                continue;
                            }

                            cmd.Parameters["@BarSinceEpoch"].Value = item.Timestamp.Ticks;
                            cmd.Parameters["@Open"].Value = item.Price;
                            cmd.Parameters["@Close"].Value = item.Quantity;
                            cmd.Parameters["@IsBuyerInitiated"].Value = (int)item.Direction;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // The cutoff is in ticks, the same unit as inserted timestamps. A flush at
                    // some UTC moment deletes every row stamped more than seven days before it.
                    DateTime expirationTime = DateTime.UtcNow.AddDays(-7);
                    long ticks = expirationTime.Ticks;
                    using (var cmd = new SQLiteCommand("DELETE FROM FootprintData WHERE BarSinceEpoch < @BarSinceEpoch", this._connectionInfo.Connection))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@BarSinceEpoch", DbType.Int64){ Value = ticks });
                        cmd.ExecuteNonQuery();
                    }

                    // The inserts and the prune are committed together, so both take effect or
                    // neither does.
                    transaction.Commit();
                }
                catch{
                    transaction.Rollback();
                }
            }
        }

        #endregion Private methods
    }
}
