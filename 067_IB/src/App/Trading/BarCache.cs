/*
 * Caches chart price bars in a SQLite database file kept in a folder named after the source, with
 * each chart's rows stored under a string key built from its symbol, its periodicity and interval,
 * and three option flags. FillBars is the main path. It writes the incoming bars through SaveBars,
 * then pulls older cached rows through LoadBars and QueryBars, and merges them so the caller gets
 * up to BarsCount bars. The constructor opens the connection, then runs a setup command,
 * CreateTables and RefreshSymbolTables, in that order. RefreshSymbolTables removes entries whose
 * recorded times fall before a cutoff and trims tables holding more than 262144 rows. The methods
 * that touch the database first check that the connection exists and is open, and most writes run
 * in a transaction that is rolled back and logged on failure instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text.RegularExpressions;
using zalneBex;
using DataFeed;

namespace App.Trading
{
	internal sealed class BarCache : IDisposable
	{
		/// <summary>
		/// Stays null when the constructor gets no usable source name and is set back to null by
		/// Dispose, so the open-state guards in each database method turn the instance into a
		/// no-op.
		/// </summary>
		private SQLiteConnection connection;

		/// <summary>
		/// Built once in the static constructor. Matches are replaced in symbol and chart text
		/// before that text is formatted into the SQL built in QueryBars, EnsureBarTable and
		/// SaveBars, so this pattern decides which characters a key can contain.
		/// </summary>
		private static readonly Regex KeyCleaner;

		/// <summary>
		/// Holds the cleaned constructor argument. It is used as the folder name and is repeated in
		/// the log line for every entry RefreshSymbolTables removes.
		/// </summary>
		private readonly string sourceName;

		public BarCache(string symbol = "TWS")
		{
			// A null argument stays null. A name that is empty after cleaning ends construction
			// here with connection still null, so every later call on this instance returns early.
			symbol = symbol != null ? TwsRequestQueue.RemoveInvalidPathChars<string, string>(symbol, CharTableControl.ReadCachedString(158029552, typeof(IB.IBDataFeed.TextKeyA), 4), 175, 179) : null;
			if (string.IsNullOrEmpty(symbol))
			{
				return;
			}
			sourceName = symbol;
			// The folder is built under the configured base directory and prepared before the
			// connection string points SQLite at a file inside it; the file name comes from
			// formatting the number 3 into a looked-up pattern.
			string text = CultureFormatHelper.CombinePath<string, string>(ConfigHelper.GetText(348, 288), symbol, 375, 'ź');
			IB.frmLoginNotice.EnsureDirectory<string>(text, 462, 457);
			string databaseFile = CultureFormatHelper.CombinePath<string, string>(text, string.Format(ContractSerializer.LookupCachedText(1005308396, null, 6), 3.ToString()), 400, 'Ɲ');
			string connectionString = string.Format(CharTableControl.ReadCachedString(158029353, typeof(LoaderMarker), 8), databaseFile);
			connection = new SQLiteConnection(connectionString);
			connection.Open();
			// Checked again after Open so that the setup steps below only run on a live
			// connection.
			if (connection.State != ConnectionState.Open)
			{
				return;
			}
			// This setup command runs on the fresh connection outside any transaction, before the
			// tables are created.
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand(DateTimeHelper.GetText(1145120850, null, '\u000E', 4), connection))
			{
				sQLiteCommand.ExecuteNonQuery();
			}
			// CreateTables runs before RefreshSymbolTables, so the refresh queries run after the
			// schema step has been attempted.
			CreateTables();
			RefreshSymbolTables();
		}

		public void Dispose()
		{
			// A second call finds the field null and returns, and later calls to other methods
			// stop at their null checks.
			if (connection != null)
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				connection = null;
			}
		}

		/// <summary>
		/// Takes bars by ref because it may replace the caller's list with a merged list. A null
		/// selection or an empty list returns at once, and nothing is saved.
		/// </summary>
		public void FillBars(ChartSelection selected, ref List<Bar> bars)
		{
			if (selected == null || selected.SymbolSelection == null)
			{
				return;
			}
			if (bars == null || bars.Count < 1)
			{
				return;
			}
			// When SaveBars reaches its transaction, it sorts bars in place, so bars[0] below is
			// the earliest incoming bar.
			SaveBars(selected, ref bars);
			// If the incoming bars already meet the requested count, the cache is only written to
			// and never read.
			if (bars.Count >= selected.BarsCount)
			{
				return;
			}
			DateTime dateTime = DateTime.MinValue;
			if (bars.Count > 0)
			{
				// The earliest incoming time becomes QueryBars' exclusive upper bound, so cached
				// rows come back strictly older and cannot overlap the incoming bars by time.
				dateTime = IB.Resources.ResourceBootstrap.GetBarTime<BarInterface>(bars[0], 887, 884);
			}
			List<Bar> cached = LoadBars(selected, dateTime);
			// A null or empty cache result leaves bars as the saved incoming list.
			if (cached == null || cached.Count <= 0)
			{
				return;
			}
			cached.AddRange(bars);
			cached.Sort();
			if (cached.Count <= selected.BarsCount)
			{
				bars = cached;
				return;
			}
			// Keeps the newest BarsCount bars. For example, with BarsCount 500, 200 incoming bars
			// and 400 cached bars, 600 are merged and sorted, Skip(100) drops the oldest 100, and
			// Take(500) keeps the rest.
			bars = cached.Skip(Math.Max(0, cached.Count - selected.BarsCount)).Take(selected.BarsCount).ToList();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public List<Bar> LoadBars(ChartSelection selected, DateTime after)
		{
			if (selected == null || selected.SymbolSelection == null || selected.BarsCount < 1)
			{
				return null;
			}
			string key = GetChartKey(selected);
			return QueryBars(key, after, null);
		}

		/// <summary>
		/// Returns null when the connection is not open, when key is empty, or when the stored time
		/// read first is earlier than end. Otherwise it returns the bars read for key, possibly an
		/// empty list.
		/// </summary>
		public List<Bar> QueryBars(string key, DateTime end, int? limit = null)
		{
			if (connection == null)
			{
				return null;
			}
			if (connection.State != ConnectionState.Open)
			{
				return null;
			}
			if (string.IsNullOrEmpty(key))
			{
				return null;
			}
			// Prepares the table for key before anything reads from it.
			EnsureBarTable(key);
			string text = string.Format(IB.Properties.Resources.GetText('³', null, 1111862576, 5), key);
			DateTime dateTime = DateTime.MinValue;
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand(text, connection))
			{
				using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
				{
					// Reads column 0 as ticks and stops at the first null or non-positive value.
					// The last positive value wins, and DateTime.MinValue stays if there is none.
					while (sQLiteDataReader.Read())
					{
						long num = sQLiteDataReader.IsDBNull(0) ? 0L : sQLiteDataReader.GetInt64(0);
						if (num <= 0)
						{
							break;
						}
						dateTime = new DateTime(num);
					}
					sQLiteDataReader.Close();
				}
			}
			// When that stored time is earlier than end, a formatted command for the key runs in
			// its own transaction and no bars are returned. With end equal to DateTime.MinValue
			// this branch can never be taken.
			if (dateTime < end)
			{
				using (SQLiteTransaction transaction = connection.BeginTransaction())
				{
					try
					{
						using (SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(EventRaiser.GetText(2091354133, null, 1, 7L), key), connection))
						{
							sQLiteCommand.ExecuteNonQuery();
						}
						transaction.Commit();
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						Logger.DFIB.Error(ex);
					}
				}
				return null;
			}
			List<Bar> list = new List<Bar>();
			string query;
			// A limit of zero or below is handled like null and uses the unlimited query.
			if (limit.HasValue && limit.Value > 0)
			{
				query = string.Format(CharTableControl.ReadCachedAltString(1, typeof(IB.IBDataFeed.TextKeyB), 2105430031), key, limit.Value.ToString());
			}
			else
			{
				query = string.Format(CharTableControl.ReadCachedAltString(0, typeof(IB.IBDataFeed.TextKeyC.Inner), 2105430270), key);
			}
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand(query, connection))
			{
				using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
				{
					while (sQLiteDataReader.Read())
					{
						long num4 = sQLiteDataReader.GetInt64(0);
						// Rows with non-positive ticks are skipped. The end filter drops rows at
						// or after end unless end is DateTime.MinValue, which means no bound.
						if (num4 < 1)
						{
							continue;
						}
						DateTime time = new DateTime(num4);
						if (end != DateTime.MinValue && time >= end)
						{
							continue;
						}
						// Columns 1 to 5 are read as doubles and column 6 as Int64, and they are
						// passed to the Bar constructor in that order after the time.
						double @double = sQLiteDataReader.GetDouble(1);
						double double2 = sQLiteDataReader.GetDouble(2);
						double double3 = sQLiteDataReader.GetDouble(3);
						double double4 = sQLiteDataReader.GetDouble(4);
						double double5 = sQLiteDataReader.GetDouble(5);
						long int2 = sQLiteDataReader.GetInt64(6);
						Bar item2 = new Bar(time, @double, double2, double3, double4, double5, int2);
						list.Add(item2);
					}
					sQLiteDataReader.Close();
				}
			}
			return list;
		}

		/// <summary>
		/// Only passes the chart key to RecreateTable; no bars are written here. A null selection
		/// yields an empty key, which RecreateTable ignores.
		/// </summary>
		public void StoreBars(ChartSelection selectedChart)
		{
			try
			{
				RecreateTable(GetChartKey(selectedChart));
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}

		/// <summary>
		/// Runs in two phases. The first removes stale entries in one transaction. The second trims
		/// tables with too many rows. Because the first phase catches its own errors, the second
		/// still runs after a rollback.
		/// </summary>
		public void RefreshSymbolTables()
		{
			if (connection == null || connection.State != ConnectionState.Open)
			{
				return;
			}
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					DateTime dateTime = IB.Resources.ResourceBootstrap.GetCurrentTime(989, 907);
					string sql = CharTableControl.ReadCachedString(158028693, typeof(IB.frmEditHistoricalData), 1);
					// The set removes duplicate names, so each stale entry is processed once even
					// if several rows name it.
					HashSet<string> hashSet = new HashSet<string>();
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sql, connection))
					{
						using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
						{
							while (sQLiteDataReader.Read())
							{
								// Rows with a null in the first three columns, an empty name or a
								// non-positive column 1 are left alone.
								if (sQLiteDataReader.IsDBNull(0) || sQLiteDataReader.IsDBNull(1) || sQLiteDataReader.IsDBNull(2))
								{
									continue;
								}
								string name = sQLiteDataReader.GetString(0);
								if (string.IsNullOrEmpty(name))
								{
									continue;
								}
								if (sQLiteDataReader.GetInt64(1) <= 0)
								{
									continue;
								}
								DateTime d = new DateTime(sQLiteDataReader.GetInt64(2));
								// The cutoff is the current time passed through OffsetDate with
								// -1. A row is stale if its column 2 time is before the cutoff or,
								// failing that, if its non-null column 3 time is.
								DateTime d2 = IB.frmLoginNotice.OffsetDate(ref dateTime, -1, 205, 170);
								if (d < d2)
								{
									hashSet.Add(name);
									continue;
								}
								if (sQLiteDataReader.IsDBNull(3))
								{
									continue;
								}
								if (new DateTime(sQLiteDataReader.GetInt64(3)) < d2)
								{
									hashSet.Add(name);
								}
							}
							sQLiteDataReader.Close();
						}
					}
					foreach (string current in hashSet)
					{
						if (string.IsNullOrEmpty(current))
						{
							continue;
						}
						// Two commands run for each stale name: one with the name formatted into
						// its text and one with the name bound as a parameter. Both run inside the
						// surrounding transaction, so a failure undoes every removal in this pass.
						using (SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(GenericConverterHelper.GetText(3, null, 474957289), current), connection))
						{
							sQLiteCommand.ExecuteNonQuery();
						}
						using (SQLiteCommand sQLiteCommand = new SQLiteCommand(CharTableControl.ReadCachedString(158028672, typeof(TwsRequestQueue.ServerVersionRequest), 8), connection))
						{
							sQLiteCommand.Parameters.Add(new SQLiteParameter(EventRaiser.GetAltText(1L, 1308318439, 6, null), DbType.String) { Value = current });
							sQLiteCommand.ExecuteNonQuery();
						}
						GenericConverterHelper.LogInfo<object, string, object, Logger>(Logger.DFIB, IB.Properties.Resources.GetText('g', null, 1111862750, 6), sourceName, current, 'č', 319);
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.DFIB.Error(ex);
				}
			}
			try
			{
				// This command runs outside any transaction, before the row-count scan.
				using (SQLiteCommand sQLiteCommand = new SQLiteCommand(EventRaiser.GetAltText(7L, 1308318452, 2, null), connection))
				{
					sQLiteCommand.ExecuteNonQuery();
				}
				using (SQLiteTransaction transaction = connection.BeginTransaction())
				{
					try
					{
						// 262144 is both formatted into the count query and used below as the row
						// ceiling, so the two values must stay equal.
						string sql2 = string.Format(IB.Properties.Resources.GetText('¯', null, 1111862662, 0), 262144);
						Dictionary<string, int> oversized = new Dictionary<string, int>();
						using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sql2, connection))
						{
							using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
							{
								while (sQLiteDataReader.Read())
								{
									if (sQLiteDataReader.IsDBNull(0) || sQLiteDataReader.IsDBNull(1))
									{
										continue;
									}
									string name = sQLiteDataReader.GetString(0);
									// Only table names starting with a fixed prefix are considered
									// for trimming.
									if (!name.StartsWith(TwsRequestQueue.LookupCachedString(2, 8, 222260958, 'Ð')))
									{
										continue;
									}
									int count = sQLiteDataReader.GetInt32(1);
									if (string.IsNullOrEmpty(name))
									{
										continue;
									}
									if (count <= 262144)
									{
										continue;
									}
									// Dictionary.Add throws on a repeated name, and that throw
									// rolls back this trimming transaction and logs the error.
									oversized.Add(name, count);
								}
								sQLiteDataReader.Close();
							}
						}
						foreach (KeyValuePair<string, int> pair in oversized)
						{
							string name = pair.Key;
							// Excess is the number of rows above the ceiling. For example, a count
							// of 300000 gives 300000 - 262144 = 37856, which is formatted into the
							// command with the name.
							int excess = pair.Value - 262144;
							if (excess <= 0 || string.IsNullOrEmpty(name))
							{
								continue;
							}
							using (SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(GenericConverterHelper.GetAltText(320022815, null, 6), name, excess), connection))
							{
								sQLiteCommand.ExecuteNonQuery();
							}
						}
						transaction.Commit();
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						Logger.DFIB.Error(ex);
					}
				}
				// A final command runs after the trimming transaction has finished, whether it
				// committed or rolled back.
				using (SQLiteCommand sQLiteCommand2 = new SQLiteCommand(DateTimeHelper.GetText(1145121969, null, 'V', 3), connection))
				{
					sQLiteCommand2.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
			}
		}

		/// <summary>
		/// Returns an empty set rather than null when the selection is null or the connection is
		/// not open.
		/// </summary>
		public HashSet<string> GetSymbolKeys(SymbolSelection symbolSelection)
		{
			HashSet<string> hashSet = new HashSet<string>();
			if (symbolSelection == null)
			{
				return hashSet;
			}
			if (connection == null)
			{
				return hashSet;
			}
			if (connection.State != ConnectionState.Open)
			{
				return hashSet;
			}
			// The prefix is the cleaned symbol key placed into a looked-up pattern. Each matching
			// name is returned with the prefix and one more character removed, leaving only the
			// part after the symbol.
			string prefix = string.Format(TwsRequestQueue.LookupCachedString(3, 1, 222260968, '!'), BuildSymbolKey(symbolSelection));
			using (SQLiteCommand sQLiteCommand = new SQLiteCommand(IB.Properties.Resources.GetText('\u000C', null, 1111862395, 7), connection))
			{
				using (SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
				{
					while (sQLiteDataReader.Read())
					{
						if (sQLiteDataReader.IsDBNull(0))
						{
							continue;
						}
						string name = sQLiteDataReader.GetString(0);
						if (!name.StartsWith(prefix))
						{
							continue;
						}
						hashSet.Add(name.Substring(prefix.Length + 1));
					}
					sQLiteDataReader.Close();
				}
			}
			return hashSet;
		}

		/// <summary>
		/// Static and free of database access, so it can build keys before a cache exists. Null
		/// input or empty symbol text gives string.Empty, which callers treat as no key.
		/// </summary>
		public static string BuildSymbolKey(SymbolSelection symbolSelection)
		{
			if (symbolSelection == null)
			{
				return string.Empty;
			}
			string text = (string)ControlFinder.GetSymbolText<SymbolSelection>(symbolSelection, 753, 'ʆ');
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			return KeyCleaner.Replace(text, IB.Properties.Resources.GetText('V', null, 1111862068, 0));
		}

		public static string BuildChartKey(ChartSelection chartSelection)
		{
			if (chartSelection == null)
			{
				return string.Empty;
			}
			// Periodicity and Interval are joined with no separator and then cleaned with the same
			// pattern used for symbol keys.
			object obj = $"{chartSelection.Periodicity}{chartSelection.Interval}";
			obj = KeyCleaner.Replace(obj as string, IB.Properties.Resources.GetText(',', null, 1111862076, 8));
			return obj as string;
		}

		/// <summary>
		/// Runs a formatted command with the symbol in its text and a second command with the
		/// symbol bound as a parameter, inside one transaction, so both succeed or both roll back.
		/// </summary>
		public void RecreateTable(string symbol)
		{
			if (connection == null)
			{
				return;
			}
			if (connection.State != ConnectionState.Open)
			{
				return;
			}
			if (string.IsNullOrEmpty(symbol))
			{
				return;
			}
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(GenericConverterHelper.GetText(7, null, 474957293), symbol), connection))
					{
						sQLiteCommand.ExecuteNonQuery();
					}
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(DateTimeHelper.GetText(1145121960, null, 'Â', 0), connection))
					{
						sQLiteCommand.Parameters.Add(new SQLiteParameter(EventRaiser.GetAltText(3L, 1308318435, 2, null), DbType.String) { Value = symbol });
						sQLiteCommand.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.DFIB.Error(ex);
				}
			}
		}

		/// <summary>
		/// Returns false without writing when the connection is closed, symbol or name is empty,
		/// time is DateTime.MinValue or DateTime.MaxValue, or value is null. It also returns false
		/// when the write throws.
		/// </summary>
		public bool InsertRecord(string symbol, DateTime time, string name, object value, DbType valueType)
		{
			if (connection == null)
			{
				return false;
			}
			if (connection.State != ConnectionState.Open)
			{
				return false;
			}
			if (string.IsNullOrEmpty(symbol))
			{
				return false;
			}
			if (time == DateTime.MinValue)
			{
				return false;
			}
			if (time == DateTime.MaxValue)
			{
				return false;
			}
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}
			if (value == null)
			{
				return false;
			}
			bool result = true;
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					// Symbol and name are formatted into the SQL text. The time ticks and value
					// are bound as parameters, and value uses the caller's DbType.
					string sql = string.Format(GenericConverterHelper.GetAltText(320023031, null, 1), symbol, name);
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sql, connection))
					{
						SQLiteParameter sQLiteParameter = new SQLiteParameter(IB.Properties.Resources.GetText('¡', null, 1111862315, 2), DbType.Int64)
						{
							Value = time.Ticks
						};
						SQLiteParameter valueParameter = new SQLiteParameter(DateTimeHelper.GetText(1145121906, null, '8', 3), valueType)
						{
							Value = value
						};
						sQLiteCommand.Parameters.Add(valueParameter);
						sQLiteCommand.Parameters.Add(sQLiteParameter);
						sQLiteCommand.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					result = false;
					transaction.Rollback();
					Logger.DFIB.Error(ex);
				}
			}
			return result;
		}

		/// <summary>
		/// Writes every usable time for symbol in one transaction, so a failure on any time rolls
		/// back all of them.
		/// </summary>
		public void StoreDates(string symbol, IList<DateTime> times)
		{
			if (connection == null)
			{
				return;
			}
			if (connection.State != ConnectionState.Open)
			{
				return;
			}
			if (string.IsNullOrEmpty(symbol))
			{
				return;
			}
			if (times == null)
			{
				return;
			}
			if (times.Count < 1)
			{
				return;
			}
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					// One command and one parameter are reused, and only the parameter value
					// changes on each pass. For example, times [t1, MinValue, t2] give two
					// executions.
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(TwsRequestQueue.LookupCachedString(6, 0, 222260961, '\u009F'), symbol), connection))
					{
						SQLiteParameter sQLiteParameter = new SQLiteParameter(IB.Properties.Resources.GetText('¯', null, 1111862315, 2), DbType.Int64);
						sQLiteCommand.Parameters.Add(sQLiteParameter);
						foreach (DateTime time in times)
						{
							if (time == DateTime.MinValue)
							{
								continue;
							}
							if (time == DateTime.MaxValue)
							{
								continue;
							}
							sQLiteParameter.Value = time.Ticks;
							sQLiteCommand.ExecuteNonQuery();
						}
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.DFIB.Error(ex);
				}
			}
		}

		/// <summary>
		/// The schema text is joined from six looked-up fragments and runs with a second command in
		/// one transaction. A failure is logged rather than thrown, so the constructor still goes
		/// on to RefreshSymbolTables.
		/// </summary>
		private void CreateTables()
		{
			if (connection == null)
			{
				return;
			}
			if (connection.State != ConnectionState.Open)
			{
				return;
			}
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					string sql = TwsRequestQueue.LookupCachedString(7, 4, 222260870, '^')
						+ CharTableControl.ReadCachedAltString(6, typeof(IB.IBDataFeed.TextKeyD), 2105430151)
						+ CharTableControl.ReadCachedAltString(3, typeof(IB.SerializationSupport), 2105430866)
						+ CharTableControl.ReadCachedAltString(6, typeof(IntLookupTables.TextKey), 2105430856)
						+ CharTableControl.ReadCachedAltString(8, typeof(IB.IBDataFeed.TextKeyE), 2105430880)
						+ CharTableControl.ReadCachedAltString(8, typeof(IB.IBDataFeed.TicksCacheStorage.TextKey), 2105430796);
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sql, connection))
					{
						sQLiteCommand.ExecuteNonQuery();
					}
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(EventRaiser.GetText(2091354125, null, 2, 14L), connection))
					{
						sQLiteCommand.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.DFIB.Error(ex);
				}
			}
		}

		/// <summary>
		/// Builds the per-chart key from the symbol key, the chart key and a flag number from 0 to
		/// 7. The flags add 1 for trading hours, 2 for keep up to date and 4 for do not request
		/// data, so trading hours with do not request data gives 5. Charts that differ only in
		/// these flags therefore get separate cache entries.
		/// </summary>
		private string GetChartKey(ChartSelection selectedChart)
		{
			if (selectedChart == null || selectedChart.SymbolSelection == null)
			{
				return string.Empty;
			}
			object obj = BuildSymbolKey(selectedChart.SymbolSelection);
			string text = BuildChartKey(selectedChart);
			int num = 0;
			if (selectedChart.DatafeedTradingHours)
			{
				num++;
			}
			if (selectedChart.DatafeedKeepUpToDate)
			{
				num += 2;
			}
			if (selectedChart.DontRequestData)
			{
				num += 4;
			}
			obj = string.Format(CharTableControl.ReadCachedString(158028614, typeof(TwsRequestQueue.TickerRequest), 3), obj as string, text, num.ToString());
			return obj as string;
		}

		/// <summary>
		/// Builds SQL from a fixed head, the key and seven fragments, and runs it in its own
		/// transaction. Errors are logged, not thrown, so the caller continues either way.
		/// </summary>
		private void EnsureBarTable(string key)
		{
			if (connection == null)
			{
				return;
			}
			if (connection.State != ConnectionState.Open)
			{
				return;
			}
			if (string.IsNullOrEmpty(key))
			{
				return;
			}
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					string sql = ContractSerializer.LookupCachedText(1005309452, null, 8) + key
						+ GenericConverterHelper.GetText(7, null, 474956809)
						+ GenericConverterHelper.GetText(3, null, 474956839)
						+ GenericConverterHelper.GetText(4, null, 474956875)
						+ GenericConverterHelper.GetText(1, null, 474956919)
						+ GenericConverterHelper.GetText(7, null, 474956953)
						+ GenericConverterHelper.GetText(4, null, 474956932)
						+ GenericConverterHelper.GetText(3, null, 474956966);
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(sql, connection))
					{
						sQLiteCommand.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.DFIB.Error(ex);
				}
			}
		}

		/// <summary>
		/// Saves one chart's bars in one transaction made of three steps: a command bound to the
		/// first and last bar times, one insert per bar, and a record for the key. A failure rolls
		/// back all three steps, but the in-place sort of the caller's list remains.
		/// </summary>
		private void SaveBars(ChartSelection selected, ref List<Bar> bars)
		{
			if (connection == null)
			{
				return;
			}
			if (connection.State != ConnectionState.Open)
			{
				return;
			}
			if (bars == null)
			{
				return;
			}
			if (bars.Count < 1)
			{
				return;
			}
			if (selected == null)
			{
				return;
			}
			if (selected.SymbolSelection == null)
			{
				return;
			}
			string key = GetChartKey(selected);
			if (string.IsNullOrEmpty(key))
			{
				return;
			}
			EnsureBarTable(key);
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					// Sorting first makes bars[0] and the last element the earliest and latest
					// times. FillBars depends on that order.
					bars.Sort();
					DateTime firstTime = IB.Resources.ResourceBootstrap.GetBarTime<BarInterface>(bars[0], 46, 45);
					DateTime lastTime = IB.Resources.ResourceBootstrap.GetBarTime<BarInterface>(bars[bars.Count - 1], 1004, 1007);
					// The last time is bound as the first parameter and the first time as the
					// second, so the command covers exactly the span of the incoming bars.
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(DateTimeHelper.GetText(1145121903, null, '.', 7), key), connection))
					{
						sQLiteCommand.Parameters.Add(new SQLiteParameter(CharTableControl.ReadCachedString(158028599, typeof(IB.IBDataFeed.Subscriber), 2), DbType.Int64) { Value = lastTime.Ticks });
						sQLiteCommand.Parameters.Add(new SQLiteParameter(GenericConverterHelper.GetText(2, null, 474957008), DbType.Int64) { Value = firstTime.Ticks });
						sQLiteCommand.ExecuteNonQuery();
					}
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(string.Format(TwsRequestQueue.LookupCachedString(9, 6, 222260926, 'Ô'), key), connection))
					{
						sQLiteCommand.Prepare();
						for (int i = 0; i < bars.Count; i++)
						{
							Bar bar = bars[i];
							// Parameters are cleared and added again for every bar, so each row
							// binds its own time, five doubles and Int64 value.
							sQLiteCommand.Parameters.Clear();
							sQLiteCommand.Parameters.Add(new SQLiteParameter(IB.Properties.Resources.GetText('\u008F', null, 1111862312, 1), DbType.Int64) { Value = IB.Resources.ResourceBootstrap.GetBarTime<BarInterface>(bar, 233, 234).Ticks });
							sQLiteCommand.Parameters.Add(new SQLiteParameter(ContractSerializer.LookupCachedText(1005309503, null, 5), DbType.Double) { Value = CultureFormatHelper.ReadBarValue<BarInterface>(bar, 664, 'ʦ') });
							sQLiteCommand.Parameters.Add(new SQLiteParameter(GenericConverterHelper.GetAltText(320022932, null, 8), DbType.Double) { Value = TwsRequestQueue.GetBarHigh<BarInterface>(bar, 21, 'P') });
							sQLiteCommand.Parameters.Add(new SQLiteParameter(CharTableControl.ReadCachedAltString(2, typeof(TwsRequestQueue), 2105430819), DbType.Double) { Value = TwsRequestQueue.GetBarHigh<BarInterface>(bar, 696, '˾') });
							sQLiteCommand.Parameters.Add(new SQLiteParameter(IB.Properties.Resources.GetText('F', null, 1111862307, 4), DbType.Double) { Value = IB.Resources.ResourceBootstrap.ReadBarValue<BarInterface>(bar, 404, 445) });
							sQLiteCommand.Parameters.Add(new SQLiteParameter(CharTableControl.ReadCachedString(158028600, typeof(CommandHelper.TextKey), 0), DbType.Double) { Value = IB.ctlBookSettings.ReadBarValue<BarInterface>(bar, 805, 816) });
							sQLiteCommand.Parameters.Add(new SQLiteParameter(ContractSerializer.LookupCachedText(1005309472, null, 2), DbType.Int64) { Value = ConfigHelper.ReadBarCount<BarInterface>(bar, 943, 965) });
							sQLiteCommand.ExecuteNonQuery();
						}
					}
					// Records the key with its periodicity, the current UTC ticks, the expiry and
					// the symbol name.
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(ContractSerializer.LookupCachedText(1005309484, null, 7), connection))
					{
						sQLiteCommand.Parameters.Add(new SQLiteParameter(EventRaiser.GetAltText(0L, 1308318436, 5, null), DbType.String) { Value = key });
						sQLiteCommand.Parameters.Add(new SQLiteParameter(DateTimeHelper.GetText(1145121835, null, '}', 2), DbType.Int64) { Value = selected.GetPeriodicity() });
						sQLiteCommand.Parameters.Add(new SQLiteParameter(IB.Properties.Resources.GetText('U', null, 1111862318, 7), DbType.Int64) { Value = DateTime.UtcNow.Ticks });
						object value = DBNull.Value;
						// An expiry of DateTime.MinValue or DateTime.MaxValue is stored as DBNull
						// instead of ticks.
						if (selected.SymbolSelection.Expiry != DateTime.MinValue && selected.SymbolSelection.Expiry != DateTime.MaxValue)
						{
							value = selected.SymbolSelection.Expiry.Ticks;
						}
						sQLiteCommand.Parameters.Add(new SQLiteParameter(TwsRequestQueue.LookupCachedString(12, 4, 222258674, 'ó'), DbType.Int64) { Value = value });
						sQLiteCommand.Parameters.Add(new SQLiteParameter(CharTableControl.ReadCachedString(158028579, typeof(IB.IBDataFeed.TextKeyF), 1), DbType.String) { Value = selected.SymbolSelection.Name });
						sQLiteCommand.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.DFIB.Error(ex);
				}
			}
		}

		[SecuritySafeCritical]
		static BarCache()
		{
			IB.Resources.ResourceBootstrap.Initialize();
			KeyCleaner = new Regex(CharTableControl.ReadCachedString(158028562, typeof(SymbolCache.CurrencyRecord), 5));
		}
	}
}
