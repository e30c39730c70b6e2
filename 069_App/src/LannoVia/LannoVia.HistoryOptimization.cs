/*
 * Prunes the SQLite history store. Under the history lock it deletes rows older than one month
 * from each table whose name begins with History, then vacuums the file. It then trims each such
 * table to MAX_ROWS_PER_TABLE rows by dropping the lowest Header values, and finally runs ANALYZE.
 * Each delete pass has its own transaction, which is rolled back and logged on any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace LannoVia
{
	public partial class LannoVia : DataFeed.IDataFeed
	{
		internal static void OptimizeHistoryDatabase()
		{
			if (historyDB == null) return;
			if (historyDB.State != ConnectionState.Open) return;

			lock (m_historyLocker)
			{
				long checkedAt;
				using (var transaction = historyDB.BeginTransaction())
				{
					try
					{
						var now = DateTime.Now ;
						now = now.AddMonths(-1);
						// The cutoff is in ticks, so Header must hold tick values. For example, a
						// run on 15 March removes rows stamped before 15 February at the same time
						// of day.
						checkedAt = now.Ticks;

						// clean not used
						var existsFrames = new HashSet<string>();
						using (var cmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name like 'History%'", historyDB))
						{
							cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter() { DbType = DbType.Int64, Value = checkedAt });

							using (var r = cmd.ExecuteReader())
							{
								while (r.Read())
								{
									if (r.IsDBNull(0)) continue;
									var table = r.GetString(0);
									if (!string.IsNullOrEmpty(table)) existsFrames.Add(table);
								}
							}
						}
						foreach (var name in existsFrames)
						{
							if (string.IsNullOrEmpty(name)) continue;
							using (var cmd = new System.Data.SQLite.SQLiteCommand("delete from " + name + " where Header < @Header", historyDB))
							{
								cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Header", DbType.Int64) { Value = checkedAt });
								cmd.ExecuteNonQuery();
							}
						}

						transaction.Commit();
					}

					catch (Exception error)
					{
						// Rolling back undoes the deletes in every table, so a failure on one
						// table keeps all old rows.
						transaction.Rollback();
						zalneBex.Logger.DFIWBank.Error(error);
					}
				}
			}

			try
			{
				// VACUUM runs outside any transaction because SQLite refuses to vacuum inside one.
				using (var cmd = new System.Data.SQLite.SQLiteCommand("VACUUM", historyDB))
				{
					cmd.ExecuteNonQuery();
				}

				lock (m_historyLocker)
				{
					using (var transaction = historyDB.BeginTransaction())
					{
						try
						{
							// Tables are collected first and trimmed only after the reader over
							// sqlite_master is disposed.
							var bigTables = new Dictionary<string, int>();
							using (var cmd = new System.Data.SQLite.SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name like 'History%'", historyDB))
							using (var r = cmd.ExecuteReader())
							{
								while (r.Read())
								{
									if (r.IsDBNull(0)) continue;
									var name = r.GetString(0);
									if (string.IsNullOrEmpty(name)) continue;
									int cnt;
									using (var countCmd = new System.Data.SQLite.SQLiteCommand("SELECT count(*) FROM " + name, historyDB))
										cnt = Convert.ToInt32(countCmd.ExecuteScalar());
									if (cnt <= MAX_ROWS_PER_TABLE) continue;

									bigTables.Add(name, cnt);
								}
							}

							foreach (var bigTable in bigTables)
							{
								var name = bigTable.Key;
								// For example, a table holding MAX_ROWS_PER_TABLE + 250 rows loses
								// its 250 rows with the smallest Header.
								var cnt = bigTable.Value - MAX_ROWS_PER_TABLE;
								if (cnt <= 0) continue;
								if (string.IsNullOrEmpty(name)) continue;

								using (var cmd = new System.Data.SQLite.SQLiteCommand($"DELETE FROM {name} where Rowid in (select Rowid from {name} ORDER BY Header limit {cnt})", historyDB))
								{
									cmd.ExecuteNonQuery();
								}
							}

							transaction.Commit();
						}

						catch (Exception error)
						{
							transaction.Rollback();
							zalneBex.Logger.DFIWBank.Error(error);
						}
					}
				}

				// ANALYZE refreshes the planner statistics after the row counts have changed.
				using (var cmd = new System.Data.SQLite.SQLiteCommand("ANALYZE", historyDB))
				{
					cmd.ExecuteNonQuery();
				}
			}
			catch (Exception error)
			{
				// Failures in VACUUM or ANALYZE are logged rather than thrown to the caller.
				zalneBex.Logger.DFIWBank.Error(error);
			}
		}
	}
}
