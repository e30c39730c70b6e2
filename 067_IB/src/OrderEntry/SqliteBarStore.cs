/*
 * Keeps a SQLite database of chart bars for each store name, with one table per symbol, interval
 * and flag combination, and merges stored bars with newly received ones. The constructor sanitizes
 * the store name, opens a database file under the data folder, then runs CreateTables and
 * SyncSymbols; SyncSymbols collects names whose stored timestamps are more than a month old and
 * runs statements for each of them. MergeBars first writes the incoming bars through SaveBars. If
 * fewer than the requested count remain, it asks GetBars and QueryBars for stored bars older than
 * the first incoming bar and combines both lists. The instance methods check that the connection
 * exists and is open, so after a failed constructor or Dispose they return early with null, empty
 * or false.
 */
namespace OrderEntry
{
   using System;
   using System.Collections.Generic;
   using System.Data;
   using System.Data.SQLite;
   using System.IO;
   using System.Linq;
   using System.Runtime.CompilerServices;
   using System.Security;
   using System.Text.RegularExpressions;
   using zalneBex;
   using DataFeed;

   internal sealed class SqliteBarStore : IDisposable
   {
      /// <summary>
      /// Shared by FormatSymbol and FormatInterval to replace the characters its pattern matches;
      /// assigned only in the static constructor.
      /// </summary>
      private static readonly Regex invalidNameChars;
      /// <summary>
      /// Holds the SQLiteConnection and, in ConnectionString, the sanitized store name rather than
      /// an SQLite connection string. Connection stays null when the constructor returns early, and
      /// the null checks throughout the class test for that.
      /// </summary>
      private SymbolSelectionFile.DatabaseContext database = new SymbolSelectionFile.DatabaseContext();

      public SqliteBarStore(string name = "TWS")
      {
         // A null name stays null instead of being passed to SanitizeFileName.
         name = name != null ? IBAccountParametersPanel.SanitizeFileName(name, ItemGridControl.ReadResourceString(79191525, 9, 2), 807, 871) : null;
         // A null or empty sanitized name leaves the store without a connection, so every later
         // call returns at its first guard.
         if (string.IsNullOrEmpty(name))
            return;
         this.database.ConnectionString = name;
         // The database lives in a subfolder named after the store; CreateDirectory does nothing
         // when the folder already exists.
         string folder = Path.Combine(IB.ctlBookSettings.GetDataFolder(623, 'Ƚ'), name);
         Directory.CreateDirectory(folder);
         string fileFormat = ContractQuote.DecodeCachedString(869979132, 0, 7);
         // The version is formatted into the file name, so a different value opens a separate
         // database file instead of the existing one.
         int fileVersion = 3;
         string file = Path.Combine(folder, string.Format(fileFormat, fileVersion.ToString()));
         string connectionString = string.Format(ItemGridControl.ReadResourceString(79191336, 29, 6), file);
         this.database.Connection = new SQLiteConnection(connectionString);
         this.database.Connection.Open();
         // If Open leaves the connection in any other state, setup stops here, and later calls see
         // a connection that is not open.
         if (this.database.Connection.State != ConnectionState.Open)
            return;
         using (SQLiteCommand command = new SQLiteCommand(IBAccountParametersPanel.DecodeString(417366729, '§', 2), this.database.Connection))
            command.ExecuteNonQuery();
         // CreateTables runs first, and SyncSymbols then reads and rewrites entries in the same
         // database.
         this.CreateTables();
         this.SyncSymbols();
      }

      /// <summary>
      /// Closing, disposing and nulling the connection makes a second Dispose a no-op, and makes
      /// later calls return through their null checks.
      /// </summary>
      public void Dispose()
      {
         if (this.database.Connection == null)
            return;
         if (this.database.Connection.State == ConnectionState.Open)
            this.database.Connection.Close();
         this.database.Connection.Dispose();
         this.database.Connection = null;
      }

