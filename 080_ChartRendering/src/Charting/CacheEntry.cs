/*
 * Keeps one reference-counted SQLite tick cache per symbol, shared through a static dictionary
 * keyed by a symbol identifier. GetOrCreate hands out entries and opens the database only when it
 * creates one, and Release disposes an entry once its count drops below one. Trades queued with
 * Enqueue are written by Flush, which runs when an entry is reused, closed, or swept. While any
 * entry exists, a 30-second timer starts a low-priority background thread that flushes every entry
 * not yet marked loaded. The timer is paused during each sweep and restarted when it ends.
 */
using DataFeed;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Charting
{
    internal sealed class CacheEntry : IDisposable
	{
		#region Static Declarations
		/// <summary>
		/// Shared by all chart users of the same symbol; an entry's Title is also its key here.
		/// </summary>
		private static readonly ConcurrentDictionary<string, CacheEntry> entries = new ConcurrentDictionary<string, CacheEntry>();
        private static Timer flushTimer;
        private static void OnTimer(object a)
		{
			Timer t = flushTimer;
			if (t != null)
			{
                try
                {
                    // Stops the timer so sweeps cannot overlap; CleanupWorker.Run sets the
                    // 30-second period again in its finally block.
                    t.Change(Timeout.Infinite, Timeout.Infinite);
                }
                catch (ObjectDisposedException)
                {
                }
			}
			if (CacheEntry.CleanupWorker.StartDelegate == null)
			{
				CacheEntry.CleanupWorker.StartDelegate = new ThreadStart(CacheEntry.CleanupWorker.Instance.Run);
			}
			new Thread(CacheEntry.CleanupWorker.StartDelegate)
			{
				Priority = System.Threading.ThreadPriority.Lowest,
				IsBackground = true,
                Name = TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ThreeLineBreakSeriesRenderer), 2, 1772198752)
			}.Start();
		}
		public static CacheEntry GetOrCreate(AverageTrueRangeIndicator a)
        {
			// Returns null when there is no indicator or no symbol selection, so callers must
			// accept a missing cache.
			if (a == null || a.GetSecondaryColor()?.SymbolSelection == null)
			{
				return null;
			}
			// The timer is created only when the dictionary is empty, i.e. for the first live
			// entry.
			if (entries.Count == 0)
			{
				flushTimer = new Timer(new TimerCallback(CacheEntry.OnTimer), null, 30000, 30000);
			}
            string key = DrawingTool.GetSymbolIdentifier(a.GetSecondaryColor().SymbolSelection, 146, 193);
            var b = entries.AddOrUpdate(key, new CacheEntry(key), (string k, CacheEntry existing) =>
            {
                if (existing != null)
                {
                    // Reusing an entry adds a reference and writes its queued trades before
                    // handing it out.
                    existing.refCount++;
                    existing.Flush();
                    return existing;
                }
                return new CacheEntry(key);
            });
			// Only a newly created entry still has a count of 1; a reused one has at least 2, so
			// the database is opened once per entry. For example, the first call opens it and the
			// second only raises the count to 2.
			if (b.refCount == 1)
			{
				b.Open();
			}
			return b;
		}
		public static void Release(CacheEntry a)
		{
			if (a == null)
			{
				return;
			}
            // Release must be called once per successful GetOrCreate, or the entry and the timer
            // stay alive.
            a.refCount--;
            if (a.refCount < 1)
            {
                if (entries.TryRemove(a.state.Title, out CacheEntry c))
                {
                    a.Dispose();
                    if (c != null)
                    {
                        c.Dispose();
                    }
                }
            }
            // With no entries left the timer is disposed and cleared, so the next GetOrCreate
            // creates a fresh one.
            if (entries.Count == 0)
            {
                if (flushTimer != null)
                {
                    flushTimer.Dispose();
                }
                flushTimer = null;
            }
        }
		#endregion

        private int refCount;
        private SQLiteConnection connection;
        private VolumeProfileSeries.ChartState state;
        private CacheEntry(string a)
        {
			// Starts at 1 for the caller that caused the creation.
			this.refCount = 1;
			this.state.Title = string.Empty;
			this.state.PendingItems = new ConcurrentQueue<TradeRecord>();
			this.state.Title = a;
        }
		#region Instance Declarations
		public void Dispose()
        {
			this.Close();
			// Marks the entry so the background sweep skips it after disposal.
			this.state.IsLoaded = true;
        }
		/// <summary>
		/// Queued trades stay in memory until the next Flush writes them.
		/// </summary>
		public void Enqueue(TradeRecord a)
        {
            if (a == null)
            {
                return;
            }
            this.state.PendingItems.Enqueue(a);
        }
		/// <summary>
		/// Returns up to the 512 newest rows, newest first, or null when the connection is not open
		/// or any error occurs.
		/// </summary>
		public List<TradeRecord> ReadRows()
		{
			try
			{
				if (this.connection != null && this.connection.State == System.Data.ConnectionState.Open)
				{
					string b = "SELECT [Ticks],[Price],[Volume],[Direction] FROM [Ticks] ORDER BY [Ticks] DESC LIMIT 512";
					var temp = new List<TradeRecord>();
					using (var c = new SQLiteCommand(b, this.connection))
					{
						using (var a = c.ExecuteReader())
						{
							while (a.Read())
							{
								TradeRecord item = new TradeRecord()
								{
									Time = new DateTime(a.GetInt64(0), DateTimeKind.Utc),
									Price = a.GetDouble(1),
									Volume = a.GetDouble(2),
									Direction = (calneVo.TimeAndSalesDirection)a.GetInt32(3)
								};
								temp.Add(item);
							}
							a.Close();
						}
					}
					return temp;
				}
				return null;
			}
			catch
			{
			}
			return null;
		}
        private void Open()
        {
			if (this.connection != null)
			{
				return;
			}
			// The cache file sits under the application data folder; CreateDirectory does nothing
			// if the folder already exists.
			string path = Path.Combine(OpenPositionSettings.GetAppDataPath(780, 801), "Data/Cache/Market/Ticks/");
			Directory.CreateDirectory(path);
			// The file name is built from the entry's Title plus a .tds extension.
			path = Path.Combine(path, PriceStyleParameters.BuildSafeFileName(this.state.Title, PriceStyleParameters.LookupString(251988857, 'U', 9L, 2), 718, 'ʑ') + ".tds");
			try
			{
				string b = new SQLiteConnectionStringBuilder { DataSource = path }.ConnectionString;
				this.connection = new SQLiteConnection(b);
				if (this.connection != null)
				{
					this.connection.Open();
					if (this.connection.State == System.Data.ConnectionState.Open)
					{
						// CreateSchema drops the Ticks table first, so every open starts with an
						// empty table.
						this.CreateSchema();
					}
					else
					{
						this.connection.Dispose();
						this.connection = null;
					}
				}
			}
			catch (Exception)
			{
				// Any failure leaves the connection null, and ReadRows and Flush then do nothing.
				this.Close();
			}
		}
		/// <summary>
		/// Synchronized on this instance, together with Flush, so a background sweep cannot write
		/// while the connection is being closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void Close()
        {
			try
			{
				// Writes pending trades before the connection goes away.
				this.Flush();
				if (this.connection != null)
				{
					if (this.connection.State == System.Data.ConnectionState.Open)
					{
						this.connection.Close();
					}
					this.connection.Dispose();
					this.connection = null;
				}
			}
			catch
			{
			}
		}
        private void CreateSchema()
        {
			try
			{
				if (this.connection == null || this.connection.State != System.Data.ConnectionState.Open)
				{
					return;
				}
				SQLiteTransaction f = null;
				// Runs outside the transaction, before the index drop.
				using (var c = new SQLiteCommand("DROP TABLE IF EXISTS [Ticks]", this.connection))
				{
					c.ExecuteNonQuery();
				}
				f = (this.connection.BeginTransaction() as SQLiteTransaction);
				try
				{
					using (var i = new SQLiteCommand("DROP INDEX IF EXISTS [Ticks]", this.connection))
					{
						i.ExecuteNonQuery();
					}
                    f.Commit();
				}
				catch
				{
					f.Rollback();
				}
				try
				{
                    // The UNIQUE constraint on Ticks makes Flush's INSERT OR IGNORE keep only the
                    // first trade for any given tick value.
                    using (var e = new SQLiteCommand("CREATE TABLE IF NOT EXISTS \"Ticks\" (\"Ticks\" INTEGER,\"Price\" REAL,\"Volume\" REAL,\"Direction\" INTEGER, CONSTRAINT \"UQ_Ticks_Ticks\" UNIQUE(\"Ticks\"))", this.connection))
                    {
                        e.ExecuteNonQuery();
                    }
					// The index on Ticks supports ReadRows' descending ORDER BY and Flush's cutoff
					// delete.
					using (var c = new SQLiteCommand("CREATE INDEX IF NOT EXISTS \"Ticks\" ON \"Ticks\" (\"Ticks\" ASC)", this.connection))
					{
						c.ExecuteNonQuery();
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void Flush()
        {
			SQLiteTransaction e = null;
			try
			{
				if (this.connection != null)
				{
					if (this.connection.State == System.Data.ConnectionState.Open)
					{
						// No transaction is opened when nothing is queued, so the prune below also
						// runs only when new trades arrive.
						if (!this.state.PendingItems.IsEmpty)
						{
							e = (this.connection.BeginTransaction() as SQLiteTransaction);
							try
							{
                                long p;
								using (var d = new SQLiteCommand("INSERT OR IGNORE INTO [Ticks] ([Ticks],[Price],[Volume],[Direction]) VALUES (@Ticks,@Price,@Volume,@Direction)", this.connection))
                                {
                                    // The parameters are created once and reassigned for each
                                    // dequeued trade.
                                    var c = new SQLiteParameter("@Ticks", System.Data.DbType.Int64);
                                    var b = new SQLiteParameter("@Price", System.Data.DbType.Double);
                                    var a = new SQLiteParameter("@Volume", System.Data.DbType.Double);
                                    var f = new SQLiteParameter("@Direction", System.Data.DbType.Int32);
                                    d.Parameters.Add(c);
                                    d.Parameters.Add(b);
                                    d.Parameters.Add(a);
                                    d.Parameters.Add(f);
                                    TradeRecord j = null;
                                    while (this.state.PendingItems.TryDequeue(out j))
                                    {
                                        if (j == null)
                                        {
                                            continue;
                                        }
                                        // Local or Unspecified times are converted to UTC, so
                                        // stored ticks are comparable with the UTC cutoff below.
                                        c.Value = j.Time.ToUniversalTime().Ticks;
                                        b.Value = j.Price;
                                        a.Value = j.Volume;
                                        f.Value = (int)j.Direction;
                                        d.ExecuteNonQuery();
                                    }
                                }
                                // Cutoff is seven days before now in UTC; a trade stamped eight
                                // days ago falls below it and is deleted.
                                p = DateTime.UtcNow.AddDays(-7.0).Ticks;
                                using (var k = new SQLiteCommand("DELETE FROM [Ticks] WHERE [Ticks] < @Ticks", this.connection))
                                {
                                    k.Parameters.Add(new SQLiteParameter("@Ticks", System.Data.DbType.Int64) {
                                        Value = p
                                    });
                                    k.ExecuteNonQuery();
                                }
								// Inserts and the prune commit together; on rollback both are
								// undone, and dequeued trades are not put back on the queue.
								e.Commit();
							}
							catch
							{
								e.Rollback();
							}
						}
					}
				}
			}
			catch
			{
			}
		}
		#endregion

		[Serializable]
        internal sealed class CleanupWorker
        {
			/// <summary>
			/// The single worker instance whose Run method is the thread entry point.
			/// </summary>
			public static readonly CleanupWorker Instance;
			/// <summary>
			/// Created lazily by OnTimer and reused for every sweep thread.
			/// </summary>
			public static ThreadStart StartDelegate;
			static CleanupWorker()
            {
				Instance = new CleanupWorker();
            }
			internal void Run()
			{
				try
				{
					// Copies the entries first, so adds and removals during the sweep do not
					// affect the loop.
					Dictionary<string, CacheEntry> a = new Dictionary<string, CacheEntry>(entries);
					foreach (KeyValuePair<string, CacheEntry> kvp in a)
					{
						if (kvp.Value != null)
						{
							// Disposed entries have IsLoaded set and are skipped.
							if (kvp.Value.state.IsLoaded == true)
							{
								continue;
							}
							kvp.Value.Flush();
						}
					}
				}
				finally
				{
					Timer t = flushTimer;
					if (t != null)
					{
                        try
                        {
                            // Restarts the timer after every sweep, even one that failed; if
                            // Release disposed the timer meanwhile, the exception is ignored.
                            t.Change(30000, 30000);
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
				}
			}
		}
	}
}
