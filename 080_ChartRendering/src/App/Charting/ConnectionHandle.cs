/*
 * Keeps one reference-counted SQLite store per chart symbol selection, holding streamed ask/bid
 * records in a per-symbol database file under the application data folder. Acquire looks up or
 * creates the shared handle for a handler's symbol selection, and only the first acquirer opens
 * and wipes the database. Callers queue records with Enqueue and read them back in date order with
 * ReadRecords. A shared 30-second timer starts a low-priority background thread that writes every
 * live handle's queue to disk. Release drops a reference, disposes the handle when none remain and
 * stops the timer once no handles are left.
 */
using calneVo;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace App.Charting
{
    internal sealed class ConnectionHandle : IDisposable
    {
        /// <summary>
        /// Live handles keyed by the symbol selection's text, so every handler on the same symbol
        /// shares one handle and database file.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConnectionHandle> dictionary;
        /// <summary>
        /// One flush timer shared by all handles; it exists only while the dictionary holds at
        /// least one entry.
        /// </summary>
        private static Timer timer;
        private readonly string fileName;
        /// <summary>
        /// Records waiting to be written; SaveData empties it into the database.
        /// </summary>
        private readonly ConcurrentQueue<DisposeHelper> queue;
        private CandleCursorHandler.HandleState data;

        /// <summary>
        /// Set up once per type, before the first Acquire can use the dictionary.
        /// </summary>
        static ConnectionHandle()
        {
            dictionary = new ConcurrentDictionary<string, ConnectionHandle>();
        }

        private ConnectionHandle(string fileName)
        {
            this.fileName = string.Empty;

            // A new handle starts with one reference, so the caller that caused it to be created
            // already counts as its owner.
            data = new CandleCursorHandler.HandleState { ReferenceCount = 1 };

            this.fileName = fileName;

            queue = new ConcurrentQueue<DisposeHelper>();
        }

        /// <summary>
        /// Returns null when the handler or its selection is missing, so Release must accept null.
        /// </summary>
        public static ConnectionHandle Acquire(CandleCursorHandler handler)
        {
            var symbolSelection = handler?.ChartSelection()?.SymbolSelection;

            if (symbolSelection == null)
            {
                return null;
            }

            // The timer is started only when no handle is registered yet, so it runs only while at
            // least one handle exists.
            if (dictionary.Count == 0)
            {
                timer = new Timer(Callback, null, (int)TimeSpan.FromSeconds(30).TotalMilliseconds, (int)TimeSpan.FromSeconds(30).TotalMilliseconds);
            }

            var key = handler.ChartSelection().SymbolSelection.ToString();

            // For a key already present, the update callback adds a reference and flushes pending
            // records instead of replacing the handle. For example, two Acquire calls on the same
            // symbol give count 1 then 2, and both return the same handle.
            var storage = dictionary.AddOrUpdate(
                key,
                new ConnectionHandle(key),
                (symbol, storageValue) =>
                {
                    if (storageValue == null)
                    {
                        return new ConnectionHandle(key);
                    }

                    storageValue.data.ReferenceCount++;
                    storageValue.SaveData();
                    return storageValue;
                });

            // A count of 1 means the handle was just added, so only the first acquirer opens the
            // database. Later acquirers reuse the open connection.
            if (storage.data.ReferenceCount == 1)
            {
                storage.Initialize();
            }

            return storage;
        }

        /// <summary>
        /// Each Acquire needs one matching Release. With two owners, the first Release leaves the
        /// count at 1, and the second drops it to 0, which removes the handle from the dictionary
        /// and disposes it.
        /// </summary>
        public static void Release(ConnectionHandle storage)
        {
            if (storage == null)
            {
                return;
            }

            storage.data.ReferenceCount--;

            if (storage.data.ReferenceCount < 1)
            {
                _ = dictionary.TryRemove(storage.fileName, out var storageValue);

                storage.Dispose();

                storageValue?.Dispose();
            }

            // Checked on every call, not only after a removal, so the timer stops as soon as the
            // last handle leaves the dictionary.
            if (dictionary.Count == 0)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Runs on the timer thread and stops the timer first, so a slow flush cannot overlap the
        /// next tick. FlushAll restarts the timer when it finishes.
        /// </summary>
        private static void Callback(object state)
        {
            Timer current = timer;
            if (current != null)
            {
                try
                {
                    // The timer may already have been disposed by Release, so that exception is
                    // swallowed.
                    _ = current.Change(Timeout.Infinite, Timeout.Infinite);
                }
                catch (ObjectDisposedException)
                {
                }
            }

            // The flush runs on a dedicated background thread at lowest priority, so it does not
            // keep the process alive or compete with the UI.
            var thread = new Thread(FlushAll)
            {
                Name = nameof(ConnectionHandle),
                Priority = ThreadPriority.Lowest,
                IsBackground = true
            };

            thread.Start();
        }

        public void Dispose()
        {
            // Cleanup writes pending records before the connection closes. The flag set afterwards
            // makes FlushAll skip this handle.
            Cleanup();

            var storage = this;
            storage.data.IsBeingDisposed = true;
        }

        public void Enqueue(DisposeHelper persistentStreamingData)
        {
            if (persistentStreamingData == null)
            {
                return;
            }

            queue.Enqueue(persistentStreamingData);
        }

        /// <summary>
        /// Returns null when the connection is missing or closed or the query fails, and an empty
        /// list when the table has no rows.
        /// </summary>
        public List<DisposeHelper> ReadRecords()
        {
            if (data.Connection == null)
            {
                return null;
            }

            if (data.Connection.State != ConnectionState.Open)
            {
                return null;
            }

            try
            {
                var list = new List<DisposeHelper>();

                using (var command = new SQLiteCommand("SELECT * FROM STREAMINGDATA ORDER BY DATE ASC", data.Connection))
                using (var dataReader = (SQLiteDataReader)command.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        // Reads columns by position, which depends on the DATE, ASK, BID,
                        // DIRECTION order in the table that ResetStorage creates. DATE holds UTC
                        // ticks, so it is rebuilt as a UTC DateTime.
                        var item = new DisposeHelper
                        {
                            Time = DateTime.SpecifyKind(new DateTime(dataReader.GetInt64(0)), DateTimeKind.Utc),
                            Ask = dataReader.GetDouble(1),
                            Bid = dataReader.GetDouble(2),
                            Direction = (TimeAndSalesDirection)dataReader.GetInt32(3)
                        };

                        list.Add(item);
                    }

                    dataReader.Close();
                }

                return list;
            }
            catch
            {
                return null;
            }
        }

        private void Initialize()
        {
            // Prevents opening a second connection for a handle that is already open.
            if (data.Connection != null)
            {
                return;
            }

            var directoryName = Path.Combine(PanelHost.GetAppDataFolder(246, '÷'), "StreamingData");

            _ = Directory.CreateDirectory(directoryName);

            // The file name is derived from the key through ShapeStyle.SanitizeName and
            // LocalizedStrings.ConcatText with ".db", so each symbol selection maps to its own
            // file.
            var path = Path.Combine(directoryName, LocalizedStrings.ConcatText(ShapeStyle.SanitizeName(fileName, "_", 45, 81), ".db", 379, 258));

            try
            {
                var dbConnection = new SQLiteConnection("Data Source=" + path);

                data.Connection = dbConnection;

                data.Connection.Open();

                // Once the connection is open, the earlier contents are discarded, so each first
                // acquisition starts from an empty table.
                if (data.Connection.State == ConnectionState.Open)
                {
                    ResetStorage();
                }
                else
                {
                    data.Connection.Dispose();
                    data.Connection = null;
                }
            }
            catch (Exception)
            {
                // On failure the connection is closed and set to null, and later SaveData and
                // ReadRecords calls then return early.
                Cleanup();
            }
        }

        /// <summary>
        /// Synchronized locks on the instance, so Cleanup and SaveData never run at the same time
        /// on one handle, even from the flush thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Cleanup()
        {
            try
            {
                SaveData();

                if (data.Connection == null)
                {
                    return;
                }

                if (data.Connection.State == ConnectionState.Open)
                {
                    data.Connection.Close();
                }

                // The connection is nulled last, so every method that checks for null treats the
                // handle as closed from then on.
                data.Connection?.Dispose();

                data.Connection = null;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Drops the table, runs VACUUM inside a transaction that is rolled back on failure, and
        /// recreates an empty table. Every error is swallowed, so Initialize carries on either way.
        /// </summary>
        private void ResetStorage()
        {
            try
            {
                if (data.Connection == null)
                {
                    return;
                }

                if (data.Connection.State != ConnectionState.Open)
                {
                    return;
                }

                var command = new SQLiteCommand("DROP TABLE IF EXISTS STREAMINGDATA", data.Connection);

                using (command)
                {
                    _ = command.ExecuteNonQuery();
                }

                var transaction = data.Connection.BeginTransaction();

                using (transaction)
                {
                    try
                    {
                        var command1 = new SQLiteCommand("VACUUM", data.Connection);

                        using (command1)
                        {
                            _ = command1.ExecuteNonQuery();
                        }

                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                    }
                }

                try
                {
                    // DATE is the integer primary key, so only one row can exist per tick value.
                    var command2 = new SQLiteCommand(
                        "CREATE TABLE IF NOT EXISTS STREAMINGDATA (DATE INTEGER PRIMARY KEY, ASK FLOAT, BID FLOAT, DIRECTION INT)", data.Connection);

                    using (command2)
                    {
                        _ = command2.ExecuteNonQuery();
                    }

                    var command3 = new SQLiteCommand("PRAGMA optimize", data.Connection);

                    using (command3)
                    {
                        _ = command3.ExecuteNonQuery();
                    }
                }
                catch
                {
                    // ignored
                }
            }
            catch
            {
                // ignored
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SaveData()
        {
            try
            {
                if (data.Connection == null)
                {
                    return;
                }

                if (data.Connection.State != ConnectionState.Open)
                {
                    return;
                }

                // An empty queue skips opening a transaction, so timer ticks with no new data cost
                // nothing.
                if (queue.IsEmpty)
                {
                    return;
                }

                // All queued records and the pruning step share one transaction, so a failure
                // rolls back the whole batch.
                var transaction = data.Connection.BeginTransaction();

                using (transaction)
                {
                    try
                    {
                        var command = new SQLiteCommand(
                            "INSERT OR REPLACE INTO STREAMINGDATA (DATE,ASK,BID,DIRECTION) VALUES (@date,@ask,@bid,@direction)", data.Connection);

                        using (command)
                        {
                            // The parameters are created once and only their values change for
                            // each dequeued record.
                            command.Parameters.Add(new SQLiteParameter("@date", DbType.Int64));
                            command.Parameters.Add(new SQLiteParameter("@ask", DbType.Double));
                            command.Parameters.Add(new SQLiteParameter("@bid", DbType.Double));
                            command.Parameters.Add(new SQLiteParameter("@direction", DbType.Int32));

                            // TryDequeue keeps draining records that Enqueue adds while this loop
                            // runs.
                            while (queue.TryDequeue(out var result))
                            {
                                if (result == null)
                                {
                                    continue;
                                }

                                // Times are stored as UTC ticks. Because of INSERT OR REPLACE, a
                                // record with the same tick as an existing row overwrites that
                                // row.
                                command.Parameters["@date"].Value = result.Time.ToUniversalTime().Ticks;
                                command.Parameters["@ask"].Value = result.Ask;
                                command.Parameters["@bid"].Value = result.Bid;
                                command.Parameters["@direction"].Value = (int)result.Direction;

                                _ = command.ExecuteNonQuery();
                            }
                        }

                        // Deletes rows more than 7 days old. For example, a save at UtcNow removes
                        // every DATE below UtcNow.AddDays(-7).Ticks.
                        var deleteDate = DateTime.UtcNow.AddDays(-7);
                        var ticks = deleteDate.Ticks;

                        var command1 = new SQLiteCommand("DELETE FROM STREAMINGDATA WHERE DATE < @date", data.Connection);

                        using (command1)
                        {
                            command1.Parameters.Add(new SQLiteParameter("@date", DbType.Int64) { Value = ticks });

                            _ = command1.ExecuteNonQuery();
                        }

                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Saves every registered handle that is not being disposed, then restarts the 30-second
        /// timer.
        /// </summary>
        private static void FlushAll()
        {
            try
            {
                // Iterates over a copy, so Acquire or Release changing the dictionary cannot
                // disturb the loop.
                foreach (var storage in new Dictionary<string, ConnectionHandle>(dictionary))
                {
                    if (storage.Value == null || storage.Value.data.IsBeingDisposed)
                    {
                        continue;
                    }

                    storage.Value.SaveData();
                }
            }
            finally
            {
                // The timer restarts in finally, so a failing save does not stop later flushes. If
                // Release has disposed the timer meanwhile, the resulting exception is swallowed.
                Timer current = timer;
                if (current != null)
                {
                    try
                    {
                        _ = current.Change((int)TimeSpan.FromSeconds(30).TotalMilliseconds, (int)TimeSpan.FromSeconds(30).TotalMilliseconds);
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }
        }
    }
}