      /// <summary>
      /// Replaces the caller's list through the ref parameter. Empty or null input, or a selection
      /// without a symbol, leaves the list untouched and stores nothing.
      /// </summary>
      public void MergeBars(ChartSelection selection, ref List<Bar> bars)
      {
         if (selection == null)
            return;
         if (selection.SymbolSelection == null)
            return;
         if (bars == null)
            return;
         if (bars.Count < 1)
            return;
         // SaveBars sorts this same list in place and writes it before any stored bars are read.
         this.SaveBars(selection, ref bars);
         // Enough bars already arrived, so no stored bars are loaded.
         if (bars.Count >= selection.BarsCount)
            return;
         DateTime before = DateTime.MinValue;
         if (bars.Count > 0)
            before = ItemGridControl.GetBarDate(bars[0], 'ʉ', 'ʮ');
         List<Bar> stored = this.GetBars(selection, before);
         // QueryBars returns null when the table's stored start time is earlier than the cutoff;
         // the caller then keeps only the incoming bars.
         if (stored == null)
            return;
         if (stored.Count <= 0)
            return;
         stored.AddRange(bars);
         // Stored and incoming bars are combined and ordered by Bar's own comparison.
         stored.Sort();
         if (stored.Count > selection.BarsCount)
         {
            // Worked example: BarsCount 100, 40 incoming and 80 stored gives 120. The surplus of
            // 20 passes through SelectMinOrMax with 0 to get the skip count, and Take(100) keeps
            // the window after it.
            bars = stored.Skip(IB.Resources.frmCustomFilterExpiries.SelectMinOrMax(0, stored.Count - selection.BarsCount, 'ɞ', 560)).Take(selection.BarsCount).ToList();
            return;
         }

         // The combined list holds at most BarsCount bars here, so it is returned whole.
         bars = stored;
      }

      [MethodImpl(MethodImplOptions.AggressiveInlining)]
      public List<Bar> GetBars(ChartSelection selection, DateTime before)
      {
         if (selection == null)
            return null;
         if (selection.SymbolSelection == null)
            return null;
         if (selection.BarsCount < 1)
            return null;
         string tableName = this.GetTableName(selection);
         return this.QueryBars(tableName, before, default(int?));
      }

      /// <summary>
      /// Returns null when there is no open connection, when the table name is empty, or when the
      /// table's stored start time is earlier than before; otherwise it returns a possibly empty
      /// list.
      /// </summary>
      public List<Bar> QueryBars(string tableName, DateTime before, int? count = default)
      {
         if (this.database.Connection == null)
            return null;
         if (this.database.Connection.State != ConnectionState.Open)
            return null;
         if (string.IsNullOrEmpty(tableName))
            return null;
         // Runs the table statement first so the queries below act on a table set up for this
         // name.
         this.CreateSymbolTable(tableName);
         string sql = string.Format(ContractQuote.DecodeCachedString(869979085, 3, 24), tableName);
         DateTime validFrom = DateTime.MinValue;
         using (SQLiteCommand command = new SQLiteCommand(sql, this.database.Connection))
         using (SQLiteDataReader reader = command.ExecuteReader())
         {
            // The first query yields one value in column 0, read as ticks. A null or non-positive
            // value leaves validFrom at DateTime.MinValue.
            if (reader.Read())
            {
               long ticks = reader.IsDBNull(0) ? 0L : reader.GetInt64(0);
               if (ticks > 0L)
                  validFrom = new DateTime(ticks);
            }

            reader.Close();
         }

         // Worked example: stored ticks of 0 leave validFrom at MinValue, so any real cutoff
         // enters this branch. It runs a statement on the table and returns null. With before
         // equal to MinValue, the comparison is never true.
         if (validFrom < before)
         {
            using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
            {
               try
               {
                  sql = string.Format(ItemGridControl.ReadResourceString(79190734, 21, 6), tableName);
                  using (SQLiteCommand command = new SQLiteCommand(sql, this.database.Connection))
                     command.ExecuteNonQuery();
                  transaction.Commit();
               }
               catch (Exception ex)
               {
                  transaction.Rollback();
                  // A failed statement is rolled back and logged, and null is still returned
                  // below.
                  DataHelper.LogError(MarketOrderForm.GetLogger(543, 'ȴ'), ex, 633, 622);
               }
            }

            return null;
         }

         List<Bar> bars = new List<Bar>();
         // A positive count selects the query that has the count formatted into it; a null, zero
         // or negative count selects the other query.
         if (count.HasValue && count.Value > 0)
            sql = string.Format(ItemGridControl.ReadResourceName(4, 'Y', 2125341014, 2L), tableName, count.Value.ToString());
         else
            sql = string.Format(OptionChainSelectionSnapshot.DecodeTypeString(typeof(GenericHelpers), 838803847, '´', 2), tableName);
         using (SQLiteCommand command = new SQLiteCommand(sql, this.database.Connection))
         using (SQLiteDataReader reader = command.ExecuteReader())
         {
            while (reader.Read())
            {
               // Column 0 holds ticks; rows with non-positive ticks are skipped rather than turned
               // into dates.
               long ticks = reader.GetInt64(0);
               if (ticks < 1L)
                  continue;
               DateTime time = new DateTime(ticks);
               // A before of MinValue means no cutoff; otherwise only bars strictly earlier than
               // before are kept.
               if (before != DateTime.MinValue && time >= before)
                  continue;
               // Columns 1 to 5 are read as doubles and column 6 as a 64-bit volume, in the order
               // the Bar constructor takes them.
               double open = reader.GetDouble(1);
               double high = reader.GetDouble(2);
               double low = reader.GetDouble(3);
               double close = reader.GetDouble(4);
               double average = reader.GetDouble(5);
               long volume = reader.GetInt64(6);
               bars.Add(new Bar(time, open, high, low, close, average, volume));
            }

            reader.Close();
         }

         return bars;
      }

      /// <summary>
      /// Exceptions are logged and swallowed. A selection without a symbol gives an empty table
      /// name, and DeleteSymbol returns at once.
      /// </summary>
      public void RefreshSymbol(ChartSelection selection)
      {
         try
         {
            string tableName = this.GetTableName(selection);
            this.DeleteSymbol(tableName);
         }
         catch (Exception ex)
         {
            MarketOrderForm.GetLogger(285, 'Ķ').Error(ex);
         }
      }

      /// <summary>
      /// Runs in two phases. The first deletes nothing by itself: it reads names and timestamps,
      /// then runs statements for each expired name in one transaction. The second adjusts sequence
      /// values above 262144.
      /// </summary>
      public void SyncSymbols()
      {
         if (this.database.Connection == null)
            return;
         if (this.database.Connection.State != ConnectionState.Open)
            return;
         using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
         {
            try
            {
               DateTime now = OptionChainSelectionSnapshot.GetCurrentTime(279, 'Ē');
               // The expiry cutoff is one month before the time that GetCurrentTime returns.
               DateTime expiredBefore = now.AddMonths(-1);
               // A set, so a name returned by several rows is processed only once.
               HashSet<string> expired = new HashSet<string>();
               using (SQLiteCommand command = new SQLiteCommand(IB.ctlBookSettings.DecodeString(7, 1650087381, null), this.database.Connection))
               using (SQLiteDataReader reader = command.ExecuteReader())
               {
                  while (reader.Read())
                  {
                     // Rows missing any of the first three columns are skipped entirely, even when
                     // column 3 alone would qualify them.
                     if (reader.IsDBNull(0) || reader.IsDBNull(1) || reader.IsDBNull(2))
                        continue;
                     string name = reader.GetString(0);
                     if (string.IsNullOrEmpty(name))
                        continue;
                     // When column 1 is positive, the date in column 2 decides; for example, a
                     // date 40 days old is earlier than the cutoff. If that date is recent, the
                     // row still falls through to the column 3 check.
                     if (reader.GetInt64(1) > 0L && new DateTime(reader.GetInt64(2)) < expiredBefore)
                     {
                        expired.Add(name);
                        continue;
                     }

                     if (reader.IsDBNull(3))
                        continue;
                     if (new DateTime(reader.GetInt64(3)) < expiredBefore)
                        expired.Add(name);
                  }

                  reader.Close();
               }

               // Each name gets a formatted statement, then a parameterized one, then a debug log
               // entry with the store name. Everything sits in one transaction, so an exception
               // rolls back all names.
               foreach (string name in expired)
               {
                  if (string.IsNullOrEmpty(name))
                     continue;
                  using (SQLiteCommand command = new SQLiteCommand(string.Format(ChartOrderForm.DecodeResourceString(null, 32551272, 5, 12L), name), this.database.Connection))
                     command.ExecuteNonQuery();
                  using (SQLiteCommand command = new SQLiteCommand(OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943063, 5), this.database.Connection))
                  {
                     SQLiteParameter parameter = new SQLiteParameter(ChartOrderForm.DecodeResourceString(null, 32551176, 1, 13L), DbType.String);
                     parameter.Value = name;
                     command.Parameters.Add(parameter);
                     command.ExecuteNonQuery();
                  }

                  ProgressForm.LogDebugFormat(MarketOrderForm.GetLogger(65, 'j'), ChartOrderForm.DecodeResourceString(null, 32551198, 8, 13L), this.database.ConnectionString, name, 576, 'ț');
               }

               transaction.Commit();
            }
            catch (Exception ex)
            {
               transaction.Rollback();
               DataHelper.LogError(MarketOrderForm.GetLogger(11, ' '), ex, 741, 754);
            }
         }

         // The second phase runs whether the first committed or rolled back. The outer catch also
         // covers the two statements that run outside the inner transaction.
         try
         {
            using (SQLiteCommand command = new SQLiteCommand(ContractQuote.DecodeCachedString(869979486, 3, 21), this.database.Connection))
               command.ExecuteNonQuery();
            using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
            {
               try
               {
                  string sql = string.Format(IB.SerializationSupport.DecodeString(3, null, 1076820882), 262144);
                  Dictionary<string, int> sequences = new Dictionary<string, int>();
                  using (SQLiteCommand command = new SQLiteCommand(sql, this.database.Connection))
                  using (SQLiteDataReader reader = command.ExecuteReader())
                  {
                     while (reader.Read())
                     {
                        if (reader.IsDBNull(0) || reader.IsDBNull(1))
                           continue;
                        string name = reader.GetString(0);
                        // Only names with the decoded prefix are kept; their column 1 is read as a
                        // 32-bit sequence.
                        if (!name.StartsWith(IBAccountParametersPanel.DecodeString(417367733, '\u0007', 4)))
                           continue;
                        int sequence = reader.GetInt32(1);
                        if (string.IsNullOrEmpty(name))
                           continue;
                        // Only sequences above 262144 are collected; a value equal to the
                        // threshold is skipped.
                        if (sequence <= 262144)
                           continue;
                        // Dictionary.Add throws on a repeated name; the catch below then rolls
                        // back the whole phase.
                        sequences.Add(name, sequence);
                     }

                     reader.Close();
                  }

                  foreach (KeyValuePair<string, int> entry in sequences)
                  {
                     // Worked example: a sequence of 262150 gives an offset of 6, which is
                     // formatted with the name into the statement.
                     int offset = entry.Value - 262144;
                     if (offset <= 0)
                        continue;
                     if (string.IsNullOrEmpty(entry.Key))
                        continue;
                     using (SQLiteCommand command = new SQLiteCommand(string.Format(IBAccountParametersPanel.DecodeString(417367740, '\u0002', 0), entry.Key, offset), this.database.Connection))
                        command.ExecuteNonQuery();
                  }

                  transaction.Commit();
               }
               catch (Exception ex)
               {
                  transaction.Rollback();
                  Logger.DFIB.Error(ex);
               }
            }

            // Runs after the sequence transaction has committed or rolled back.
            using (SQLiteCommand command = new SQLiteCommand(ProgressForm.DecodeString(1L, 8, 1883873073), this.database.Connection))
               command.ExecuteNonQuery();
         }
         catch (Exception ex)
         {
            Logger.DFIB.Error(ex);
         }
      }

      /// <summary>
      /// Returns an empty set when the symbol is null or the connection is not open. Otherwise it
      /// returns the part of each stored name after the symbol prefix.
      /// </summary>
      public HashSet<string> LoadSymbolNames(SymbolSelection symbol)
      {
         HashSet<string> names = new HashSet<string>();
         if (symbol == null)
            return names;
         if (this.database.Connection == null)
            return names;
         if (this.database.Connection.State != ConnectionState.Open)
            return names;
         // The prefix is built from FormatSymbol, so it matches names that were built by
         // GetTableName for the same symbol.
         string prefix = string.Format(OptionChainSelectionSnapshot.DecodeTypeString(typeof(ContractCache.SpreadMatcher), 838803896, '\u000E', 6), FormatSymbol(symbol));
         using (SQLiteCommand command = new SQLiteCommand(OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943119, 8), this.database.Connection))
         using (SQLiteDataReader reader = command.ExecuteReader())
         {
            while (reader.Read())
            {
               if (reader.IsDBNull(0))
                  continue;
               string name = reader.GetString(0);
               if (!name.StartsWith(prefix))
                  continue;
               // Drops the prefix plus one more character. For example, with a 4-character prefix,
               // a 12-character name yields its last 7 characters.
               name = name.Substring(prefix.Length + 1);
               names.Add(name);
            }

            reader.Close();
         }

         return names;
      }

      /// <summary>
      /// Returns an empty string for a null symbol or an empty key; otherwise it replaces every
      /// regex match in the key.
      /// </summary>
      public static string FormatSymbol(SymbolSelection symbol)
      {
         if (symbol == null)
            return string.Empty;
         string text = ExpirySelectionForm.GetSymbolKey(symbol, 'ʟ', '˰');
         if (string.IsNullOrEmpty(text))
            return string.Empty;
         return invalidNameChars.Replace(text, IB.SerializationSupport.DecodeString(3, null, 1076821419));
      }

      /// <summary>
      /// Table names are built from this text, so it goes through the same character replacement as
      /// the symbol.
      /// </summary>
      public static string FormatInterval(ChartSelection selection)
      {
         if (selection == null)
            return string.Empty;
         string text = OptionChainSelectionSnapshot.GetPeriodicityText(selection.Periodicity, selection.Interval, 178, '¤');
         text = invalidNameChars.Replace(text, IB.SerializationSupport.DecodeString(6, null, 1076821422));
         return text;
      }

      /// <summary>
      /// Runs a statement formatted with the table name, then a parameterized one. Both share one
      /// transaction, so a failure rolls back both and is only logged.
      /// </summary>
      public void DeleteSymbol(string tableName)
      {
         if (this.database.Connection == null)
            return;
         if (this.database.Connection.State != ConnectionState.Open)
            return;
         if (string.IsNullOrEmpty(tableName))
            return;
         using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
         {
            try
            {
               using (SQLiteCommand command = new SQLiteCommand(string.Format(ChartOrderForm.DecodeResourceString(null, 32551269, 8, 15L), tableName), this.database.Connection))
                  command.ExecuteNonQuery();
               using (SQLiteCommand command = new SQLiteCommand(ChartOrderForm.DecodeResourceString(null, 32551374, 2, 10L), this.database.Connection))
               {
                  SQLiteParameter parameter = new SQLiteParameter(ChartOrderForm.DecodeResourceString(null, 32551169, 8, 13L), DbType.String);
                  parameter.Value = tableName;
                  command.Parameters.Add(parameter);
                  command.ExecuteNonQuery();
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
      /// The table name and field name are formatted into the SQL text, while time and value travel
      /// as parameters. Returns false on any guard or on an exception, and true only after Commit.
      /// </summary>
      public bool TryInsertRecord(string tableName, DateTime time, string fieldName, object value, DbType valueType)
      {
         bool inserted = false;
         if (this.database.Connection == null)
            return false;
         if (this.database.Connection.State != ConnectionState.Open)
            return false;
         if (string.IsNullOrEmpty(tableName))
            return false;
         // MinValue and MaxValue are treated as no time and are never written.
         if (time == DateTime.MinValue)
            return false;
         if (time == DateTime.MaxValue)
            return false;
         if (string.IsNullOrEmpty(fieldName))
            return false;
         if (value == null)
            return false;
         // Set before the transaction; the catch resets it, so the result reflects whether the
         // commit ran.
         inserted = true;
         using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
         {
            try
            {
               using (SQLiteCommand command = new SQLiteCommand(string.Format(ProgressForm.DecodeString(9L, 1, 1883871738), tableName, fieldName), this.database.Connection))
               {
                  SQLiteParameter timeParameter = new SQLiteParameter(ContractQuote.DecodeCachedString(869978921, 8, 6), DbType.Int64);
                  timeParameter.Value = time.Ticks;
                  SQLiteParameter valueParameter = new SQLiteParameter(OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943224, 4), valueType);
                  valueParameter.Value = value;
                  command.Parameters.Add(timeParameter);
                  command.Parameters.Add(valueParameter);
                  command.ExecuteNonQuery();
               }

               transaction.Commit();
            }
            catch (Exception ex)
            {
               inserted = false;
               transaction.Rollback();
               Logger.DFIB.Error(ex);
            }
         }

         return inserted;
      }

      /// <summary>
      /// A single command is reused for every date; only the parameter value changes between
      /// executions. DateTime.MinValue and MaxValue are skipped. All dates share one transaction,
      /// so one failure rolls back the whole batch.
      /// </summary>
      public void SaveDates(string tableName, IList<DateTime> dates)
      {
         if (this.database.Connection == null)
            return;
         if (this.database.Connection.State != ConnectionState.Open)
            return;
         if (string.IsNullOrEmpty(tableName))
            return;
         if (dates == null)
            return;
         if (dates.Count < 1)
            return;
         using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
         {
            try
            {
               using (SQLiteCommand command = new SQLiteCommand(string.Format(IBAccountParametersPanel.DecodeString(417367562, '\u0005', 3), tableName), this.database.Connection))
               {
                  SQLiteParameter parameter = new SQLiteParameter(ContractQuote.DecodeCachedString(869978919, 6, 21), DbType.Int64);
                  command.Parameters.Add(parameter);
                  foreach (DateTime date in dates)
                  {
                     if (date == DateTime.MinValue)
                        continue;
                     if (date == DateTime.MaxValue)
                        continue;
                     parameter.Value = date.Ticks;
                     command.ExecuteNonQuery();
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
      /// Joins six decoded segments into one statement and runs a second statement in the same
      /// transaction. A failure is logged, and the constructor still goes on to SyncSymbols.
      /// </summary>
      private void CreateTables()
      {
         if (this.database.Connection == null)
            return;
         if (this.database.Connection.State != ConnectionState.Open)
            return;
         using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
         {
            try
            {
               string sql = IB.ctlBookSettings.DecodeString(0, 1650086966, null) + ProgressForm.DecodeString(4L, 1, 1883871520) + ProgressForm.DecodeString(8L, 7, 1883871510) + ProgressForm.DecodeString(5L, 4, 1883871594) + ProgressForm.DecodeString(11L, 8, 1883871552) + ProgressForm.DecodeString(10L, 5, 1883870881);
               using (SQLiteCommand command = new SQLiteCommand(sql, this.database.Connection))
                  command.ExecuteNonQuery();
               using (SQLiteCommand command = new SQLiteCommand(OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.HistoricalRequestParameters), 838803891, 'j', 5), this.database.Connection))
                  command.ExecuteNonQuery();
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
      /// Builds the name from the sanitized symbol, the interval text and a flag sum: trading hours
      /// adds 1, keep up to date adds 2, don't request data adds 4. For example, trading hours plus
      /// don't request gives 5, so the same symbol and interval with other settings map to separate
      /// tables. Without a symbol it returns an empty string.
      /// </summary>
      private string GetTableName(ChartSelection selection)
      {
         if (selection?.SymbolSelection == null)
            return string.Empty;
         string symbol = FormatSymbol(selection.SymbolSelection);
         string interval = FormatInterval(selection);
         int flags = 0;
         if (selection.DatafeedTradingHours)
            flags++;
         if (selection.DatafeedKeepUpToDate)
            flags += 2;
         if (selection.DontRequestData)
            flags += 4;
         return string.Format(IB.SerializationSupport.DecodeString(2, null, 1076820981), symbol, interval, flags.ToString());
      }

      /// <summary>
      /// Builds one statement from decoded segments around the table name and runs it in its own
      /// transaction. QueryBars and SaveBars call it before their own statements on that table.
      /// </summary>
      private void CreateSymbolTable(string tableName)
      {
         if (this.database.Connection == null)
            return;
         if (this.database.Connection.State != ConnectionState.Open)
            return;
         if (string.IsNullOrEmpty(tableName))
            return;
         using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
         {
            try
            {
               string sql = ContractQuote.DecodeCachedString(869978927, 0, 22) + tableName + IB.SerializationSupport.DecodeString(3, null, 1076820740) + IB.SerializationSupport.DecodeString(6, null, 1076820795) + IB.SerializationSupport.DecodeString(8, tableName, 1076820812) + IB.SerializationSupport.DecodeString(0, tableName, 1076820847) + IB.SerializationSupport.DecodeString(1, tableName, 1076820854) + IB.SerializationSupport.DecodeString(3, tableName, 1076820626) + IB.SerializationSupport.DecodeString(4, null, 1076820670);
               using (SQLiteCommand command = new SQLiteCommand(sql, this.database.Connection))
                  command.ExecuteNonQuery();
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
      /// Runs three statements in one transaction: one with the last and first bar ticks, one
      /// insert per bar, and one with the selection details. A failure in any of them rolls back
      /// all three.
      /// </summary>
      private void SaveBars(ChartSelection selection, ref List<Bar> bars)
      {
         if (this.database.Connection == null)
            return;
         if (this.database.Connection.State != ConnectionState.Open)
            return;
         if (bars == null)
            return;
         if (bars.Count < 1)
            return;
         if (selection == null)
            return;
         if (selection.SymbolSelection == null)
            return;
         string tableName = this.GetTableName(selection);
         if (string.IsNullOrEmpty(tableName))
            return;
         this.CreateSymbolTable(tableName);
         using (SQLiteTransaction transaction = this.database.Connection.BeginTransaction())
         {
            try
            {
               // Sorts the caller's list in place, so bars[0] and the last element give the first
               // and last dates in Bar order.
               bars.Sort();
               DateTime first = ItemGridControl.GetBarDate(bars[0], '˵', '˒');
               DateTime last = ItemGridControl.GetBarDate(bars[bars.Count - 1], 'Ŏ', 'ũ');
               using (SQLiteCommand command = new SQLiteCommand(string.Format(OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.HistoryResponse), 838803721, 'q', 8), tableName), this.database.Connection))
               {
                  // The last-date parameter is added before the first-date parameter.
                  SQLiteParameter lastParameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(5, 1650087021, null), DbType.Int64);
                  lastParameter.Value = last.Ticks;
                  command.Parameters.Add(lastParameter);
                  SQLiteParameter firstParameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(6, 1650087035, null), DbType.Int64);
                  firstParameter.Value = first.Ticks;
                  command.Parameters.Add(firstParameter);
                  command.ExecuteNonQuery();
               }

               using (SQLiteCommand command = new SQLiteCommand(string.Format(ProgressForm.DecodeString(2L, 7, 1883870854), tableName), this.database.Connection))
               {
                  command.Prepare();
                  // The same command runs for each bar; its parameters are cleared and seven new
                  // ones are added on every pass: date ticks, five doubles and a tick count.
                  for (int i = 0; i < bars.Count; i++)
                  {
                     Bar bar = bars[i];
                     command.Parameters.Clear();
                     SQLiteParameter parameter = new SQLiteParameter(ContractQuote.DecodeCachedString(869978921, 8, 6), DbType.Int64);
                     parameter.Value = ItemGridControl.GetBarDate(bar, 'ǆ', 'ǡ').Ticks;
                     command.Parameters.Add(parameter);
                     parameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(6, 1650087024, null), DbType.Double);
                     parameter.Value = ItemGridControl.GetBarValue(bar, 461, 386);
                     command.Parameters.Add(parameter);
                     parameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(0, 1650086990, null), DbType.Double);
                     parameter.Value = ItemGridControl.GetBarValue(bar, 655, 735);
                     command.Parameters.Add(parameter);
                     parameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(4, 1650086978, null), DbType.Double);
                     parameter.Value = IB.frmLoginNotice.GetBarPrice(bar, 'Ĥ', 'Ũ');
                     command.Parameters.Add(parameter);
                     parameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(0, 1650087007, null), DbType.Double);
                     parameter.Value = ContractQuote.GetBarClose(bar, 'Ƚ', 573);
                     command.Parameters.Add(parameter);
                     parameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(2, 1650086996, null), DbType.Double);
                     parameter.Value = ItemGridControl.GetBarValue(bar, 508, 434);
                     command.Parameters.Add(parameter);
                     parameter = new SQLiteParameter(IB.ctlBookSettings.DecodeString(2, 1650087082, null), DbType.Int64);
                     parameter.Value = SymbolSelectionPanel.GetTickCount(bar, 'ϕ', 'Ϟ');
                     command.Parameters.Add(parameter);
                     command.ExecuteNonQuery();
                  }
               }

               // Records the table name, the periodicity, the current UTC ticks, the expiry and
               // the symbol name.
               using (SQLiteCommand command = new SQLiteCommand(ChartOrderForm.DecodeResourceString(null, 32551307, 8, 3L), this.database.Connection))
               {
                  SQLiteParameter parameter = new SQLiteParameter(ChartOrderForm.DecodeResourceString(null, 32551180, 5, 2L), DbType.String);
                  parameter.Value = tableName;
                  command.Parameters.Add(parameter);
                  parameter = new SQLiteParameter(IBAccountParametersPanel.DecodeString(417367593, 'ð', 7), DbType.Int64);
                  parameter.Value = selection.GetPeriodicity();
                  command.Parameters.Add(parameter);
                  parameter = new SQLiteParameter(ContractQuote.DecodeCachedString(869978912, 1, 30), DbType.Int64);
                  parameter.Value = DateTime.UtcNow.Ticks;
                  command.Parameters.Add(parameter);
                  // An unset expiry, MinValue or MaxValue, is stored as DBNull instead of ticks.
                  object expiry = DBNull.Value;
                  if (selection.SymbolSelection.Expiry != DateTime.MinValue && selection.SymbolSelection.Expiry != DateTime.MaxValue)
                     expiry = selection.SymbolSelection.Expiry.Ticks;
                  parameter = new SQLiteParameter(IB.SerializationSupport.DecodeString(0, null, 1076821958), DbType.Int64);
                  parameter.Value = expiry;
                  command.Parameters.Add(parameter);
                  parameter = new SQLiteParameter(OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943172, 1), DbType.String);
                  parameter.Value = selection.SymbolSelection.Name;
                  command.Parameters.Add(parameter);
                  command.ExecuteNonQuery();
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
      /// Runs once before the type is first used; RegisterResourceResolver is called before the
      /// pattern for invalidNameChars is decoded.
      /// </summary>
      [SecuritySafeCritical]
      static SqliteBarStore()
      {
         SymbolDetailsPanel.RegisterResourceResolver();
         invalidNameChars = new Regex(ChartOrderForm.DecodeResourceString(null, 32551003, 0, 3L));
      }
   }
}
